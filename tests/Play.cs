// Runs the game as the start does: the server stand-in, the scenes, frames and input.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public sealed class Play : IDisposable
{
    public readonly GameServer.Server Server;

    public Play(int configStatus = 1, bool needIdentifyCard = false, int seed = 1)
    {
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
        Server = new GameServer.Server(Application.persistentDataPath) { ConfigStatus = configStatus, NeedIdentifyCard = needIdentifyCard };
        Environment.SetEnvironmentVariable("WEB_BASE_URL", Server.BaseUrl);
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        Application.version = "1.0.0";
        UnityEngine.Debug.Quiet = Environment.GetEnvironmentVariable("VERBOSE") != "1";
        AndroidActivity.Calls.Clear();
        Environment.SetEnvironmentVariable("SEED", seed.ToString());
        Environment.SetEnvironmentVariable("WECHAT_ACCOUNT", null);
        // Each test is a fresh start of the app: no static callback survives from the one before.
        foreach (var t in typeof(UIManager).Assembly.GetTypes())
            foreach (var f in t.GetFields(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic))
                if (typeof(Delegate).IsAssignableFrom(f.FieldType) && !f.IsInitOnly) f.SetValue(null, null);
        HuoDuanJieKou.token = "";
        UnityEngine.Android.Permission.Revoke();
        Host.Start();
    }

    public void Do(string command) => Host.Command(command);
    public void Wait(float seconds) => Engine.Run(seconds);

    /// <summary>Consent, the agreement ticked, the WeChat button (pressed <paramref name="presses"/>
    /// times in one frame): the first login of a new player, then <paramref name="seconds"/> of frames.</summary>
    public void Login(float seconds = 3, int presses = 1)
    {
        Do("click WXdenglu.ZhiYinNoShow");
        Wait(0.5f);
        Do("click WXdenglu.toggle");
        Do("click WXdenglu.XuanZeQueDing");
        for (int i = 1; i < presses; i++) Host.Click("WXdenglu.WechatMandate");
        Do("click WXdenglu.WechatMandate");
        Wait(seconds);
    }

    /// <summary>Logged in and on the board (of <paramref name="level"/> if given) with the new-user
    /// popup and the tutorial closed.</summary>
    public void ToBoard(int level = 0)
    {
        if (level > 0) PlayerPrefs.SetInt("OpenLevel", level);
        Login();
        Do("click XinRenHongBao.xinRenHongBaoGuan");
        Do("click UIManager.Xinshouyindao1NoShow");
        Do("click UIManager.Xinshouyindao2NoShow");
        Wait(1.5f);
    }

    public static GameObject Active(string name)
    {
        foreach (var g in Engine.Objects()) if (g.name == name && g.activeInHierarchy) return g;
        return null;
    }

    public void Dispose()
    {
        Server.Dispose();
        try { Directory.Delete(Application.persistentDataPath, true); } catch (IOException) { }
    }
}

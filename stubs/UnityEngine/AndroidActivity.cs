// Stand-in for the game's Android activity (Java), reached through AndroidJavaObject. Each method
// does plainly what its name says and logs it; nothing talks to WeChat, an ad network or a phone.
// Settings: CHANNEL, WECHAT_INSTALLED (0 = not installed), WECHAT_ACCOUNT, PARENT_ID (inviter id).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public class AndroidActivity
    {
        /// <summary>Every call made, in order, for the host to show and tests to read.</summary>
        public static readonly List<string> Calls = new List<string>();
        public static string Clipboard = "";
        static int codes;

        static void Log(string s) { Calls.Add(s); Debug.Log("[android] " + s); }

        public string GetChannel() { Log("GetChannel"); return Environment.GetEnvironmentVariable("CHANNEL") ?? "official"; }
        public void UMChuShiHua() => Log("UMChuShiHua (analytics initialised)");
        public bool isWeixinAvilible() { Log("isWeixinAvilible"); return Environment.GetEnvironmentVariable("WECHAT_INSTALLED") != "0"; }
        /// <summary>The player confirms in WeChat; the result comes back to IAdsMgr as UnitySendMessage does.</summary>
        public void WechatLogin()
        {
            Log("WechatLogin");
            UnityPlayer.UnitySendMessage("IAdsMgr", "WechatLoginCallback", "");
        }
        /// <summary>A fresh auth code for the WeChat account in the setting WECHAT_ACCOUNT (default player1).</summary>
        public string GetCode() { Log("GetCode"); return (Environment.GetEnvironmentVariable("WECHAT_ACCOUNT") ?? "player1") + "-" + ++codes + Guid.NewGuid().ToString("N").Substring(0, 6); }
        public string GetParent_id() { Log("GetParent_id"); return Environment.GetEnvironmentVariable("PARENT_ID") ?? ""; }
        public void AnZhuangApk(string apkPath) => Log("AnZhuangApk " + apkPath + " (" + (File.Exists(apkPath) ? new FileInfo(apkPath).Length : 0) + " bytes)");
        public void GuanGangGao() => Log("GuanGangGao (native feed ad closed)");
        public void FenXiangTuPian_WX(byte[] png) { Log("FenXiangTuPian_WX " + png.Length + " bytes to a WeChat friend"); }
        public void FenXiangTuPian_PYQ(byte[] png) { Log("FenXiangTuPian_PYQ " + png.Length + " bytes to Moments"); }
        public void scanFile(string path) => Log("scanFile " + path);
        public static void RefreshImage(string path) => Log("RefreshImage " + path);
        public static void CopyTextToClipboard(AndroidActivity activity, string text) { Clipboard = text; Log("CopyTextToClipboard " + text); }
        /// <summary>Shows a splash ad of the first network; when it closes the activity tells JiaZaiKaiPing.</summary>
        public static void UnityCallAndroid_chuanSHANJIA(string slotId) => Splash(slotId);
        public static void UnityCallAndroid(string slotId) => Splash(slotId);
        static void Splash(string slotId)
        {
            Log("splash ad " + slotId + " shown and closed");
            UnityPlayer.UnitySendMessage("JiaZaiKaiPing", "KaiPinYeGuan", "");
        }
    }
}

using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class LoginTests
{
    [Fact]
    public void RealNameCheckAcceptsOnlyValidResidentIds()
    {
        // An 18-character id ending in X and a 15-digit one are both accepted.
        Assert.True(IdentityCardValidation.CheckIdCard("11010519491231002X"));
        Assert.True(IdentityCardValidation.CheckIdCard("110105491231002"));
        // Differs from the first accepted id only in its last character.
        Assert.False(IdentityCardValidation.CheckIdCard("110105194912310021"));
        Assert.False(IdentityCardValidation.CheckIdCard("11010519491332002X"));
        // An empty id is refused.
        Assert.False(IdentityCardValidation.CheckIdCard(""));
    }

    [Fact]
    public void WeChatLoginLoadsThePlayersDataAndEntersTheGameWhereTheSplashAdShowsAndCloses()
    {
        using var play = new Play();
        // A quick double press logs in once: the player stays new and gets the tutorial.
        play.Login(0, presses: 2);
        var bar = new System.Collections.Generic.List<string>();
        // Frames are stepped one at a time while the login scene lasts, capped at 100 so a stuck
        // login cannot loop forever.
        for (int i = 0; i < 100 && SceneManager.GetActiveScene().name == "WeiXinDengLu"; i++) { bar.Add(WXdenglu.wXdenglu.text.text); Engine.Frame(); }
        Assert.Contains("90%", bar);
        // The last text read before the scene changed.
        Assert.Equal("100%", bar[^1]);
        play.Wait(1);
        Assert.Contains("splash ad slot-CL0692937 shown and closed", AndroidActivity.Calls);
        Assert.Null(Play.Active("kaipin"));
        Assert.All(new[] { "qiandao_btn", "dazhuanpan_btn", "yaoqingzhuanqian", "tixian" }, entry => Assert.NotNull(Play.Active(entry)));
        Assert.NotNull(Play.Active("shipinjiazaizhong(Clone)"));
        play.Wait(3);
        // The loading overlay is gone after three more seconds.
        Assert.Null(Play.Active("shipinjiazaizhong(Clone)"));
        Assert.Equal("PlayScene", SceneManager.GetActiveScene().name);
        Assert.NotEqual("", HuoDuanJieKou.token);
        // The auto-login flag is set for the next start.
        Assert.Equal(1, PlayerPrefs.GetInt("zhidongdenglu"));
        Assert.Equal(3, PlayerInfoData.playerInfoData.newer_gift_broadcast.Count);
        // The tutorial has not run yet for this new player.
        Assert.Equal(0, UIManager.uIManager.isXinShouYinDao);
        // The game clock is within a minute of the local clock.
        Assert.InRange(TimeManager.CurrentTime, System.DateTime.Now.AddMinutes(-1), System.DateTime.Now.AddMinutes(1));
    }
}

public class LoginChecksTests
{
    static void ToRealNameForm(Play play)
    {
        play.Do("click WXdenglu.ZhiYinNoShow");
        play.Do("click WXdenglu.toggle");
        play.Do("click WXdenglu.WechatMandate");
        play.Wait(0.5f);
        // The first login press shows TiShiPanel instead of logging in; confirming and pressing
        // again reaches the form.
        Assert.NotNull(Play.Active("TiShiPanel"));
        play.Do("click WXdenglu.XuanZeQueDing");
        play.Do("click WXdenglu.WechatMandate");
        play.Wait(1);
        Assert.NotNull(Play.Active("shengFenZhengRenZheng"));
    }

    [Fact]
    public void RealNameFormRefusesAWrongIdThenLetsAnAdultIn()
    {
        using var play = new Play(needIdentifyCard: true);
        ToRealNameForm(play);
        play.Do("click WXdenglu.Name 张三");
        play.Do("click WXdenglu.shengFengHao 110105199003071230");
        play.Do("click WXdenglu.ShangChuangShengFenRenZheng");
        // The two ids differ only in the last character; this one is refused with the
        // "qingshuruzhengque" notice.
        Assert.NotNull(Play.Active("qingshuruzhengque(Clone)"));
        play.Do("click WXdenglu.shengFengHao 110105199003071239");
        play.Do("click WXdenglu.ShangChuangShengFenRenZheng");
        play.Wait(3);
        Assert.Equal("PlayScene", SceneManager.GetActiveScene().name);
        // Passing the form marks the server user as identified.
        Assert.True(System.Linq.Enumerable.Single(play.Server.Users.Values).identified);
    }

    [Fact]
    public void AMinorIsBlocked()
    {
        using var play = new Play(needIdentifyCard: true);
        ToRealNameForm(play);
        play.Do("click WXdenglu.Name 小明");
        play.Do("click WXdenglu.shengFengHao 110105201501010017");
        play.Do("click WXdenglu.ShangChuangShengFenRenZheng");
        play.Wait(2);
        Assert.NotNull(Play.Active("weiChengNian"));
        // The login scene stays active.
        Assert.Equal("WeiXinDengLu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void ANewerVersionShowsTheUpdateDialogAndStopsTheLogin()
    {
        using var play = new Play();
        // Against "1.0", read as 1.0.0, the server's 1.0.1 is newer, so an update is forced.
        play.Server.AppVersion = "1.0.1";
        Application.version = "1.0"; // a missing part counts as 0
        play.Do("click WXdenglu.ZhiYinNoShow");
        play.Wait(1);
        Assert.NotNull(Play.Active("qiangZhiGengXin"));
        play.Do("click WXdenglu.LoadApp");
        play.Do("click WXdenglu.LoadApp");
        play.Do("click WXdenglu.LoadApp");
        play.Wait(2);
        // Three presses are made; the check needs only one install call of 262144 bytes.
        Assert.Contains(AndroidActivity.Calls, c => c.StartsWith("AnZhuangApk") && c.EndsWith("(262144 bytes)"));
    }

    [Fact]
    public void SkippingTheRealNameFormStillLogsIn()
    {
        using var play = new Play(needIdentifyCard: true);
        ToRealNameForm(play);
        play.Do("click WXdenglu.ShengFengZhengRenZhengTiaoGuo");
        play.Wait(3);
        Assert.Equal("PlayScene", SceneManager.GetActiveScene().name);
        // Skipping leaves the server user unidentified.
        Assert.False(System.Linq.Enumerable.Single(play.Server.Users.Values).identified);
    }

    [Fact]
    public void LogoutReturnsToLoginAndTheNextLoginWaitsForAllItsDataAndReachesTheOtherAccount()
    {
        using var play = new Play();
        play.Login();
        play.Do("click GeRenSheZhi.LogOut");
        play.Wait(1);
        Assert.Equal("WeiXinDengLu", SceneManager.GetActiveScene().name);
        Assert.Equal(0, PlayerPrefs.GetInt("zhidongdenglu"));
        // Logging out clears both the auto-login flag and the token.
        Assert.Equal("", HuoDuanJieKou.token);
        // Every getUser request is refused, so the next login cannot load its data.
        play.Server.Refused.Add("/game/getUser");
        FriendsTests.LoginAs(play, "player2", seconds: 0.5f);
        Assert.Equal("WeiXinDengLu", SceneManager.GetActiveScene().name);
        // The login stops on the login scene with this error text.
        Assert.Equal("服务器繁忙", Play.Active("cuowutishi").GetComponent<Cuowutishi>().cuowutext.text);
        play.Server.Refused.Clear();
        // Restarted after the refusals are cleared so the next login begins fresh.
        Host.Start();
        FriendsTests.LoginAs(play, "player2");
        Assert.Equal("PlayScene", SceneManager.GetActiveScene().name);
        // The second account gets the next id after 10001.
        Assert.Equal("10002", PlayerInfoData.playerInfoData.Get_userID());
    }

    [Fact]
    public void AReturningPlayerIsLoggedInAtStartWithTheDataTheServerKeptAndTheSplashAdShowsAndCloses()
    {
        using var play = new Play();
        play.Login();
        play.Do("click XinRenHongBao.DianJiXinRenHongBao");
        play.Wait(1);
        play.Do("click GongXiHuoDe.DianJiKaiXinHuoDe");
        play.Wait(1);
        // The new server below uses the same data path, so the players' data carries over.
        play.Server.Dispose();
        // A server version that can't be read forces no update: the login goes on.
        using var server = new GameServer.Server(Application.persistentDataPath) { AppVersion = "1.0-beta" };
        // The game is pointed at the new server before it restarts.
        System.Environment.SetEnvironmentVariable("WEB_BASE_URL", server.BaseUrl);
        Host.Start();
        play.Wait(3);
        Assert.Equal("PlayScene", SceneManager.GetActiveScene().name);
        Assert.Equal("10001", PlayerInfoData.playerInfoData.Get_userID());
        // The 3000 from the new-player packet is what the server kept.
        Assert.Equal(3000, PlayerInfoData.playerInfoData.Get_hongbaoAllcount());
        Assert.Contains("splash ad slot-CL0692937 shown and closed", AndroidActivity.Calls);
        Assert.Null(Play.Active("kaipin"));
    }
}

/*
 * Covers the invite-friends screen, the share poster, the profile panel and the agreement page.
 * Tests drive them by clicks through Play and check UI text, component fields, the fake server's
 * users and the native calls recorded by AndroidActivity. LoginAs switches accounts by setting
 * environment variables for the account and the inviter, then pressing the login buttons. One fake
 * server serves both accounts, so earnings made in one session are still there in the next. Scan
 * reads the generated poster's pixels back as a QR code, so the poster test checks the image
 * itself and not just a field.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class FriendsTests
{
    /// <summary>The login button pressed again, for another WeChat account (invited by <paramref name="inviter"/>),
    /// then <paramref name="seconds"/> of frames.</summary>
    internal static void LoginAs(Play play, string account, string inviter = null, float seconds = 3)
    {
        // WECHAT_ACCOUNT is left set, so later logins in the same test reuse this account.
        Environment.SetEnvironmentVariable("WECHAT_ACCOUNT", account);
        Environment.SetEnvironmentVariable("PARENT_ID", inviter);
        play.Do("click WXdenglu.toggle");
        play.Do("click WXdenglu.XuanZeQueDing");
        play.Do("click WXdenglu.WechatMandate");
        play.Wait(seconds);
        // Cleared after the wait so the inviter does not linger into later logins.
        Environment.SetEnvironmentVariable("PARENT_ID", null);
    }

    /// <summary>
    /// Throws if the named object is inactive or has no Text component.
    /// </summary>
    static string TextOf(string name) => Play.Active(name).GetComponent<Text>().text;

    [Fact]
    public void AnInvitedFriendsEarningsShowInTheirSlotAndAreClaimedFrom3000()
    {
        using var play = new Play();
        play.Login();
        play.Do("click GeRenSheZhi.LogOut");
        play.Wait(1);
        // The friend signs up invited by player 10001, then claims its new-user packet so it has
        // earnings to contribute.
        LoginAs(play, "friend", "10001");
        play.Do("click XinRenHongBao.DianJiXinRenHongBao");
        play.Wait(1);
        play.Do("click GongXiHuoDe.DianJiKaiXinHuoDe");
        play.Wait(1);
        play.Do("click GeRenSheZhi.LogOut");
        play.Wait(1);
        LoginAs(play, "player1");
        play.Do("click UIManager.YaoQingHaoYouJieMianShow");
        play.Wait(1);
        // The friend's claim shows as 300, both in the total and in the first friend slot; the
        // second slot still offers the invite button.
        Assert.Equal("300", TextOf("hongbaoquan_gongxiandu"));
        Assert.Equal("300", Play.Active("haoyouwei1").GetComponent<YaoQingHaoYouItemInfo>().text_money.text);
        Assert.NotNull(Play.Active("haoyouwei2").GetComponent<YaoQingHaoYouItemInfo>().dianjiyaoqing);
        // With only 300 pending, the claim shows a notice and pays nothing; the test then sets
        // 3000 on the server and reopens the panel so the client reloads it.
        play.Do("click YaoQingHaoYouJieMian.TiQuGongXian");
        Assert.NotNull(Play.Active("TiShiJieMian"));
        var me = play.Server.Users[10001];
        me.unclaimed_contribution = 3000;
        play.Do("click YaoQingHaoYouJieMian.TiQuGongXianNoShow");
        play.Do("click UIManager.YaoQingHaoYouJieMianNoShow");
        play.Do("click UIManager.YaoQingHaoYouJieMianShow");
        play.Wait(1);
        play.Do("click YaoQingHaoYouJieMian.TiQuGongXian");
        play.Wait(1);
        Assert.NotNull(Play.Active("tixianchenggong(Clone)"));
        // Claiming 3000 pays exactly that into hb and resets the shown pending amount to 0.
        Assert.Equal(3000, me.hb);
        Assert.Equal("0", TextOf("hongbaoquan_gongxiandu"));
    }

    [Fact]
    public void ContributionDetailsArePaged()
    {
        using var play = new Play();
        play.ToBoard();
        var me = play.Server.Users.Values.Single();
        // Six entries with amounts 10 to 60 make two pages; page one opens with friend6, and page
        // two opens with friend1's 10, so the newest entries come first.
        for (int i = 1; i <= 6; i++) me.contributions.Add(("friend" + i, "2026-12-0" + i, i * 10));
        play.Do("click UIManager.YaoQingHaoYouJieMianShow");
        play.Do("click YaoQingHaoYouJieMian.DianJiTiXianJiLuShow");
        play.Wait(1);
        Assert.Equal("1/2", TextOf("yeshu"));
        Assert.Equal("friend6", Play.Active("GongXianZhiItemInfo0").GetComponent<GongXianZhiItemInfo>().tixianTudiname.text);
        play.Do("click GongXianXiangQing.DianJiXiaYiYe");
        play.Wait(1);
        Assert.Equal("2/2", TextOf("yeshu"));
        Assert.Equal("10", Play.Active("GongXianZhiItemInfo0").GetComponent<GongXianZhiItemInfo>().tixianjiner.text);
    }

    /// <summary>What a phone's camera reads from the QR code on a picture.</summary>
    static string Scan(Texture2D picture)
    {
        // Builds an RGB24 buffer for ZXing; GetPixel counts rows from the bottom, so y is flipped
        // to give a top-down image.
        var rgb = new byte[picture.width * picture.height * 3];
        for (int y = 0; y < picture.height; y++)
            for (int x = 0; x < picture.width; x++)
            {
                var c = picture.GetPixel(x, picture.height - 1 - y);
                // Three bytes per pixel, so pixel (x, y) starts at (y * width + x) * 3; for
                // example, in a 100-wide picture pixel (2, 1) starts at byte 306.
                int k = (y * picture.width + x) * 3;
                (rgb[k], rgb[k + 1], rgb[k + 2]) = ((byte)(c.r * 255), (byte)(c.g * 255), (byte)(c.b * 255));
            }
        var source = new ZXing.RGBLuminanceSource(rgb, picture.width, picture.height, ZXing.RGBLuminanceSource.BitmapFormat.RGB24);
        // TryHarder spends more time searching the image; Decode returns null when no code is
        // found, and ?. turns that into a null result.
        return new ZXing.BarcodeReaderGeneric { Options = { TryHarder = true } }.Decode(source)?.Text;
    }

    [Fact]
    public void ThePosterCarriesTheInviteQrAndIsSharedToFriendsAndMomentsAndTheLinkCopied()
    {
        using var play = new Play();
        play.ToBoard();
        play.Do("click UIManager.FengXiangJieMianShow");
        play.Wait(2);
        Assert.All(new[] { "weixinhaoyou", "pengyouquan", "erweima", "zhuanshulianjie" }, tab => Assert.NotNull(Play.Active(tab)));
        // The composed poster texture must decode to invite_url, so the QR really is drawn into
        // the image.
        Assert.Equal(PlayerInfoData.playerInfoData.invite_url, Scan(Play.Active("fengxiangjiemian").GetComponent<FenXiangJieMian>().hechengtu));
        play.Do("click FenXiangJieMian.FenXiangWeiXi");
        play.Do("click FenXiangJieMian.FenXiangPYQ");
        play.Do("click FenXiangJieMian.FuZhiWenZi");
        // Native calls are recorded as strings and matched by prefix; the WeChat one must also end
        // with its byte count and target.
        Assert.Contains(AndroidActivity.Calls, c => c.StartsWith("FenXiangTuPian_WX ") && c.EndsWith("bytes to a WeChat friend"));
        Assert.Contains(AndroidActivity.Calls, c => c.StartsWith("FenXiangTuPian_PYQ "));
        Assert.Equal(PlayerInfoData.playerInfoData.invite_url, AndroidActivity.Clipboard);
        Assert.NotNull(Play.Active("fuzhichenggong(Clone)"));
        // Saving the QR first asks for the storage permission: nothing is saved yet, so no "saved".
        play.Do("click FenXiangJieMian.BaoChunErWeiMa");
        Assert.Null(Play.Active("baochunchenggong(Clone)"));
    }

    [Fact]
    public void TheProfileShowsThePlayerAndItsTogglesTurnSoundOff()
    {
        using var play = new Play();
        play.ToBoard();
        play.Do("click UIManager.SheZhiInfoShow");
        play.Wait(1);
        Assert.Equal("ID:10001", TextOf("userID"));
        Assert.Equal(64, Play.Active("touxiang").GetComponent<Image>().sprite.texture.width);
        play.Do("click GeRenSheZhi.SheZhiShengYin");
        play.Do("click GeRenSheZhi.SheZhiYinXiao");
        // The default of 1 makes the assert fail if a toggle never wrote its key.
        Assert.Equal(0, PlayerPrefs.GetInt("pan_Set_Bool_Shengyin", 1));
        Assert.Equal(0, PlayerPrefs.GetInt("pan_Set_Bool_YinXiao", 1));
    }

    [Fact]
    public void TheAgreementOpensInAWebViewAndCloses()
    {
        using var play = new Play();
        play.Do("click DaKaiLianJie.YinSiXieYi");
        Assert.Equal("隐私协议", Play.Active("DaKaiLianJie").GetComponent<DaKaiLianJie>().text.text);
        Assert.True(Play.Active("yuzhiti(Clone)").GetComponent<UniWebView>().Shown);
        Assert.NotEqual("", Play.Active("yuzhiti(Clone)").GetComponent<UniWebView>().Url);
        play.Do("click DaKaiLianJie.YinSiXieYiGuan");
        // Closing removes both the panel and the cloned web view object.
        Assert.Null(Play.Active("fuwuti"));
        Assert.Null(Play.Active("yuzhiti(Clone)"));
    }
}

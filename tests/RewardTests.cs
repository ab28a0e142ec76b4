/*
 * Checks the reward features: daily sign-in, the new-user, online, elimination and floating
 * packets, the prize wheel, withdrawals and their paged records, the broadcast strips, and server
 * or network errors. Most credits pass through the gongxihuode popup, which Claim takes hold of
 * and confirms before the test reads the fake server's user. Some tests change state on the server
 * or in PlayerPrefs and then call Host.Start so the client loads it again. Intervals and counts
 * are reached by waiting simulated seconds or by presetting a counter just short of its threshold.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RewardTests
{
    [Fact]
    public void SignInByVideoCreditsTheDaysCoupons()
    {
        using var play = new Play();
        play.ToBoard();
        play.Do("click UIManager.QiRiQianDaoShow");
        play.Do("click QiRiQianDaoControl.DianJiLingQu");
        play.Wait(1);
        // Watching the video opens the reward popup; the 100 coupons reach the server after its
        // confirm button.
        Assert.Equal("红包券x100", Play.Active("text_hongbao").GetComponent<Text>().text);
        play.Do("click GongXiHuoDe.DianJiKaiXinHuoDe");
        play.Wait(1);
        var user = play.Server.Users.Values.Single();
        Assert.Equal(100, user.hb);
        Assert.Equal(1, user.daily_sign_num);
        Assert.Equal("100", Play.Active("text_hongbaoquanAllCount").GetComponent<Text>().text);
        // Reopened the same day: today's slot is lit and a second claim pays nothing.
        play.Do("click UIManager.QiRiQianDaoShow");
        // Slot 0, today, is lit; slot 1, the next day, is not.
        Assert.Equal(new[] { true, false }, new[] { "QiRiQianDaoInfo0", "QiRiQianDaoInfo1" }.Select(n => Play.Active(n).GetComponent<QiRiQianDaoInfo>().highLight.activeSelf));
        play.Do("click QiRiQianDaoControl.DianJiLingQu");
        play.Wait(1);
        // A second claim the same day opens no popup and leaves hb at 100.
        Assert.Null(Play.Active("gongxihuode"));
        Assert.Equal(100, user.hb);
    }

    [Fact]
    public void WithdrawIsRefusedWhenTheBalanceIsShort()
    {
        using var play = new Play();
        play.ToBoard();
        play.Do("click UIManager.TiXianJieMianShow");
        play.Do("click TiXianControl.TiXianBtn");
        play.Wait(1);
        // A new player's balance is too small, so the short-balance popup shows and the server
        // records no withdrawal.
        Assert.NotNull(Play.Active("yuerbuzu(Clone)"));
        Assert.Empty(play.Server.Users.Values.Single().withdrawals);
    }

    [Fact]
    public void TheWithdrawalAndNewUserBroadcastStripsShowTwoDifferentLinesAndScroll()
    {
        using var play = new Play();
        play.Login();
        var strips = Engine.Objects().Where(g => g.activeInHierarchy).Select(g => g.GetComponent<lunbo>()).Where(l => l != null).ToList();
        // Two strips are expected, the first without isxinren and the second with it.
        Assert.Equal(new[] { false, true }, strips.Select(l => l.isxinren));
        string[] Lines(lunbo l) => new[] { l.text1.text, l.text2.text };
        var first = strips.Select(Lines).ToList();
        foreach (var (strip, lines) in strips.Zip(first))
        {
            // Each strip shows two different lines, taken from the new-user gift list when
            // isxinren is set and from the withdrawal list otherwise.
            Assert.NotEqual(lines[0], lines[1]);
            var pid = PlayerInfoData.playerInfoData;
            Assert.All(lines, line => Assert.Contains(line, strip.isxinren ? pid.newer_gift_broadcast : pid.withdraw_User_Broadcast));
        }
        play.Wait(4);
        // After 4 seconds every strip shows a different pair of lines.
        foreach (var (strip, lines) in strips.Zip(first)) Assert.NotEqual(lines, Lines(strip));
    }

    static GongXiHuoDe Claim(Play play)
    {
        // Taken before the confirm click, after which the popup may no longer be active; the
        // caller reads hongbaocount from it.
        var popup = Play.Active("gongxihuode").GetComponent<GongXiHuoDe>();
        play.Do("click GongXiHuoDe.DianJiKaiXinHuoDe");
        play.Wait(1);
        return popup;
    }

    [Fact]
    public void TheNewUserPacketIsCreditedByVideo()
    {
        using var play = new Play();
        play.Login();
        play.Do("click XinRenHongBao.DianJiXinRenHongBao");
        play.Wait(1);
        // The new-user packet is a fixed 3000 and sets newer_gift on the server.
        Assert.Equal(3000, Claim(play).hongbaocount);
        var user = play.Server.Users.Values.Single();
        Assert.Equal(3000, user.hb);
        Assert.True(user.newer_gift);
    }

    [Fact]
    public void TheOnlinePacketComesAfterItsIntervalAndIsCredited()
    {
        using var play = new Play();
        play.ToBoard();
        // Absent at 55 seconds and present by 61, so the packet's interval lies between them.
        play.Wait(55);
        Assert.Null(Play.Active("zaixiandalibao"));
        play.Wait(6);
        play.Do("click ZaiXianHongBao.DianJiZaiXianHongBao");
        play.Wait(1);
        Assert.InRange(Claim(play).hongbaocount, 100, 300);
        Assert.Equal(1, play.Server.Users.Values.Single().online_hb_times);
    }

    [Fact]
    public void InModeTwoTheEliminationPacketComesAfterItsCountOfClears()
    {
        // Mode 2 turns on the elimination packet.
        using var play = new Play(configStatus: 2);
        play.ToBoard();
        // Preset to 19, so the single clear below is the one that brings the packet.
        PlayManager.playManager.xiaochuCount = 19;
        var (r, c) = BoardTests.Pair();
        BoardTests.TapCell(play, r, c);
        play.Wait(2);
        play.Do("click XiaoChuHongBao.DianJiZaiXianHongBao");
        play.Wait(1);
        Assert.InRange(Claim(play).hongbaocount, 100, 300);
        Assert.Equal(1, play.Server.Users.Values.Single().clear_hb_times);
    }

    [Fact]
    public void AFloatingPacketSpawnsIsCreditedWhenTappedAndComesBackOnItsSide()
    {
        using var play = new Play();
        play.ToBoard();
        // 31 seconds bring the first floating packet; its tap credits 50 to 150 coupons straight
        // to the server total.
        play.Wait(31);
        play.Do("click piaofuhongbao.PiaoFu");
        var user = play.Server.Users.Values.Single();
        int before = user.hb;
        int amount = Claim(play).hongbaocount;
        Assert.InRange(amount, 50, 150);
        Assert.Equal(before + amount, user.hb);
        // The claimed packet is gone; 31 seconds later it comes back as piaofuzou and not as
        // piaofuyou.
        Assert.Null(Play.Active("piaofuzou(Clone)"));
        play.Wait(31);
        Assert.NotNull(Play.Active("piaofuzou(Clone)"));
        Assert.Null(Play.Active("piaofuyou(Clone)"));
    }

    [Fact]
    public void TheWheelSpinsForAVideoAndStopsAtTwentyADay()
    {
        using var play = new Play();
        play.ToBoard();
        play.Do("click UIManager.DianjiDaZhuanPan");
        play.Do("click LuckyRoll.OnClick");
        play.Wait(6);
        // One spin of 20 a day leaves 19, and the server counts one turntable_times.
        Assert.Equal("剩余次数：19", Play.Active("shengyucishu").GetComponent<Text>().text);
        int amount = Claim(play).hongbaocount;
        var user = play.Server.Users.Values.Single();
        Assert.Equal(1, user.turntable_times);
        Assert.InRange(amount, 50, 1000);
        // Marking 20 spins used makes the next click spin for nothing: no popup and no new server
        // count.
        PlayerInfoData.playerInfoData.Set_dazhuanpan_daycount(20);
        play.Do("click LuckyRoll.OnClick");
        play.Wait(6);
        Assert.Null(Play.Active("gongxihuode"));
        Assert.Equal(1, user.turntable_times);
        // With all the weight on the small prize no spin lands on the big one (0 or 180 degrees).
        PlayerInfoData.playerInfoData.Set_dazhuanpan_daer_gailu(0);
        PlayerInfoData.playerInfoData.Set_dazhuanpan_zhonger_gailu(0);
        PlayerInfoData.playerInfoData.Set_dazhuanpan_xiaoer_gailu(0.001);
        for (int i = 0; i < 20; i++)
        {
            // Roll is called directly, without a video, and its stop angle is read at once.
            LuckyRoll2.luckyRoll2.Roll();
            Assert.Contains(LuckyRoll2.luckyRoll2.xuanzhuanjiaodu, new[] { 120f, 300f });
        }
    }

    [Fact]
    public void AServerRefusalShowsItsMessageAndNoNetworkShowsTheNetworkPopup()
    {
        using var play = new Play();
        play.ToBoard();
        var user = play.Server.Users.Values.Single();
        // The server already counts 20 spins, so it refuses this one, and its message appears in
        // the error popup once the claim is attempted.
        user.turntable_times = 20;
        play.Do("click UIManager.DianjiDaZhuanPan");
        play.Do("click LuckyRoll.OnClick");
        play.Wait(6);
        Claim(play);
        Assert.Equal("今天的抽奖次数已用完", Play.Active("cuowutishi").GetComponent<Cuowutishi>().cuowutext.text);
        // With no network reported, the next panel that needs the server shows the network popup.
        Application.internetReachability = NetworkReachability.NotReachable;
        play.Do("click UIManager.QiRiQianDaoShow");
        Assert.NotNull(Play.Active("wangluobukeyong"));
    }

    /// <summary>A player who has <paramref name="hb"/> coupons, started again so the client loads them.</summary>
    internal static void WithCoupons(Play play, int hb)
    {
        // The balance is set on the server after the first login, then the restart makes the
        // client load it; 3 seconds let the restart finish.
        play.ToBoard();
        play.Server.Users.Values.Single().hb = hb;
        Host.Start();
        play.Wait(3);
    }

    [Fact]
    public void AWithdrawalByVideoPaysOutAndALimitedOptionWaitsForTomorrow()
    {
        using var play = new Play();
        WithCoupons(play, 5000);
        play.Do("click UIManager.TiXianJieMianShow");
        play.Do("click TiXianControl.TiXianBtn");
        play.Wait(2);
        // From 5000 coupons the first option pays 0.3 and takes 3000, which leaves 2000 and
        // records one withdrawal.
        Assert.Equal("￥ 0.3", Play.Active("TiXianChengGong_text").GetComponent<Text>().text);
        var user = play.Server.Users.Values.Single();
        Assert.Equal(2000, user.hb);
        Assert.Single(user.withdrawals);
        // The used limited option shows the come-back-tomorrow mark and hides its remaining count.
        var option = Play.Active("Option0").GetComponent<TiXianItemInfo>();
        Assert.True(option.go_mingreketi.activeSelf);
        Assert.False(option.go_shengyucishu.activeSelf);
    }

    [Fact]
    public void WithdrawalRecordsArePaged()
    {
        using var play = new Play();
        play.ToBoard();
        var user = play.Server.Users.Values.Single();
        // Seven records with status codes 0, 1, 2 repeating and days 1 to 7. Page two holds days 2
        // and 1, so pages hold five records, newest first. That puts day 6 (i = 5, status 2) in
        // item 1 of page one, shown as the failed status.
        for (int i = 0; i < 7; i++) user.withdrawals.Add(((i % 3).ToString(), 0.3f, "2026-12-0" + (i + 1)));
        play.Do("click UIManager.TiXianJieMianShow");
        play.Do("click TiXianControl.DianJiTiXianJiLuShow");
        play.Wait(1);
        Assert.Equal("1/2", Play.Active("yeshu").GetComponent<Text>().text);
        Assert.Equal("提现状态：审核失败", Play.Active("TiXianJiLuItem1").GetComponent<TiXianJiLuItem>().tixianzhuangtai.text);
        play.Do("click TiXianJiLuDaiMa.DianJiXiaYiYe");
        play.Wait(1);
        Assert.Equal("2/2", Play.Active("yeshu").GetComponent<Text>().text);
        Assert.Equal("2026-12-01", Play.Active("TiXianJiLuItem1").GetComponent<TiXianJiLuItem>().tixianshijian.text);
        // The unused third slot on the last page shows an empty date.
        Assert.Equal("", Play.Active("TiXianJiLuItem2").GetComponent<TiXianJiLuItem>().tixianshijian.text);
    }

    [Fact]
    public void AWithdrawalAsksForTheRealNameFirstAndGoesOnOnceItPasses()
    {
        // needIdentifyCard makes login ask for real-name verification; the test skips it twice, at
        // first login and again after the restart that loads 5000 coupons.
        using var play = new Play(needIdentifyCard: true);
        play.Do("click WXdenglu.ZhiYinNoShow");
        play.Do("click WXdenglu.toggle");
        play.Do("click WXdenglu.XuanZeQueDing");
        play.Do("click WXdenglu.WechatMandate");
        play.Wait(1);
        play.Do("click WXdenglu.ShengFengZhengRenZhengTiaoGuo");
        play.Wait(3);
        play.Server.Users.Values.Single().hb = 5000;
        Host.Start();
        play.Wait(1);
        play.Do("click WXdenglu.ShengFengZhengRenZhengTiaoGuo");
        play.Wait(3);
        play.Do("click XinRenHongBao.xinRenHongBaoGuan");
        play.Do("click UIManager.TiXianJieMianShow");
        play.Do("click TiXianControl.TiXianBtn");
        // The withdrawal stops at the verification panel; submitting it empty shows the
        // invalid-input popup.
        Assert.NotNull(Play.Active("shengFengZhengRenZheng"));
        play.Do("click UIManager.ShengFengZhengRenZheng");
        Assert.NotNull(Play.Active("qingshuruzhengque(Clone)"));
        // The name and ID number are typed by click commands that carry the text.
        play.Do("click UIManager.Name 张三");
        play.Do("click UIManager.shengFengHao 11010519491231002X");
        play.Do("click UIManager.ShengFengZhengRenZheng");
        play.Wait(2);
        // Once the server marks the player identified, the panel closes and the waiting withdrawal
        // pays out.
        Assert.True(play.Server.Users.Values.Single().identified);
        Assert.Null(Play.Active("shengFengZhengRenZheng"));
        Assert.Equal("￥ 0.3", Play.Active("TiXianChengGong_text").GetComponent<Text>().text);
        Assert.Single(play.Server.Users.Values.Single().withdrawals);
    }
}

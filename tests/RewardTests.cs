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
        Assert.Equal("红包券x100", Play.Active("text_hongbao").GetComponent<Text>().text);
        play.Do("click GongXiHuoDe.DianJiKaiXinHuoDe");
        play.Wait(1);
        var user = play.Server.Users.Values.Single();
        Assert.Equal(100, user.hb);
        Assert.Equal(1, user.daily_sign_num);
        Assert.Equal("100", Play.Active("text_hongbaoquanAllCount").GetComponent<Text>().text);
        // Reopened the same day: today's slot is lit and a second claim pays nothing.
        play.Do("click UIManager.QiRiQianDaoShow");
        Assert.Equal(new[] { true, false }, new[] { "QiRiQianDaoInfo0", "QiRiQianDaoInfo1" }.Select(n => Play.Active(n).GetComponent<QiRiQianDaoInfo>().highLight.activeSelf));
        play.Do("click QiRiQianDaoControl.DianJiLingQu");
        play.Wait(1);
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
        Assert.NotNull(Play.Active("yuerbuzu(Clone)"));
        Assert.Empty(play.Server.Users.Values.Single().withdrawals);
    }

    [Fact]
    public void TheBroadcastStripStartsOnTwoDifferentLines()
    {
        using var play = new Play();
        play.Login();
        Assert.Equal("玩家10086提现了0.3元", Play.Active("text1").GetComponent<Text>().text);
        Assert.Equal("玩家20233提现了1元", Play.Active("text2").GetComponent<Text>().text);
    }
}

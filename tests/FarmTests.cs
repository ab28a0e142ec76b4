/*
 * Drives the farm part of the game through the Play harness. Each test starts a fresh session and
 * reaches the board with ToBoard. It then clicks named handlers and advances simulated time with
 * Wait. Results are checked in PlayerPrefs, on the fake server's user record and on live
 * components. Nest levels are read from JiWoLV keys plus an index; these tests show 1 as offered,
 * 2 as unlocked and 3 as grown.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FarmTests
{
    /// <summary>
    /// Finds a nest's info component through the active object JiWo plus the index, so it only
    /// works while that nest is active.
    /// </summary>
    static JInfo Nest(int i) => Play.Active("JiWo" + i).GetComponent<JInfo>();

    [Fact]
    public void ANestGrowsDropsCouponsThatAreSyncedAndIsHarvestedIntoARedPacket()
    {
        using var play = new Play();
        play.ToBoard();
        // The tutorial's two steps: the first nest unlocked without a video, the tutorial marked done.
        Assert.Equal((2, 1), (PlayerPrefs.GetInt("JiWoLV0"), PlayerPrefs.GetInt("isXinShouYinDao")));
        // 125 simulated seconds let the first nest reach level 3 and sync at least 200 coupons to
        // the server.
        play.Wait(125);
        Assert.Equal(3, PlayerPrefs.GetInt("JiWoLV0"));
        var user = play.Server.Users.Values.Single();
        Assert.True(user.hb >= 200, "hatch_hb synced: " + user.hb);
        int before = user.hb;
        // Harvest is tap nest, open packet, confirm popup; the waits let the popup appear and the
        // credit reach the server.
        play.Do("click JiWo0/JInfo.JiDianJi");
        play.Do("click ShouhuoHongBao.DianJiXinRenHongBao");
        play.Wait(1);
        play.Do("click GongXiHuoDe.DianJiKaiXinHuoDe");
        play.Wait(1);
        // The harvest adds 200 to 500 coupons and sends the nest back to level 2.
        Assert.InRange(user.hb - before, 200, 500);
        Assert.Equal(2, PlayerPrefs.GetInt("JiWoLV0"));
    }

    [Fact]
    public void ABatchSentBesideAnotherUpdateReachesTheServerAndOnlyItIsCredited()
    {
        using var play = new Play();
        play.ToBoard();
        var farm = UIManager.uIManager.jiAllCount;
        var user = play.Server.Users.Values.Single();
        // Baselines, so the assert measures only what this test adds on each side.
        var (server, client) = (user.hb, PlayerInfoData.playerInfoData.Get_hongbaoAllcount());
        (farm.LinShiHongBao, farm.t) = (100, farm.cd);
        // The batch goes out while the boost's update is on its way; 50 more drop before its reply.
        play.Do("click UIManager.UiJiaCanLiangBuffShow");
        // Dropped after the batch left, so these 50 belong to no batch yet.
        farm.LinShiHongBao += 50;
        play.Wait(0.02f);
        // Both sides gain exactly the 100 that was sent, and the later 50 stay pending in
        // LinShiHongBao.
        Assert.Equal((100, 100, 50), (user.hb - server, PlayerInfoData.playerInfoData.Get_hongbaoAllcount() - client, farm.LinShiHongBao));
    }

    [Fact]
    public void AVideoUnlocksTheNextNestAndOffersTheOneAfter()
    {
        using var play = new Play();
        play.ToBoard();
        play.Do("click JiWo1/JInfo.JiDianJi");
        play.Wait(1);
        Assert.Equal(2, PlayerPrefs.GetInt("JiWoLV1"));
        Assert.Equal(1, PlayerPrefs.GetInt("JiWoLV2"));
        Assert.Equal(2, play.Server.Users.Values.Single().unlock_house);
    }

    [Fact]
    public void BoostsDoubleProductionAndSpeedUpGrowth()
    {
        using var play = new Play();
        play.ToBoard();
        play.Do("click UIManager.UiJiaCanLiangBuffShow");
        play.Wait(1);
        play.Do("click UIManager.UiChengZhangBuffShow");
        play.Wait(1);
        Assert.Equal(2f, Nest(0).jiaSuCanLiang);
        Assert.True(Nest(0).jiaSuChengZhang > 1);
        Assert.Equal(1, play.Server.Users.Values.Single().nutrients_times);
    }

    [Fact]
    public void InReviewModeThreeNestsAreFreeDropVouchersAndTheFourthCostsVouchers()
    {
        // configStatus 3 is review mode: the withdraw entry is gone and nests cost vouchers.
        using var play = new Play(configStatus: 3);
        play.ToBoard();
        Assert.Null(Play.Active("tixian"));
        play.Wait(6);
        Assert.Equal(10, PlayerPrefs.GetInt("hongbaoAllcount"));
        play.Do("click JiWo1/JInfo.JiDianJi");
        play.Do("click JiWo2/JInfo.JiDianJi");
        play.Do("click JiWo3/JInfo.JiDianJi");
        // Nests 1 and 2 open free; tapping nest 3 shows the unlock panel, and buying it short of
        // vouchers shows the shortage popup and leaves it at 1.
        Assert.Equal(2, PlayerPrefs.GetInt("JiWoLV2"));
        Assert.NotNull(Play.Active("jiesuojiwojiemian"));
        play.Do("click UIManager.DianJiJieSuoJiWo_ShenHe");
        Assert.NotNull(Play.Active("jidanbuzuo(Clone)"));
        Assert.Equal(1, PlayerPrefs.GetInt("JiWoLV3"));
    }
}

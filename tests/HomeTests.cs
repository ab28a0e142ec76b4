/*
 * Exercises the home scene and the in-game settings and booster buttons. Covered are level select,
 * continue, the coin shop, pausing by the settings panel, sound, close and restart, and boosters
 * paid by video or by vouchers. Tests set PlayerPrefs before ToBoard so the game starts with them,
 * then click and check prefs, UI text and PlayManager fields. ToHome and Home reach the home scene
 * from the board through the settings panel and assert that the scene really changed. The settings
 * tests reuse BoardTests helpers to find and tap a matching pair.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class HomeTests
{
    static void ToHome(Play play)
    {
        play.ToBoard();
        Home(play);
    }

    /// <summary>From the board to the home scene by the settings panel.</summary>
    static void Home(Play play)
    {
        play.Do("click UIManager.SheZhiShow");
        play.Do("click SheZhiYouXiZhong.ZhuYe");
        play.Wait(1);
        Assert.Equal("ZhuYe", SceneManager.GetActiveScene().name);
    }

    /// <summary>
    /// Counts only active clones, so hidden buttons do not affect the counts.
    /// </summary>
    static LvBtnItem[] Buttons() => Engine.Objects().Where(g => g.name == "btnLVItem(Clone)" && g.activeInHierarchy).Select(g => g.GetComponent<LvBtnItem>()).ToArray();

    [Fact]
    public void LevelSelectLocksLevelsPastTheHighestAndLoadsTheOneTapped()
    {
        using var play = new Play();
        // Highest level 12; level 3 stores 2, which lights its first star.
        PlayerPrefs.SetInt("LvMax", 12);
        PlayerPrefs.SetInt("Lv3", 2);
        ToHome(play);
        play.Do("click UIManager.XuanGuanDianJi");
        // All ten buttons on the first page are at or below LvMax 12, so all are enabled.
        Assert.Equal(10, Buttons().Count(b => b.button.interactable));
        Assert.True(Buttons().Single(b => b.lv == 3).xingxing_1.activeSelf);
        Assert.Equal("2c30", Play.Active("LvX1").GetComponent<LvX>().txt_xingxingshu.text);
        // Switching tabs is a toggle click followed by ShuaXin, which rebuilds the buttons.
        play.Do("click LvX1/LvX.toggle");
        play.Do("click LvX1/LvX.ShuaXin");
        play.Do("click LvX2/LvX.toggle");
        play.Do("click LvX2/LvX.ShuaXin");
        var buttons = Buttons();
        // The second tab holds levels 11 to 20: only 11 and 12 are at or below LvMax 12, and the
        // other 8 show the lock.
        Assert.Equal(new[] { 11, 12 }, buttons.Where(b => b.button.interactable).Select(b => b.lv));
        Assert.Equal(8, buttons.Count(b => b.lvShuo.activeSelf));
        // LoadLv is called directly on the level-12 button, and the header in PlayScene must then
        // read 12.
        buttons.Single(b => b.lv == 12).LoadLv();
        play.Wait(2);
        Assert.Equal("PlayScene", SceneManager.GetActiveScene().name);
        Assert.Equal("12", UIManager.uIManager.page_Head.txt_Lv.text);
    }

    [Fact]
    public void ContinueFromHomeOpensTheHighestLevelReachedAndTheLastOnceAllAreWon()
    {
        using var play = new Play();
        PlayerPrefs.SetInt("LvMax", 5);
        ToHome(play);
        play.Do("click ZhuYe.GameStart");
        play.Wait(2);
        Assert.Equal("5", UIManager.uIManager.page_Head.txt_Lv.text);
        // LvMax 41 is past the last level, so continue opens 40.
        PlayerPrefs.SetInt("LvMax", 41);
        Home(play);
        play.Do("click ZhuYe.GameStart");
        play.Wait(2);
        Assert.Equal("40", UIManager.uIManager.page_Head.txt_Lv.text);
    }

    [Fact]
    public void TheCoinShopSpendsCoinsAndRefusesWhenShort()
    {
        using var play = new Play();
        // 120 coins: the hammer costs 50 (120 to 70), and the refresh costs more than the 70 left,
        // so that buy shows the shortage popup and changes nothing.
        PlayerPrefs.SetInt("jinBi", 120);
        ToHome(play);
        play.Do("click UIManager.ShangDianDianJi");
        play.Do("click ShangDianUi.GouMaiCuiZi");
        Assert.Equal((1, 70), (PlayerPrefs.GetInt("CuiZiCount"), PlayerPrefs.GetInt("jinBi")));
        Assert.Equal("70", Play.Active("ShangDianUi").GetComponent<ShangDianUi>().txt_jinbi.text);
        play.Do("click ShangDianUi.GouMaiShuaXin");
        Assert.NotNull(Play.Active("jinbibuzu(Clone)"));
        Assert.Equal((0, 70), (PlayerPrefs.GetInt("ShuaXinCount"), PlayerPrefs.GetInt("jinBi")));
    }
}

public class SettingsTests
{
    [Fact]
    public void SettingsBlockTheBoardCloseRestartAndSwitchTheMusicOff()
    {
        using var play = new Play();
        play.ToBoard();
        // A real move first, so the restart has a score and a move count to reset.
        var (r, c) = BoardTests.Pair();
        BoardTests.TapCell(play, r, c);
        play.Wait(2);
        play.Do("click UIManager.SheZhiShow");
        // Open settings set isBuKeDianJi, which blocks board taps until the panel closes.
        Assert.True(PlayManager.playManager.isBuKeDianJi);
        play.Do("click SheZhiYouXiZhong.SheZhiShengYin");
        Assert.Equal(0, PlayerPrefs.GetInt("pan_Set_Bool_Shengyin"));
        Assert.False(BGM_Control.bGM_Control.audioSource1.isPlaying);
        play.Do("click SheZhiYouXiZhong.GuanBiChuangKou");
        Assert.False(PlayManager.playManager.isBuKeDianJi);
        Assert.Null(Play.Active("SheZhi"));
        play.Do("click UIManager.SheZhiShow");
        play.Do("click SheZhiYouXiZhong.ChongXin");
        play.Wait(2);
        // Restart resets the score to 0 and the moves to 25.
        Assert.Equal((0, 25), (PlayManager.playManager.DeFen, PlayManager.playManager.limitNumber));
    }

    [Fact]
    public void TheHammerBoosterWonByAVideoSmashesOnePieceWithoutAMove()
    {
        using var play = new Play();
        play.ToBoard();
        // With none in stock, the first use wins a hammer by video; the second use spends it and
        // arms the smash.
        play.Do("click UIPage_Tail.CuiZiDaoJuShiYong");
        play.Wait(1);
        Assert.Equal(1, PlayerPrefs.GetInt("CuiZiCount"));
        play.Do("click UIPage_Tail.CuiZiDaoJuShiYong");
        Assert.Equal(0, PlayerPrefs.GetInt("CuiZiCount"));
        // Cells are stored row by row in an 8-wide array, so row 4, column 4 is index 36.
        var piece = GameManager.gameManager.squaresArray[4 * 8 + 4].item;
        BoardTests.TapCell(play, 4, 4);
        play.Wait(2);
        // Unity's == reports a destroyed object as null, which is how the smash is detected.
        Assert.True(piece == null, "smashed");
        // The smash scores 100 and leaves all 25 moves.
        Assert.Equal((100, 25), (PlayManager.playManager.DeFen, PlayManager.playManager.limitNumber));
    }

    [Fact]
    public void InReviewModeVouchersOutlastARestartAndBuyABoosterAndAreRefusedWhenShort()
    {
        using var play = new Play(configStatus: 3);
        play.ToBoard();
        // Saved, then Host.Start restarts the client so it loads the 1500 vouchers.
        PlayerPrefs.SetInt("hongbaoAllcount", 1500);
        PlayerPrefs.Save();
        Host.Start();
        play.Wait(3);
        play.Do("click UIPage_Tail.CuiZiDaoJuShiYong");
        Assert.NotNull(Play.Active("goumaicuizijiemian"));
        play.Do("click UIPage_Tail.CuiZiDaoJuGouMai_ShenHe");
        // A hammer costs 1000 vouchers (1500 to 500); the rocket costs more than the 500 left, so
        // its buy is refused.
        Assert.Equal((1, 500), (PlayerPrefs.GetInt("CuiZiCount"), PlayerPrefs.GetInt("hongbaoAllcount")));
        play.Do("click UIPage_Tail.HuoJianShuDaoJuShiYong");
        play.Do("click UIPage_Tail.HuoJianShuDaoJuShiYong_ShenHe");
        Assert.NotNull(Play.Active("jidanbuzu(Clone)"));
        Assert.Equal((0, 500), (PlayerPrefs.GetInt("HuoJianShuCount"), PlayerPrefs.GetInt("hongbaoAllcount")));
    }
}

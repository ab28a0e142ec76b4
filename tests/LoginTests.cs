using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class LoginTests
{
    [Fact]
    public void RealNameCheckAcceptsOnlyValidResidentIds()
    {
        Assert.True(IdentityCardValidation.CheckIdCard("11010519491231002X"));
        Assert.True(IdentityCardValidation.CheckIdCard("110105491231002"));
        Assert.False(IdentityCardValidation.CheckIdCard("110105194912310021"));
        Assert.False(IdentityCardValidation.CheckIdCard("11010519491332002X"));
        Assert.False(IdentityCardValidation.CheckIdCard(""));
    }

    [Fact]
    public void WeChatLoginLoadsThePlayersDataAndEntersTheGame()
    {
        using var play = new Play();
        play.Login();
        Assert.Equal("PlayScene", SceneManager.GetActiveScene().name);
        Assert.NotEqual("", HuoDuanJieKou.token);
        Assert.Equal(1, PlayerPrefs.GetInt("zhidongdenglu"));
        Assert.Equal(3, PlayerInfoData.playerInfoData.newer_gift_broadcast.Count);
    }
}

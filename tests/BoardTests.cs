using Xunit;

public class BoardTests
{
    static Square Cell(int r, int c) => GameManager.gameManager.squaresArray[r * GameManager.gameManager.maxCols + c];

    [Fact]
    public void TappingAGroupOfFiveMakesARocketAndTheColumnsFall()
    {
        using var play = new Play(seed: 1);
        play.ToBoard();
        int above = Cell(0, 3).item.color;
        var first = Cell(0, 0).transform.position;
        play.Do($"tap {first.x + 2} {first.y - 1}");
        play.Wait(2);
        Assert.Equal(ItemsTypes.火箭_横, Cell(1, 2).item.currentType);
        Assert.Equal(500, PlayManager.playManager.DeFen);
        Assert.Equal(24, PlayManager.playManager.limitNumber);
        Assert.Equal(above, Cell(1, 3).item.color);
    }
}

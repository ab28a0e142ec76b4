using System.Collections.Generic;
using Xunit;

public class BoardTests
{
    static GameManager Gm => GameManager.gameManager;
    static Square Cell(int r, int c) => Gm.squaresArray[r * Gm.maxCols + c];

    static HashSet<(int, int)> Group(int r, int c)
    {
        var seen = new HashSet<(int, int)>();
        var todo = new Stack<(int, int)>(new[] { (r, c) });
        int colour = Cell(r, c).item.color;
        while (todo.Count > 0)
        {
            var (y, x) = todo.Pop();
            if (y < 0 || x < 0 || y >= Gm.maxRows || x >= Gm.maxCols || seen.Contains((y, x))) continue;
            var it = Cell(y, x).item;
            if (it == null || it.currentType != ItemsTypes.颜色 || it.color != colour) continue;
            seen.Add((y, x));
            todo.Push((y + 1, x)); todo.Push((y - 1, x)); todo.Push((y, x + 1)); todo.Push((y, x - 1));
        }
        return seen;
    }

    /// <summary>The upper cell of a group of two, with a plain piece above it: (row, col).</summary>
    public static (int, int) Pair()
    {
        for (int r = 1; r < Gm.maxRows; r++)
            for (int c = 0; c < Gm.maxCols; c++)
                if (Group(r, c).Count == 2 && !Group(r, c).Contains((r - 1, c)) && Cell(r - 1, c).item.currentType == ItemsTypes.颜色)
                    return (r, c);
        throw new Xunit.Sdk.XunitException("no pair on the board\n" + Host.Show());
    }

    public static void TapCell(Play play, int r, int c)
    {
        var p = Cell(r, c).transform.position;
        play.Do($"tap {p.x} {p.y}");
    }

    [Fact]
    public void TappingAPairClearsItScoresAndThePieceAboveFallsIntoIt()
    {
        using var play = new Play();
        play.ToBoard();
        var (r, c) = Pair();
        int drop = Group(r, c).Contains((r + 1, c)) ? 2 : 1;
        var above = Cell(r - 1, c).item;
        TapCell(play, r, c);
        play.Wait(2);
        Assert.Equal(200, PlayManager.playManager.DeFen);
        Assert.Equal(24, PlayManager.playManager.limitNumber);
        Assert.Same(above, Cell(r - 1 + drop, c).item);
    }
}

public class LevelTests
{
    [Fact]
    public void LevelFilesGiveEachTargetItsGoals()
    {
        using var play = new Play();
        play.Login();
        var gm = GameManager.gameManager;
        gm.LoadDataFromLocal(8);
        Assert.Equal(Target.消除全部气球, gm.target);
        Assert.Equal(8, gm.balloonCountTarget);
        gm.LoadDataFromLocal(14);
        Assert.Equal(Target.收集材料, gm.target);
        Assert.Equal(new[] { Ingredients.qiaokeli, Ingredients.zhuanshi }, gm.ingrTarget);
        gm.LoadDataFromLocal(13);
        Assert.Equal(SquareTypes.默认颜色, gm.levelSquaresFile[0].block);
        Assert.Equal(SquareTypes.Item1, gm.levelSquaresFile[1].obstacle);
    }

    [Fact]
    public void RunningOutOfMovesShowsGameOverAndContinueGivesFive()
    {
        using var play = new Play();
        play.ToBoard();
        PlayManager.playManager.limitNumber = 1;
        var (r, c) = BoardTests.Pair();
        BoardTests.TapCell(play, r, c);
        play.Wait(3);
        Assert.NotNull(Play.Active("UIGameOverPanel"));
        play.Do("click UIGameOverPanel.Add5Bu1");
        Assert.Equal(5, PlayManager.playManager.limitNumber);
        Assert.Null(Play.Active("UIGameOverPanel"));
    }
}

/*
 * Drives whole games through the Play host and checks the board, score, level progress, special
 * pieces and obstacles that the game's managers then report. Cells are read from
 * GameManager.squaresArray in row-major order, and the BoardTests helpers are shared by the other
 * classes: Group flood-fills a same-coloured set of plain pieces, Pair finds a two-piece group to
 * tap, and TapCell sends a tap at a cell's world position. Every test opens its own Play in a
 * using block; most then go to a level's board, tap and wait before asserting, so that falls and
 * effects have finished.
 */
using System.Linq;
using System.Collections.Generic;
using Xunit;

public class BoardTests
{
    static GameManager Gm => GameManager.gameManager;
    /// <summary>
    /// The flat index is row * maxCols + col: row 2, column 3 on an 8-column board is index 19.
    /// </summary>
    static Square Cell(int r, int c) => Gm.squaresArray[r * Gm.maxCols + c];

    /// <summary>
    /// Depth-first flood fill from (r, c) over the four neighbours, keeping cells whose piece is a
    /// plain 颜色 piece of the start piece's colour. Bounds and seen checks run when a cell is
    /// popped, so off-board and repeated pushes are simply dropped. A start cell holding a special
    /// piece gives an empty set, because its own type check fails.
    /// </summary>
    public static HashSet<(int, int)> Group(int r, int c)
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

    /// <summary>The upper cell of a group of two from a row on, with a plain piece above it: (row, col).</summary>
    public static (int, int) Pair(int fromRow = 1)
    {
        // fromRow must be at least 1 because the cell above is read. The first match in row-major
        // order wins, and since the group may not contain the cell above, its partner lies below
        // or beside it.
        for (int r = fromRow; r < Gm.maxRows; r++)
            for (int c = 0; c < Gm.maxCols; c++)
                if (Group(r, c).Count == 2 && !Group(r, c).Contains((r - 1, c)) && Cell(r - 1, c).item.currentType == ItemsTypes.颜色)
                    return (r, c);
        throw new Xunit.Sdk.XunitException("no pair on the board\n" + Host.Show());
    }

    /// <summary>
    /// The cell's world x and y are passed as they are to the host's tap command.
    /// </summary>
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
        // A partner directly below empties two cells in column c, so the piece above falls two
        // rows; a partner beside it empties one. For a pair at (3, 2) and (4, 2), the piece at (2,
        // 2) ends at (4, 2).
        int drop = Group(r, c).Contains((r + 1, c)) ? 2 : 1;
        var above = Cell(r - 1, c).item;
        TapCell(play, r, c);
        play.Wait(2);
        // Exact score and moves left after a single tap of a two-piece group on a fresh board.
        Assert.Equal(200, PlayManager.playManager.DeFen);
        Assert.Equal(24, PlayManager.playManager.limitNumber);
        Assert.Same(above, Cell(r - 1 + drop, c).item);
    }

    [Fact]
    public void AfterSomeSecondsIdleAGroupGlowsAsAHintAndThePressHidesIt()
    {
        using var play = new Play();
        play.ToBoard();
        int Glowing() => Gm.squaresArray.Count(s => s.GetComponent<UnityEngine.SpriteRenderer>().enabled);
        Assert.Equal(0, Glowing());
        play.Wait(5);
        Assert.NotEmpty(PlayManager.playManager.linshigaoliang);
        // The hint list must match the glowing squares one for one, where a square glows when its
        // SpriteRenderer is enabled.
        Assert.Equal(PlayManager.playManager.linshigaoliang.Count, Glowing());
        // A tap at an arbitrary screen point is enough for every glow to be off again.
        play.Do("tap 100 100");
        Assert.Equal(0, Glowing());
    }
}

public class LevelTests
{
    [Fact]
    public void AWinMovesOnToTheNextLevelInPlaceWithItsHeaderAndBubbleCount()
    {
        using var play = new Play();
        play.ToBoard(6);
        // Pair(6) searches only from row 6 down, so this first clear is made in the lower rows,
        // and the assertion after it expects at least one bubble destroyed.
        var (r, c) = BoardTests.Pair(6);
        BoardTests.TapCell(play, r, c);
        play.Wait(3);
        Assert.True(PlayManager.playManager.destroy_BubbleCount > 0);
        // The score is written straight into PlayManager before the next move; the assertions
        // below expect that move to open level 7 and record it as the highest.
        PlayManager.playManager.DeFen = 6000;
        (r, c) = BoardTests.Pair();
        BoardTests.TapCell(play, r, c);
        play.Wait(4);
        Assert.Equal(7, UnityEngine.PlayerPrefs.GetInt("OpenLevel"));
        Assert.Equal(7, UnityEngine.PlayerPrefs.GetInt("LvMax"));
        var head = UIManager.uIManager.page_Head;
        Assert.Equal(("7", "25"), (head.txt_Lv.text, head.txt_BuShu.text));
        // Level 7's bottom rows hold two bubbles each: a clear there takes one and leaves one.
        (r, c) = Enumerable.Range(0, 8).Select(x => (8, x)).First(p => BoardTests.Group(p.Item1, p.Item2).Count > 1);
        var cell = GameManager.gameManager.squaresArray[r * GameManager.gameManager.maxCols + c];
        // Only group cells in rows 7 and 8 lower the counter: a group of three with two cells in
        // those rows expects "14".
        int popped = BoardTests.Group(r, c).Count(p => p.Item1 >= 7);
        BoardTests.TapCell(play, r, c);
        play.Wait(3);
        Assert.Equal((SquareTypes.泡泡, 1), (cell.Squaretype, cell.block.Count));
        Assert.Equal((16 - popped).ToString(), head.txt_PaoPaoShu.text);
    }

    [Fact]
    public void LevelFilesGiveEachTargetItsGoals()
    {
        using var play = new Play();
        play.Login();
        var gm = GameManager.gameManager;
        // Each load overwrites the previous level's target fields, so every check follows directly
        // after its own load.
        gm.LoadDataFromLocal(8);
        Assert.Equal(Target.消除全部气球, gm.target);
        Assert.Equal(8, gm.balloonCountTarget);
        gm.LoadDataFromLocal(14);
        Assert.Equal(Target.收集材料, gm.target);
        Assert.Equal(new[] { Ingredients.qiaokeli, Ingredients.zhuanshi }, gm.ingrTarget);
        gm.LoadDataFromLocal(13);
        Assert.Equal(SquareTypes.默认颜色, gm.levelSquaresFile[0].block);
        Assert.Equal(SquareTypes.Item1, gm.levelSquaresFile[5].obstacle);
        // The same level saved with Windows line endings and blank lines reads the same.
        var root = UnityEngine.Resources.Root;
        var saved = System.IO.Directory.CreateDirectory(System.IO.Path.Combine(UnityEngine.Application.persistentDataPath, "Levels"));
        // Every newline becomes CRLF plus a blank line, and the copy is written to
        // persistentDataPath/Levels/13.txt.
        System.IO.File.WriteAllText(System.IO.Path.Combine(saved.FullName, "13.txt"), System.IO.File.ReadAllText(System.IO.Path.Combine(root, "Levels", "13.txt")).Replace("\n", "\r\n\r\n"));
        // Resources.Root is static and shared with later tests, so it is restored in finally even
        // when the load throws.
        UnityEngine.Resources.Root = UnityEngine.Application.persistentDataPath;
        try { gm.LoadDataFromLocal(13); } finally { UnityEngine.Resources.Root = root; }
        Assert.Equal((true, SquareTypes.Item1), (gm.levelLoaded, gm.levelSquaresFile[5].obstacle));
    }

    [Fact]
    public void RunningOutOfMovesShowsGameOverWhereContinueGivesFiveAndHomeLeaves()
    {
        using var play = new Play();
        play.ToBoard();
        // With one move left, the next clear uses the last move.
        PlayManager.playManager.limitNumber = 1;
        var (r, c) = BoardTests.Pair();
        BoardTests.TapCell(play, r, c);
        play.Wait(3);
        Assert.NotNull(Play.Active("UIGameOverPanel"));
        play.Do("click UIGameOverPanel.Add5Bu1");
        Assert.Equal(5, PlayManager.playManager.limitNumber);
        Assert.Null(Play.Active("UIGameOverPanel"));
        PlayManager.playManager.limitNumber = 1;
        (r, c) = BoardTests.Pair();
        BoardTests.TapCell(play, r, c);
        play.Wait(3);
        play.Do("click UIGameOverPanel.LoadZhuYe");
        // A scene load started from a script only takes effect at the next frame, so the active
        // scene name changes only after this wait.
        play.Wait(1);
        Assert.Equal("ZhuYe", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
    }
}

public class SpecialsTests
{
    static Item At(int r, int c) => GameManager.gameManager.squaresArray[r * GameManager.gameManager.maxCols + c].item;
    /// <summary>
    /// Colours of one row from left to right, used to see whether any cell's colour changed across
    /// a tap.
    /// </summary>
    static int[] Row(int r) => Enumerable.Range(0, GameManager.gameManager.maxCols).Select(c => At(r, c).color).ToArray();

    /// <summary>
    /// Each tap is followed by a wait so the board is read only after falls and effects finish.
    /// </summary>
    static void Tap(Play play, int r, int c) { BoardTests.TapCell(play, r, c); play.Wait(3); }

    [Fact]
    public void GroupsOfFiveSevenAndNineMakeARocketABombAndAColourBallThatClearsItsOwnColour()
    {
        using var play = new Play();
        play.ToBoard(13); // fixed colours: groups of 5, 7 and 9
        Tap(play, 0, 2);
        Tap(play, 2, 3);
        Tap(play, 4, 4);
        Assert.Contains(At(2, 2).currentType, new[] { ItemsTypes.火箭_横, ItemsTypes.火箭_竖 });
        Assert.Equal(ItemsTypes.炸弹, At(3, 3).currentType);
        Assert.Equal(ItemsTypes.消除球, At(4, 4).currentType);
        // The bomb's blast sets off the ball beside it: the ball clears colour 2 it was made of,
        // and the rows below, of colours 0, 1, 3 and 4, stay.
        var below = Enumerable.Range(5, 4).Select(Row).ToList();
        Tap(play, 3, 3);
        // xUnit compares the two lists of int arrays element by element, so any changed colour in
        // rows 5 to 8 fails the test.
        Assert.Equal(below, Enumerable.Range(5, 4).Select(Row).ToList());
    }

    [Fact]
    public void ARocketTouchingABombFiresOneCrossOfThreeRowsAndColumns()
    {
        using var play = new Play();
        play.ToBoard(25); // fixed colours: a rocket group over a bomb group
        Tap(play, 1, 2);
        Tap(play, 2, 2);
        Assert.Equal(ItemsTypes.炸弹, At(2, 2).currentType);
        int before = PlayManager.playManager.DeFen;
        Tap(play, 1, 2);
        // Effects are counted by clone name among the objects still alive after the wait.
        Assert.Equal(20, UnityEngine.Engine.Objects().Count(g => g.name == "huoJianBoomTeXiao(Clone)"));
        Assert.True(PlayManager.playManager.DeFen > before);
        // The grid is read as 9 rows by 8 columns, and no bomb may remain anywhere on it.
        Assert.DoesNotContain(Enumerable.Range(0, 9).SelectMany(r => Enumerable.Range(0, 8).Select(c => At(r, c).currentType)), t => t == ItemsTypes.炸弹);
    }
}

public class ObstacleTests
{
    static Square Cell(int r, int c) => GameManager.gameManager.squaresArray[r * GameManager.gameManager.maxCols + c];

    /// <summary>A group of two or more tapped on a plain cell, with a cell the test looks for in it
    /// (<paramref name="inGroup"/>) or beside it: (tap row, col, target row, col).</summary>
    static (int, int, int, int) GroupBeside(System.Func<Square, bool> target, bool inGroup)
    {
        var gm = GameManager.gameManager;
        for (int r = 0; r < gm.maxRows; r++)
            for (int c = 0; c < gm.maxCols; c++)
            {
                // Only a plain piece on a plain 方块 square is taken as the tap point; other cells
                // of its group may sit on anything.
                if (Cell(r, c).item == null || Cell(r, c).item.currentType != ItemsTypes.颜色 || Cell(r, c).Squaretype != SquareTypes.方块) continue;
                foreach (var (y, x) in BoardTests.Group(r, c))
                    foreach (var (dy, dx) in inGroup ? new[] { (0, 0) } : new[] { (1, 0), (-1, 0), (0, 1), (0, -1) })
                        if (y + dy >= 0 && y + dy < gm.maxRows && x + dx >= 0 && x + dx < gm.maxCols && BoardTests.Group(r, c).Count > 1 && target(Cell(y + dy, x + dx)))
                            return (r, c, y + dy, x + dx);
            }
        throw new Xunit.Sdk.XunitException("no group at the target\n" + Host.Show());
    }

    [Theory]
    [InlineData(8)]
    [InlineData(9)]
    [InlineData(10)]
    public void ABalloonOrACrateBesideAClearedGroupOrIceInItIsHit(int level)
    {
        using var play = new Play();
        play.ToBoard(level);
        // Level 9 looks for its target among the group's own cells; levels 8 and 10 look beside
        // the group.
        var (r, c, tr, tc) = GroupBeside(s => s.Squaretype == SquareTypes.木箱 || s.Squaretype == SquareTypes.WIREBLOCK || s.item != null && s.item.currentType == ItemsTypes.qiqiu, level == 9);
        // item keeps the piece from before the tap, so the level 8 check looks at that same
        // object, not at whatever has fallen into the cell since.
        var (type, item) = (Cell(tr, tc).Squaretype, Cell(tr, tc).item);
        BoardTests.TapCell(play, r, c);
        play.Wait(3);
        // A balloon beside the group pops; ice round a piece of the group cracks (a second hit
        // frees it); a crate beside it breaks.
        if (level == 8) Assert.True(item == null, "the balloon popped");
        else Assert.Equal(level == 9 ? SquareTypes.WIREBLOCK1 : SquareTypes.方块, Cell(tr, tc).Squaretype);
    }

    [Fact]
    public void ACollectibleBroughtDownToTheBottomRowIsCollected()
    {
        using var play = new Play();
        play.ToBoard(14);
        var gm = GameManager.gameManager;
        // Leftmost column that holds a qiaokeli piece in any row.
        int col = Enumerable.Range(0, gm.maxCols).First(c => Enumerable.Range(0, gm.maxRows).Any(r => Cell(r, c).item.currentType == ItemsTypes.qiaokeli));
        play.Do("click UIPage_Tail.HuoJianShuDaoJuShiYong");
        play.Wait(1);
        play.Do("click UIPage_Tail.HuoJianShuDaoJuShiYong");
        // The tap is made in the bottom row of that column, the row where the collectible is
        // expected to be taken.
        BoardTests.TapCell(play, gm.maxRows - 1, col);
        play.Wait(4);
        Assert.Equal(Ingredients.qiaokeli, PlayManager.playManager.ingrTarget[0]);
        Assert.Equal(2, PlayManager.playManager.ingrCountTarget[0]);
    }
}

/*
 * Runs one level of a tap-to-clear tile board. It builds the grid of Square objects, their
 * obstacles and their outlines from GameManager's level data, fills the squares with items, and
 * turns a tap into either a same-colour group clear or a combined blast of special items. After
 * any clear, FallingDown waits for the shared pending lists and destroying items to drain, then
 * lets items fall and refills until nothing moves. It re-scores groups and picks a hint through
 * GetSameNumber, checks the score goal and remaining moves, and re-enables clicks. BlockClicks is
 * the shared gate: it is set when work starts and cleared only at the end of FallingDown. Winning
 * turns leftover moves into rockets that detonate in a chain.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public class PlayManager : MonoBehaviour {

    /// <summary>
    /// 方块实例
    /// </summary>
    public static PlayManager playManager;
    /// <summary>
    /// Grid pitch in local units. Cell (col,row) sits at firstSquarePosition + (col*squareWidth,
    /// -row*squareHeight), so row 0 is the top row and row indices grow downward. With 1.0 each,
    /// cell (3,2) is offset by (3,-2).
    /// </summary>
    public float squareWidth = 1.0f;
    public float squareHeight = 1.0f;
    /// <summary>
    /// Local position of cell (0,0) under GameField's Squares child. Every square, block and
    /// outline placement is measured from it.
    /// </summary>
    public Vector2 firstSquarePosition = Vector2.zero;

    /// <summary>
    /// 游戏最大等级
    /// </summary>
    public int maxLv = 40;
    /// <summary>
    /// 奇数间隔
    /// </summary>
    public int jiange = 0;
    /// <summary>
    /// 当前颜色类型数量
    /// </summary>
    public int now_color_count = 0;
    /// <summary>
    /// 是否不可点击
    /// </summary>
    public bool isBuKeDianJi = false;

    /// <summary>
    /// 是否是锆子道具状态
    /// </summary>
    public bool isCuiZiDaoJuZhuangTai = false;
    /// <summary>
    /// 火箭竖道具状态
    /// </summary>
    public bool isHuoJianShuDaoJuZhuangTai = false;
    /// <summary>
    /// 火箭横道具状态
    /// </summary>
    public bool isHuoJianHenDaoJuZhuangTai = false;
    /// <summary>
    /// 是否是刷新道具状态
    /// </summary>
    public bool isShuaXinDaoJuZhuangTai = false;


    /// <summary>
    /// 方块预制体父节点transform
    /// </summary>
    public Transform GameField;

    /// <summary>
    /// 背景方块image
    /// </summary>
    public Sprite squareSprite1;
    /// <summary>
    /// 轮廓image
    /// </summary>
    public Sprite outline1;
    /// <summary>
    /// outline1 is the default straight edge set in CreateOutline. SetOutline swaps in outline2 for
    /// inner corners drawn from an empty cell and outline3 for outer corners of the board or of
    /// holes.
    /// </summary>
    public Sprite outline2;
    public Sprite outline3;


    /// <summary>
    /// 下落后获得的新值
    /// </summary>
    public List<List<Item>> newCombines;
    public int lastRandColor;

    /// <summary>
    /// 不允许点击
    /// </summary>
    public bool BlockClicks = false;

    #region 数据信息
    
    /// <summary>
    /// The counters below are loaded from GameManager in InitLevel. Within this class, only
    /// limitNumber and DeFen feed the win and game-over checks in GameWinOrOver.
    /// </summary>
    [Header("游戏数据")]
    /// <summary>
    /// 游戏过关需求次数
    /// </summary>
    public int limitNumber = 1;
    /// <summary>
    /// 还需要的气球数量
    /// </summary>
    public int NotGen_BalloonCount = 0;
    /// <summary>
    /// 巧克力的数量
    /// </summary>
    public int NotGen_QiaoKeLiCount = 0;
    /// <summary>
    /// 珍珠的数量
    /// </summary>
    public int NotGen_ZhuanshiCount = 0;
    /// <summary>
    /// 摧毁的气球数量
    /// </summary>
    public int destroy_BalloonCount = 0;
    /// <summary>
    /// 摧毁的木箱数量
    /// </summary>
    public int destroy_MuXiangCount = 0;
    /// <summary>
    /// 摧毁的巧克力数量
    /// </summary>
    public int destroy_QiaoKeLiCount = 0;
    /// <summary>
    /// 摧毁的珍珠数量
    /// </summary>
    public int destroy_ZhuanShiCount = 0;
    /// <summary>
    /// 泡泡的数量
    /// </summary>
    public int BubbleCount = 0;
    /// <summary>
    /// 摧毁的泡泡数量
    /// </summary>
    public int destroy_BubbleCount = 0;
    /// <summary>
    /// 摧毁的冰立方数量
    /// </summary>
    public int destroy_BingCount = 0;


    /// <summary>
    /// 气球数量
    /// </summary>
    public int BalloonCount = 0;
    /// <summary>
    /// 巧克力数量
    /// </summary>
    public int QiaoKeLiCount = 0;
    /// <summary>
    /// 珍珠数量
    /// </summary>
    public int ZhuanShiCount = 0;
    /// <summary>
    /// 过关目标
    /// </summary>
    public Target GuoGuanMuBiao;

    /// <summary>
    /// 玩家的得分
    /// </summary>
    public int DeFen = 0;
    /// <summary>
    /// 是否完成
    /// </summary>
    public bool isWinOrGameOver = false;

    /// <summary>
    /// 方块指引
    /// </summary>
    public bool isSongKaiLiang = false;
    /// <summary>
    /// Idle timer for the hint. It grows by deltaTime each frame while there are no touches and is
    /// reset by a mouse release. Once it passes songkai_cd, the hint is shown and the timer
    /// restarts from zero.
    /// </summary>
    public float songkai_t = 0;
    public float songkai_cd;
    /// <summary>
    /// Squares currently chosen as the hint. GetSameNumber replaces them, and Update enables or
    /// disables their SpriteRenderer to show or hide the glow.
    /// </summary>
    public List<Square> linshigaoliang;
    public bool ismanzugaoliang = false;
    /// <summary>
    /// The first JiAllCount entry with lv 3 found when the hint fires. It is kept so that the next
    /// press can hide its shouzhi object.
    /// </summary>
    public JInfo jInfolinshi;

    /// <summary>
    /// 消除数量
    /// </summary>
    public int xiaochuCount = 0;
    /// <summary>
    /// 消除插屏数量
    /// </summary>
    public int xiaochuchapingcount = 0;
    #endregion

    /// <summary>
    /// Default two-slot arrays. For the 收集材料 and 消除特定颜色 targets, InitLevel replaces them with
    /// GameManager's arrays; these are reference assignments, so both classes share the same
    /// arrays.
    /// </summary>
    public CollectItems[] collectItems = new CollectItems[2];
    public Ingredients[] ingrTarget = new Ingredients[2];
    public int[] ingrCountTarget = new int[2];

    #region 临时获取数据
    /// <summary>
    /// Scratch state shared with Square and Item during a move. DiaoLuoNumber counts items to
    /// generate per column: it is sized 9 here, resized to maxCols in InitLevel, and zeroed each
    /// time IsAllItemsFallDown reports a settled board. SameColor holds the current same-colour
    /// group, seeded with the tapped square and read back after Square.GetSameColor.
    /// </summary>
    [Header("临时获取数据")]
    /// <summary>
    /// 每列 要生成的数量
    /// </summary>
    public int[] DiaoLuoNumber = new int[9]; 
    /// <summary>
    /// 相邻相同
    /// </summary>
    public List<Square> SameColor = new List<Square>();
    public List<Square> SameColor1 = new List<Square>();
    /// <summary>
    /// 获取可以合成的炸弹
    /// </summary>
    public NeighbourBombType NeighbourBomb = new NeighbourBombType();

    /// <summary>
    /// 临时存储被动的地块
    /// </summary>
    public List<Square> BeiDongList = new List<Square>();
    /// <summary>
    /// Pending work lists. FallingDown's first phase waits until SameColor, NeighbourBomb,
    /// BeiDongList, zhadanLinShi and HuoJianLinShi are all empty, so entries have to be removed as
    /// their blasts finish or the board never settles.
    /// </summary>
    public List<Square> zhadanLinShi = new List<Square>();
    /// <summary>
    /// Collects the victory rockets as their projectiles land. When its count reaches the planned
    /// total, HuoJianBaoZha starts.
    /// </summary>
    public List<Square> HuoJianLinShi = new List<Square>();
    /// <summary>
    /// Last projectile taken from the pool in HuoJianBianHua. Each placement overwrites it after
    /// attaching its arrival callback to that instance.
    /// </summary>
    public GameObject g;
    #endregion
    /// <summary>
    /// Latch so that HuoJianBaoZha runs its chain once. HuoJianBianHua can try to start it both
    /// from a projectile callback and from its fallback branch.
    /// </summary>
    public bool ishuojianbaozha = false;

    #region 功能实现
    //Awake为游戏对象初始化
    void Awake () {
        //初始化它们
        if (playManager == null)
        {//赋值
            // Only the first instance registers. Start calls InitLevel through this static
            // reference, so it always acts on the registered instance.
            playManager = this;
        }

    }
    //加载游戏会调用一次
    void Start()
    {
        
        // Chooses the balloon sprite used by GameManager and the image shown on the win panel from
        // the panel's isDaoGu flag. When the flag is set, the yingyangji pair is used; otherwise
        // the daogu pair.
        if (UIManager.uIManager.winPanel.GetComponent<UiWinPanel>().isDaoGu)
        {
            GameManager.gameManager.balloon_Sprite = GameManager.gameManager.yingyangji_Sprite;
            UIManager.uIManager.winPanel.GetComponent<UiWinPanel>().daogu.sprite = UIManager.uIManager.winPanel.GetComponent<UiWinPanel>().img_yingyangji;
        }
        else
        {
            GameManager.gameManager.balloon_Sprite = GameManager.gameManager.daogu_Sprite;
            UIManager.uIManager.winPanel.GetComponent<UiWinPanel>().daogu.sprite = UIManager.uIManager.winPanel.GetComponent<UiWinPanel>().img_daogu;
        }
        // InitLevel copies the move limit, targets and layout from GameManager, so the level is
        // loaded first.
        GameManager.gameManager.LoadLevel();
        //初始化游戏场景
        playManager.InitLevel();
    }


    /// <summary>
    /// 初始化游戏场景
    /// </summary>
    public void InitLevel()
    {

        // Clicks stay blocked from here until FallingDown finishes the first fill and clears the
        // flag.
        BlockClicks = true;

        // Move budget for the level. Each successful group tap spends one, and GameWinOrOver shows
        // the game-over panel once it is zero or below.
        limitNumber = GameManager.gameManager.limit;

        NotGen_BalloonCount = GameManager.gameManager.balloonCountTarget;
        destroy_BalloonCount = 0;
        destroy_BubbleCount = 0;
        BubbleCount = GameManager.gameManager.bubbleCountTarget;
        Debug.Log("paopaoshu"+ GameManager.gameManager.bubbleCountTarget);
        GuoGuanMuBiao = GameManager.gameManager.target;
        // The balloon count is copied only for the 消除全部气球 target; other targets keep whatever
        // BalloonCount already held.
        if (GuoGuanMuBiao == Target.消除全部气球)
        {
            BalloonCount = GameManager.gameManager.balloonCountTarget;
            
        }
        if (GuoGuanMuBiao == Target.收集材料)
        {
            NotGen_QiaoKeLiCount = GameManager.gameManager.qiaokelinCountTarget;
            NotGen_ZhuanshiCount = GameManager.gameManager.zhuanshiCountTarget;
            ingrTarget = GameManager.gameManager.ingrTarget;
            ingrCountTarget = GameManager.gameManager.ingrCountTarget;
        }
        if (GuoGuanMuBiao == Target.消除特定颜色)
        {
            collectItems = GameManager.gameManager.collectItems;
            ingrCountTarget = GameManager.gameManager.ingrCountTarget;
        }

        // Order matters: GenerateOutline reads the Squaretype values set while GenerateLevel
        // builds the grid, so the grid must exist first.
        GenerateLevel();
        GenerateOutline();
        // StartCoroutine runs RegenMatches only up to its first 0.5 s wait. DiaoLuoNumber is
        // therefore sized and the UI refreshed before any item is generated.
        StartCoroutine(RegenMatches(false));
        DiaoLuoNumber = new int[GameManager.gameManager.maxCols];
        InitLevelUi();
        
    }
    /// <summary>
    /// UI界面的初始化
    /// </summary>
    public void InitLevelUi()
    {
        // Refreshes the header's score, level and step displays from the values just loaded.
        UIManager.uIManager.page_Head.DeFenShuaXin();
        UIManager.uIManager.page_Head.LvShuaXin();
        UIManager.uIManager.page_Head.BuShuShuaXin();
    }

    /// <summary>
    /// 生成游戏场景 生成方块
    /// </summary>
    private void GenerateLevel()
    {
        // isChess alternates per cell to give a checkerboard of squareSprite1. With an odd
        // maxCols, the per-cell toggles already shift the start of the next row. With an even
        // maxCols, the toggles return to the row's start value, so the extra flip per row keeps
        // the pattern alternating.
        bool isChess = false;
        // Position that centres the board. For 9 columns, 9 rows and unit squares: x = -4.5 + 0.5
        // = -4 and y = 4.5 - 0.5 - 4.6 = -0.6.
        Vector3 targetPos = new Vector3(-((float)GameManager.gameManager.maxCols / 2f) * squareWidth + squareWidth / 2, (float)GameManager.gameManager.maxRows / 2f * squareHeight - squareHeight / 2 -4.6f, -10f);
        for (int i = 0; i < GameManager.gameManager.maxRows; i++)
        {//遍历列
            if(GameManager.gameManager.maxCols%2 == 0)
            {
                isChess = !isChess;
            }
            for (int j = 0; j < GameManager.gameManager.maxCols; j++)
            {
                // Columns are created left to right within each row, so squaresArray is filled in
                // row-major order.
                CreateSquare(j, i, isChess);
                isChess = !isChess;
            }
        }
        // The field is slid in to targetPos by an animation rather than placed there directly.
        AnimateField(targetPos);
    }
    /// <summary>
    /// 创建背景方块动画
    /// </summary>
    /// <param name="pos"></param>
    private void AnimateField(Vector3 pos)
    {
        float offset = 0f;
        Animation anim = GameField.GetComponent<Animation>();
        AnimationClip clip = new AnimationClip();
        // The horizontal curve brings the field in from 15 units to the right. It overshoots 0.2
        // units left at 0.7 s and settles on pos.x at 0.8 s. The vertical curve holds pos.y for
        // the whole second.
        AnimationCurve curveLocalPositionX = new AnimationCurve(new Keyframe(0f, pos.x + 15f), new Keyframe(0.7f, (pos.x) - 0.20f), new Keyframe(0.8f, (pos.x)));
        AnimationCurve curveLocalPositionY = new AnimationCurve(new Keyframe(0f, pos.y + offset), new Keyframe(1f, pos.y + offset));
        // Clips played through the legacy Animation component must be marked legacy.
        clip.legacy = true;
        clip.SetCurve("", typeof(Transform), "localPosition.x", curveLocalPositionX);//设置动画曲线数据
        clip.SetCurve("", typeof(Transform), "localPosition.y", curveLocalPositionY);//设置动画曲线数据
        // At 1 s, after the slide has settled, the clip calls EndAnimGamField on the scripts
        // attached to GameField's object.
        clip.AddEvent(new AnimationEvent() { time = 1f,  functionName = "EndAnimGamField" });
        anim.AddClip(clip, "appear");//添加动画
        anim.Play("appear");//播放动画
        // Moves the field to the first keyframe's x at once. Because a Vector2 is assigned, world
        // z becomes 0.
        GameField.transform.position = new Vector2(pos.x + 15f, pos.y + offset);

    }
    /// <summary>
    /// 创建单个方块
    /// </summary>
    /// <param name="col"></param>
    /// <param name="row"></param>
    /// <param name="chessColor"></param>
    private void CreateSquare(int col, int row, bool chessColor = false)
    {
        //实例化方块
        // Cell slot index is row*maxCols+col, which matches GetSquare.
        GameObject square = Instantiate(GameManager.gameManager.squarePrefab, firstSquarePosition + new Vector2(col * squareWidth, -row * squareHeight), Quaternion.identity);
        // Only cells with chessColor set get squareSprite1; the others keep the prefab's sprite.
        if (chessColor)
        {
            square.GetComponent<SpriteRenderer>().sprite = squareSprite1;
        }

        //将方块对象设置成GamField的子对象
        square.transform.SetParent(GameField.Find("Squares"));
        //设置方块对象的局部位置
        square.transform.localPosition = firstSquarePosition + new Vector2(col * squareWidth, -row * squareHeight);
        //将方块保存到squaresArray中
        GameManager.gameManager.squaresArray[row * GameManager.gameManager.maxCols + col] = square.GetComponent<Square>();

        //设置列与行的index
        square.GetComponent<Square>().row = row;
        square.GetComponent<Square>().col = col;
        // Squaretype starts as 方块. The branches below, or CreateObstacles, may overwrite it with
        // 无, 泡泡 or an obstacle type.
        square.GetComponent<Square>().Squaretype = SquareTypes.方块;

        // This check is a separate if, apart from the chain below. A plain 方块 cell calls
        // CreateObstacles with 无 as the forced type, whereas the 默认颜色 case forces 默认颜色.
        if(GameManager.gameManager.levelSquaresFile[row* GameManager.gameManager.maxCols+col].block == SquareTypes.方块)
        {
            CreateObstacles(col, row, square, SquareTypes.无);
        }

        if (GameManager.gameManager.levelSquaresFile[row * GameManager.gameManager.maxCols + col].block == SquareTypes.默认颜色)
        {
            CreateObstacles(col, row, square, SquareTypes.默认颜色);
        }
        else if (GameManager.gameManager.levelSquaresFile[row * GameManager.gameManager.maxCols + col].block == SquareTypes.无)
        {
            // Empty cells stay in squaresArray but are hidden and typed 无. SetOutline uses that
            // type to treat them as holes in the board.
            square.GetComponent<SpriteRenderer>().enabled = false;
            square.GetComponent<Square>().Squaretype = SquareTypes.无;
        }
        else if (GameManager.gameManager.levelSquaresFile[row * GameManager.gameManager.maxCols + col].block == SquareTypes.泡泡)
        {
            //实例化泡泡方块
            GameObject block = Instantiate(GameManager.gameManager.blockPrefab, firstSquarePosition + new Vector2(col * squareWidth, -row * squareHeight), Quaternion.identity);
            //将泡泡方块对象设置成square的子对象
            block.transform.SetParent(square.transform);
            //设置泡泡方块的局部位置
            block.transform.localPosition = new Vector3(0, 0, -0.01f);
            //将泡泡方块保存到square里面的block中
            square.GetComponent<Square>().block.Add(block);
            //更改方块类型
            square.GetComponent<Square>().Squaretype = SquareTypes.泡泡;


            CreateObstacles(col, row, square, SquareTypes.无);

        }
        else if (GameManager.gameManager.levelSquaresFile[row * GameManager.gameManager.maxCols + col].block == SquareTypes.DOUBLEBLOCK)
        {
            //实例化泡泡方块
            GameObject block = Instantiate(GameManager.gameManager.blockPrefab, firstSquarePosition + new Vector2(col * squareWidth, -row * squareHeight), Quaternion.identity);
            //将泡泡方块对象设置成square的子对象
            block.transform.SetParent(square.transform);
            //设置泡泡方块的局部位置
            block.transform.localPosition = new Vector3(0, 0, -0.01f);
            //将泡泡方块保存到square里面的block中
            square.GetComponent<Square>().block.Add(block);
            //更改方块类型
            square.GetComponent<Square>().Squaretype = SquareTypes.泡泡;
            //实例化泡泡方块
            block = Instantiate(GameManager.gameManager.blockPrefab, firstSquarePosition + new Vector2(col * squareWidth, -row * squareHeight), Quaternion.identity);
            //将泡泡方块对象设置成square的子对象
            block.transform.SetParent(square.transform);
            //设置泡泡方块的局部位置
            block.transform.localPosition = new Vector3(0, 0, -0.01f);
            //将泡泡方块保存到square里面的block中
            square.GetComponent<Square>().block.Add(block);
            //更改方块类型
            square.GetComponent<Square>().Squaretype = SquareTypes.泡泡;
            //设置泡泡图片
            block.GetComponent<SpriteRenderer>().sprite = GameManager.gameManager.doubleBlock;
            block.GetComponent<SpriteRenderer>().sortingOrder = 1;
            // DOUBLEBLOCK stacks two block objects in the square's block list. The second uses the
            // doubleBlock sprite at sortingOrder 1, and the square is typed 泡泡, as in the single
            // case.
            CreateObstacles(col, row, square, SquareTypes.无);

        }
    }
    /// <summary>
    /// 生成非背景方块
    /// </summary>
    /// <param name="col"></param>
    /// <param name="row"></param>
    /// <param name="square"></param>
    /// <param name="type"></param>
    private void CreateObstacles(int col,int row, GameObject square,SquareTypes type)
    {
        //气球
        if ((GameManager.gameManager.levelSquaresFile[row * GameManager.gameManager.maxCols + col].obstacle == SquareTypes.气球 && type == 0) || type == SquareTypes.气球)
        {
            // Every branch here tests (file obstacle == X and type == 0) or type == X. A type of 0
            // follows the level file, and any other value forces X regardless of the file. For 气球,
            // the square receives a balloon item.
            square.GetComponent<Square>().GenItem(false, ItemsTypes.qiqiu, false, 0);//生成item
        }
        //默认颜色
        if ((GameManager.gameManager.levelSquaresFile[row * GameManager.gameManager.maxCols + col].obstacle == SquareTypes.默认颜色 && type == 0) || type == SquareTypes.默认颜色)
        {
            // Under 默认颜色, only a file obstacle of Item0 to Item5 generates an item, and its number
            // becomes the fixed colour index passed to GenItem. Any other obstacle value generates
            // nothing here.
            if (GameManager.gameManager.levelSquaresFile[row * GameManager.gameManager.maxCols + col].obstacle == SquareTypes.Item0)
            {
                square.GetComponent<Square>().GenItem(false, ItemsTypes.颜色, true, 0);//生成item
            }
            else if (GameManager.gameManager.levelSquaresFile[row * GameManager.gameManager.maxCols + col].obstacle == SquareTypes.Item1)
            {

                square.GetComponent<Square>().GenItem(false, ItemsTypes.颜色, true, 1);//生成item
            }
            else if (GameManager.gameManager.levelSquaresFile[row * GameManager.gameManager.maxCols + col].obstacle == SquareTypes.Item2)
            {

                square.GetComponent<Square>().GenItem(false, ItemsTypes.颜色, true, 2);//生成item
            }
            else if (GameManager.gameManager.levelSquaresFile[row * GameManager.gameManager.maxCols + col].obstacle == SquareTypes.Item3)
            {

                square.GetComponent<Square>().GenItem(false, ItemsTypes.颜色, true, 3);//生成item
            }
            else if (GameManager.gameManager.levelSquaresFile[row * GameManager.gameManager.maxCols + col].obstacle == SquareTypes.Item4)
            {

                square.GetComponent<Square>().GenItem(false, ItemsTypes.颜色, true, 4);//生成item
            }
            else if (GameManager.gameManager.levelSquaresFile[row * GameManager.gameManager.maxCols + col].obstacle == SquareTypes.Item5)
            {

                square.GetComponent<Square>().GenItem(false, ItemsTypes.颜色, true, 5);//生成item
            }
        }
        else if ((GameManager.gameManager.levelSquaresFile[row * GameManager.gameManager.maxCols + col].obstacle == SquareTypes.WIREBLOCK && type == 0) || type == SquareTypes.WIREBLOCK)
        {
            //实例化障碍方块
            GameObject block = Instantiate(GameManager.gameManager.wireBlockPrefab, firstSquarePosition + new Vector2(col * squareWidth, -row * squareHeight), Quaternion.identity);
            //将障碍方块对象设置成square的子对象
            block.transform.SetParent(square.transform);
            //设置障碍方块的局部位置
            block.transform.localPosition = new Vector3(0, 0, -0.5f);
            //将障碍方块保存到square里面的block中
            square.GetComponent<Square>().block.Add(block);
            //更改方块类型
            square.GetComponent<Square>().Squaretype = SquareTypes.WIREBLOCK;

            // Blocks sit at z -0.5, in front of the square. sortingOrder 100 - row draws each row
            // over the rows below it: row 0 gets 100 and row 8 gets 92.
            block.GetComponent<SpriteRenderer>().sortingOrder = 100 - row;
        }
        else if ((GameManager.gameManager.levelSquaresFile[row * GameManager.gameManager.maxCols + col].obstacle == SquareTypes.木箱 && type == 0) || type == SquareTypes.木箱)
        {
            //实例化障碍方块
            GameObject block = Instantiate(GameManager.gameManager.solidBlockPrefab, firstSquarePosition + new Vector2(col * squareWidth, -row * squareHeight), Quaternion.identity);
            //将障碍方块对象设置成square的子对象
            block.transform.SetParent(square.transform);
            //设置障碍方块的局部位置
            block.transform.localPosition = new Vector3(0, 0, -0.5f);
            //将障碍方块保存到square里面的block中
            square.GetComponent<Square>().block.Add(block);
            //更改方块类型
            square.GetComponent<Square>().Squaretype = SquareTypes.木箱;
            block.GetComponent<SpriteRenderer>().sortingOrder = 100 - row;
        }
        else if ((GameManager.gameManager.levelSquaresFile[row * GameManager.gameManager.maxCols + col].obstacle == SquareTypes.石墙 && type == 0) || type == SquareTypes.石墙)
        {
            //实例化障碍方块
            GameObject block = Instantiate(GameManager.gameManager.undesroyableBlockPrefab, firstSquarePosition + new Vector2(col * squareWidth, -row * squareHeight), Quaternion.identity);
            //将障碍方块对象设置成square的子对象
            block.transform.SetParent(square.transform);
            //设置障碍方块的局部位置
            block.transform.localPosition = new Vector3(0, 0, -0.5f);
            //将障碍方块保存到square里面的block中
            square.GetComponent<Square>().block.Add(block);
            //更改方块类型
            square.GetComponent<Square>().Squaretype = SquareTypes.石墙;
            block.GetComponent<SpriteRenderer>().sortingOrder = 100 - row;
        }
        else if ((GameManager.gameManager.levelSquaresFile[row * GameManager.gameManager.maxCols + col].obstacle == SquareTypes.THRIVING && type == 0) || type == SquareTypes.THRIVING)
        {
            //实例化障碍方块
            GameObject block = Instantiate(GameManager.gameManager.thrivingBlockPrefab, firstSquarePosition + new Vector2(col * squareWidth, -row * squareHeight), Quaternion.identity);
            //将障碍方块对象设置成square的子对象
            block.transform.SetParent(square.transform);
            //设置障碍方块的局部位置
            block.transform.localPosition = new Vector3(0, 0, -0.5f);
            block.GetComponent<SpriteRenderer>().sortingOrder = 3;
            
            // THRIVING removes any item already generated in the square, destroying its GameObject
            // before the block is registered.
            if (square.GetComponent<Square>().item != null)
            {
                Destroy(square.GetComponent<Square>().item.gameObject);
            }
            //将障碍方块保存到square里面的block中
            square.GetComponent<Square>().block.Add(block);
            //更改方块类型
            square.GetComponent<Square>().Squaretype = SquareTypes.THRIVING;
            // The final sortingOrder is 100 - row, the same rule as the other blocks.
            block.GetComponent<SpriteRenderer>().sortingOrder = 100 - row;


        }
    }
    /// <summary>
    /// 生成游戏背景方块
    /// </summary>
    private void GenerateOutline()
    {
        int row;
        int col = 0;

        // The edge passes walk the border: left column at rotation 0, bottom row (maxRows-1, since
        // rows grow downward) at 90, right column at 180 and top row at 270. Each corner cell is
        // visited by two passes.
        for (row = 0; row < GameManager.gameManager.maxRows; row++)
        {
            SetOutline(col, row, 0);
        }
        row = GameManager.gameManager.maxRows - 1;
        for (col = 0; col < GameManager.gameManager.maxCols; col++)
        {
            SetOutline(col, row, 90);
        }
        col = GameManager.gameManager.maxCols - 1;
        for (row = GameManager.gameManager.maxRows - 1; row >= 0; row--)
        {
            SetOutline(col, row, 180);
        }
        row = 0;
        for (col = GameManager.gameManager.maxCols - 1; col >= 0; col--)
        {
            SetOutline(col, row, 270);
        }

        // Interior cells are passed rotation 0, but SetOutline uses zRot only for border cells, so
        // this pass only adds corner pieces around holes.
        for (row = 1; row < GameManager.gameManager.maxRows - 1; row++)
        {
            for (col = 1; col < GameManager.gameManager.maxCols - 1; col++)
            {
                SetOutline(col, row, 0);
            }
        }


    }
    /// <summary>
    /// 设置轮廓
    /// </summary>
    /// <param name="col"></param>
    /// <param name="row"></param>
    /// <param name="zRot"></param>
    private void SetOutline(int col, int row, float zRot)
    {
        // Clamped lookup, so border cells never index outside the array. A neighbour request past
        // the edge returns the nearest edge cell, which can be the cell itself.
        Square square = GetSquare(col, row, true);

        // Filled cells draw their own frame pieces. Empty (无) cells draw pieces facing their
        // filled neighbours, from the hole's side.
        if (square.Squaretype != SquareTypes.无)
        {
            // Border cells get a straight edge shifted 0.425 units outward, in the direction
            // picked by zRot. The four board corners then switch to outline3 with a fixed rotation
            // and a 0.015 offset toward the outside.
            if (row == 0 || col == 0 || col == (GameManager.gameManager.maxCols-1) || row == (GameManager.gameManager.maxRows - 1))
            {

                GameObject newOutline = CreateOutline(square);
                SpriteRenderer newOutlineSprite = newOutline.GetComponent<SpriteRenderer>();

                newOutline.transform.localRotation = Quaternion.Euler(0, 0, zRot);

                if (zRot == 0)
                {
                    newOutline.transform.localPosition = Vector3.zero + Vector3.left * 0.425f;
                }
                if (zRot == 90)
                {
                    newOutline.transform.localPosition = Vector3.zero + Vector3.down * 0.425f;
                }
                if (zRot == 180)
                {
                    newOutline.transform.localPosition = Vector3.zero + Vector3.right * 0.425f;
                }
                if (zRot == 270)
                {
                    newOutline.transform.localPosition = Vector3.zero + Vector3.up * 0.425f;
                }
                if (row == 0 && col == 0)
                {
                    newOutlineSprite.sprite = outline3;
                    newOutline.transform.localRotation = Quaternion.Euler(0, 0, 180f);
                    newOutline.transform.localPosition = Vector3.zero + Vector3.left * 0.015f + Vector3.up * 0.015f;
                }
                if (row == 0 && col == GameManager.gameManager.maxCols - 1)
                {
                    newOutlineSprite.sprite = outline3;
                    newOutline.transform.localRotation = Quaternion.Euler(0, 0, 90f);
                    newOutline.transform.localPosition = Vector3.zero + Vector3.right * 0.015f + Vector3.up * 0.015f;
                }

                if (row == (GameManager.gameManager.maxRows - 1) && col == 0)
                {
                    newOutlineSprite.sprite = outline3;
                    newOutline.transform.localRotation = Quaternion.Euler(0, 0, -90f);
                    newOutline.transform.localPosition = Vector3.zero + Vector3.left * 0.015f + Vector3.down * 0.015f;
                }
                if (row == (GameManager.gameManager.maxRows - 1) && col == GameManager.gameManager.maxCols - 1)
                {
                    newOutlineSprite.sprite = outline3;
                    newOutline.transform.localRotation = Quaternion.Euler(0, 0, 0);
                    newOutline.transform.localPosition = Vector3.zero + Vector3.right * 0.015f + Vector3.down * 0.015f;
                }

                // Top-row pieces, including the two top corners, are raised a further 0.2 units.
                if (row == 0)
                {
                    newOutline.transform.localPosition += new Vector3(0, 0.2f, 0);
                }
            }
            else
            {
                // For an interior filled cell, an outer corner is added at each corner whose
                // diagonal and two side neighbours are all empty. For the top-left case, the cells
                // checked are (col-1,row-1), (col,row-1) and (col-1,row).
                if (GetSquare(col - 1, row - 1, true).Squaretype == SquareTypes.无 &&
                    GetSquare(col - 0, row - 1, true).Squaretype == SquareTypes.无 && 
                    GetSquare(col - 1, row - 0, true).Squaretype == SquareTypes.无)
                {
                    GameObject newOutline = CreateOutline(square);
                    newOutline.GetComponent<SpriteRenderer>().sprite = outline3;
                    newOutline.transform.localPosition = Vector3.zero + Vector3.left * 0.015f + Vector3.up * 0.015f;
                    newOutline.transform.localRotation = Quaternion.Euler(0, 0, 180f);
                    // Top corners get the same 0.2 lift as the top border, plus a small (±0.06,
                    // 0.065) nudge.
                    newOutline.transform.localPosition += new Vector3(0, 0.2f, 0);

                    newOutline.transform.localPosition += new Vector3(-0.06f, 0.065f, 0);
                }

                if (GetSquare(col + 1, row - 1, true).Squaretype == SquareTypes.无 &&
                    GetSquare(col + 0, row - 1, true).Squaretype == SquareTypes.无 &&
                    GetSquare(col + 1, row - 0, true).Squaretype == SquareTypes.无)
                {
                    GameObject newOutline = CreateOutline(square);
                    newOutline.GetComponent<SpriteRenderer>().sprite = outline3;
                    newOutline.transform.localPosition = Vector3.zero + Vector3.right * 0.015f + Vector3.up * 0.015f;
                    newOutline.transform.localRotation = Quaternion.Euler(0, 0, 90f);
                    newOutline.transform.localPosition += new Vector3(0, 0.2f, 0);
                    newOutline.transform.localPosition += new Vector3(0.06f, 0.065f, 0);
                }

                if (GetSquare(col - 1, row + 1, true).Squaretype == SquareTypes.无 &&
                    GetSquare(col + 0, row + 1, true).Squaretype == SquareTypes.无 &&
                    GetSquare(col - 1, row + 0, true).Squaretype == SquareTypes.无)
                {
                    GameObject newOutline = CreateOutline(square);
                    newOutline.GetComponent<SpriteRenderer>().sprite = outline3;
                    newOutline.transform.localPosition = Vector3.zero + Vector3.left * 0.015f + Vector3.down * 0.015f;
                    newOutline.transform.localRotation = Quaternion.Euler(0, 0, 270f);
                }
                if (GetSquare(col + 1, row + 1, true).Squaretype == SquareTypes.无 &&
                    GetSquare(col + 0, row + 1, true).Squaretype == SquareTypes.无 &&
                    GetSquare(col + 1, row + 0, true).Squaretype == SquareTypes.无)
                {
                    GameObject newOutline = CreateOutline(square);
                    newOutline.GetComponent<SpriteRenderer>().sprite = outline3;
                    newOutline.transform.localPosition = Vector3.zero + Vector3.right * 0.015f + Vector3.down * 0.015f;
                    newOutline.transform.localRotation = Quaternion.Euler(0, 0, 0);
                }
            }
        }
        else
        {
            // Records whether an inner corner (outline2) was placed. Straight edges are drawn only
            // when none was, so one hole cell never gets both kinds.
            bool drewCorner = false;
            // Each check pairs one horizontal and one vertical filled neighbour. For example,
            // filled cells to the left and above give an outline2 at rotation 0.
            if(GetSquare(col - 1, row - 0, true).Squaretype != SquareTypes.无 && GetSquare(col - 0, row - 1, true).Squaretype != SquareTypes.无)
            {
                GameObject newOutline = CreateOutline(square);
                newOutline.GetComponent<SpriteRenderer>().sprite = outline2;
                newOutline.transform.localRotation = Quaternion.Euler(0, 0, 0);
                drewCorner = true;
            }
            if(GetSquare(col + 1, row + 0, true).Squaretype != SquareTypes.无 && GetSquare(col + 0, row + 1, true).Squaretype != SquareTypes.无)
            {
                GameObject newOutline = CreateOutline(square);
                newOutline.GetComponent<SpriteRenderer>().sprite = outline2;
                newOutline.transform.localRotation = Quaternion.Euler(0, 0, 180);
                drewCorner = true;
                newOutline.transform.localPosition += new Vector3(0, 0.2f, 0);
            }
            if (GetSquare(col + 1, row + 0, true).Squaretype != SquareTypes.无 && GetSquare(col + 0, row - 1, true).Squaretype != SquareTypes.无)
            {
                GameObject newOutline = CreateOutline(square);
                newOutline.GetComponent<SpriteRenderer>().sprite = outline2;
                newOutline.transform.localRotation = Quaternion.Euler(0, 0, 270);
                drewCorner = true;
            }
            if (GetSquare(col - 1, row + 0, true).Squaretype != SquareTypes.无 && GetSquare(col + 0, row + 1, true).Squaretype != SquareTypes.无)
            {
                GameObject newOutline = CreateOutline(square);
                newOutline.GetComponent<SpriteRenderer>().sprite = outline2;
                newOutline.transform.localRotation = Quaternion.Euler(0, 0, 90);
                drewCorner = true;
                newOutline.transform.localPosition += new Vector3(0, 0.2f, 0);
            }
            if(!drewCorner)
            {
                // Without corners, a straight outline1 piece is placed 0.395 units toward each
                // filled side: rotated 90 for up and down, 0 for left and right.
                if (GetSquare(col + 0, row - 1, true).Squaretype != SquareTypes.无)
                {
                    GameObject newOutline = CreateOutline(square);
                    newOutline.GetComponent<SpriteRenderer>();
                    newOutline.transform.localPosition = Vector3.zero + Vector3.up * 0.395f;
                    newOutline.transform.localRotation = Quaternion.Euler(0, 0, 90);
                }
                if (GetSquare(col + 0, row + 1, true).Squaretype != SquareTypes.无)
                {
                    GameObject newOutline = CreateOutline(square);
                    newOutline.GetComponent<SpriteRenderer>();
                    newOutline.transform.localPosition = Vector3.zero + Vector3.down * 0.395f;
                    newOutline.transform.localRotation = Quaternion.Euler(0, 0, 90);
                }
                if (GetSquare(col - 1, row - 0, true).Squaretype != SquareTypes.无)
                {
                    GameObject newOutline = CreateOutline(square);
                    newOutline.GetComponent<SpriteRenderer>();
                    newOutline.transform.localPosition = Vector3.zero + Vector3.left * 0.395f;
                    newOutline.transform.localRotation = Quaternion.Euler(0, 0, 0);
                }
                if (GetSquare(col + 1, row - 0, true).Squaretype != SquareTypes.无)
                {
                    GameObject newOutline = CreateOutline(square);
                    newOutline.GetComponent<SpriteRenderer>();
                    newOutline.transform.localPosition = Vector3.zero + Vector3.right * 0.395f;
                    newOutline.transform.localRotation = Quaternion.Euler(0, 0, 0);
                }
            }
        }
    }

    /// <summary>
    /// 获取方块
    /// </summary>
    /// <param name="col"></param>
    /// <param name="row"></param>
    /// <param name="safe"></param>
    /// <returns></returns>
    public Square GetSquare(int col, int row, bool safe = false)
    {
        // With safe false, null is returned once row or col reaches maxRows or maxCols. With safe
        // true, the indices are clamped instead: on a 9-wide board, (-1,3) reads (0,3) and (9,3)
        // reads (8,3).
        if (safe == false )
        {
            if (row >= GameManager.gameManager.maxRows || col >= GameManager.gameManager.maxCols)
            {
                return null;
            }
            else
            {
                // Flat row-major index: row 2, col 3 on a 9-column board gives 2*9+3 = 21.
                return GameManager.gameManager.squaresArray[row * GameManager.gameManager.maxCols  + col];
            }
        }
        else
        {
            row = Mathf.Clamp(row, 0, GameManager.gameManager.maxRows - 1);
            col = Mathf.Clamp(col, 0, GameManager.gameManager.maxCols - 1);
            return GameManager.gameManager.squaresArray[row * GameManager.gameManager.maxCols + col];
        }

    }
    /// <summary>
    /// Each outline is a new child GameObject of the square, so it moves with it. It starts with
    /// sprite outline1 and sortingOrder 1, which callers may change.
    /// </summary>
    private GameObject CreateOutline(Square square)
    {
        GameObject newOutline = new GameObject();
        newOutline.name = "outline";
        newOutline.transform.SetParent(square.transform);
        newOutline.transform.localPosition = Vector3.zero;
        var newOutlineRenderer = newOutline.AddComponent<SpriteRenderer>();
        newOutlineRenderer.sprite = outline1;
        newOutlineRenderer.sortingOrder = 1;
        return newOutline;
    }
    /// <summary>
    /// 从新生成方块
    /// </summary>
    /// <param name="Falling"></param>
    public void ReGenLevel(bool Falling = false)
    {

        // Clicks are blocked for the whole regeneration. RegenMatches ends in FallingDown, which
        // clears BlockClicks again.
        BlockClicks = true;
        // Only items whose currentType is NONE are removed, so special items and balloons keep
        // their squares.
        DestroyItems();
        StartCoroutine(RegenMatches(Falling));
    }
    public void DestroyItems()
    {
        // Finds every active object tagged Item in the scene, not only those under GameField.
        GameObject[] items = GameObject.FindGameObjectsWithTag("Item");

        foreach (GameObject item in items)
        {
            if (item != null && item.GetComponent<Item>().currentType == ItemsTypes.NONE)
            {
                item.GetComponent<Item>().DestroyItem();  // Destroy the gameobject
            }
        }
    }
    private IEnumerator RegenMatches(bool onlyFalling = false)
    {
        // After a 0.5 s pause the board is refilled. GenerateNewItems skips any square whose item
        // is still present.
        yield return new WaitForSeconds(.5f);
        GenerateNewItems(onlyFalling);
        yield return new WaitForFixedUpdate();

        // Polls every 0.1 s until IsAllItemsFallDown sees no falling, destroying or scriptless
        // item. It then hands over to FallingDown for gravity, hints and the win check.
        while (!IsAllItemsFallDown())
        {
            yield return new WaitForSeconds(.1f);
        }

        yield return new WaitForFixedUpdate();

        StartCoroutine(FallingDown());
    }
    /// <summary>
    /// 生成方块内的item
    /// </summary>
    /// <param name="falling"></param>
    private void GenerateNewItems(bool falling = false)
    {
        // Visits columns left to right, and each column from the bottom row upward.
        for (int i = 0; i < GameManager.gameManager.maxCols; i++)
        {
            for (int j = GameManager.gameManager.maxRows - 1; j >= 0; j--)
            {
                if (GetSquare(i, j) != null && !GetSquare(i, j).IsNone() && GetSquare(i, j).CanGoInto() && GetSquare(i, j).item == null)
                {  
                    // Precedence reads (no item and nothing solid above) or not falling. In an
                    // initial fill or a refresh, every empty usable square gets an item. During a
                    // falling refill, squares under a solid block are skipped.
                    if (GetSquare(i, j).item == null && !GetSquare(i, j).IsHaveSolidAbove() || !falling)
                    {
                        GetSquare(i, j).GenItem(falling,ItemsTypes.颜色);

                    }
                }
            }
        }
    }
    /// <summary>
    /// 延迟点击
    /// </summary>
    public void YanCi()
    {
        // Clears isBuKeDianJi. It runs half a second after BuKeDianJi is called.
        isBuKeDianJi = false;
    }
    /// <summary>
    /// 不允许点击
    /// </summary>
    public void BuKeDianJi()
    {
        // Only schedules YanCi after 0.5 s; it does not set isBuKeDianJi itself.
        Invoke("YanCi", 0.5f);
    }



    /// <summary>
    /// 回调，消除插屏的回调
    /// </summary>
    public void LoadChaPing_HuiDiao()
    {
        // Callback that Update hands to the ad request. It calls LoadAd on the ad loader
        // singleton.
        ChuanShanJiaGuangGaoDengLu.chuanShanJiaGuangGaoDengLu.LoadAd();
    }

    /// <summary>
    /// 新手引导
    /// </summary>
    public void XinShouYinDao()
    {

        // Same tap handling as the click branch of Update, but without the game-state, BlockClicks
        // and UI-selection checks. It acts on whatever collider lies under the pointer when
        // called.
        Collider2D col = Physics2D.OverlapPoint(Camera.main.ScreenToWorldPoint(Input.mousePosition));

        if (col != null)
        {
            Item item = col.gameObject.GetComponent<Item>();


            // Prop modes are checked in priority order, and each clears its own flag after one
            // use.
            if (isCuiZiDaoJuZhuangTai)
            {
                if (item.currentType == ItemsTypes.qiqiu)
                {
                    item.DestroyBalloon();
                }
                else
                {
                    item.DestroyItem();
                }
                StartCoroutine(FallingDown());
                isCuiZiDaoJuZhuangTai = false;
                UIManager.uIManager.page_Tail.CuiZiShuoXiao();
                UIManager.uIManager.page_Tail.DaoJuShuaXin();
            }
            else if (isHuoJianShuDaoJuZhuangTai)
            {
                // Rocket props turn the tapped item into a rocket marked isDaoJu and fire it at
                // its own square at once.
                item.currentType = ItemsTypes.火箭_竖;
                item.isDaoJu = true;
                item.BombEvent(item.square.col, item.square.row);
                StartCoroutine(FallingDown());
                UIManager.uIManager.page_Tail.HuoJianShuShuoXiao();
                isHuoJianShuDaoJuZhuangTai = false;
            }
            else if (isHuoJianHenDaoJuZhuangTai)
            {
                item.currentType = ItemsTypes.火箭_横;
                item.isDaoJu = true;
                item.BombEvent(item.square.col, item.square.row);
                UIManager.uIManager.page_Tail.HuoJianHenShuoXiao();
                StartCoroutine(FallingDown());
                isHuoJianHenDaoJuZhuangTai = false;
            }
            else if (isShuaXinDaoJuZhuangTai)
            {
                // The refresh prop regenerates all plain items instead of acting on the tapped
                // one.
                ReGenLevel();
                isShuaXinDaoJuZhuangTai = false;
            }
            else if (item.square.Squaretype != SquareTypes.WIREBLOCK && item.square.Squaretype != SquareTypes.WIREBLOCK1 && !isBuKeDianJi) //面向玩家的线，不可以触发提示
            {

                if (item.currentType == ItemsTypes.NONE)
                {
                    SameColor.Clear();

                    if (!SameColor.Contains(item.square))
                    {
                        SameColor.Add(item.square);
                    }


                    // The group is read back through SameColor, whose first entry is the tapped
                    // square. A group of two or more spends one move and is destroyed.
                    item.square.GetSameColor();
                    if (SameColor.Count > 1)
                    {
                        BlockClicks = true;
                        
                        limitNumber--;
                        // The clear counters used by Update advance only when config_status is 2.
                        if (PlayerInfoData.playerInfoData.config_status == 2)
                        {
                            xiaochuCount++;
                            xiaochuchapingcount++;
                        }
                        UIManager.uIManager.page_Head.BuShuShuaXin();
                        DestroySame();
                    }
                    else if (SameColor.Count == 1)
                    {
                        // A lone item plays the WuXiao trigger, and no move is spent.
                        item.anim.SetTrigger("WuXiao");
                        SameColor.Clear();
                    }
                }
                else
                {
                    // Balloons cannot be tapped; they only play WuXiao.
                    if (item.currentType == ItemsTypes.qiqiu)
                    {
                        item.anim.SetTrigger("WuXiao");
                    }
                    else
                    {
                        if (PlayerInfoData.playerInfoData.config_status == 2)
                        {
                            xiaochuCount++;
                            xiaochuchapingcount++;
                        }

                        BlockClicks = true;
                        // The four NeighbourBomb lists are cleared, and the tapped square is
                        // placed in the list matching its type. GetNeighborBomb then runs on that
                        // square before Click_Bomb reads the lists and their counts.
                        NeighbourBomb.rocket_horizontal.Clear();
                        NeighbourBomb.rocket_vertical.Clear();
                        NeighbourBomb.BOMB.Clear();
                        NeighbourBomb.ALLBOMB.Clear();
                        if (item.currentType == ItemsTypes.火箭_横)
                        {
                            if (!NeighbourBomb.rocket_horizontal.Contains(item.square))
                            {
                                NeighbourBomb.rocket_horizontal.Add(item.square);
                            }
                        }
                        else if (item.currentType == ItemsTypes.火箭_竖)
                        {
                            if (!NeighbourBomb.rocket_vertical.Contains(item.square))
                            {
                                NeighbourBomb.rocket_vertical.Add(item.square);
                            }
                        }
                        else if (item.currentType == ItemsTypes.炸弹)
                        {
                            if (!NeighbourBomb.BOMB.Contains(item.square))
                            {
                                NeighbourBomb.BOMB.Add(item.square);
                            }
                        }
                        else if (item.currentType == ItemsTypes.消除球)
                        {
                            if (!NeighbourBomb.ALLBOMB.Contains(item.square))
                            {
                                NeighbourBomb.ALLBOMB.Add(item.square);
                            }
                        }
                        item.square.GetNeighborBomb();
                        Click_Bomb(item);

                    }
                }
            }
        }

    }

    void Update()
    {
        // When xiaochuCount reaches Get_xiaoChuHongBaoCd, the counter resets. The XiaoChuHongBao
        // screen opens only while the claims so far are below Get_xiaoChuHongBaoGeShu. For
        // example, with a value of 10, the 10th counted clear triggers it.
        if (PlayerInfoData.playerInfoData.config_status == 2 && xiaochuCount >= PlayerInfoData.playerInfoData.Get_xiaoChuHongBaoCd())
        {
            xiaochuCount = 0;
            if (PlayerInfoData.playerInfoData.Get_xiaoChuHongBaoLingQuShu() < PlayerInfoData.playerInfoData.Get_xiaoChuHongBaoGeShu())
            {
                UIManager.uIManager.XiaoChuHongBaoJieMianShow();
            }
        }
        // A second counter is checked against online_screen.interval. When it is reached, an ad
        // request is made if chapingcount is below online_screen.max_times, and chapingcount is
        // incremented before the request starts.
        if (PlayerInfoData.playerInfoData.config_status == 2 && xiaochuchapingcount >= PlayerInfoData.playerInfoData.online_screen.interval)
        {
            xiaochuchapingcount = 0;
            if (PlayerInfoData.playerInfoData.chapingcount < PlayerInfoData.playerInfoData.online_screen.max_times)
            {
                Debug.Log("zzzzzchaping");
                HuoDuanJieKou.huoDuanJieKou.position_code = PlayerInfoData.playerInfoData.Cl_TanChuangChaPing_zaixian_xiaochu_shuohuo_piaofu;
                HuoDuanJieKou.huoDuanJieKou.user_id = PlayerInfoData.playerInfoData.Get_userID();
                // The callback is assigned before AdGet starts, so it is in place for this
                // request.
                HuoDuanJieKou._HuiDiao = LoadChaPing_HuiDiao;
                PlayerInfoData.playerInfoData.chapingcount++;
                HuoDuanJieKou.huoDuanJieKou.StartCoroutine(HuoDuanJieKou.huoDuanJieKou.AdGet());
            }
        }

        #region 精灵边框发光
        // Releasing the mouse restarts the idle timer and allows the hint to show again later. The
        // timer only runs while there are no touches.
        if (Input.GetMouseButtonUp(0)){
            isSongKaiLiang = false;
            songkai_t = 0;
        }
        if (Input.touchCount <= 0)
        {
            songkai_t += Time.deltaTime;
        }
        // After songkai_cd seconds idle, the hint fires once until the next release. The first
        // JiAllCount entry with lv 3 shows its shouzhi object, and outside config_status 3 the tip
        // panel is placed 200 units below it. Every square in linshigaoliang then shows its
        // SpriteRenderer.
        if (!isSongKaiLiang && songkai_t > songkai_cd)
        {
            isSongKaiLiang = true;
            ismanzugaoliang = false;
            songkai_t = 0;
            for (int i = 0; i < UIManager.uIManager.jiAllCount.GetComponent<JiAllCount>().jInfo_list.Count;i++)
            {
                
                if (UIManager.uIManager.jiAllCount.GetComponent<JiAllCount>().jInfo_list[i].lv == 3)
                {
                    jInfolinshi = UIManager.uIManager.jiAllCount.GetComponent<JiAllCount>().jInfo_list[i];
                    jInfolinshi.shouzhi.SetActive(true);
                    if(PlayerInfoData.playerInfoData.config_status == 3)
                    {
                        break;
                    }
                    UIManager.uIManager.shouHuoJiDanTiShi.transform.position = jInfolinshi.transform.position - new Vector3(0,200,0);
                    UIManager.uIManager.ShouHuoJiDanTiShiShow();
                        break;
                }
            }
            if (linshigaoliang.Count > 0)
            {
                for (int i = 0; i < linshigaoliang.Count; i++)
                {
                    linshigaoliang[i].transform.GetComponent<SpriteRenderer>().enabled = true;
                }
            }
            Debug.Log("ZZZZZZmanzu111111");
        }
        // Any press hides the highlight, the shouzhi object and the tip panel at once.
        if (Input.GetMouseButtonDown(0))
        {
            if (linshigaoliang.Count > 0)
            {
                for (int i = 0; i < linshigaoliang.Count; i++)
                {
                    linshigaoliang[i].transform.GetComponent<SpriteRenderer>().enabled = false;
                }
            }
            if (jInfolinshi != null)
            {
                jInfolinshi.shouzhi.SetActive(false);
            }
            UIManager.uIManager.ShouHuoJiDanTiShiNoShow();
        }
        #endregion



        // A tap is handled on release only while gameState is gameing, clicks are unblocked, and
        // no UI element is selected in the EventSystem.
        if (GameManager.gameManager.gameState == GameManager.GameState.gameing && Input.GetMouseButtonUp(0) && !BlockClicks && EventSystem.current.currentSelectedGameObject == null)
        {
            
            Collider2D col = Physics2D.OverlapPoint(Camera.main.ScreenToWorldPoint(Input.mousePosition));

            if (col != null)
            {
                Item item = col.gameObject.GetComponent<Item>();
             
                
                // Same prop and tap branches as XinShouYinDao.
                if (isCuiZiDaoJuZhuangTai)
                {
                    if (item.currentType == ItemsTypes.qiqiu)
                    {
                        item.DestroyBalloon();
                    }
                    else
                    {
                        item.DestroyItem();
                    }
                    StartCoroutine(FallingDown());
                    isCuiZiDaoJuZhuangTai = false;
                    UIManager.uIManager.page_Tail.CuiZiShuoXiao();
                    UIManager.uIManager.page_Tail.DaoJuShuaXin();
                }
                else if (isHuoJianShuDaoJuZhuangTai)
                {
                    item.currentType = ItemsTypes.火箭_竖;
                    item.isDaoJu = true;
                    item.BombEvent(item.square.col, item.square.row);
                    StartCoroutine(FallingDown());
                    UIManager.uIManager.page_Tail.HuoJianShuShuoXiao();
                    isHuoJianShuDaoJuZhuangTai = false;
                }
                else if (isHuoJianHenDaoJuZhuangTai)
                {
                    item.currentType = ItemsTypes.火箭_横;
                    item.isDaoJu = true;
                    item.BombEvent(item.square.col, item.square.row);
                    UIManager.uIManager.page_Tail.HuoJianHenShuoXiao();
                    StartCoroutine(FallingDown());
                    isHuoJianHenDaoJuZhuangTai = false;
                }
                else if (isShuaXinDaoJuZhuangTai)
                {
                    ReGenLevel();
                    isShuaXinDaoJuZhuangTai = false;
                }
                else if (item.square.Squaretype != SquareTypes.WIREBLOCK && item.square.Squaretype != SquareTypes.WIREBLOCK1 && !isBuKeDianJi) //面向玩家的线，不可以触发提示
                {

                    if (item.currentType == ItemsTypes.NONE)
                    {
                        SameColor.Clear();

                        if (!SameColor.Contains(item.square))
                        {
                            SameColor.Add(item.square);
                        }


                        item.square.GetSameColor();
                        // A group of two or more spends one move. The header step count is
                        // refreshed before the group is destroyed.
                        if (SameColor.Count > 1)
                        {
                            BlockClicks = true;
                            limitNumber--;
                            if (PlayerInfoData.playerInfoData.config_status == 2)
                            {
                                xiaochuCount++;
                                xiaochuchapingcount++;
                            }
                            UIManager.uIManager.page_Head.BuShuShuaXin();
                            DestroySame();
                        }
                        else if (SameColor.Count == 1)
                        {
                            item.anim.SetTrigger("WuXiao");
                            SameColor.Clear();
                        }
                    }
                    else
                    {
                        if (item.currentType == ItemsTypes.qiqiu)
                        {
                            item.anim.SetTrigger("WuXiao");
                        }
                        else
                        {
                            if (PlayerInfoData.playerInfoData.config_status == 2)
                            {
                                xiaochuCount++;
                                xiaochuchapingcount++;
                            }

                            // Tapping a special item keeps clicks blocked until FallingDown ends.
                            // Unlike a group clear, no move is spent.
                            BlockClicks = true;
                            NeighbourBomb.rocket_horizontal.Clear();
                            NeighbourBomb.rocket_vertical.Clear();
                            NeighbourBomb.BOMB.Clear();
                            NeighbourBomb.ALLBOMB.Clear();
                            if (item.currentType == ItemsTypes.火箭_横)
                            {
                                if (!NeighbourBomb.rocket_horizontal.Contains(item.square))
                                {
                                    NeighbourBomb.rocket_horizontal.Add(item.square);
                                }
                            }
                            else if (item.currentType == ItemsTypes.火箭_竖)
                            {
                                if (!NeighbourBomb.rocket_vertical.Contains(item.square))
                                {
                                    NeighbourBomb.rocket_vertical.Add(item.square);
                                }
                            }
                            else if (item.currentType == ItemsTypes.炸弹)
                            {
                                if (!NeighbourBomb.BOMB.Contains(item.square))
                                {
                                    NeighbourBomb.BOMB.Add(item.square);
                                }
                            }
                            else if (item.currentType == ItemsTypes.消除球)
                            {
                                if (!NeighbourBomb.ALLBOMB.Contains(item.square))
                                {
                                    NeighbourBomb.ALLBOMB.Add(item.square);
                                }
                            }
                            item.square.GetNeighborBomb();
                            Click_Bomb(item);

                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// 消除操作
    /// </summary>
    public void DestroySame()
    {
        // Works from a copy of SameColor, so the loop keeps its members even if SameColor changes
        // during destruction. When called from a tap, entry 0 is the tapped square, which is where
        // any special item is created.
        int count = SameColor.Count;
        List<Square> SameColorlinshi = new List<Square>();
        for (int i = 0; i < SameColor.Count; i++)
        {
            SameColorlinshi.Add(SameColor[i]);
        }
        // Group size picks the result: up to 4 is a plain clear, 5–6 a rocket, 7–8 a 炸弹 and 9 or
        // more a 消除球. Each of the larger three shows its own GuLi message. These bands match
        // ColorLevel 0–3 in GetSameNumber.
        if (count <= 4)
        {
            for (int i = 0; i < count; i++)
            {
                SameColorlinshi[i].item.DestroyItem();
            }
        }
        else if (count <= 6)
        {
            UIManager.uIManager.GuLi_Bucuoo();
            // One roll covers the whole group. Below 50, every member passes 火箭_横; otherwise 火箭_竖.
            // For example, a roll of 73 with 6 members makes a vertical rocket.
            int rand = UnityEngine.Random.Range(0, 100);

            for (int i = 0; i < count; i++)
            {
                
                if (rand < 50)
                {
                    SameColorlinshi[i].item.DestroyItem(ItemsTypes.火箭_横, SameColorlinshi[0].col, SameColorlinshi[0].row);
                }
                else
                {
                    SameColorlinshi[i].item.DestroyItem(ItemsTypes.火箭_竖, SameColorlinshi[0].col, SameColorlinshi[0].row);
                }
            }
        }
        else if (count <= 8)
        {
            UIManager.uIManager.GuLi_Zhengeili();
            for (int i = 0; i < count; i++)
            {
                SameColorlinshi[i].item.DestroyItem(ItemsTypes.炸弹, SameColorlinshi[0].col, SameColorlinshi[0].row);
            }
        }
        else if (count >= 9)
        {
            UIManager.uIManager.GuLi_Shuaidaile();
            for (int i = 0; i < count; i++)
            {
                SameColorlinshi[i].item.DestroyItem(ItemsTypes.消除球, SameColorlinshi[0].col, SameColorlinshi[0].row);
            }
        }

        // FallingDown itself waits until SameColor and the other pending lists are empty, so it
        // can be started right away.
        StartCoroutine(FallingDown());
    }
//炸弹交换
    public void Click_Bomb(Item BomeItem)
    {

        // The tapped item is marked isZhuDong, and so is each item in the four lists before it is
        // destroyed.
        BomeItem.isZhuDong = true;

        int SubBombCount = NeighbourBomb.SubBombCount;
        // Default used when none of the cases below matches.
        BombSynthesisType bombtype = BombSynthesisType.单发火箭横;
        // When SubBombCount is 1, the single special's own type decides. Otherwise: rockets only
        // (two or more) give a cross; rockets plus one 炸弹 give 三发十字火箭; rockets plus one 消除球 give
        // 随机颜色换火箭; two or more 炸弹 without a 消除球 give 七乘七炸弹; any 炸弹 plus one 消除球 gives 随机颜色换炸弹; two
        // or more 消除球 give 全场消除. For example, a rocket, a 炸弹 and a 消除球 give 随机颜色换炸弹.
        if(SubBombCount == 1)
        {
            if(NeighbourBomb.r_h_Count == 1)//火箭横
            {
                bombtype = BombSynthesisType.单发火箭横;
            }else if (NeighbourBomb.r_v_Count == 1)
            {
                bombtype = BombSynthesisType.单发火箭竖;
            }else if (NeighbourBomb.BOMB_Count == 1)
            {
                bombtype = BombSynthesisType.三乘三炸弹;
            }else if (NeighbourBomb.ALLBOMB_Count == 1)
            {
                bombtype = BombSynthesisType.随机颜色消除;
            }

        }else if(NeighbourBomb.r_h_Count + NeighbourBomb.r_v_Count > 1 && NeighbourBomb.BOMB_Count == 0 && NeighbourBomb.ALLBOMB_Count == 0)
        {
            bombtype = BombSynthesisType.单发十字火箭;
            Debug.Log("单发十字火箭");
        }else if(NeighbourBomb.r_h_Count + NeighbourBomb.r_v_Count >= 1 && NeighbourBomb.BOMB_Count == 1 && NeighbourBomb.ALLBOMB_Count == 0)
        {
            bombtype = BombSynthesisType.三发十字火箭;
        }
        else if(NeighbourBomb.r_h_Count + NeighbourBomb.r_v_Count >= 1 && NeighbourBomb.BOMB_Count == 0 && NeighbourBomb.ALLBOMB_Count == 1)
        {
            bombtype = BombSynthesisType.随机颜色换火箭;
        }
        else if(NeighbourBomb.BOMB_Count > 1 && NeighbourBomb.ALLBOMB_Count == 0)
        {
            bombtype = BombSynthesisType.七乘七炸弹;
        }
        else if(NeighbourBomb.BOMB_Count > 0 && NeighbourBomb.ALLBOMB_Count == 1)
        {
            bombtype = BombSynthesisType.随机颜色换炸弹;
        }
        else if(NeighbourBomb.ALLBOMB_Count > 1)
        {
            bombtype = BombSynthesisType.全场消除;
        }
        

        // Every collected square detonates with the same bombtype, centred on the tapped square's
        // col and row.
        for(int i=0;i < NeighbourBomb.rocket_horizontal.Count;i++)
        {
            NeighbourBomb.rocket_horizontal[i].item.isZhuDong = true;
            NeighbourBomb.rocket_horizontal[i].item.DestroyBomb(bombtype, BomeItem.square.col, BomeItem.square.row);
        }
        for (int i = 0; i < NeighbourBomb.rocket_vertical.Count; i++)
        {
            NeighbourBomb.rocket_vertical[i].item.isZhuDong = true;
            NeighbourBomb.rocket_vertical[i].item.DestroyBomb(bombtype, BomeItem.square.col, BomeItem.square.row);
        }
        for (int i = 0; i < NeighbourBomb.BOMB.Count; i++)
        {
            NeighbourBomb.BOMB[i].item.isZhuDong = true;
            NeighbourBomb.BOMB[i].item.DestroyBomb(bombtype, BomeItem.square.col, BomeItem.square.row);
        }
        for (int i = 0; i < NeighbourBomb.ALLBOMB.Count; i++)
        {
            NeighbourBomb.ALLBOMB[i].item.isZhuDong = true;
            NeighbourBomb.ALLBOMB[i].item.DestroyBomb(bombtype, BomeItem.square.col, BomeItem.square.row);
        }

        StartCoroutine(FallingDown());

    }

    /// <summary>
    /// After 0.5 s, each square in zhadanLinShi that still holds an item detonates as a 三乘三炸弹 at
    /// its own cell. The list is walked backwards, so removals from its end during the loop do not
    /// skip entries.
    /// </summary>
    public IEnumerator ZhaDanYanChi()
    {
        yield return new WaitForSeconds(0.5f);

        Debug.Log(playManager.zhadanLinShi.Count+"shu");
        for (int i = playManager.zhadanLinShi.Count - 1; i >= 0; i--)
        {
            Debug.Log("i++++" + i);
            if (playManager.zhadanLinShi[i].item != null)
            {
                playManager.zhadanLinShi[i].item.DestroyBomb(BombSynthesisType.三乘三炸弹, playManager.zhadanLinShi[i].col, playManager.zhadanLinShi[i].row);
                Debug.Log(playManager.zhadanLinShi.Count+"___"+ i);
            }
        }
        
    }
    public void ZhaDanBoom()
    {
        StartCoroutine(ZhaDanYanChi());
    }

    public IEnumerator FallingDown()
    {
        // Phase 1: wait one physics step at a time until all pending work lists are empty.
        while (SameColor.Count > 0 || NeighbourBomb.SubBombCount > 0 || BeiDongList.Count > 0 || zhadanLinShi.Count > 0 || HuoJianLinShi.Count > 0)
        {
            yield return new WaitForFixedUpdate();
        }

        // Phase 2: wait while any item on the board is still destroying. The break leaves only the
        // row loop, but the flag is already set, so another wait follows.
        while (true)
        {
            bool nearEmptySquareDetected = false;
            for (int i = 0; i < GameManager.gameManager.maxCols; i++)
            {
                for (int j = GameManager.gameManager.maxRows - 1; j >= 0; j--)
                {
                    if (GetSquare(i, j) != null && !GetSquare(i, j).IsNone() && GetSquare(i, j).item != null)
                    {
                        if (GetSquare(i, j).item.destroying)
                        {
                            nearEmptySquareDetected = true;
                            break;
                        }
                    }
                }
            }
            if (nearEmptySquareDetected == false)
            {
                break;
            }
            yield return new WaitForFixedUpdate();
        }
        
        // Phase 3: items move into nearby empty squares and groups are re-scored ignoring falling
        // items. After 0.2 s the board is refilled; once everything settles, groups are re-scored
        // including all items. This repeats while any item reported an empty square near it.
        do
        {
            bool nearEmptySquareDetected = false;
            for (int i = 0; i < GameManager.gameManager.maxCols; i++)
            {
                for (int j = GameManager.gameManager.maxRows - 1; j >= 0; j--)
                {
                    if (GetSquare(i, j) != null && !GetSquare(i, j).IsNone() && GetSquare(i, j).item != null)
                    {
                        if (GetSquare(i, j).item.GetNearEmptySquares())
                        {
                            nearEmptySquareDetected = true;
                        }
                    }
                }
            }

            GetSameNumber(false);

            yield return new WaitForSeconds(0.2f);
            GenerateNewItems(true);

            while (!IsAllItemsFallDown())
            {
                yield return new WaitForSeconds(.1f);
            }
            GetSameNumber(true);

            if (nearEmptySquareDetected == false)
            {
                break;
            }


        } while (true);
        // Win and game-over are checked only once the board is still; then clicks are released.
        GameWinOrOver();
        BlockClicks = false;

        // If ISNoColor is still true after the last GetSameNumber, no special item or group of two
        // was found. The flag is reset and the board regenerated with a falling refill.
        if (ISNoColor)
        {
            ISNoColor = false;
            ReGenLevel(true);
        }


    }


    /// <summary>
    /// Returns false at the first tagged Item that lacks an Item script, is falling or is
    /// destroying; a board with no items counts as settled. Each true result also resets
    /// DiaoLuoNumber to zeros sized to maxCols.
    /// </summary>
    private bool IsAllItemsFallDown()
    {

        GameObject[] items = GameObject.FindGameObjectsWithTag("Item");

        foreach (GameObject item in items)
        {
            Item itemScript = item.GetComponent<Item>();
            if (itemScript == null)
            {
                return false;
            }
            if (itemScript.falling)
            {
                return false;
            }
            if (itemScript.destroying)
            {
                return false;
            }
        }
        playManager.DiaoLuoNumber= new int[GameManager.gameManager.maxCols];
        return true;
    }


    /// <summary>
    /// Every target listed uses the same score goal: levels below 10 need openLevel*game_point, and
    /// later levels are capped at 10*game_point. With game_point 100, level 3 needs 300 and level
    /// 15 needs 1000. Targets not listed never show the win panel here.
    /// </summary>
    public void GameWinOrOver()
    {
        if (GuoGuanMuBiao == Target.分数过关)
        {
            if(GameManager.gameManager.openLevel < 10)
            {
                if (DeFen >= GameManager.gameManager.openLevel * PlayerInfoData.playerInfoData.game_point)
                {
                    UIManager.uIManager.winPanel.WinPanelShow();
                }
            }
            else
            {
                if (DeFen >= 10 * PlayerInfoData.playerInfoData.game_point)
                {
                    UIManager.uIManager.winPanel.WinPanelShow();
                }
            }
        }
        else if (GuoGuanMuBiao == Target.消除全部泡泡)
        {
            if (GameManager.gameManager.openLevel < 10)
            {
                if (DeFen >= GameManager.gameManager.openLevel * PlayerInfoData.playerInfoData.game_point)
                {
                    UIManager.uIManager.winPanel.WinPanelShow();
                }
            }
            else
            {
                if (DeFen >= 10 * PlayerInfoData.playerInfoData.game_point)
                {
                    UIManager.uIManager.winPanel.WinPanelShow();
                }
            }
        }
        else if (GuoGuanMuBiao == Target.消除全部气球)
        {
            if (GameManager.gameManager.openLevel < 10)
            {
                if (DeFen >= GameManager.gameManager.openLevel * PlayerInfoData.playerInfoData.game_point)
                {
                    UIManager.uIManager.winPanel.WinPanelShow();
                }
            }
            else
            {
                if (DeFen >= 10 * PlayerInfoData.playerInfoData.game_point)
                {
                    UIManager.uIManager.winPanel.WinPanelShow();
                }
            }
        }
        else if (GuoGuanMuBiao == Target.消除特定颜色)
        {
            if (GameManager.gameManager.openLevel < 10)
            {
                if (DeFen >= GameManager.gameManager.openLevel * PlayerInfoData.playerInfoData.game_point)
                {
                    UIManager.uIManager.winPanel.WinPanelShow();
                }
            }
            else
            {
                if (DeFen >= 10 * PlayerInfoData.playerInfoData.game_point)
                {
                    UIManager.uIManager.winPanel.WinPanelShow();
                }
            }
        }
        else if (GuoGuanMuBiao == Target.收集材料)
        {
            if (GameManager.gameManager.openLevel < 10)
            {
                if (DeFen >= GameManager.gameManager.openLevel * PlayerInfoData.playerInfoData.game_point)
                {
                    UIManager.uIManager.winPanel.WinPanelShow();
                }
            }
            else
            {
                if (DeFen >= 10 * PlayerInfoData.playerInfoData.game_point)
                {
                    UIManager.uIManager.winPanel.WinPanelShow();
                }
            }
        }
        // Out of moves without a win (a win starts the next level with its own moves).
        if (limitNumber <= 0)
        {
            UIManager.uIManager.gameOverPanel.GameOverPanelShow();
        }
    }

    /// <summary>
    /// 胜利爆炸
    /// </summary>
    public void WinBaoZha()
    {
        // Leaving the gameing state stops Update from handling taps, and BlockClicks stays set.
        // HuoJianBianHua then spends the remaining moves as rockets.
        GameManager.gameManager.gameState = GameManager.GameState.gamewin;
        BlockClicks = true;
        StartCoroutine(HuoJianBianHua());


    }

    public IEnumerator HuoJianBianHua()
    {
        // bushu is the number of rockets planned, one per remaining move. The arrival callbacks
        // compare HuoJianLinShi.Count against it, and because the lambdas capture the variable
        // itself, a later change to bushu is seen by callbacks that run afterwards.
        int bushu = limitNumber;
        while (limitNumber > 0)
        {
            // Random.Range with ints excludes the upper bound, so this picks any flat index of the
            // board.
            int rand = UnityEngine.Random.Range(0, GameManager.gameManager.squaresArray.Length);

            // Only a plain item can become a rocket. Any other pick repeats the loop without
            // yielding or spending a move, until no plain item is left.
            if (GameManager.gameManager.squaresArray[rand].item != null && GameManager.gameManager.squaresArray[rand].item.currentType == ItemsTypes.NONE)
            {
                // A pooled projectile flies from posTransform to the chosen square. Its sound
                // follows the pan_Set_Bool_YinXiao preference: a value of 1, the default, plays at
                // full volume, and any other value mutes it.
                g = GameObjectPool.instance.GetPool(GameManager.gameManager.huoJianXuanZhongTeXiaoPrefab, GameManager.gameManager.posTransform.position);
                g.GetComponent<ProjectileMover1>().end = GameManager.gameManager.squaresArray[rand].transform.position;
                
                if (PlayerPrefs.GetInt("pan_Set_Bool_YinXiao", 1) == 1)
                {
                    //音效
                    g.transform.GetComponent<AudioSource>().volume = 1;
                }
                else
                {
                    g.transform.GetComponent<AudioSource>().volume = 0;
                }

                int randinfor = UnityEngine.Random.Range(0, 2);
                if (randinfor==0)
                {

                    // The type changes at once, so later picks in this loop see a non-NONE item
                    // and skip the square. color becomes 2000 plus the type's enum value.
                    GameManager.gameManager.squaresArray[rand].item.currentType = ItemsTypes.火箭_横;
                    GameManager.gameManager.squaresArray[rand].item.color = 2000 + (int)GameManager.gameManager.squaresArray[rand].item.currentType;
                    GameManager.gameManager.squaresArray[rand].item.isLinShiHuoJian = true;

                }
                else
                {
                    GameManager.gameManager.squaresArray[rand].item.currentType = ItemsTypes.火箭_竖;
                    GameManager.gameManager.squaresArray[rand].item.color = 2000 + (int)GameManager.gameManager.squaresArray[rand].item.currentType;
                    GameManager.gameManager.squaresArray[rand].item.isLinShiHuoJian = true;
                    
                }
                int RAND = rand;
                // Runs when the projectile invokes SC. The type is set again, the rocket sprite is
                // shown and the square joins HuoJianLinShi; when the count equals bushu, the chain
                // starts.
                g.GetComponent<ProjectileMover1>().SC = () =>
                {
                    if (randinfor == 0)
                    {
                        GameManager.gameManager.squaresArray[RAND].item.currentType = ItemsTypes.火箭_横;
                        GameManager.gameManager.squaresArray[RAND].item.color = 2000 + (int)GameManager.gameManager.squaresArray[RAND].item.currentType;
                        GameManager.gameManager.squaresArray[RAND].item.sprRenderer.sprite = GameManager.gameManager.rocket_horizontal;
                        GameManager.gameManager.squaresArray[RAND].item.isLinShiHuoJian = true;
                        HuoJianLinShi.Add(GameManager.gameManager.squaresArray[RAND]);

                    }
                    else
                    {
                        GameManager.gameManager.squaresArray[RAND].item.currentType = ItemsTypes.火箭_竖;
                        GameManager.gameManager.squaresArray[RAND].item.color = 2000 + (int)GameManager.gameManager.squaresArray[RAND].item.currentType;
                        GameManager.gameManager.squaresArray[RAND].item.sprRenderer.sprite = GameManager.gameManager.rocket_vertical;
                        GameManager.gameManager.squaresArray[RAND].item.isLinShiHuoJian = true;
                        HuoJianLinShi.Add(GameManager.gameManager.squaresArray[RAND]);
                    }
                    if (HuoJianLinShi.Count == bushu)
                    {
                        StartCoroutine(HuoJianBaoZha());
                    }
                };

            }
            else
            {
                //着什么急 退回去重新执行  空了也点不着
                if (!System.Array.Exists(GameManager.gameManager.squaresArray, s => s.item != null && s.item.currentType == ItemsTypes.NONE))
                {
                    // The rockets already placed are all there is: the chain starts when they have landed.
                    bushu -= limitNumber;
                    // Example: with 5 moves but only 3 plain items, three placements leave
                    // limitNumber at 2, so bushu becomes 3. If all three rockets have already
                    // landed, the chain starts here; otherwise the last callback starts it.
                    if (HuoJianLinShi.Count == bushu)
                    {
                        StartCoroutine(HuoJianBaoZha());
                    }
                    break;
                }
                continue;
            }
            // Each placed rocket is followed by a 0.25 s gap and then spends one move, with the
            // header refreshed, so the step display counts down as the rockets fly.
            yield return new WaitForSeconds(0.25f);

            
            limitNumber--;
            UIManager.uIManager.page_Head.BuShuShuaXin();
        }
    }
    /// <summary>
    /// 随机产生胜利 火箭矩阵
    /// </summary>
    /// <returns></returns>
    public IEnumerator HuoJianBaoZha()
    {
        // Latched so that only the first start runs. Rockets detonate from the end of
        // HuoJianLinShi backwards, 0.05 s apart, each clearing its row or column.
        if (!ishuojianbaozha)
        {
            ishuojianbaozha = true;
            Debug.Log("diaoluo0000");

            for (int i = HuoJianLinShi.Count - 1; i >= 0; i--)
            {
                if (HuoJianLinShi[i].item.currentType == ItemsTypes.火箭_横)
                {
                    HuoJianLinShi[i].item.DestroyBomb(BombSynthesisType.单发火箭横, HuoJianLinShi[i].col, HuoJianLinShi[i].row);
                }
                else
                {


                    HuoJianLinShi[i].item.DestroyBomb(BombSynthesisType.单发火箭竖, HuoJianLinShi[i].col, HuoJianLinShi[i].row);
                }
                yield return new WaitForSeconds(0.05f);
            }
            Debug.Log("diaoluo1");
            // FallingDown then waits until HuoJianLinShi and the other pending lists are empty
            // before settling the board and checking the win.
            playManager.StartCoroutine(FallingDown());

        }
    }




#region 数据变化
    /// <summary>
    /// 分数变化
    /// </summary>
    /// <param name="addFenshu"></param>
    public void DefenAdd(int addFenshu)
    {
        // Adds the amount and refreshes the header score right away.
        DeFen += addFenshu;
        UIManager.uIManager.page_Head.DeFenShuaXin();
    }
#endregion
    /// <summary>
    /// True when the last GetSameNumber found nothing playable. FallingDown reads and clears it to
    /// trigger a regeneration.
    /// </summary>
    public bool ISNoColor = true;



    /// <summary>
    /// 获取相邻个数相同 的方块
    /// </summary>
    public void GetSameNumber(bool infall = true)
    {
        // Assumes nothing is playable until the scan finds a special item or a group of two.
        ISNoColor = true;
        


        SameColor.Clear();

        // Squares already assigned to a group, so each group is flooded once and each member gets
        // its size once.
        List<Square> buquanleSquare = new List<Square>();

        for (int i = 0; i < GameManager.gameManager.maxCols; i++)
        {
            for (int j = GameManager.gameManager.maxRows - 1; j >= 0; j--)
            {
                if (GetSquare(i, j) != null && !GetSquare(i, j).IsNone() && GetSquare(i, j).item != null
                    )
                {
                    // With infall false, items still falling are skipped. FallingDown calls this
                    // with false before the refill and with true after everything settles.
                    if (infall || !GetSquare(i, j).item.falling)//让某种掉落过程可以获取对象
                    {
                        // A hint is chosen only until the first hit. The first special item, in
                        // scan order, that is not on a WIREBLOCK or WIREBLOCK1 square becomes the
                        // sole hint, and the previous hint's glow is turned off.
                        if (ISNoColor)
                        {
                            if (GetSquare(i, j).item.currentType == ItemsTypes.消除球 || GetSquare(i, j).item.currentType == ItemsTypes.火箭_横 || GetSquare(i, j).item.currentType == ItemsTypes.火箭_竖 || GetSquare(i, j).item.currentType == ItemsTypes.炸弹)
                            {
                                if (GetSquare(i, j).Squaretype != SquareTypes.WIREBLOCK && GetSquare(i, j).Squaretype != SquareTypes.WIREBLOCK1)
                                {
                                    ISNoColor = false;
                                    if (linshigaoliang.Count > 0)
                                    {
                                        for (int i2 = 0; i2 < linshigaoliang.Count; i2++)
                                        {
                                            if (linshigaoliang[i2] != null)
                                            {
                                                linshigaoliang[i2].transform.GetComponent<SpriteRenderer>().enabled = false;
                                            }
                                        }
                                    }
                                    linshigaoliang.Clear();
                                    linshigaoliang.Add(GetSquare(i, j));
                                    Debug.Log("zzzz111+" + linshigaoliang);
                                }
                            }
                        }


                        // Each unvisited plain item floods its group through GetSameColor, and the
                        // group is read back from SameColor.
                        if (GetSquare(i, j).item.currentType == ItemsTypes.NONE && !buquanleSquare.Contains(GetSquare(i, j)))
                        {
                            SameColor.Clear();
                            SameColor.Add(GetSquare(i, j));

                            GetSquare(i, j).GetSameColor();

                            // If no earlier hit was found, a group of two or more with at least
                            // one member off the wire types becomes the hint instead.
                            if (ISNoColor && SameColor.Count >= 2)
                            {
                                for (int i2 = 0; i2 < SameColor.Count; i2++)
                                {
                                    if (SameColor[i2].Squaretype != SquareTypes.WIREBLOCK && SameColor[i2].Squaretype != SquareTypes.WIREBLOCK1)
                                    {
                                        ISNoColor = false;
                                        if (linshigaoliang.Count > 0)
                                        {
                                            for (int i3 = 0; i3 < linshigaoliang.Count; i3++)
                                            {
                                                if (linshigaoliang[i3] != null)
                                                {
                                                    linshigaoliang[i3].transform.GetComponent<SpriteRenderer>().enabled = false;
                                                }
                                            }
                                        }
                                        linshigaoliang.Clear();
                                        for (int i4 = 0; i4 < SameColor.Count; i4++)
                                        {
                                            linshigaoliang.Add(SameColor[i4]);
                                        }
                                        Debug.Log("zzzz1222+" + linshigaoliang.Count);
                                    }
                                }
                            }
                            // ColorLevel uses the same size bands as DestroySame. For example, a
                            // group of 7 gets level 2, the 炸弹 band, and every member records
                            // SameNumber 7.
                            int ColorLevel = 0;

                            if (SameColor.Count <= 4)
                            {
                                ColorLevel = 0;
                            }
                            else if (SameColor.Count <= 6)
                            {
                                ColorLevel = 1;
                            }
                            else if (SameColor.Count <= 8)
                            {
                                ColorLevel = 2;
                            }
                            else if (SameColor.Count >= 9)
                            {
                                ColorLevel = 3;
                            }

                            for (int k = 0; k < SameColor.Count; k++)
                            {
                                if (!buquanleSquare.Contains(SameColor[k]))
                                {
                                    SameColor[k].item.SameNumber = SameColor.Count;
                                    buquanleSquare.Add(SameColor[k]);
                                    SameColor[k].item.SetColorLevel(ColorLevel);
                                }
                            }
                        }
                    }
                }
            }
        }
        // SameColor is left empty, so the scan does not hold up FallingDown's wait on it.
        SameColor.Clear();

    }
    #endregion

}

/*
 * Keeps one persistent GameManager across scene loads and turns a level text asset into the board
 * data other scripts read, then declares plain data holders used alongside it. LoadLevel reads the
 * level number from PlayerPrefs, LoadDataFromLocal loads Resources/Levels/<n> as a TextAsset, and
 * ProcessGameDataFromString parses it line by line into grid size, move limit, star thresholds,
 * goals and the per-cell block/obstacle array. levelLoaded is false while that runs and true only
 * after a full parse, so readers should wait on it. The remaining classes are response shapes
 * carrying code, message and data, plus small serializable helpers for grid cells and neighbouring
 * bombs.
 */
#region 命名空间
using UnityEngine;
using UnityEngine.SceneManagement;
using System;
using System.Collections.Generic;
#endregion

public class GameManager : MonoBehaviour
{
    #region 单例模式
    /// <summary>
    /// Set by the first Awake and shared through this static field; other scripts, such as the
    /// level buttons, reach the level number and level data through it.
    /// </summary>
    public static GameManager gameManager;

    public enum GameState
    {
        未开始,
        游戏准备,
        gameing,
        gamewin,
        gameover
    }
    /// <summary>
    /// The first GameManager to wake claims the static slot and survives scene changes; any later
    /// one, for example from reloading the scene that contains it, destroys its own GameObject, so
    /// only one instance holds level data.
    /// </summary>
    private void Awake()
    {
        if (gameManager == null)//等于null说明老子就是最强大的
        {
            gameManager = this;
            DontDestroyOnLoad(gameManager);//跳转场景的时候不让它销毁
        }
        else//说明场景里已经有GameManager了
        {
            Destroy(gameObject);//销毁当前场景里面的GameManager对象
        }
    }
    #endregion

    #region 关卡数据
    /// <summary>
    /// Everything in this region is overwritten by ProcessGameDataFromString; fields whose keyword
    /// is absent from a level file keep whatever the previously parsed level left in them.
    /// </summary>
    [Header("关卡数据")]
    public bool levelLoaded;//跳转场景，加载关卡数据
    //行数
    public int maxCols;
    //列数
    public int maxRows;
    //当前关卡有多少个方块（起点方块，不是起点的方块）
    public SquareBlocks[] levelSquaresFile;
    //编辑器上的板块，总数
    public Square[] squaresArray;
    //当前关卡类型
    public LIMIT limitType;
    //限制步数
    public int limit;

    //颜色限制
    public int colorLimit;
    //当前关卡等级星
    public int star1;
    public int star2;
    public int star3;
    //目标
    public Target target;
    //气球
    public int balloonCountTarget;
    //巧克力
    public int qiaokelinCountTarget;
    //转石
    public int zhuanshiCountTarget;
    //泡泡
    public int bubbleCountTarget;
    #endregion

    #region 地图方块预制体
    [Header("地图方块预制体")]
    public GameObject squarePrefab;
    public GameObject blockPrefab;
    public Sprite doubleBlock;

    public Sprite bingkuai1;

    public GameObject wireBlockPrefab;
    public GameObject solidBlockPrefab;
    public GameObject undesroyableBlockPrefab;
    public GameObject thrivingBlockPrefab;
    public GameObject itemPrefab;

    //炸弹爆炸
    public GameObject zhaDanBoomTeXiaoPrefab;

    //火箭爆炸
    public GameObject huoJianBoomTeXiaoPrefab;

    //闪电
    public GameObject shanDianTeXiaoPrefab;

    public List<GameObject> fangKuaiTeXiao;

    //火箭选中
    public GameObject huoJianXuanZhongTeXiaoPrefab;

    //pos父物体
    public Transform posTransform;



    //气球
    public Sprite balloon_Sprite;

    //奇克力
    public Sprite daogu_Sprite;

    //阴阳鸡
    public Sprite yingyangji_Sprite;

    //巧克力
    public Sprite qiaokeli_Sprite;

    //钻石
    public Sprite Zhuanshi_Sprite;

    //火箭行
    public Sprite rocket_horizontal;
    //火箭列
    public Sprite rocket_vertical;

    //特殊火箭：炸弹
    public Sprite BOMB_Spirte;

    //特殊火箭： 彩球
    public List<Sprite> ALLBOMB_Spirte;

    /// <summary>
    /// Not changed anywhere in this class; it only holds whatever state other code assigns.
    /// </summary>
    public GameState gameState;

    #endregion

    #region 关卡
    /// <summary>
    /// These three arrays have fixed length 2 and are filled by position from the COLLECT lines, so
    /// a level listing more than two values throws IndexOutOfRangeException; slots not mentioned
    /// keep earlier values.
    /// </summary>
    public CollectItems[] collectItems = new CollectItems[2];
    public Ingredients[] ingrTarget = new Ingredients[2];
    public int[] ingrCountTarget = new int[2];
    public List<Ingredients> CollectTarget = new List<Ingredients>();
    public List<ItemSprite> items = new List<ItemSprite>();
    /// <summary>
    /// Backed by the PlayerPrefs key "currentLevel" with default 1, so every read and write goes to
    /// PlayerPrefs. LoadLevel does not use it; it reads openLevel instead.
    /// </summary>
    public int currentLevel
    {
        get { return PlayerPrefs.GetInt("currentLevel", 1); }
        set { PlayerPrefs.SetInt("currentLevel", value); }
    }
    /// <summary>
    /// Backed by the PlayerPrefs key "OpenLevel" (default 1). LvBtnItem.LoadLv writes the chosen
    /// level here before loading PlayScene and LoadLevel reads it back, so this key carries the
    /// selected level across the scene change.
    /// </summary>
    public int openLevel
    {
        get { return PlayerPrefs.GetInt("OpenLevel", 1); }
        set { PlayerPrefs.SetInt("OpenLevel", value); }
    }
    //加载关卡
    public void LoadLevel()//playscene加载到游戏关卡
    {
        // A stored 0 would ask for Levels/0, so it is rewritten to 1 and persisted before loading.
        if (openLevel == 0)
            openLevel = 1;//第一次游戏会出现BUG 
        LoadDataFromLocal(openLevel);
    }
    //从本地读关卡的数据
    public void LoadDataFromLocal(int currentLevel)
    {
        // Cleared first so nothing reads half-parsed data; it stays false if the asset is missing
        // or parsing throws.
        levelLoaded = false;
        //TextAsset读到我们控件上面的文本资源（MapTextAsset）
        //tas读到我们内存文件地里面
        TextAsset tas = Resources.Load("Levels/" + currentLevel) as TextAsset;

        if (tas == null)
        {
            //第二次读数据
            tas = Resources.Load("Levels/" + currentLevel) as TextAsset;
        }
        if (tas != null)
        {
            // Only reached when a TextAsset was found; otherwise the previous level's fields
            // remain untouched.
            ProcessGameDataFromString(tas.text);//MapEditor文件
        }
    }
    /// <summary>
    /// Parses one line at a time by leading keyword; any line not starting with a recognised
    /// keyword is treated as a grid row. Order in the file matters: SIZE must come before any grid
    /// row because it allocates the arrays the rows write into, and MODE must come before COLLECT
    /// ITEMS because that branch checks target. Malformed numbers throw FormatException from
    /// int.Parse.
    /// </summary>
    private void ProcessGameDataFromString(string mapText)
    {
        // Empty lines are dropped, so blank lines never count as grid rows, with either line ending.
        string[] lines = mapText.Split(new string[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);//截取换行符
        // Counts grid rows only; keyword lines don't advance it, so grid row r is the r-th
        // non-keyword line.
        int lineIndex = 0;//方块的下标
        for (int i = 0; i < lines.Length; i++)
        {
            string lineData = lines[i];
            if (lineData.StartsWith("MODE"))
            {
                string temp = lineData.Replace("MODE", string.Empty).Trim();
                // The number after MODE is cast straight to Target, e.g. "MODE 1" gives (Target)1.
                target = (Target)int.Parse(temp);
            }

            else if (lineData.StartsWith("LIMIT"))
            {
                //截取LIMIT和结尾空格  31/25 1最大步数 2到达指定分数
                string temp = lineData.Replace("LIMIT", string.Empty).Trim();
                string[] tempLimit = temp.Split(new string[] { "/" }, StringSplitOptions.RemoveEmptyEntries);
                // LIMIT takes "type/value": "LIMIT 1/25" yields limitType (LIMIT)1 and limit 25. A
                // value without a slash leaves one element, and tempLimit[1] throws.
                limitType = (LIMIT)int.Parse(tempLimit[0]);//LIMIT 1 / 25
                limit = int.Parse(tempLimit[1]);
            }
            else if (lineData.StartsWith("SIZE"))
            {
                //取出SIZE和结尾空格  1-6关 6*6 
                string temp = lineData.Replace("SIZE", string.Empty).Trim();
                string[] tempSize = temp.Split(new string[] { "/" }, StringSplitOptions.RemoveEmptyEntries);
                // SIZE is read as columns then rows; "SIZE 6/8" gives maxCols 6, maxRows 8 and 48
                // cells.
                maxCols = int.Parse(tempSize[0]);
                maxRows = int.Parse(tempSize[1]);
                // Both arrays are reallocated with the same length on each SIZE line, dropping any
                // cells from a previous level.
                squaresArray = new Square[maxCols * maxRows];
                levelSquaresFile = new SquareBlocks[maxRows * maxCols];


                // Every cell starts as a plain 方块 with obstacle 无, so cells not covered by any
                // grid row keep that default.
                for (int j = 0; j < levelSquaresFile.Length; j++)
                {
                    SquareBlocks tempSquare = new SquareBlocks();
                    tempSquare.block = (SquareTypes.方块);
                    tempSquare.obstacle = (SquareTypes.无);
                    levelSquaresFile[j] = tempSquare;
                }
            }
            else if (lineData.StartsWith("COLOR LIMIT"))
            {
                //截取COLOR LIMIT和结尾空格  颜色数量
                string temp = lineData.Replace("COLOR LIMIT", string.Empty).Trim();
                colorLimit = int.Parse(temp);
            }
            else if (lineData.StartsWith("STARS"))
            {//截取字符串前后空格

                string temp = lineData.Replace("STARS", string.Empty).Trim();
                // STARS holds three slash-separated thresholds, e.g. "STARS 100/200/300" sets
                // star1 100, star2 200, star3 300; fewer than three parts throw.
                string[] starsNum = temp.Split(new string[] { "/" }, StringSplitOptions.RemoveEmptyEntries);
                star1 = int.Parse(starsNum[0]);
                star2 = int.Parse(starsNum[1]);
                star3 = int.Parse(starsNum[2]);
            }
            else if (lineData.StartsWith("BALLOON COUNT "))
            {
                //截取字符串前后空格

                string temp = lineData.Replace("BALLOON COUNT", string.Empty).Trim();
                // The prefix test includes a trailing space while Replace removes the keyword
                // without it; Trim drops the leftover space before parsing.
                balloonCountTarget = int.Parse(temp);
            }
            else if (lineData.StartsWith("QIAOKELI COUNT"))
            {
                //截取字符串前后空格

                string temp = lineData.Replace("QIAOKELI COUNT", string.Empty).Trim();
                qiaokelinCountTarget = int.Parse(temp);
            }
            else if (lineData.StartsWith("ZHUANSHI COUNT"))
            {
                //截取字符串前后空格

                string temp = lineData.Replace("ZHUANSHI COUNT", string.Empty).Trim();
                zhuanshiCountTarget = int.Parse(temp);
            }
            else if (lineData.StartsWith("BUBBLE COUNT"))
            {
                //截取字符串前后空格

                string temp = lineData.Replace("BUBBLE COUNT", string.Empty).Trim();
                bubbleCountTarget = int.Parse(temp);
            }
            //收集银元
            else if (lineData.StartsWith("COLLECT COUNT"))
            {
                //截取字符串前后空格

                string temp = lineData.Replace("COLLECT COUNT", string.Empty).Trim();
                string[] tempCount = temp.Split(new string[] { "/" }, StringSplitOptions.RemoveEmptyEntries);
                for (int a = 0; a < tempCount.Length; a++)
                {
                    // Counts go into ingrCountTarget by position: "COLLECT COUNT 10/5" sets [0] to
                    // 10 and [1] to 5.
                    ingrCountTarget[a] = int.Parse(tempCount[a]);
                }
            }
            else if (lineData.StartsWith("COLLECT ITEMS"))
            {
                //截取字符串前后空格

                string temp = lineData.Replace("COLLECT ITEMS", string.Empty).Trim();
                string[] tempCount = temp.Split(new string[] { "/" }, StringSplitOptions.RemoveEmptyEntries);
                for (int a = 0; a < tempCount.Length; a++)
                {
                    // Each number is stored as an Ingredients or CollectItems value depending on
                    // the target already set by MODE; for any other target the numbers are
                    // ignored.
                    if (target == Target.收集材料)
                        ingrTarget[a] = (Ingredients)int.Parse(tempCount[a]);
                    else if (target == Target.消除特定颜色)
                        collectItems[a] = (CollectItems)int.Parse(tempCount[a]);
                }
            }
            else
            {  //方块部分,
               //12 1 2
               //顺序 20 1 2
               //12@0  1@1  2@2    12无
                string[] blockNum = lineData.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                for (int j = 0; j < blockNum.Length; j++)
                {
                    // Each space-separated token encodes one cell in four digits: the first two
                    // are the block type, the next two the obstacle. Token "1200" at row 1, column
                    // 2 with maxCols 6 writes cell 1*6+2 = 8 with block (SquareTypes)12 and
                    // obstacle (SquareTypes)0. Tokens shorter than four characters throw; a row
                    // longer than maxCols spills into the next row's cells, and writing past the
                    // last cell throws.
                    levelSquaresFile[lineIndex * maxCols + j].block = (SquareTypes)int.Parse(blockNum[j][0].ToString() + blockNum[j][1].ToString());
                    levelSquaresFile[lineIndex * maxCols + j].obstacle = (SquareTypes)int.Parse(blockNum[j][2].ToString() + blockNum[j][3].ToString());

                }
                //一直读到文件结尾，读到EOF结束
                lineIndex++;

            }
        }
        // Set only after every line was handled without an exception.
        levelLoaded = true;

    }
    #endregion
}
/// <summary>
/// Response wrappers share this shape: code starts at 40000 and message empty, keeping those values
/// unless whatever fills the object overwrites them; data holds the call-specific payload.
/// </summary>
public class HttpReturnData
{
    public int code = 40000;//默认操作异常
    public string message = "";//默认异常信息
    public data_denglu data;//数据
}
public class data_denglu
{
    public string token = "";
    public string is_new_user = "";
    public string need_identify_card = "";
}

//当前方块有多少方块
//当前方向有没有障碍物
//数据给他们
[Serializable]//当前这一行，方块类型，障碍物类型
public class SquareBlocks
{
    /// <summary>
    /// One grid cell: block is its base type and obstacle what sits on it, both filled from a
    /// four-digit token in ProcessGameDataFromString.
    /// </summary>
    public SquareTypes block;
    public SquareTypes obstacle;
}

//统计周围的炸弹，火箭
[Serializable]
public class NeighbourBombType
{
    /// <summary>
    /// Total of the four lists; e.g. two horizontal rockets and one bomb give 2 + 0 + 1 + 0 = 3.
    /// </summary>
    public int SubBombCount
    {
        get
        {
            return r_h_Count + r_v_Count + BOMB_Count + ALLBOMB_Count;
        }
    }
    //行火箭
    public int r_h_Count
    {
        get { return rocket_horizontal.Count; }
    }
    //列火箭
    public int r_v_Count
    {
        get { return rocket_vertical.Count; }
    }
    //炸弹数量
    public int BOMB_Count
    {
        get { return BOMB.Count; }
    }
    //彩球
    public int ALLBOMB_Count
    {
        get { return ALLBOMB.Count; }
    }

    //统计爆炸炸弹周围有没有其他炸弹

    public List<Square> rocket_horizontal = new List<Square>();
    public List<Square> rocket_vertical = new List<Square>();
    //炸弹
    public List<Square> BOMB = new List<Square>();
    //彩球
    public List<Square> ALLBOMB = new List<Square>();
}
[Serializable]
public class ItemSprite
{
    public List<Sprite> ItemLevel = new List<Sprite>();
}
public class HttpReturnData_Init
{
    public int code = 40000;//默认操作异常
    public string message = "";//默认异常信息
    public data_Init data;//数据
}
public class online_Reward
{

    public int min;
    public int max;
    public int max_times;
    public int interval;

}
public class clear_Reward
{

    public int min;
    public int max;
    public int max_times;
    public int interval;

}
public class online_Screen
{


    public int max_times;
    public int interval;

}
public class harvest_Reward
{

    public int min;
    public int max;

}
public class bubble_Reward
{

    public int min;
    public int max;

}
public class daily_sign_Reward
{

    public int day;
    public int reward;

}
public class withdraw_user_Broadcast
{

    public string nick_name;
    public double money;

}
public class withdraw_Config
{

    public int config_id;
    public float money;
    public int need_hb;
    public int daily_times;

}
public class turntable_big_Reward
{

    public int min;
    public int max;
    public double rate;

}
public class turntable_middle_Reward
{

    public int min;
    public int max;
    public double rate;

}
public class turntable_small_Reward
{

    public int min;
    public int max;
    public double rate;

}
public class data_Init
{
    public List<string> newer_gift_broadcast;
    public int newer_gift_reward;
    public int default_make_egg_num;
    public online_Reward online_reward;
    public clear_Reward clear_reward;
    public online_Screen online_screen;
    public harvest_Reward harvest_reward;
    public int finish_game_reward;
    public bubble_Reward bubble_reward;
    public int bubble_time_interval;
    public int buuble_max_num;
    public string invite_icon;
    public string invite_url;
    public daily_sign_Reward[] daily_sign_reward;
    public List<string> withdraw_user_broadcast;
    public withdraw_Config[] withdraw_config;
    public turntable_big_Reward turntable_big_reward;
    public turntable_middle_Reward turntable_middle_reward;
    public turntable_small_Reward turntable_small_reward;
    public int sync_interval;
    public int config_status;
    public int game_point;//消除时最小数量
    public int seat_num;//点位数量
}

public class HttpReturnData_Logout
{
    public int code = 40000;//默认操作异常
    public string message = "";//默认异常信息
    public data_Logout data;//数据
}
public class data_Logout
{
}
//检查更新
public class HttpReturnData_GetAppVersion
{
    public int code = 40000;//默认操作异常
    public string message = "";//默认异常信息
    public data_GetAppVersion data;//数据
}
public class data_GetAppVersion
{
    public int id;//app版本id
    public string app_name = "";//app名称
    public string app_info = "";//app描述
    public string app_version = "";//app版本号
    public string down_url = "";//下载链接
    public int is_must;//是否强制更新  1:是,0:否
    public int version_number;//升级号，用于比较是否有新版本
}
public class withdraw_Record
{
    public int config_id;
    public int times;
}
public class Nutrients
{
    public int current_times;
    public int max_times;
}
public class data_GetUser
{
    public int id;
    public string user_id;
    public int hb;
    public string total_hb;
    public int daily_sign_num;
    public string is_get_newer_gift;
    public int turntable_times;
    public int clear_hb_times;
    public int online_hb_times;
    public int unlock_house;
    public double total_withdraw;
    public string head;
    public string nick_name;
    public string is_daily_sign;
    public withdraw_Record[] withdraw_record;
    public Nutrients nutrients;

}
public class HttpReturnData_GetUser
{
    public int code = 40000;//默认操作异常
    public string message = "";//默认异常信息
    public data_GetUser data;//数据
}
public class HttpReturnData_DoWithdraw
{
    public int code = 40000;//默认操作异常
    public string message = "";//默认异常信息
    public data_DoWithdraw data;//数据
}
public class data_DoWithdraw
{
}
public class HttpReturnData_WithdrawRecord
{
    public int code = 40000;//默认操作异常
    public string message = "";//默认异常信息
    public data_WithdrawRecord data;//数据
}
public class data_WithdrawRecord
{
    public list_WithdrawRecord[] list;
    public int current_page;
    public int total_page;
}
public class list_WithdrawRecord
{
    public string status;
    public float money;
    public string create_time;
}
public class HttpReturnData_InviteIndex
{
    public int code = 40000;//默认操作异常
    public string message = "";//默认异常信息
    public data_InviteIndex data;//数据
}
public class data_InviteIndex
{
    public Child_list[] child_list;
    public int total_reward;
    public int total_users;
}
public class Child_list
{
    public string nick_name;
    public string head;
    public int total_reward;
    public int user_id;

}
public class HttpReturnData_GetInviteReward
{
    public int code = 40000;//默认操作异常
    public string message = "";//默认异常信息
    public data_GetInviteReward data;//数据
}
public class data_GetInviteReward
{
    public int hb;

}
public class HttpReturnData_GetAd
{
    public int code = 40000;//默认操作异常
    public string message = "";//默认异常信息
    public data_GetAd[] data;//数据
}
public class data_GetAd
{
    public string code;
    public string code_name;
    public int advertiser;
    public int type;
}
public class HttpReturnData_InviteInfo
{
    public int code = 40000;//默认操作异常
    public string message = "";//默认异常信息
    public data_InviteInfo data;//数据
}
public class data_InviteInfo
{
    public Gongxian_list[] list;
    public int current_page;
    public int total_page;
}
public class Gongxian_list
{
    public string create_time;
    public int reward;
    public string nick_name;
}

/*
 * Holds one player's profile, reward settings and counters in a single persistent singleton that
 * other scripts reach through the static playerInfoData field. Most values are private fields
 * behind Get_/Set_ pairs that read or assign directly, with no range or order checks; others are
 * public fields written from outside. A few setters turn a string flag into a bool. The turntable
 * weights are kept in thousandths. When config_status is 3, two counters are also read from and
 * saved to PlayerPrefs, so they survive a restart.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using UnityEngine;

public class PlayerInfoData : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake by the first instance and null until then. Any accessor that reads
    /// config_status through it needs that Awake to have run.
    /// </summary>
    public static PlayerInfoData playerInfoData = null;//自身实例（单例）

    public bool zhidongdenglu;//是否取消了自动登录

        #region//功能开关 0关闭 1开启
    public int game_point = 15000;//开始游戏时给予额度
    public int seat_num = 10;//游戏桌次

    public bool need_identify_card = true;//视频认证开关
    #endregion

    /// <summary>
    /// Only the value 3 changes behaviour in the code shown here: hongbaoAllcount and jiwoCount
    /// then go through PlayerPrefs instead of living only in memory.
    /// </summary>
    public int config_status=1;//1.真 2.假体验服（无限钻石,任务相关功能不显示）3.退税(无限钻石,广告只显示开屏) 
    private int xinrenhongbao = 1000;//获得3元新人宝箱红包的金额  
    public data_GetAppVersion data_getAppVersion;
    public data_GetAd[] data_GetAds;

    public bool isNewUser;

    public int shangchuancd;


    #region//玩家信息
    private String playerName = "";
    private int id;//玩家ID
    private String playerID = "";

    public string head;//头像
    public string invite_url;//邀请连接
    /// <summary>
    /// Kept as a string. Get_invite_icon returns true only for exactly "1", so the default reports
    /// true until a different string is set.
    /// </summary>
    private String invite_icon = "1";//邀请图标显示 ‘1显示 0隐藏
    /// <summary>
    /// These bool flags are filled from strings by their setters rather than assigned directly.
    /// </summary>
    private bool isChuShiHongBaoLingQu;// 是否领取初始红包 bool=1代表已领取
    public List<string> newer_gift_broadcast; //跑马灯数据

    public List<string> withdraw_User_Broadcast; //提现广播

    public withdraw_Config[] withdraw_Configs;//玩家可提现金额 

    public list_WithdrawRecord[] list_WithdrawRecord;


    public int current_page_WithdrawRecord;
    public int total_page_WithdrawRecord;


    private bool isXinShouYinDao;//是否已经新手引导 bool=1代表已新手引导

    private int hongbaoAllcount;
    private bool isDengLuHongBao; //是否有最新得登录红包 可领取bool=1 不可领取bool=0
    public withdraw_Record[] withdraw_record;
    #endregion
    #region//小厨房红包
    public online_Screen online_screen;//关卡计时算法
    private int xiaoChuHongBaoLingQuShu;//当前领取的红包次数
    private int zaiXianHongBaoLingQuShu;//当前领取的红包次数
    public int chapingcount;//插屏领取的红包次数

    private int dazhuanpan_daycount;//每天大转盘次数
    private int dazhuanpan_daer_min;
    private int dazhuanpan_daer_max;
    private int dazhuanpan_zhonger_min;
    private int dazhuanpan_zhonger_max;
    private int dazhuanpan_xiaoer_min;
    private int dazhuanpan_xiaoer_max;

    /// <summary>
    /// 关于技我
    /// </summary>
    private int jiwoCount;

    public int JiWoLV0;
    public int JiWoLV1;
    public int JiWoLV2;
    public int JiWoLV3;
    public int JiWoLV4;
    public int JiWoLV5;
    public int JiWoLV6;
    public int JiWoLV7;
    public int JiWoLV8;

    private float daoguBUFFtime;//导购BUFF生效时间
    /// <summary>
    /// 技产红包每日对应的加速倍数
    /// </summary>
    private enum JiChanHongBaoJiaSu
    {
        /// <summary>
        /// Underlying values are normal = 0, two = 1 and four = 2, so casting a member to int gives
        /// its position, not a multiplier.
        /// </summary>
        normal,
        two,
        four
    }
    private int daogucishu_day;//每天导购次数

    /// <summary>
    /// 成长每日对应的加速倍数
    /// </summary>
    enum JiChengZhangJiaSu
    {
        /// <summary>
        /// Same numbering as the enum above: 0, 1 and 2, not 1, 2 and 4.
        /// </summary>
        normal,
        two,
        four
    }
    private float yingyangjiBUFFtime;//营养剂BUFF生效时间
    private int yingyangjicishu_day;//每天营养剂次数

    private int piaofuhongbao_count;//飘红包成功后计+1
    #endregion
    #region//游戏奖励
    private int qiandaotianshu;//签到天数
    private bool isqiandao_day;//当天是否签到 bool=1已签到 bool=0未签到
    private int qianliutianjine = 200;
    private int qitianjine = 800;
    public daily_sign_Reward[] daily_Sign_Reward;
    #endregion
    public Child_list[] child_List;
    public Gongxian_list[] gongxian_Lists;
    public int gongxian_dangqianye;
    public int gongxian_zongyeshu;
    public int gongxian_tiqugongxian;
    #region//邀请好友赚钱
    /// <summary>
    /// These start null, and the count starts at 0, until their setters run. The array setters keep
    /// the caller's array itself, so later changes to that array show through the getters.
    /// </summary>
    private bool[] isyaoqingzhuanqianicon;
    private int[] yaoqinghaoyouzhuanqian_haoyoumoney;
    private string[] yaoqinghaoyouzhuanqian_touxiang;
    private int yaoqinghaoyouzhuanqian_haoyoucount = 0;
    private int haoyoubangzhuanqianhongbaoquan;
    #endregion
    #region//埋点代码
    /// <summary>
    /// Public fields are serialized by Unity, so a value set on the component in the Inspector
    /// replaces these initializers at load time.
    /// </summary>
    public string Cl_kaiping = "CL0692937";
    public string Cl_XinRenTanChuang = "CL1662937";
    public string Cl_XinRenJiLi = "CL2582937";
    public string Cl_ZhuanPanChaPin = "CL3842937";
    public string Cl_ZhuanPanJiLi = "CL18230744";
    public string Cl_HongBaoTanChuang_zaixian_xiaochu = "CL4922938";
    public string Cl_HongBaoJiLi_zaixian_xiaochu = "CL5672938";
    public string Cl_ShouHuoTanChuang = "CL6162938";
    public string Cl_ShouHuoJiLi = "CL7912938";
    public string Cl_TanChuangChaPing_zaixian_xiaochu_shuohuo_piaofu = "CL8552938";
    public string Cl_YouXiChaPin = "CL9332938";
    public string Cl_JieShuoJiWo = "CL10442938";
    public string Cl_JiaSuChanLiang = "CL11802938";
    public string Cl_QianDaoTanChuang = "CL12252938";
    public string Cl_QianDaoJiLi = "CL13642938";
    public string Cl_QianDaoChaPin = "CL14632938";
    public string Cl_TiXianTanChuang = "CL15562938";
    public string Cl_TiXianJiLi = "CL16422938";
    public string Cl_DaoJuJiLi = "CL17662938";
    #endregion

    #region//其他红包
    private float xiahongbaoshuangcd = 2f;//2秒一个
    private float xiahongbaosicd = 4f;//4秒一个
    private int jiaZaiDiJiTao = 1;//1套微笑
    #endregion
    private String userID = "00000000";
    private String userName = "zzz";
    #region//S跨天

    #endregion

    #region//E跨天
    public int Get_id()//玩家ID
    {
        return id;
    }
    public void Set_id(int i)//玩家ID
    {
        id = i;
    }
    public bool Get_isChuShiHongBaoLingQu()// 是否领取初始红包 bool=1代表已领取
    {
        return isChuShiHongBaoLingQu;
    }
    /// <summary>
    /// Only the exact string "1" sets the flag; anything else, including null, "true" or " 1",
    /// clears it.
    /// </summary>
    public void Set_isChuShiHongBaoLingQu(string b)
    {
         if(b=="1") 
        {
            isChuShiHongBaoLingQu = true;
        }
        else
        {
            isChuShiHongBaoLingQu = false;
        }
         
    }
    public int Get_xinrenhongbao()
    {
         
        return xinrenhongbao;
    }
    public void Set_xinrenhongbao(int i)
    {
        xinrenhongbao = i;
    }
    /// <summary>
    /// In mode 3 the getter reloads the count from PlayerPrefs (0 if the key is missing) and
    /// overwrites the field, replacing any value set while the mode was different. In other modes
    /// it returns the field as last set.
    /// </summary>
    public int Get_hongbaoAllcount()
    {
         
        if (playerInfoData.config_status == 3) hongbaoAllcount = PlayerPrefs.GetInt("hongbaoAllcount", 0);
        return hongbaoAllcount;
    }
    /// <summary>
    /// The field is written first. Only in mode 3 is the value also mirrored to PlayerPrefs and
    /// saved at once, so it persists across restarts.
    /// </summary>
    public void Set_hongbaoAllcount(int i)
    {
        hongbaoAllcount = i;
        if (playerInfoData.config_status == 3)
        {
            PlayerPrefs.SetInt("hongbaoAllcount",i);
            PlayerPrefs.Save();
        }
    }

    public bool Get_invite_icon() {
        // Plain string comparison: "1" gives true, and every other value, including null, gives
        // false.
        if (invite_icon == "1") {
            return true;
        }
        return false;
    }
    public void Set_invite_icon(string s) {
        invite_icon=s;
    }

    public bool Get_isDengLuHongBao()  // 登陆红包 bool=1代表已领取
    {
        return isDengLuHongBao;
    }
    /// <summary>
    /// Same "1"-only rule as Set_isChuShiHongBaoLingQu.
    /// </summary>
    public void Set_isDengLuHongBao(string b)
    {
        
        if (b == "1")
        {
            isDengLuHongBao = true;
        }
        else
        {
            isDengLuHongBao = false;
        }

    }

    /// <summary>
    /// This default of 100 is what DengLuHongBao.DianJiZaiXianHongBao copies into
    /// GongXiHuoDe.hongbaocount, unless Set_dengLuHongBaoCount has run first.
    /// </summary>
    private int dengLuHongBaoCount = 100;
    public int Get_dengLuHongBaoCount()
    {
        return dengLuHongBaoCount;
    }
    public void Set_dengLuHongBaoCount(int i)  
    {
        dengLuHongBaoCount = i;
    }
    private int finish_game_reward = 1000;
    public int Get_finish_game_reward()
    {
        return finish_game_reward;
    }
    public void Set_finish_game_reward(int i) {
        finish_game_reward = i;
    }



    #region//小厨房红包
    /// <summary>
    /// Counts, cooldowns and amount bounds in this region are plain fields with pass-through
    /// accessors. Nothing keeps a min at or below its max or a count positive, so whoever sets them
    /// must supply sensible values.
    /// </summary>
    private int xiaoChuHongBaoGeShu = 10;//小厨房红包生成的总数量
    public int Get_xiaoChuHongBaoGeShu()
    {
        return xiaoChuHongBaoGeShu;
    }
    public void Set_xiaoChuHongBaoGeShu(int i)
    {
        xiaoChuHongBaoGeShu = i;

    }

    /// <summary>
    /// The number claimed so far starts at 0. No setter here compares it with the total above.
    /// </summary>
    public int Get_xiaoChuHongBaoLingQuShu()
    {
        return xiaoChuHongBaoLingQuShu;
    }
    public void Set_xiaoChuHongBaoLingQuShu(int i)
    {
        xiaoChuHongBaoLingQuShu = i;
    }


    private int xiaoChuHongBaoCd = 10;
    public int Get_xiaoChuHongBaoCd()
    {
        return xiaoChuHongBaoCd;
    }
    public void Set_xiaoChuHongBaoCd(int i)
    {
        xiaoChuHongBaoCd = i;
    }

    /// <summary>
    /// The default amount range is 15 to 50. Its use, whether inclusive or exclusive, is decided
    /// wherever these bounds are read.
    /// </summary>
    private int xiaochuHongBaoCount_min=15;
    public int Get_xiaochuHongBaoCount_min()
    {
        return xiaochuHongBaoCount_min;
    }
    public void Set_xiaochuHongBaoCount_min(int i)
    {
        xiaochuHongBaoCount_min = i;
    }

    private int xiaochuHongBaoCount_max=50;
    public int Get_xiaochuHongBaoCount_max()
    {
        return xiaochuHongBaoCount_max;
    }
    public void Set_xiaochuHongBaoCount_max(int i)
    {
        xiaochuHongBaoCount_max = i;
    }

    #endregion

    #region//在线红包
    /// <summary>
    /// Same layout as the group above; of the defaults, only the cooldown differs: 300 here against
    /// 10.
    /// </summary>
    private int zaiXianHongBaoGeShu = 10;//在线红包生成的总数量
    public int Get_zaiXianHongBaoGeShu()
    {
        return zaiXianHongBaoGeShu;
    }
    public void Set_zaiXianHongBaoGeShu(int i)
    {
        zaiXianHongBaoGeShu = i;

    }

    public int Get_zaiXianHongBaoLingQuShu()
    {
        return zaiXianHongBaoLingQuShu;
    }
    public void Set_zaiXianHongBaoLingQuShu(int i)
    {
        zaiXianHongBaoLingQuShu = i;
    }


    /// <summary>
    /// Integer, unlike the float cooldowns further down, so fractional values can't be stored here.
    /// </summary>
    private int zaiXianHongBaoCd = 300;
    public int Get_zaiXianHongBaoCd()
    {
        return zaiXianHongBaoCd;
    }
    public void Set_zaiXianHongBaoCd(int i)
    {
        zaiXianHongBaoCd = i;
    }

    private int zaiXianHongBaoCount_min=15;
    public int Get_zaiXianHongBaoCount_min()
    {
        return zaiXianHongBaoCount_min;
    }
    public void Set_zaiXianHongBaoCount_min(int i)
    {
        zaiXianHongBaoCount_min = i;
    }

    private int zaiXianHongBaoCount_max=50;
    public int Get_zaiXianHongBaoCount_max()
    {
        return zaiXianHongBaoCount_max;
    }
    public void Set_zaiXianHongBaoCount_max(int i)
    {
        zaiXianHongBaoCount_max = i;
    }
    #endregion


    #region//大转盘
 
    /// <summary>
    /// The daily maximum defaults to 20, while the day's count starts at 0. Set_dazhuanpan_daycount
    /// takes any value, so the caller does the comparison and any daily reset.
    /// </summary>
    private int dazhuanpan_maxdaycount=20;//大转盘次数
    public int Get_dazhuanpan_maxdaycount()
    {
        return dazhuanpan_maxdaycount;
    }
    public void Set_dazhuanpan_maxdaycount(int i)
    {
        dazhuanpan_maxdaycount = i;
    }
    public int Get_dazhuanpan_daycount()  //更改当天大转盘领取数量 
    {
        return dazhuanpan_daycount;
    }

    public void Set_dazhuanpan_daycount(int daycount)  //更改当天大转盘领取数量 
    {

        dazhuanpan_daycount = daycount;
    }

    /// <summary>
    /// The six min/max bounds for the three prize tiers default to 0 until their setters run.
    /// </summary>
    public int Get_dazhuanpan_daer_min()
    {
        return dazhuanpan_daer_min;
    }
    public void Set_dazhuanpan_daer_min(int i)
    {
        dazhuanpan_daer_min = i;
    }


    public int Get_dazhuanpan_daer_max()
    {
        return dazhuanpan_daer_max;
    }
    public void Set_dazhuanpan_daer_max(int i)
    {
        dazhuanpan_daer_max = i;
    }


    public int Get_dazhuanpan_zhonger_min()
    {
        return dazhuanpan_zhonger_min;
    }
    public void Set_dazhuanpan_zhonger_min(int i)
    {
        dazhuanpan_zhonger_min = i;
    }


    public int Get_dazhuanpan_zhonger_max()
    {
        return dazhuanpan_zhonger_max;
    }
    public void Set_dazhuanpan_zhonger_max(int i)
    {
        dazhuanpan_zhonger_max = i;
    }


    public int Get_dazhuanpan_xiaoer_min()
    {
        return dazhuanpan_xiaoer_min;
    }
    public void Set_dazhuanpan_xiaoer_min(int i)
    {
        dazhuanpan_xiaoer_min = i;
    }


    public int Get_dazhuanpan_xiaoer_max()
    {
        return dazhuanpan_xiaoer_max;
    }
    public void Set_dazhuanpan_xiaoer_max(int i)
    {
        dazhuanpan_xiaoer_max = i;
    }

    /// <summary>
    /// Weights are stored as whole thousandths; the defaults 1, 200 and 799 add up to 1000.
    /// </summary>
    int dazhuanpan_daer_gailu = 1;//“1”
    int dazhuanpan_zhonger_gailu = 200;//“200”
    int dazhuanpan_xiaoer_gailu = 799; //“799”

    public int Get_dazhuanpan_daer_gailu()
    {
        return dazhuanpan_daer_gailu;
    }
    /// <summary>
    /// Takes a fraction, scales it by 1000 and truncates toward zero: 0.2 becomes 200, and 0.0015
    /// becomes 1 because 1.5 is cut to 1. The other two weights are not adjusted, so keeping the
    /// three summing to 1000 is up to the caller.
    /// </summary>
    public void Set_dazhuanpan_daer_gailu(double i)
    {
        i *= 1000;
        dazhuanpan_daer_gailu = (int)i;
    }


    public int Get_dazhuanpan_zhonger_gailu()
    {
        return dazhuanpan_zhonger_gailu;
    }
    /// <summary>
    /// Same scaling and truncation as Set_dazhuanpan_daer_gailu.
    /// </summary>
    public void Set_dazhuanpan_zhonger_gailu(double i)
    {
        i *= 1000;
        dazhuanpan_zhonger_gailu = (int)i;
    }


    public int Get_dazhuanpan_xiaoer_gailu()
    {
        return dazhuanpan_xiaoer_gailu;
    }
    /// <summary>
    /// Same scaling and truncation as Set_dazhuanpan_daer_gailu.
    /// </summary>
    public void Set_dazhuanpan_xiaoer_gailu(double i)
    {
        i *= 1000;
        dazhuanpan_xiaoer_gailu = (int)i;
    }
    #endregion
    #region//技我
    public int Get_jiwoCount()
    {
        // Same PlayerPrefs rule as Get_hongbaoAllcount, under the key "jiwoCount" and again with 0
        // when the key is missing.
        if (playerInfoData.config_status == 3) jiwoCount = PlayerPrefs.GetInt("jiwoCount", 0);
        return jiwoCount;
    }
    public void Set_jiwoCount(int jicount)
    {
        // Unlike Set_hongbaoAllcount, this saves to PlayerPrefs before assigning the field. The
        // result is the same, since neither step depends on the other.
        if (playerInfoData.config_status == 3)
        {
            PlayerPrefs.SetInt("jiwoCount",jicount);
            PlayerPrefs.Save();
        }
        jiwoCount = jicount;
    }


    private float chengzhang_shengdancd = 120;//成长红包生成时间与计数清零
    public float Get_chengzhang_shengdancd()
    {
        return chengzhang_shengdancd;
    }
    public void Set_chengzhang_shengdancd(float xiadancd)
    {
         chengzhang_shengdancd= xiadancd;
    }


    /// <summary>
    /// The cooldown and the current time are separate fields, and neither setter touches the other.
    /// Any reset of the time against this cooldown happens in the caller.
    /// </summary>
    private float daoguBUFFcd = 180;//导购生效后重置清零
    public float Get_daoguBUFFcd()
    {
        return daoguBUFFcd;
    }
    public void Set_daoguBUFFcd(float f)
    {
        daoguBUFFcd = f;
    }

 
    public float Get_daoguBUFFtime()
    {
        return daoguBUFFtime;
    }
    public void Set_daoguBUFFtime(float f)
    {
        daoguBUFFtime = f;
    }

    /// <summary>
    /// The daily cap defaults to 10, and the day's count starts at 0. Neither setter clamps the
    /// count to the cap.
    /// </summary>
    private int daogucishu_daymax = 10;//每天导购次数

    public int Get_daogucishu_daymax()
    {
        return daogucishu_daymax;
    }
    public void Set_daogucishu_daymax(int i)
    {
        daogucishu_daymax = i;
    }


    public int Get_daogucishu_day()
    {
        return daogucishu_day;
    }
    public void Set_daogucishu_day(int i)
    {
        daogucishu_day = i;
    }

    /// <summary>
    /// Floats, with defaults 96 and 72; each has a plain getter and setter like the rest.
    /// </summary>
    private float chengzhang_shengdanshuangcd = 96;
    private float chengzhang_shengdansicd = 72;
    public float Get_chengzhang_shengdanshuangcd()
    {
        return chengzhang_shengdanshuangcd;
    }
    public void Set_chengzhang_shengdanshuangcd(float f)
    {
        chengzhang_shengdanshuangcd = f;
    }
    public float Get_chengzhang_shengdansicd()
    {
        return chengzhang_shengdansicd;
    }
    public void Set_chengzhang_shengdansicd(float f)
    {
        chengzhang_shengdansicd = f;
    }

    /// <summary>
    /// Same pattern as the daogu cooldown and time: two independent floats with no reset logic
    /// here.
    /// </summary>
    private float yingyangjiBUFFcd = 180;//营养剂生效后重置清零

    public float Get_yingyangjiBUFFcd()
    {
        return yingyangjiBUFFcd;
    }
    public void Set_yingyangjiBUFFcd(float f)
    {
        yingyangjiBUFFcd = f;
    }

    public float Get_yingyangjiBUFFtime()
    {
        return yingyangjiBUFFtime;
    }
    public void Set_yingyangjiBUFFtime(float f)
    {
        yingyangjiBUFFtime = f;
    }



    /// <summary>
    /// Daily cap of 10 paired with a count starting at 0, with no clamping between them, as in the
    /// daogu pair.
    /// </summary>
    private int yingyangjicishu_daymax = 10;

    public int Get_yingyangjicishu_daymax()
    {
        return yingyangjicishu_daymax;
    }
    public void Set_yingyangjicishu_daymax(int i)
    {
        yingyangjicishu_daymax = i;
    }
    public int Get_yingyangjicishu_day()
    {
        return yingyangjicishu_day;
    }
    public void Set_yingyangjicishu_day(int i)
    {
        yingyangjicishu_day = i;
    }


    #endregion
    #region 红包自动生成规则
    #region//红包技术


    /// <summary>
    /// Defaults to 5 and is a float, so fractional cooldowns are kept exactly as set.
    /// </summary>
    private float xiahongbaocd = 5;//下红包时间CD
    public float Get_xiahongbaocd()
    {
        return xiahongbaocd;
    }
    public void Set_xiahongbaocd(float f)
    {
        xiahongbaocd = f;
    }

    #endregion
    #region//集成长红包2（对该红包的技术处理方式不同。当成长红包数量满10个？则 得一个彩蛋红包，无论集的是技产还是成长红包。）

    /// <summary>
    /// The threshold defaults to 10. The counting against it happens outside this class.
    /// </summary>
    private int jichengzhanghongbao = 10;
    public int Get_jichengzhanghongbao()
    {
        return jichengzhanghongbao;
    }
    public void Set_jichengzhanghongbao(int i)
    {
        jichengzhanghongbao = i;
    }

    #region//集下落红包

    /// <summary>
    /// The default range is 50 to 200, stored as two independent ints.
    /// </summary>
    private int jixiahongbao_min = 50;
    public int Get_jixiahongbao_min()
    {
        return jixiahongbao_min;
    }
    public void Set_jixiahongbao_min(int i)
    {
        jixiahongbao_min = i;
    }


    private int jixiahongbao_max = 200;
    public int Get_jixiahongbao_max()
    {
        return jixiahongbao_max;
    }
    public void Set_jixiahongbao_max(int i)
    {
        jixiahongbao_max = i;
    }
    #endregion
    #endregion







    #region//飘红包


    /// <summary>
    /// The default range is 15 to 20; the same no-ordering-check rule applies.
    /// </summary>
    private int piaofuhongbao_min = 15;
    public int Get_piaofuhongbao_min()
    {
        return piaofuhongbao_min;
    }
    public void Set_piaofuhongbao_min(int i)
    {
        piaofuhongbao_min = i;
    }

    private int piaofuhongbao_max = 20;

    public int Get_piaofuhongbao_max()
    {
        return piaofuhongbao_max;
    }
    public void Set_piaofuhongbao_max(int i)
    {
        piaofuhongbao_max = i;
    }

    /// <summary>
    /// The cap defaults to 50, and the running count starts at 0. Set_piaofuhongbao_count accepts
    /// any value, so stopping at the cap is the caller's job.
    /// </summary>
    private int piaofuhongbao_maxcount = 50;//飘红包最大产出次数
    public int Get_piaofuhongbao_maxcount()
    {
        return piaofuhongbao_maxcount;
    }
    public void Set_piaofuhongbao_maxcount(int i)
    {
        piaofuhongbao_maxcount = i;
    }

    public int Get_piaofuhongbao_count()
    {
        return piaofuhongbao_count;
    }
    public void Set_piaofuhongbao_count(int i)
    {
        piaofuhongbao_count = i;
    }

    /// <summary>
    /// Float with a default of 10, read and written only through this pair.
    /// </summary>
    private float piaofuhongbao_timecd = 10;//飘红包时间戳
    public float Get_piaofuhongbao_timecd()
    {
        return piaofuhongbao_timecd;
    }
    public void Set_piaofuhongbao_timecd(float f)
    {
        piaofuhongbao_timecd = f;
    }
    private float piaofuhongbao_inmax = 2;//一秒最大飘红包次数
    #endregion




    #endregion
    /// <summary>
    /// //S游戏奖励
    /// </summary>
    #region//签到
    public int Get_qiandaotianshu()
    {
        return qiandaotianshu;
    }
    /// <summary>
    /// Stores the day count as given, with no upper bound or reset here.
    /// </summary>
    public void Set_qiandaotianshu(int i)
    {
        qiandaotianshu = i;
    }

    public bool Get_isqiandao_day()  //当天是否签到 bool=1已签到
    {
        return isqiandao_day;
    }
    /// <summary>
    /// Same "1"-only rule as Set_isChuShiHongBaoLingQu.
    /// </summary>
    public void Set_isqiandao_day(string b)
    {
         
        if (b == "1")
        {
            isqiandao_day = true;
        }
        else
        {
            isqiandao_day = false;
        }

    }

    /// <summary>
    /// Defaults are 200 for this amount and 800 for qitianjine below; both can be replaced from
    /// outside.
    /// </summary>
    public int Get_qianliutianjine()
    {
        return qianliutianjine;
    }
    public void Set_qianliutianjine(int i)
    {
        qianliutianjine = i;
    }

    public int Get_qitianjine()
    {
        return qitianjine;
    }
    public void Set_qitianjine(int i)
    {
        qitianjine = i;
    }
    #endregion



    #region//邀请好友赚钱

    public bool[] Get_isyaoqingzhuanqianicon()
    {
        return isyaoqingzhuanqianicon;
    }
    public void Set_isyaoqingzhuanqianicon(bool[] b)
    {

        // Stores the reference, so the caller and this class share one array, and null is
        // accepted.
        isyaoqingzhuanqianicon = b;

    }
    public int[] Get_yaoqinghaoyouzhuanqian_haoyoumoney()
    {
        return yaoqinghaoyouzhuanqian_haoyoumoney;
    }
    /// <summary>
    /// The amounts, avatars and icon flags are separate arrays. Nothing here keeps their lengths
    /// equal or in step with the friend count.
    /// </summary>
    public void Set_yaoqinghaoyouzhuanqian_haoyoumoney(int[] i)
    {
        yaoqinghaoyouzhuanqian_haoyoumoney = i;
    }
    public string[] Get_yaoqinghaoyouzhuanqian_touxiang()
    {
        return yaoqinghaoyouzhuanqian_touxiang;
    }
    public void Set_yaoqinghaoyouzhuanqian_touxiang(string[] str)
    {
        yaoqinghaoyouzhuanqian_touxiang = str;
    }
    public int Get_yaoqinghaoyouzhuanqian_haoyoucount()
    {
        return yaoqinghaoyouzhuanqian_haoyoucount;
    }
    public void Set_yaoqinghaoyouzhuanqian_haoyoucount(int i)
    {
        yaoqinghaoyouzhuanqian_haoyoucount = i;
    }

    public int Get_haoyoubangzhuanqianhongbaoquan()
    {
        return haoyoubangzhuanqianhongbaoquan;
    }
    /// <summary>
    /// A plain int set from outside; it starts at 0.
    /// </summary>
    public void Set_haoyoubangzhuanqianhongbaoquan(int i)
    {
        haoyoubangzhuanqianhongbaoquan = i;
    }
    #endregion
    #endregion
    //E游戏奖励


    public String Get_userID()
    {
        return userID;
    }
    /// <summary>
    /// Replaces the placeholder default. Any string, including null, is stored as given.
    /// </summary>
    public void Set_userID(String str)
    {
        userID = str;
    }
    public String Get_userName()
    {
        return userName;
    }
    public void Set_userName(String str)
    {
        userName = str;
    }
    #region//跨天检验
    #endregion
    #region//游戏奖励


    #endregion
    /// <summary>
    /// The first instance becomes the singleton, and DontDestroyOnLoad keeps its GameObject across
    /// scene loads. Any later copy, such as one in a reloaded scene, destroys its whole GameObject,
    /// so other components on that object go with it. Destroy takes effect at the end of the frame.
    /// </summary>
    private void Awake()  //脚本启动时获取自身实例（单例）
    {
        if (playerInfoData == null)
        {
            playerInfoData = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }

    }
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
} 

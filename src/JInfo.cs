/*
 * Drives one chicken nest through four levels: locked (0), ready to unlock (1), growing (2) and
 * grown (3). At level 2, Update advances a growth timer and a voucher bar, both scaled by the
 * growth boost. Each full bar drops a pooled Hongbaodifly and adds its amount to
 * JiAllCount.LinShiHongBao for upload. When growth finishes, the nest moves to level 3 until it is
 * harvested. Each level change is saved under the name key in PlayerPrefs and followed by
 * LvShuaXin, which keeps the sprite, enum and bar in step.
 */
using UnityEngine;
using UnityEngine.UI;

public class JInfo : MonoBehaviour
{
    /// <summary>
    /// PlayerPrefs key for this nest's level; JiAllCount.Start assigns it as "JiWoLV" plus the list
    /// index.
    /// </summary>
    public string name;

    public GameObject shouzhi;
    public JiAllCount jiAllCount;
    private PlayerInfoData playerInfoData;
    public float speed = 0.5f;

    /// <summary>
    /// Growth speed multiplier; it scales both the growth timer and the voucher bar, and Update
    /// resets it to 1 when the growth boost expires.
    /// </summary>
    public float jiaSuChengZhang = 1;
    /// <summary>
    /// Voucher size multiplier; it is cast to int when used, so 1.5 counts as 1.
    /// </summary>
    public float jiaSuCanLiang = 1;
    /// <summary>
    /// 养养机的等级 有1，2 倍率
    /// </summary>
    public int yangyangjidengji = 1;
    /// <summary>
    /// 增产机的等级1-4倍速
    /// </summary>
    public int chengzhangdengji = 1;
    /// <summary>
    /// 鸡的等级
    /// </summary>
    public int lv;
    public Image image;
    public Sprite img_lv0;
    public Sprite img_lv1;
    public Sprite img_lv2;
    public Sprite img_lv3;

    public JiDengJi jiDengJi;
    public GameObject slider;
    public Image slider_image;

    public GameObject hongbaofly;
    /// <summary>
    /// 下红包进度条
    /// </summary>
    public float xiahongbaptime;
    /// <summary>
    /// 收获红包opj
    /// </summary>
    public GameObject shouhuohongbao;
    /// <summary>
    /// 计成长倒记时
    /// </summary>
    public float jiChengZhangTime;
    /// <summary>
    /// 进度条物体
    /// </summary>
    public Image jindutiao;
    public Sprite jindutiaolv1;
    public Sprite jindutiaolv2;
    public Sprite jindutiaolv0;
    /// <summary>
    /// 加算总红包的文字
    /// </summary>
    public Text text_hongbaocount;
    /// <summary>
    /// 养养机buff状态
    /// </summary>
    public bool isYingYangJiZhuangTai;
    /// <summary>
    /// 所有鸡增产的buff状态
    /// </summary>
    public bool isChengZhangZhuangTai;
    public bool isJiLi;

    /// <summary>
    /// Elapsed time and duration of the growth boost (daogut, daogucd) and of the voucher boost
    /// (yingyangjit, yingyangjicd); Start reads the durations from PlayerInfoData.
    /// </summary>
    public float daogut, daogucd, yingyangjit, yingyangjicd;
    private void Awake()
    {
        LvShuaXin();
    }
    // Start is called before the first frame update
    void Start()
    {
        // The controlling JiAllCount sits on this object's grandparent.
        jiAllCount = transform.parent.parent.GetComponent<JiAllCount>();
        playerInfoData = PlayerInfoData.playerInfoData;

        yangyangjidengji = (int)jiaSuCanLiang;
        daogucd= playerInfoData.Get_daoguBUFFcd();
        yingyangjicd= playerInfoData.Get_yingyangjiBUFFcd();
    }

    // Update is called once per frame
    void Update()
    {
        // A boost ends once its timer reaches its duration, e.g. 30 seconds after the flag was set
        // when daogucd is 30; the timer is zeroed so the next boost starts fresh.
        if (isChengZhangZhuangTai == true)
        {
            daogut += Time.deltaTime;
            if (daogut >= daogucd)
            {
                isChengZhangZhuangTai = false;
                daogut = 0;
                jiaSuChengZhang = 1;
                chengzhangdengji = 1;
                ShuaXinZhengJiaChanLiang();
            }
        }

        if (isYingYangJiZhuangTai == true)
        {
            yingyangjit += Time.deltaTime;
            if (yingyangjit >= yingyangjicd)
            {
                isYingYangJiZhuangTai = false;
                yingyangjit = 0;
                yangyangjidengji = 1;
                jiaSuCanLiang = 1;
            }
        }

        if (lv == 2)
        {
            // Growth runs at jiaSuChengZhang times real time: with a speed of 2 and a
            // Get_chengzhang_shengdancd of 60, the chicken is grown after 30 seconds.
            jiChengZhangTime += Time.deltaTime * jiaSuChengZhang;
            if (jiChengZhangTime >= playerInfoData.Get_chengzhang_shengdancd())
            {
                lv++;
                // Re-enables the button, which XinYongHuDianJi disables, so the grown chicken can
                // be clicked for harvest.
                transform.GetComponent<Button>().interactable = true;
                PlayerPrefs.SetInt(name, lv);
                PlayerPrefs.Save();
                jiChengZhangTime = 0;

                slider.gameObject.SetActive(false);
                LvShuaXin();
            }
            JiaHongBaoJinDuTiao();
        }
    }

    /// <summary>
    /// Picks the progress bar sprite for growth level 1, 2 or 4; any other value leaves the sprite
    /// as it is.
    /// </summary>
    public void ShuaXinZhengJiaChanLiang()
    {
        if(chengzhangdengji==2)
        {
            jindutiao.sprite = jindutiaolv1;
        }else if(chengzhangdengji == 4)
        {
            jindutiao.sprite = jindutiaolv2;
        }else if(chengzhangdengji == 1)
        {
            jindutiao.sprite = jindutiaolv0;
        }
        
    }

    /// <summary>
    /// 加红包进度条
    /// </summary>
    public void JiaHongBaoJinDuTiao()
    {
        xiahongbaptime += Time.deltaTime * jiaSuChengZhang;
        // Fraction of the drop interval reached: with Get_xiahongbaocd 10 and speed 2, t reaches 1
        // after 5 seconds, and the timer then restarts from 0.
        float t = xiahongbaptime / playerInfoData.Get_xiahongbaocd();
        slider_image.fillAmount = t;
        if (t >= 1)
        {
            xiahongbaptime = 0;
            GameObject hongbao = GameObjectPool.instance.GetPool(hongbaofly, transform.position);
            hongbao.transform.parent = transform.parent;

            // The amount is the base voucher times the truncated voucher boost, e.g. 5 times 2
            // gives 10; the same amount is queued in LinShiHongBao for upload.
            hongbao.transform.GetComponent<Hongbaodifly>().hongbaoquan = playerInfoData.Get_jichengzhanghongbao() * (int)jiaSuCanLiang;
            hongbao.transform.GetComponent<Hongbaodifly>().beishu = jiaSuCanLiang;

            jiAllCount.LinShiHongBao += playerInfoData.Get_jichengzhanghongbao() * (int)jiaSuCanLiang;
            

            if (isYingYangJiZhuangTai == true)
            {
                hongbao.transform.GetComponent<Hongbaodifly>().isjin = true;
            }
            else
            {
                hongbao.transform.GetComponent<Hongbaodifly>().isjin = false;
            }
            // Refreshed here so the marker shows the amount and colour just set on the pooled
            // object.
            hongbao.transform.GetComponent<Hongbaodifly>().HongBaoFlyShuaXin();
        }
    }

    public void JieShuoJiWoHuiDiao()
    {
        // Last step of the ad unlock chain: the server update for field unlock_house is sent, and
        // JieShuoJiWo_HuiDiao runs on its reply.
        HuoDuanJieKou._HuiDiao2 = JieShuoJiWo_HuiDiao;
        HuoDuanJieKou.huoDuanJieKou.field = "unlock_house";

        HuoDuanJieKou.huoDuanJieKou.add_hb = 1 + "";
        HuoDuanJieKou.huoDuanJieKou.StartCoroutine(HuoDuanJieKou.huoDuanJieKou.UpdateData());
    }

    public void JieShuoJiWo_HuiDiao_Http()
    {
        // Runs once the ad entry is fetched; it plays the video and continues with
        // JieShuoJiWoHuiDiao.
        ChuanShanJiaGuangGaoDengLu._HuiDiao = JieShuoJiWoHuiDiao;
        ChuanShanJiaGuangGaoDengLu.chuanShanJiaGuangGaoDengLu.ShiPinShow();
    }

    public void JieShuoJiWo_HuiDiao()
    {
        // The saved count is raised before JiWoXiaYiGeDaiJieShuo, which uses it as the index of
        // the next nest. With count 2, this nest rises, the count becomes 3 and nest 3 is made
        // ready. At a count of 9 or more the level stays, but the bar is still shown.
        if (playerInfoData.Get_jiwoCount() < 9)
        {
            lv++;
            PlayerPrefs.SetInt(name, lv);
            PlayerPrefs.Save();

            playerInfoData.Set_jiwoCount(PlayerInfoData.playerInfoData.Get_jiwoCount() + 1);
            jiAllCount.JiWoXiaYiGeDaiJieShuo();
        }
        slider.gameObject.SetActive(true);

        LvShuaXin();
    }

    public void XinYongHuDianJi()
    {
        HuoDuanJieKou._HuiDiao2 = JieShuoJiWo_HuiDiao;
        HuoDuanJieKou.huoDuanJieKou.field = "unlock_house";

        HuoDuanJieKou.huoDuanJieKou.add_hb = 1 + "";
        transform.GetComponent<Button>().interactable = false;
        HuoDuanJieKou.huoDuanJieKou.StartCoroutine(HuoDuanJieKou.huoDuanJieKou.UpdateData());
    }

    public void JieSuoJiWo_ShenHe()
    {
        // Unlike JieShuoJiWo_HuiDiao, this raises the level whatever the nest count; only the
        // count and the next nest depend on the count being below 9.
        lv++;
        PlayerPrefs.SetInt(name, lv);
        PlayerPrefs.Save();

        if (playerInfoData.Get_jiwoCount() < 9)
        {
            playerInfoData.Set_jiwoCount(PlayerInfoData.playerInfoData.Get_jiwoCount() + 1);
            jiAllCount.JiWoXiaYiGeDaiJieShuo();
        }
        slider.gameObject.SetActive(true);

        LvShuaXin();
    }

    public void JiDianJi()
    {
        // These are separate ifs, not else-if: the level-1 branch may raise lv to 2, which matches
        // none of the later checks.
        if (lv == 0)
        {
            UIManager.uIManager.DianJiJiWoJieSuoShow();
        }
        if (lv == 1)
        {
            // With config_status 3, the first three nests unlock at once; later ones open the
            // unlock screen, which is given this nest to act on.
            if (playerInfoData.config_status == 3)
            {
                if (playerInfoData.Get_jiwoCount() < 3)
                {
                    lv++;
                    PlayerPrefs.SetInt(name, lv);
                    PlayerPrefs.Save();

                    if (playerInfoData.Get_jiwoCount() < 9)
                    {
                        playerInfoData.Set_jiwoCount(PlayerInfoData.playerInfoData.Get_jiwoCount() + 1);
                        jiAllCount.JiWoXiaYiGeDaiJieShuo();
                    }
                    slider.gameObject.SetActive(true);

                    LvShuaXin();
                }
                else
                {
                    UIManager.uIManager.JieSuoJiWoJieMianShow();
                    UIManager.uIManager.shenhe_jinfo_jiesuojiwo = this;
                }
            }
            else
            {
                if (playerInfoData.Get_jiwoCount() < 9)
                {
                    // Other statuses fetch an ad entry for the unlock position; its callback
                    // JieShuoJiWo_HuiDiao_Http plays the video, and the unlock is then sent to the
                    // server.
                    HuoDuanJieKou.huoDuanJieKou.position_code = PlayerInfoData.playerInfoData.Cl_JieShuoJiWo;
                    HuoDuanJieKou.huoDuanJieKou.user_id = PlayerInfoData.playerInfoData.Get_userID();
                    HuoDuanJieKou._HuiDiao = JieShuoJiWo_HuiDiao_Http;
                    HuoDuanJieKou.huoDuanJieKou.StartCoroutine(HuoDuanJieKou.huoDuanJieKou.AdGet());
                }
            }

        }
        if (lv == 3)
        {
            UIManager.uIManager.ShouHuoHongBaoShow();
            UIManager.uIManager.shuohuoHongBao.GetComponent<ShouhuoHongBao>().jInfo = this;
            UIManager.uIManager.jInfo_shenhe = this;

        }
    }

    /// <summary>
    /// 鸡的等级
    /// </summary>
    public enum JiDengJi
    {
        /// <summary>
        /// LV0蛋
        /// </summary>
        LV0,
        /// <summary>
        /// LV1蛋
        /// </summary>
        LV1,
        /// <summary>
        /// LV2倍孵化的鸡
        /// </summary>
        LV2,
        /// <summary>
        /// LV3长好的鸡
        /// </summary>
        LV3,
    }
    public void LvShuaXin()
    {
        // Levels 0 and 1 change only the sprite and enum; the bar and harvest marker are switched
        // only at levels 2 and 3.
        if (lv == 0)
        {
            image.sprite = img_lv0;
            jiDengJi = JiDengJi.LV0;
        }

        if (lv == 1)
        {
            image.sprite = img_lv1;
            jiDengJi = JiDengJi.LV1;
        }

        if (lv == 2)
        {
            image.sprite = img_lv2;
            jiDengJi = JiDengJi.LV2;
            slider.gameObject.SetActive(true);
            shouhuohongbao.SetActive(false);
        }

        if (lv == 3)
        {
            image.sprite = img_lv3;
            jiDengJi = JiDengJi.LV3;
            slider.gameObject.SetActive(false);
            shouhuohongbao.SetActive(true);
        }
    }
}

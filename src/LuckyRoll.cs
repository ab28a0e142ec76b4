/*
 * Runs a daily-limited prize wheel. When config_status is 3 a spin starts straight from OnClick;
 * otherwise OnClick asks HuoDuanJieKou for an ad, with GetAd_HuiDiao as the callback, and
 * GetAd_HuiDiao shows a video whose callback is LookShiPin_HuiDiao. Each spin uses up one of the
 * day's spins and asks LuckyRoll2.Roll for a stop angle and a reward count. Update then eases the
 * Background child toward that angle plus three full turns. When the wheel settles, Update opens
 * the reward screen with that count and, outside config_status 3, starts the ChaPin ad request;
 * isPause blocks a second spin while one is running.
 */
using UnityEngine;
using UnityEngine.UI;


public class LuckyRoll : MonoBehaviour
{

    private Transform mRoolPanel;
    /// <summary>
    /// Holds the end angle of the current spin in degrees, not a speed: the rolled angle plus 1080.
    /// </summary>
    private float mInitSpeed;
    private float mDelta = 1f;
    /// <summary>
    /// True while idle; both spin entry points require it, and Update rotates the wheel only while
    /// it is false.
    /// </summary>
    private bool isPause = true;
    public Text shengyucishu;
    public GameObject anniu;
    public int hongbaocount = 0;
    /// <summary>
    /// Current animated angle, seeded from the wheel's actual z rotation so each spin starts where
    /// the wheel rests.
    /// </summary>
    public float _tmpAngle;
    // Start is called before the first frame update
    void Start()
    {
        mRoolPanel = transform.Find("Background");
        // Remaining spins are max minus used, e.g. a max of 5 with 2 used shows 3.
        shengyucishu.text = "剩余次数：" + (PlayerInfoData.playerInfoData.Get_dazhuanpan_maxdaycount() - PlayerInfoData.playerInfoData.Get_dazhuanpan_daycount());
    }
    public void LookShiPin_HuiDiao()
    {
        // Same spin start as the config_status 3 branch of OnClick, reached as the video callback
        // registered in GetAd_HuiDiao.
        if (isPause && PlayerInfoData.playerInfoData.Get_dazhuanpan_daycount() < PlayerInfoData.playerInfoData.Get_dazhuanpan_maxdaycount())
        {
            PlayerInfoData.playerInfoData.Set_dazhuanpan_daycount(PlayerInfoData.playerInfoData.Get_dazhuanpan_daycount() + 1);
            shengyucishu.text = "剩余次数：" + (PlayerInfoData.playerInfoData.Get_dazhuanpan_maxdaycount() - PlayerInfoData.playerInfoData.Get_dazhuanpan_daycount());
            LuckyRoll2.luckyRoll2.Roll();
            hongbaocount = LuckyRoll2.luckyRoll2.hongbaocount;
            Debug.Log("zzz+euler:   " + mRoolPanel.rotation.eulerAngles.z);
            Debug.Log("zzz" + LuckyRoll2.luckyRoll2.xuanzhuanjiaodu);
            _tmpAngle = mRoolPanel.rotation.eulerAngles.z;
            // 1080 adds three full turns and is a multiple of 360, so the wheel still stops at the
            // rolled angle, e.g. roll 240 gives target 1320, which rests at 240.
            mInitSpeed = (LuckyRoll2.luckyRoll2.xuanzhuanjiaodu +1080);
            Debug.Log("zzz+minitSpeed:    " + mInitSpeed);
            isPause = false;
        }
    }
    public void GetAd_HuiDiao()
    {
        // Registered before ShiPinShow so the ad module has LookShiPin_HuiDiao to call.
        ChuanShanJiaGuangGaoDengLu._HuiDiao = new ChuanShanJiaGuangGaoDengLu.HUIDIAO(LookShiPin_HuiDiao);
        ChuanShanJiaGuangGaoDengLu.chuanShanJiaGuangGaoDengLu.ShiPinShow();
    }
    public void OnClick()
    {
        if (PlayerInfoData.playerInfoData.config_status == 3)
        {
            if (isPause && PlayerInfoData.playerInfoData.Get_dazhuanpan_daycount() < PlayerInfoData.playerInfoData.Get_dazhuanpan_maxdaycount())
            {
                PlayerInfoData.playerInfoData.Set_dazhuanpan_daycount(PlayerInfoData.playerInfoData.Get_dazhuanpan_daycount() + 1);
                shengyucishu.text = "剩余次数：" + (PlayerInfoData.playerInfoData.Get_dazhuanpan_maxdaycount() - PlayerInfoData.playerInfoData.Get_dazhuanpan_daycount());
                LuckyRoll2.luckyRoll2.Roll();
                hongbaocount = LuckyRoll2.luckyRoll2.hongbaocount;
                Debug.Log("zzz+euler:   " + mRoolPanel.rotation.eulerAngles.z);
                Debug.Log("zzz" + LuckyRoll2.luckyRoll2.xuanzhuanjiaodu);
                _tmpAngle = mRoolPanel.rotation.eulerAngles.z;
                mInitSpeed = (LuckyRoll2.luckyRoll2.xuanzhuanjiaodu+1080);
                Debug.Log("zzz+minitSpeed:    " + mInitSpeed);
                isPause = false;
            }
        }
        else
        {
            // Outside config_status 3 a spin needs an ad: AdGet runs on HuoDuanJieKou's own
            // coroutine host, with GetAd_HuiDiao registered as its callback.
            HuoDuanJieKou.huoDuanJieKou.position_code = PlayerInfoData.playerInfoData.Cl_ZhuanPanJiLi;
            HuoDuanJieKou.huoDuanJieKou.user_id = PlayerInfoData.playerInfoData.Get_userID();
            HuoDuanJieKou._HuiDiao = new HuoDuanJieKou.HUIDIAO(GetAd_HuiDiao);
            HuoDuanJieKou.huoDuanJieKou.StartCoroutine(HuoDuanJieKou.huoDuanJieKou.AdGet());
        }
       
    }
    public void GetAdChaPin_HuiDiao()
    {
        ChuanShanJiaGuangGaoDengLu.chuanShanJiaGuangGaoDengLu.LoadAd();
    }
    public void ChaPin()
    {
        HuoDuanJieKou.huoDuanJieKou.position_code = PlayerInfoData.playerInfoData.Cl_ZhuanPanChaPin;
        HuoDuanJieKou.huoDuanJieKou.user_id = PlayerInfoData.playerInfoData.Get_userID();
        HuoDuanJieKou._HuiDiao = new HuoDuanJieKou.HUIDIAO(GetAdChaPin_HuiDiao);
        HuoDuanJieKou.huoDuanJieKou.StartCoroutine(HuoDuanJieKou.huoDuanJieKou.AdGet());
    }


    // Update is called once per frame
    void Update()
    {
        
        // Checked every frame whatever the spin state; while the ad module's isJiLi flag is set,
        // ShiPinShow is called again each frame.
        if (ChuanShanJiaGuangGaoDengLu.chuanShanJiaGuangGaoDengLu.isJiLi)
        {
            ChuanShanJiaGuangGaoDengLu.chuanShanJiaGuangGaoDengLu.ShiPinShow();
        }
        if (!isPause)
        {
            float speed = 1.5f;
            // Lerp by deltaTime×1.5 closes a fixed share of the gap each frame, so the wheel slows
            // as it nears the target: at 50 fps, going from 0 toward 1260, the first step is
            // 0.03×1260 = 37.8 degrees.
            _tmpAngle = Mathf.Lerp(_tmpAngle, mInitSpeed, Time.deltaTime * speed);
            mRoolPanel.rotation = Quaternion.Euler(0, 0, _tmpAngle);
            // Finishes within 1 degree rather than exactly at the target, which the easing only
            // approaches gradually.
            if (Mathf.Abs(_tmpAngle - mInitSpeed) < 1f)//速度小于某个值的时候停止
            {
                if (PlayerInfoData.playerInfoData.config_status != 3)
                {
                    ChaPin();
                }
                UIManager.uIManager.GongXiHuoDeJieMianShow();
                UIManager.uIManager.gongxihuode.GetComponent<GongXiHuoDe>().hongBaoLeiXing = HongBaoLeiXing.dazhuanpanhongbao;
                UIManager.uIManager.gongxihuode.GetComponent<GongXiHuoDe>().hongbaocount = hongbaocount;
                UIManager.uIManager.gongxihuode.GetComponent<GongXiHuoDe>().ShuaXinHongBao();
                // Reset last, so the reward screen opens once per spin and a new spin can then
                // begin.
                isPause = true;
            }
        }
    }
}

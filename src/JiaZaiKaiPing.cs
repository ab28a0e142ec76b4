/*
 * Requests a splash ad on start and a new-user reward ad when the splash is closed. Each request
 * sets a position code on HuoDuanJieKou, registers a callback and starts AdGet. For the splash,
 * the callback LoadAd loads the first entry of data_GetAds; for the new-user reward, the callback
 * calls the ad loader's LoadAd. KaiPin also stores the current time under SetTime, which Start
 * reads back on the next run.
 */
using UnityEngine;
using UnityEngine.UI;

public class JiaZaiKaiPing : MonoBehaviour
{
    /// <summary>
    /// Set by the first instance to start; later instances leave it unchanged.
    /// </summary>
    public static JiaZaiKaiPing jiaZaiKaiPing;
    public GameObject kaipin;

    public void DianJiXinRenHongBao_HuiDiao_GetHttp()
    {
        ChuanShanJiaGuangGaoDengLu.chuanShanJiaGuangGaoDengLu.LoadAd();
    }

    public void KaiPinYeGuan()
    {
        kaipin.SetActive(false);
        // AdGet reads the position code and user id, then calls back into
        // DianJiXinRenHongBao_HuiDiao_GetHttp.
        HuoDuanJieKou.huoDuanJieKou.position_code = PlayerInfoData.playerInfoData.Cl_XinRenJiLi;
        HuoDuanJieKou.huoDuanJieKou.user_id = PlayerInfoData.playerInfoData.Get_userID();
        HuoDuanJieKou._HuiDiao = DianJiXinRenHongBao_HuiDiao_GetHttp;
        HuoDuanJieKou.huoDuanJieKou.StartCoroutine(HuoDuanJieKou.huoDuanJieKou.AdGet());
    }
    // Start is called before the first frame update
    void Start()
    {
        if (jiaZaiKaiPing == null)
        {
            jiaZaiKaiPing = this;
        }
        // Whatever the time elapsed since SetTime, each branch calls KaiPin, so the splash ad is
        // requested on every start.
        if (PlayerPrefs.HasKey("SetTime"))
        {
            System.DateTime nowTime = System.DateTime.Now;
            System.DateTime oldTime = System.DateTime.Parse(PlayerPrefs.GetString("SetTime"));
            System.TimeSpan ts = nowTime - oldTime;
            if (ts.TotalDays > 1)
            {
                KaiPin();
            }
            else
            {
                if (ts.TotalHours > 1)
                {
                    KaiPin();
                }
                else
                {
                    if (ts.TotalMinutes > 20)
                    {
                        KaiPin();
                    }
                    else
                    {
                        KaiPin();
                    }
                }
            }
        }
        else
        {
            KaiPin();
        }
    }

    public void KaiPin()
    {
        PlayerPrefs.SetString("SetTime", System.DateTime.Now.ToShortTimeString());
        PlayerPrefs.Save();
        HuoDuanJieKou.huoDuanJieKou.position_code = PlayerInfoData.playerInfoData.Cl_kaiping;

        HuoDuanJieKou._HuiDiao = LoadAd;
        HuoDuanJieKou.huoDuanJieKou.StartCoroutine(HuoDuanJieKou.huoDuanJieKou.AdGet());
    }

    public void LoadAd()
    {
        // Restarts from the first ad entry; data_GetAds needs at least one entry here.
        ChuanShanJiaGuangGaoDengLu.chuanShanJiaGuangGaoDengLu.count = 0;
        ChuanShanJiaGuangGaoDengLu.chuanShanJiaGuangGaoDengLu.
           LoadAd_Control(PlayerInfoData.playerInfoData.data_GetAds[ChuanShanJiaGuangGaoDengLu.chuanShanJiaGuangGaoDengLu.count].advertiser,
            PlayerInfoData.playerInfoData.data_GetAds[ChuanShanJiaGuangGaoDengLu.chuanShanJiaGuangGaoDengLu.count].code,
            PlayerInfoData.playerInfoData.data_GetAds[ChuanShanJiaGuangGaoDengLu.chuanShanJiaGuangGaoDengLu.count].type);
    }

    // Update is called once per frame
    void Update()
    {

    }
}

/*
 * Drives a reward panel built from the slots in list_qiriqiandaoinfo. QiRiQianDaoShuaXin reads the
 * stored day counter and the claimed-today flag from PlayerInfoData, marks each slot as claimed
 * and/or highlighted, copies the matching daily_Sign_Reward amount into it, and keeps the
 * highlighted amount in hongbaocount. DianJiLingQu grants the reward at once when config_status is
 * 3. Otherwise it chains AdGet → DianJiLingQu_Http → ShiPinShow → DianJiLingQu_HuiDiao, and that
 * last step grants the reward and then requests one more ad that ends in LoadAd. Each step
 * registers the next one in a static _HuiDiao field, and each assignment replaces the callback
 * stored there before.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class QiRiQianDaoControl : MonoBehaviour
{
    /// <summary>
    /// Indexes 0 to 5 follow the per-day rules and every index from 6 up follows the last-slot
    /// rules. Every index i also reads daily_Sign_Reward[i], so that array must be at least as long
    /// as this list.
    /// </summary>
    public List<QiRiQianDaoInfo> list_qiriqiandaoinfo;

    public int lianxuqiandaoDay = 0;
    /// <summary>
    /// Set by QiRiQianDaoShuaXin to the reward of the highlighted slot and handed to GongXiHuoDe on
    /// a claim. It keeps its previous value when no slot passes the highlight test.
    /// </summary>
    public int hongbaocount;

    /// <summary>
    /// Shows weilingqu while today is unclaimed and yilingqu after the claim. ShenHeBan may replace
    /// both sprites before a redraw.
    /// </summary>
    public Image lingqu;

    public Sprite weilingqu;
    public Sprite yilingqu;

    public bool isJiLi;
    /// <summary>
    /// Runs as the callback after the video. The flag check stops a repeated callback on the same
    /// day from granting twice, but the follow-up ad request below runs in every case.
    /// </summary>
    public void DianJiLingQu_HuiDiao()
    {
        if (!PlayerInfoData.playerInfoData.Get_isqiandao_day())
        {
            UIManager.uIManager.QiRiQianDaoNoShow();

            UIManager.uIManager.GongXiHuoDeJieMianShow();
            // The type and count must be set before ShuaXinHongBao. hongbaocount was computed by
            // the last redraw, which highlighted the day about to be claimed.
            UIManager.uIManager.gongxihuode.GetComponent<GongXiHuoDe>().hongBaoLeiXing = HongBaoLeiXing.qiandaohongbao;
            UIManager.uIManager.gongxihuode.GetComponent<GongXiHuoDe>().hongbaocount = hongbaocount;
            UIManager.uIManager.gongxihuode.GetComponent<GongXiHuoDe>().ShuaXinHongBao();
            // The flag is set before the counter is raised and the panel is redrawn, so the redraw
            // takes the claimed branch. Example: with the counter at 2 it becomes 3, and slot
            // index 2 is lit and marked claimed.
            PlayerInfoData.playerInfoData.Set_isqiandao_day("1");
            PlayerInfoData.playerInfoData.Set_qiandaotianshu(PlayerInfoData.playerInfoData.Get_qiandaotianshu() + 1);
            QiRiQianDaoShuaXin();
        }

        // This follow-up request uses Cl_QianDaoChaPin, and its response leads to ChaPinLoad.
        HuoDuanJieKou.huoDuanJieKou.position_code = PlayerInfoData.playerInfoData.Cl_QianDaoChaPin;
        HuoDuanJieKou.huoDuanJieKou.user_id = PlayerInfoData.playerInfoData.Get_userID();
        HuoDuanJieKou._HuiDiao = new HuoDuanJieKou.HUIDIAO(ChaPinLoad);
        HuoDuanJieKou.huoDuanJieKou.StartCoroutine(HuoDuanJieKou.huoDuanJieKou.AdGet());
    }
    public void ChaPinLoad()
    {
        ChuanShanJiaGuangGaoDengLu.chuanShanJiaGuangGaoDengLu.LoadAd();
    }
    /// <summary>
    /// Runs as the AdGet callback. It registers DianJiLingQu_HuiDiao before ShiPinShow so the
    /// callback is already in place when the video ends.
    /// </summary>
    public void DianJiLingQu_Http()
    {
        ChuanShanJiaGuangGaoDengLu._HuiDiao = new ChuanShanJiaGuangGaoDengLu.HUIDIAO(DianJiLingQu_HuiDiao);
        ChuanShanJiaGuangGaoDengLu.chuanShanJiaGuangGaoDengLu.ShiPinShow();
        isJiLi = true;
    }
    /// <summary>
    /// Entry point for the claim button. Once today is claimed, a click on the non-3 path does
    /// nothing, and the config_status 3 path returns without touching ads.
    /// </summary>
    public void DianJiLingQu()
    {
        if (PlayerInfoData.playerInfoData.config_status == 3)
        {
            if (!PlayerInfoData.playerInfoData.Get_isqiandao_day())
            {
                UIManager.uIManager.QiRiQianDaoNoShow();

                UIManager.uIManager.GongXiHuoDeJieMianShow();
                UIManager.uIManager.gongxihuode.GetComponent<GongXiHuoDe>().hongBaoLeiXing = HongBaoLeiXing.qiandaohongbao;
                UIManager.uIManager.gongxihuode.GetComponent<GongXiHuoDe>().hongbaocount = hongbaocount;
                UIManager.uIManager.gongxihuode.GetComponent<GongXiHuoDe>().ShuaXinHongBao();
                PlayerInfoData.playerInfoData.Set_isqiandao_day("1");
                PlayerInfoData.playerInfoData.Set_qiandaotianshu(PlayerInfoData.playerInfoData.Get_qiandaotianshu() + 1);
                QiRiQianDaoShuaXin();
            }

            return;
        }

        if (!PlayerInfoData.playerInfoData.Get_isqiandao_day())
        {
            HuoDuanJieKou.huoDuanJieKou.position_code = PlayerInfoData.playerInfoData.Cl_QianDaoJiLi;
            HuoDuanJieKou.huoDuanJieKou.user_id = PlayerInfoData.playerInfoData.Get_userID();
            HuoDuanJieKou._HuiDiao = new HuoDuanJieKou.HUIDIAO(DianJiLingQu_Http);
            HuoDuanJieKou.huoDuanJieKou.StartCoroutine(HuoDuanJieKou.huoDuanJieKou.AdGet());
        }
    }
    /// <summary>
    /// The two branches offset the counter so that the same slot stays lit before and after a
    /// claim. Example: with the counter at 3 and today unclaimed, slots 0-2 are claimed and slot 3
    /// is lit, with hongbaocount = reward[3]. After the claim the counter is 4 in the claimed
    /// branch, slots 0-3 are claimed and slot 3 is still lit.
    /// </summary>
    public void QiRiQianDaoShuaXin()
    {
        int qiriqiandaoday = PlayerInfoData.playerInfoData.Get_qiandaotianshu();
        if (PlayerInfoData.playerInfoData.Get_isqiandao_day())
        {
            for (int i = 0; i < list_qiriqiandaoinfo.Count; i++)
            {

                if (i < 6)
                {
                    list_qiriqiandaoinfo[i].islight = false;
                    list_qiriqiandaoinfo[i].hongbao = PlayerInfoData.playerInfoData.daily_Sign_Reward[i].reward;
                    // In the claimed branch the counter already includes today, hence i + 1 <=
                    // counter and the highlight at counter - 1.
                    if (i + 1 <= qiriqiandaoday)
                    {
                        list_qiriqiandaoinfo[i].islingqu = true;
                    }
                    else
                    {
                        list_qiriqiandaoinfo[i].islingqu = false;
                    }
                    if (i == qiriqiandaoday - 1)
                    {
                        hongbaocount = PlayerInfoData.playerInfoData.daily_Sign_Reward[i].reward;
                        list_qiriqiandaoinfo[i].islight = true;
                    }
                }
                else
                {
                    // In this branch slots from index 6 up are claimed and lit only when the
                    // counter equals exactly 7. A counter of 0, or of 8 or more, lights no slot at
                    // all.
                    list_qiriqiandaoinfo[i].islight = false;
                    if (qiriqiandaoday == 7)
                    {
                        list_qiriqiandaoinfo[i].islingqu = true;
                        list_qiriqiandaoinfo[i].islight = true;
                        hongbaocount = PlayerInfoData.playerInfoData.daily_Sign_Reward[i].reward;
                    }
                    list_qiriqiandaoinfo[i].hongbao = PlayerInfoData.playerInfoData.daily_Sign_Reward[i].reward;
                }
                // Each slot redraws only after all of its fields have been set.
                list_qiriqiandaoinfo[i].QiRiQianDaoShuaXin();
            }
            lingqu.sprite = yilingqu;
        }
        else
        {
            for (int i = 0; i < list_qiriqiandaoinfo.Count; i++)
            {

                if (i < 6)
                {
                    list_qiriqiandaoinfo[i].islight = false;
                    list_qiriqiandaoinfo[i].hongbao = PlayerInfoData.playerInfoData.daily_Sign_Reward[i].reward;
                    // In the unclaimed branch the counter counts only past days, so the slot at
                    // index counter is the one claimable today.
                    if (i < qiriqiandaoday)
                    {
                        list_qiriqiandaoinfo[i].islingqu = true;
                    }
                    else
                    {
                        list_qiriqiandaoinfo[i].islingqu = false;
                    }
                    if (i == qiriqiandaoday)
                    {
                        hongbaocount = PlayerInfoData.playerInfoData.daily_Sign_Reward[i].reward;
                        list_qiriqiandaoinfo[i].islight = true;
                    }
                }
                else
                {
                    list_qiriqiandaoinfo[i].islight = false;
                    // A counter of 6 means the next claim is the seventh, so slots from index 6 up
                    // are lit but not yet marked claimed.
                    if (qiriqiandaoday == 6)
                    {
                        list_qiriqiandaoinfo[i].islight = true;
                        list_qiriqiandaoinfo[i].islingqu = false;
                        hongbaocount = PlayerInfoData.playerInfoData.daily_Sign_Reward[i].reward;
                    }
                    list_qiriqiandaoinfo[i].hongbao = PlayerInfoData.playerInfoData.daily_Sign_Reward[i].reward;
                }
                list_qiriqiandaoinfo[i].QiRiQianDaoShuaXin();
            }
            lingqu.sprite = weilingqu;
        }

    }
    // Start is called before the first frame update
    void Start()
    {
        // Both Start and OnDisable redraw from stored state, so the slots are current the next
        // time the panel is shown.
        QiRiQianDaoShuaXin();
    }
    private void OnDisable()
    {
        QiRiQianDaoShuaXin();
    }
    void Update()
    {

    }


}

/*
 * Runs a panel that shows the player's points total and lets them pick an entry from fuweti_list
 * to spend points on. Start fills each entry from withdraw_Configs[i] and withdraw_record[i] and
 * selects the first; TiXianItemInfo.XuanZhong replaces tiXianItemInfo when its toggle is on.
 * TiXianBtn checks need_identify_card and the balance, then chains AdGet → TiXianBtn_Http →
 * ShiPinShow → TiXianBtn_HuiDiao. That last step deducts the points locally, updates the remaining
 * count, starts DoWithdraw and requests a follow-up ad. The record view is loaded through
 * WithdrawRecord using TiXianJiLuDaiMa's page number.
 */
using System.Collections.Generic;
using UnityEngine;

using UnityEngine.UI;
using DG.Tweening;
public class TiXianControl : MonoBehaviour
{
    public Text txt_hongbaoquan;
    public Text txt_yuedengyu;
    public TiXianItemInfo tiXianItemInfo;
    public Transform fuweti;
    /// <summary>
    /// Entry i pairs with withdraw_Configs[i] and withdraw_record[i], so both arrays must be at
    /// least as long as this list.
    /// </summary>
    public List<Transform> fuweti_list;
    public string config_id;

    public GameObject yuerbuzu;
    public GameObject qingxuanze;
    public GameObject tixianjilu;
    public GameObject TiXianChengGong;

    public Text TiXianChengGong_text;

    /// <summary>
    /// Written by TiXianItemInfo.XuanZhong. The methods below compute their own local value from
    /// tiXianItemInfo.yuan instead of reading this field.
    /// </summary>
    public float tixianjiner;

    public bool isJiLi;
    public void DianJiTiXianJiLuShow()
    {
        // Sends the record view's current page number, so reopening the view requests the page
        // last shown.
        HuoDuanJieKou.huoDuanJieKou.WithdrawRecord_page = tixianjilu.GetComponent<TiXianJiLuDaiMa>().dangqianye + "";
        HuoDuanJieKou._HuiDiao = new HuoDuanJieKou.HUIDIAO(DianJiTiXianJiLuHuiDiao);
        HuoDuanJieKou.huoDuanJieKou.StartCoroutine(HuoDuanJieKou.huoDuanJieKou.WithdrawRecord());
    }
    public void TiXianChengGongGuan()
    {

        TiXianChengGong.SetActive(false);
        ChuanShanJiaGuangGaoDengLu.chuanShanJiaGuangGaoDengLu.AdNoShow();

    }
    /// <summary>
    /// TiXianJiLu_ChuShiHua must run first, because Tixianjilu_Init reads the playerInfoData field
    /// it sets.
    /// </summary>
    public void DianJiTiXianJiLuHuiDiao()
    {
        tixianjilu.SetActive(true);
        tixianjilu.GetComponent<TiXianJiLuDaiMa>().TiXianJiLu_ChuShiHua();
        tixianjilu.GetComponent<TiXianJiLuDaiMa>().Tixianjilu_Init();
    }
    public void DianJiTiXianJiLuNoShow()
    {
        tixianjilu.SetActive(false);
    }
    // Start is called before the first frame update
    void Start()
    {
        TiXianShuaXin();

        for (int i = 0; i < fuweti_list.Count; i++)
        {
            fuweti_list[i].GetComponent<TiXianItemInfo>().yuan = PlayerInfoData.playerInfoData.withdraw_Configs[i].money;
            fuweti_list[i].GetComponent<TiXianItemInfo>().taocan = PlayerInfoData.playerInfoData.withdraw_Configs[i].config_id;
            fuweti_list[i].GetComponent<TiXianItemInfo>().shengyucishu = PlayerInfoData.playerInfoData.withdraw_record[i].times;
            fuweti_list[i].GetComponent<TiXianItemInfo>().ShengYuCiShu();
        }
        // Sets the default selection. An entry's XuanZhong with its toggle on also writes this
        // field, and whichever runs last wins.
        tiXianItemInfo = fuweti_list[0].GetComponent<TiXianItemInfo>();
    }
    public void TiXianShuaXin()
    {
        txt_hongbaoquan.text = "" + UIManager.uIManager.hongbaoquanAllCount;
        // 10000 points are shown as one unit, rounded to two decimals. Example: 12345 gives
        // 1.2345, which is shown as 1.23.
        txt_yuedengyu.text = "约" + System.Math.Round(UIManager.uIManager.hongbaoquanAllCount / 10000f, 2) + "元";
    }
    public void TiXianHuiDiao()
    {
        float tixianjiner = tiXianItemInfo.yuan;
    }
    /// <summary>
    /// Runs as the video callback. An entry passes if it has a count left, or if its daily_times is
    /// 0, in which case the count is never decremented. withdraw_Configs is indexed by taocan - 1,
    /// so config ids must run 1, 2, 3… in array order.
    /// </summary>
    public void TiXianBtn_HuiDiao()
    {
        // Converts the entry's value into points. Example: 0.3 becomes 3000.
        float tixianjiner = tiXianItemInfo.yuan * 10000;

        if (tiXianItemInfo.shengyucishu > 0 || PlayerInfoData.playerInfoData.withdraw_Configs[tiXianItemInfo.taocan - 1].daily_times == 0)
        {
            HuoDuanJieKou.huoDuanJieKou.config_id = "" + tiXianItemInfo.taocan;
            HuoDuanJieKou._HuiDiao = (TiXianHuiDiao);
           
            TiXianChengGong.SetActive(true);

            TiXianChengGong_text.text = "￥ " + tiXianItemInfo.yuan;
            // Points are deducted locally before DoWithdraw starts, and the (int) cast drops any
            // fraction.
            PlayerInfoData.playerInfoData.Set_hongbaoAllcount(PlayerInfoData.playerInfoData.Get_hongbaoAllcount() - (int)tixianjiner);
            UIManager.uIManager.ZhuYeHongBaoAllCountShuaXin(PlayerInfoData.playerInfoData.Get_hongbaoAllcount());
            TiXianShuaXin();
            // Only entries with a daily limit use up a count.
            if (PlayerInfoData.playerInfoData.withdraw_Configs[tiXianItemInfo.taocan - 1].daily_times != 0)
            {
                tiXianItemInfo.shengyucishu--;
                tiXianItemInfo.ShengYuCiShu();
            }
            HuoDuanJieKou.huoDuanJieKou.PaiXu_DoWithdraw();
            HuoDuanJieKou.huoDuanJieKou.StartCoroutine(HuoDuanJieKou.huoDuanJieKou.DoWithdraw());

        }
        // This follow-up ad request runs whether or not the entry passed the check above.
        HuoDuanJieKou.huoDuanJieKou.position_code = PlayerInfoData.playerInfoData.Cl_TiXianTanChuang;
        HuoDuanJieKou._HuiDiao = new HuoDuanJieKou.HUIDIAO(ChaPinLoad);
        HuoDuanJieKou.huoDuanJieKou.StartCoroutine(HuoDuanJieKou.huoDuanJieKou.AdGet());
    }
    public void ChaPinLoad()
    {
        ChuanShanJiaGuangGaoDengLu.chuanShanJiaGuangGaoDengLu.LoadAd();
    }
    public void TiXianBtn_Http()
    {
        ChuanShanJiaGuangGaoDengLu._HuiDiao = new ChuanShanJiaGuangGaoDengLu.HUIDIAO(TiXianBtn_HuiDiao);
        ChuanShanJiaGuangGaoDengLu.chuanShanJiaGuangGaoDengLu.ShiPinShow();
        isJiLi = true;
    }
    /// <summary>
    /// Entry point for the button. The balance must be strictly greater than the cost. Example: a
    /// balance of 3000 against a cost of 3000 shows yuerbuzu.
    /// </summary>
    public void TiXianBtn()
    {
        if (PlayerInfoData.playerInfoData.need_identify_card)
        {
            UIManager.uIManager.ShengFengZhengRenZhengShow();
            return;
        }
        float tixianjiner = tiXianItemInfo.yuan * 10000;

        if (PlayerInfoData.playerInfoData.Get_hongbaoAllcount() > (int)tixianjiner)
        {
            if (tiXianItemInfo != null)
            {
                HuoDuanJieKou.huoDuanJieKou.position_code = PlayerInfoData.playerInfoData.Cl_TiXianJiLi;
                HuoDuanJieKou.huoDuanJieKou.user_id = PlayerInfoData.playerInfoData.Get_userID();
                HuoDuanJieKou._HuiDiao = TiXianBtn_Http;
                HuoDuanJieKou.huoDuanJieKou.StartCoroutine(HuoDuanJieKou.huoDuanJieKou.AdGet());
            }
            else
            {
                GameObject pool = GameObjectPool.instance.GetPool(qingxuanze, transform.position);
                // Setting transform.parent keeps the world scale, so localScale is reset to 1 to
                // make the pooled prompt match this panel.
                pool.transform.parent = this.gameObject.transform;
                pool.transform.localScale = new Vector3(1f, 1f, 1f);
            }
        }
        else
        {
            GameObject pool = GameObjectPool.instance.GetPool(yuerbuzu, transform.position);
            pool.transform.parent = this.gameObject.transform;
            pool.transform.localScale = new Vector3(1f, 1f, 1f);
        }

    }

    // Update is called once per frame
    void Update()
    {

    }


}

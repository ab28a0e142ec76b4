/*
 * Claims a red-packet amount, hongbaocount, for one HongBaoLeiXing. DianJiKaiXinHuoDe picks the
 * path from that type. For most types it stores a callback in HuoDuanJieKou._HuiDiao, sets the
 * field name and amount, calls PaiXu, and starts UpdateData. The stored callback is what adds
 * hongbaocount to both the UIManager and the PlayerInfoData totals, updates that type's counter,
 * and hides the popups. The popup is closed after every dispatch.
 */
using UnityEngine;
using UnityEngine.UI;

/*用于红包效果*/
public class GongXiHuoDe : MonoBehaviour {

    /// <summary>
    /// Cached in Start, so the object must have started before any callback or KaiXinShouXia runs.
    /// </summary>
    private PlayerInfoData playerInfoData;
    public int hongbaocount;
    public Text text_hongbao;

    public JInfo jInfo;
    public GameObject piaofuhongbao;

    public HongBaoLeiXing hongBaoLeiXing;

    public bool ispiaofuzuo;
    // Use this for initialization
    void Start () {
        playerInfoData = PlayerInfoData.playerInfoData;
    }
	

    public void ShuaXinHongBao() {
        // For example, a count of 5 shows "红包券x5".
        text_hongbao.text = "红包券x" + hongbaocount;
    }


    #region 红包回调
    public void XinRenHongBaoHuiDiao()
    {
        UIManager.uIManager.ZhuYeHongBaoAllCountShuaXin(UIManager.uIManager.hongbaoquanAllCount + hongbaocount);
        UIManager.uIManager.GongXiHuoDeJieMianNoShow();
		//新手引导
		if(UIManager.uIManager.isXinShouYinDao == 0){
			// Sets isBuKeDianJi only while isXinShouYinDao is 0.
			PlayManager.playManager.isBuKeDianJi = true;
		}

        //更新当前信息，用于下一次发红包
        playerInfoData.Set_hongbaoAllcount(playerInfoData.Get_hongbaoAllcount() + hongbaocount);
        // Saved as the string "1", not as a number.
        playerInfoData.Set_isChuShiHongBaoLingQu("1");
    }

    public void OnlineHongBaoHuiDiao()
    {
        UIManager.uIManager.ZhuYeHongBaoAllCountShuaXin(UIManager.uIManager.hongbaoquanAllCount + hongbaocount);
        UIManager.uIManager.GongXiHuoDeJieMianNoShow();

        //更新当前信息，用于下一次发红包
        playerInfoData.Set_hongbaoAllcount(playerInfoData.Get_hongbaoAllcount() + hongbaocount);
        // Adds one per claim, whatever the amount.
        playerInfoData.Set_zaiXianHongBaoLingQuShu(playerInfoData.Get_zaiXianHongBaoLingQuShu() + 1);

        UIManager.uIManager.iszaixianhongbao = false;
        UIManager.uIManager.ZaiXianHongBaoJieMianNoShow();
    }


    public void XiaoChuHongBaoHuiDiao()
    {
        UIManager.uIManager.ZhuYeHongBaoAllCountShuaXin(UIManager.uIManager.hongbaoquanAllCount + hongbaocount);
        UIManager.uIManager.GongXiHuoDeJieMianNoShow();

        //更新当前信息，用于下一次发红包
        playerInfoData.Set_hongbaoAllcount(playerInfoData.Get_hongbaoAllcount() + hongbaocount);
        // Counts claims, not amounts: one per call.
        playerInfoData.Set_xiaoChuHongBaoLingQuShu(playerInfoData.Get_xiaoChuHongBaoLingQuShu() + 1);


        UIManager.uIManager.XiaoChuHongBaoJieMianNoShow();
    }

    public void ShouHuoHongBaoHuiDiao()
    {
        UIManager.uIManager.ZhuYeHongBaoAllCountShuaXin(UIManager.uIManager.hongbaoquanAllCount + hongbaocount);
        UIManager.uIManager.GongXiHuoDeJieMianNoShow();

        //更新当前信息，用于下一次发红包
        playerInfoData.Set_hongbaoAllcount(playerInfoData.Get_hongbaoAllcount() + hongbaocount);

        // jInfo is optional; without it only the totals change.
        if (jInfo != null)
        {
            // Lowers the level by one, for example 5 to 4, before any state is reset and the level
            // saved.
            jInfo.lv-=1;
            // Only the growth branch calls ShuaXinZhengJiaChanLiang after its values are reset to
            // their starting values.
            if (jInfo.isChengZhangZhuangTai)
            {
                jInfo.isChengZhangZhuangTai = false;
                jInfo.daogut = 0;
                jInfo.jiaSuChengZhang = 1;
                jInfo.chengzhangdengji = 1;
                jInfo.ShuaXinZhengJiaChanLiang();
            }
            if (jInfo.isYingYangJiZhuangTai)
            {
                jInfo.isYingYangJiZhuangTai = false;
                jInfo.yingyangjit = 0;
                jInfo.yangyangjidengji = 1;
                jInfo.jiaSuCanLiang = 1;
            }
            // Saves the new level under jInfo.name, so the stored value is tied to that name.
            PlayerPrefs.SetInt(jInfo.name, jInfo.lv);
            jInfo.slider.gameObject.SetActive(true);
            jInfo.LvShuaXin();
        }
    }

    //漂浮红包回调
    public void PiaofuHongBaoHuiDiao()
    {
        // Called directly from DianJiKaiXinHuoDe, not through _HuiDiao.
        UIManager.uIManager.ZhuYeHongBaoAllCountShuaXin(UIManager.uIManager.hongbaoquanAllCount + hongbaocount);
        UIManager.uIManager.GongXiHuoDeJieMianNoShow();

        //更新当前信息，用于下一次发红包
        playerInfoData.Set_hongbaoAllcount(playerInfoData.Get_hongbaoAllcount() + hongbaocount);
        playerInfoData.Set_piaofuhongbao_count(playerInfoData.Get_piaofuhongbao_count() + 1);

        // ispiaofuzuo chooses which of UIManager's two floating-packet flags is cleared.
        if (ispiaofuzuo)
        {
            UIManager.uIManager.ispiaofuzou = false;
        }
        else
         {
            UIManager.uIManager.ispiaofuyou = false;
        }
        // Returns this packet's object to the pool once it is claimed.
        GameObjectPool.instance.IntoPool(piaofuhongbao);
    }

    public void DaZhuanPanHongBaoHuiDiao()
    {
        UIManager.uIManager.ZhuYeHongBaoAllCountShuaXin(UIManager.uIManager.hongbaoquanAllCount + hongbaocount);
        UIManager.uIManager.GongXiHuoDeJieMianNoShow();

        //更新当前信息，用于下一次发红包
        playerInfoData.Set_hongbaoAllcount(playerInfoData.Get_hongbaoAllcount() + hongbaocount);
        // Unlike the new-player callback, this sets isBuKeDianJi with no condition.
        PlayManager.playManager.isBuKeDianJi = true;
    }

    /// <summary>
    /// Only updates the totals and closes the popup.
    /// </summary>
    public void QiReQianDaoHongBaoHuiDiao()
    {
        UIManager.uIManager.ZhuYeHongBaoAllCountShuaXin(UIManager.uIManager.hongbaoquanAllCount + hongbaocount);
        UIManager.uIManager.GongXiHuoDeJieMianNoShow();

        //更新当前信息，用于下一次发红包
        playerInfoData.Set_hongbaoAllcount(playerInfoData.Get_hongbaoAllcount() + hongbaocount);
    }


    #endregion
    public void DianJiKaiXinHuoDe() {
        switch (hongBaoLeiXing)
        {
            //新手红包
            case HongBaoLeiXing.xinrenhongbao:
                HuoDuanJieKou._HuiDiao = XinRenHongBaoHuiDiao;
                HuoDuanJieKou.huoDuanJieKou.field = "newer_hb";
                // Sent as text: for example, an amount of 3 becomes "3".
                HuoDuanJieKou.huoDuanJieKou.add_hb = hongbaocount + "";
                HuoDuanJieKou.huoDuanJieKou.PaiXu();

                HuoDuanJieKou.huoDuanJieKou.StartCoroutine(HuoDuanJieKou.huoDuanJieKou.UpdateData());
                break;

            // This type sends no request and adds nothing to any total; it only sets the flag and
            // hides its own panel.
            case HongBaoLeiXing.dengluhongbao:
                //用于label
                playerInfoData.Set_isDengLuHongBao("1");

                UIManager.uIManager.DengLuHongBaoNoShow();
                break;

            case HongBaoLeiXing.zaixianhongbao:
                HuoDuanJieKou._HuiDiao = OnlineHongBaoHuiDiao;
                HuoDuanJieKou.huoDuanJieKou.field = "online_hb";
                HuoDuanJieKou.huoDuanJieKou.add_hb = hongbaocount + "";
                HuoDuanJieKou.huoDuanJieKou.PaiXu();

                HuoDuanJieKou.huoDuanJieKou.StartCoroutine(HuoDuanJieKou.huoDuanJieKou.UpdateData());
                break;

            case HongBaoLeiXing.xiaochuhongbao:
                HuoDuanJieKou._HuiDiao = XiaoChuHongBaoHuiDiao;
                HuoDuanJieKou.huoDuanJieKou.field = "clear_hb";
                HuoDuanJieKou.huoDuanJieKou.add_hb = hongbaocount + "";
                HuoDuanJieKou.huoDuanJieKou.PaiXu();

                HuoDuanJieKou.huoDuanJieKou.StartCoroutine(HuoDuanJieKou.huoDuanJieKou.UpdateData());
                break;

            case HongBaoLeiXing.shuohuohongbao:
                HuoDuanJieKou._HuiDiao = ShouHuoHongBaoHuiDiao;
                HuoDuanJieKou.huoDuanJieKou.field = "harvest_hb";
                HuoDuanJieKou.huoDuanJieKou.add_hb = hongbaocount + "";
                // Logs two PlayerInfoData bounds together with the amount before the request is
                // sent.
                Debug.Log("_________zzz___min" + PlayerInfoData.playerInfoData.Get_jixiahongbao_min() + "max" + PlayerInfoData.playerInfoData.Get_jixiahongbao_max()+ "hongbaocount"+hongbaocount);
                HuoDuanJieKou.huoDuanJieKou.PaiXu();

                HuoDuanJieKou.huoDuanJieKou.StartCoroutine(HuoDuanJieKou.huoDuanJieKou.UpdateData());
                break;

            // The local totals, counter and pool return happen here, before UpdateData starts.
            // _HuiDiao is not assigned in this case.
            case HongBaoLeiXing.piaofuhongbao:
                PiaofuHongBaoHuiDiao();
                HuoDuanJieKou.huoDuanJieKou.field = "bubble_hb";
                HuoDuanJieKou.huoDuanJieKou.add_hb = hongbaocount + "";
                HuoDuanJieKou.huoDuanJieKou.PaiXu();

                HuoDuanJieKou.huoDuanJieKou.StartCoroutine(HuoDuanJieKou.huoDuanJieKou.UpdateData());

                break;

            case HongBaoLeiXing.qiandaohongbao:
                HuoDuanJieKou._HuiDiao = QiReQianDaoHongBaoHuiDiao;
                HuoDuanJieKou.huoDuanJieKou.field = "sign_hb";
                HuoDuanJieKou.huoDuanJieKou.add_hb = hongbaocount + "";
                HuoDuanJieKou.huoDuanJieKou.PaiXu();

                HuoDuanJieKou.huoDuanJieKou.StartCoroutine(HuoDuanJieKou.huoDuanJieKou.UpdateData());
                break;
            case HongBaoLeiXing.dazhuanpanhongbao:
                HuoDuanJieKou._HuiDiao = DaZhuanPanHongBaoHuiDiao;
                HuoDuanJieKou.huoDuanJieKou.field = "turntable_hb";
                HuoDuanJieKou.huoDuanJieKou.add_hb = hongbaocount + "";
                HuoDuanJieKou.huoDuanJieKou.PaiXu();

                HuoDuanJieKou.huoDuanJieKou.StartCoroutine(HuoDuanJieKou.huoDuanJieKou.UpdateData());
                break;

            // Nothing happens beyond the popup close below.
            case HongBaoLeiXing.none:
                break;
        }
        // Runs for every type, including none, after the dispatch.
        UIManager.uIManager.GongXiHuoDeJieMianNoShow();
    }

    /// <summary>
    /// Adds the amount locally without any request, then refreshes the UI from PlayerInfoData's
    /// total rather than from UIManager's count as the callbacks do.
    /// </summary>
    public void KaiXinShouXia()
    {
        playerInfoData.Set_hongbaoAllcount(playerInfoData.Get_hongbaoAllcount() + hongbaocount);
        UIManager.uIManager.ZhuYeHongBaoAllCountShuaXin(playerInfoData.Get_hongbaoAllcount());
    }



    // Update is called once per frame
    void Update () {
		
	}
}

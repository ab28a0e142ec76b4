/*
 * Opens the GongXiHuoDe panel for the JInfo in jInfo, with a random amount between
 * Get_jixiahongbao_min and Get_jixiahongbao_max. DianJiXinRenHongBao grants directly when
 * config_status is 3. Otherwise it requests an ad with Cl_ShouHuoJiLi, whose callback shows a
 * video through ShiPinShow. The video's callback, DianJiXinRenHongBao_HuiDiao, grants the reward
 * and then requests a further ad that ends in LoadAd.
 */
using UnityEngine;

public class ShouhuoHongBao : MonoBehaviour
{
    public GongXiHuoDe gongXiHuoDe;
    public JInfo jInfo;
    // Start is called before the first frame update
    void Start()
    {

    }
    public void DianJiXinRenHongBao_HuiDiao()
    {
        UIManager.uIManager.ShouHuoHongBaoNoShow();

        UIManager.uIManager.GongXiHuoDeJieMianShow();
        // The field is refreshed from UIManager on each grant, so any value set in the Inspector
        // is replaced.
        gongXiHuoDe = UIManager.uIManager.gongxihuode.GetComponent<GongXiHuoDe>();

        gongXiHuoDe.hongBaoLeiXing = HongBaoLeiXing.shuohuohongbao;

        gongXiHuoDe.jInfo = jInfo;
        // Unity's int Random.Range excludes its upper bound, hence the + 1. Example: min 10 and
        // max 20 give a value from 10 to 20.
        gongXiHuoDe.hongbaocount = UnityEngine.Random.Range(PlayerInfoData.playerInfoData.Get_jixiahongbao_min(), PlayerInfoData.playerInfoData.Get_jixiahongbao_max() + 1);
        gongXiHuoDe.ShuaXinHongBao();
        HuoDuanJieKou.huoDuanJieKou.position_code = PlayerInfoData.playerInfoData.Cl_TanChuangChaPing_zaixian_xiaochu_shuohuo_piaofu;
        HuoDuanJieKou._HuiDiao = new HuoDuanJieKou.HUIDIAO(ChaPinLoad);
        HuoDuanJieKou.huoDuanJieKou.StartCoroutine(HuoDuanJieKou.huoDuanJieKou.AdGet());

    }
    public void ChaPinLoad()
    {
        ChuanShanJiaGuangGaoDengLu.chuanShanJiaGuangGaoDengLu.LoadAd();
    }
    public void DianJiXinRenHongBao_HuiDiao_GetHttp()
    {
        // The video callback is registered before ShiPinShow so it is in place when the video
        // ends.
        ChuanShanJiaGuangGaoDengLu._HuiDiao = (DianJiXinRenHongBao_HuiDiao);
        ChuanShanJiaGuangGaoDengLu.chuanShanJiaGuangGaoDengLu.ShiPinShow();
    }
    /// <summary>
    /// Entry point for the click. With config_status 3 it duplicates the grant without any ad and
    /// returns early.
    /// </summary>
    public void DianJiXinRenHongBao()
    {
        if (PlayerInfoData.playerInfoData.config_status == 3)
        {
            UIManager.uIManager.ShouHuoHongBaoNoShow();

            UIManager.uIManager.GongXiHuoDeJieMianShow();
            gongXiHuoDe = UIManager.uIManager.gongxihuode.GetComponent<GongXiHuoDe>();

            gongXiHuoDe.hongBaoLeiXing = HongBaoLeiXing.shuohuohongbao;

            gongXiHuoDe.jInfo = jInfo;
            gongXiHuoDe.hongbaocount = UnityEngine.Random.Range(PlayerInfoData.playerInfoData.Get_jixiahongbao_min(), PlayerInfoData.playerInfoData.Get_jixiahongbao_max() + 1);
            gongXiHuoDe.ShuaXinHongBao();
            return;
        }
        HuoDuanJieKou.huoDuanJieKou.position_code = PlayerInfoData.playerInfoData.Cl_ShouHuoJiLi;
        HuoDuanJieKou.huoDuanJieKou.user_id = PlayerInfoData.playerInfoData.Get_userID();
        HuoDuanJieKou._HuiDiao = DianJiXinRenHongBao_HuiDiao_GetHttp;
        HuoDuanJieKou.huoDuanJieKou.StartCoroutine(HuoDuanJieKou.huoDuanJieKou.AdGet());
    }

    // Update is called once per frame
    void Update()
    {

    }


}

/*
 * Grants a fixed-size reward, normally behind an ad chain. DianJiXinRenHongBao requests a slot via
 * AdGet. Its follow-up, DianJiXinRenHongBao_HuiDiao_GetHttp, plays the video through
 * ChuanShanJiaGuangGaoDengLu. That follow-up, DianJiXinRenHongBao_HuiDiao, swaps to the
 * GongXiHuoDe panel with the count from Get_xinrenhongbao.
 */
using UnityEngine;
using UnityEngine.UI;

public class XinRenHongBao : MonoBehaviour
{
    public GongXiHuoDe gongXiHuoDe;

    public GameObject xinxitiao;
    public Text xinxi_text;

    // Use this for initialization
    void Start()
    {
        
    }

    public void DianJiXinRenHongBao_HuiDiao()
    {
        UIManager.uIManager.XinRenHongBaoJieMianNoShow();
        UIManager.uIManager.GongXiHuoDeJieMianShow();
        gongXiHuoDe = UIManager.uIManager.gongxihuode.GetComponent<GongXiHuoDe>();
        gongXiHuoDe.hongBaoLeiXing = HongBaoLeiXing.xinrenhongbao;
        gongXiHuoDe.hongbaocount = PlayerInfoData.playerInfoData.Get_xinrenhongbao();
        gongXiHuoDe.ShuaXinHongBao();
    }

    public void DianJiXinRenHongBao_HuiDiao_GetHttp()
    {
        ChuanShanJiaGuangGaoDengLu._HuiDiao = DianJiXinRenHongBao_HuiDiao;
        ChuanShanJiaGuangGaoDengLu.chuanShanJiaGuangGaoDengLu.ShiPinShow();
    }

    public void DianJiXinRenHongBao()
    {
        // When config_status is 3 the ad chain is skipped and the same panel steps as
        // DianJiXinRenHongBao_HuiDiao run directly, so a change to one path should be mirrored in
        // the other.
        if (PlayerInfoData.playerInfoData.config_status==3)
        {
            UIManager.uIManager.XinRenHongBaoJieMianNoShow();
            UIManager.uIManager.GongXiHuoDeJieMianShow();
            gongXiHuoDe = UIManager.uIManager.gongxihuode.GetComponent<GongXiHuoDe>();
            gongXiHuoDe.hongBaoLeiXing = HongBaoLeiXing.xinrenhongbao;
            gongXiHuoDe.hongbaocount = PlayerInfoData.playerInfoData.Get_xinrenhongbao();
            gongXiHuoDe.ShuaXinHongBao();
            return;
        }
        HuoDuanJieKou.huoDuanJieKou.position_code = PlayerInfoData.playerInfoData.Cl_XinRenJiLi;
        HuoDuanJieKou.huoDuanJieKou.user_id = PlayerInfoData.playerInfoData.Get_userID();
        HuoDuanJieKou._HuiDiao = DianJiXinRenHongBao_HuiDiao_GetHttp;
        HuoDuanJieKou.huoDuanJieKou.StartCoroutine(HuoDuanJieKou.huoDuanJieKou.AdGet());
    }

    /// <summary>
    /// Closes the panel without granting anything.
    /// </summary>
    public void xinRenHongBaoGuan()
    {
        UIManager.uIManager.XinRenHongBaoJieMianNoShow();
    }

    // Update is called once per frame
    void Update()
    {

    }
}

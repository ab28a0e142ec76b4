/*
 * Lets a floating red packet grant its hongbaoCount. PiaoFu requests a popup ad slot via AdGet
 * and, without waiting for it, opens the GongXiHuoDe panel. It hands that panel the count, this
 * object and the side flag iszuo; the ad follow-up zeroes the load position before LoadAd.
 */
using UnityEngine;
using DG.Tweening;

public class piaofuhongbao : MonoBehaviour
{
    private PlayerInfoData playerInfoData;
    public bool iszuo;
    public int hongbaoCount;
    // Use this for initialization
    void Start()
    {
        // PiaoFu relies on this cached reference, so it must not run before Start.
        playerInfoData = PlayerInfoData.playerInfoData;

    }

    // Update is called once per frame
    void Update()
    {

    }
    public void JiaZaiTanChuangHuiDiao()
    {
        ChuanShanJiaGuangGaoDengLu.chuanShanJiaGuangGaoDengLu.point_x = 0;
        ChuanShanJiaGuangGaoDengLu.chuanShanJiaGuangGaoDengLu.point_y = 0;
        ChuanShanJiaGuangGaoDengLu.chuanShanJiaGuangGaoDengLu.LoadAd();
    }
    public void PiaoFu()
    {
        HuoDuanJieKou.huoDuanJieKou.position_code = playerInfoData.Cl_TanChuangChaPing_zaixian_xiaochu_shuohuo_piaofu;
        HuoDuanJieKou.huoDuanJieKou.user_id = playerInfoData.Get_userID();
        HuoDuanJieKou._HuiDiao = JiaZaiTanChuangHuiDiao;
        HuoDuanJieKou.huoDuanJieKou.StartCoroutine(HuoDuanJieKou.huoDuanJieKou.AdGet());
        UIManager.uIManager.GongXiHuoDeJieMianShow();
        UIManager.uIManager.gongxihuode.GetComponent<GongXiHuoDe>().hongbaocount = hongbaoCount;
        UIManager.uIManager.gongxihuode.GetComponent<GongXiHuoDe>().ShuaXinHongBao();
        UIManager.uIManager.gongxihuode.GetComponent<GongXiHuoDe>().piaofuhongbao = gameObject;
        UIManager.uIManager.gongxihuode.GetComponent<GongXiHuoDe>().hongBaoLeiXing = HongBaoLeiXing.piaofuhongbao;

        // The panel's ispiaofuzuo simply copies iszuo.
        if (iszuo)
        {
            UIManager.uIManager.gongxihuode.GetComponent<GongXiHuoDe>().ispiaofuzuo = true;
        }
        else
        {
            UIManager.uIManager.gongxihuode.GetComponent<GongXiHuoDe>().ispiaofuzuo = false;
        }
    }


}

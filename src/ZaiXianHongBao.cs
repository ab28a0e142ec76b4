/*
 * Runs a two-stage ad-gated reward. DianJiZaiXianHongBao requests a rewarded slot through AdGet
 * and hands off to DianJiZaiXianHongBao_HuiDiao_Http, which plays the video through
 * ChuanShanJiaGuangGaoDengLu and hands off to DianJiZaiXianHongBao_HuiDiao. That step opens
 * GongXiHuoDe with a random count and requests a popup ad, which ChaPinLoad loads.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ZaiXianHongBao : MonoBehaviour
{
    public GongXiHuoDe gongXiHuoDe;
    public bool isJiLi;

    // Use this for initialization
    void Start()
    {

    }

    public void DianJiZaiXianHongBao_HuiDiao()
    {
        UIManager.uIManager.ZaiXianHongBaoJieMianNoShow();
        UIManager.uIManager.GongXiHuoDeJieMianShow();
        gongXiHuoDe = UIManager.uIManager.gongxihuode.GetComponent<GongXiHuoDe>();
        gongXiHuoDe.hongBaoLeiXing = HongBaoLeiXing.zaixianhongbao;
        // The +1 offsets Random.Range's exclusive int upper bound: min 5 and max 8 yield 5, 6, 7
        // or 8.
        gongXiHuoDe.hongbaocount = Random.Range(PlayerInfoData.playerInfoData.Get_zaiXianHongBaoCount_min(), PlayerInfoData.playerInfoData.Get_zaiXianHongBaoCount_max() + 1);

        gongXiHuoDe.ShuaXinHongBao();
        HuoDuanJieKou.huoDuanJieKou.position_code = PlayerInfoData.playerInfoData.Cl_TanChuangChaPing_zaixian_xiaochu_shuohuo_piaofu;
        HuoDuanJieKou.huoDuanJieKou.user_id = PlayerInfoData.playerInfoData.Get_userID();
        // _HuiDiao is a single static slot, so each request stores its follow-up immediately
        // before starting AdGet; a later assignment replaces it.
        HuoDuanJieKou._HuiDiao = ChaPinLoad;
        HuoDuanJieKou.huoDuanJieKou.StartCoroutine(HuoDuanJieKou.huoDuanJieKou.AdGet());
    }

    public void ChaPinLoad()
    {
        ChuanShanJiaGuangGaoDengLu.chuanShanJiaGuangGaoDengLu.LoadAd();
    }

    public void DianJiZaiXianHongBao_HuiDiao_Http()
    {
        ChuanShanJiaGuangGaoDengLu._HuiDiao = DianJiZaiXianHongBao_HuiDiao;
        ChuanShanJiaGuangGaoDengLu.chuanShanJiaGuangGaoDengLu.ShiPinShow();
        isJiLi = true;
    }

    public void DianJiZaiXianHongBao()
    {
        HuoDuanJieKou.huoDuanJieKou.position_code = PlayerInfoData.playerInfoData.Cl_HongBaoJiLi_zaixian_xiaochu;
        HuoDuanJieKou.huoDuanJieKou.user_id = PlayerInfoData.playerInfoData.Get_userID();
        HuoDuanJieKou._HuiDiao = DianJiZaiXianHongBao_HuiDiao_Http;
        HuoDuanJieKou.huoDuanJieKou.StartCoroutine(HuoDuanJieKou.huoDuanJieKou.AdGet());
    }

    // Update is called once per frame
    void Update()
    {

    }
}

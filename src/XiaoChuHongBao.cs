/*
 * Runs a two-stage ad-gated reward. DianJiZaiXianHongBao asks AdGet for a rewarded slot and chains
 * to DianJiZaiXianHongBao_HuiDiao_Http, which plays the video through ChuanShanJiaGuangGaoDengLu
 * and chains to DianJiZaiXianHongBao_HuiDiao. That step swaps panels, fills GongXiHuoDe with a
 * random count and requests a second ad, which ChaPinLoad loads.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class XiaoChuHongBao : MonoBehaviour
{
    public GongXiHuoDe gongXiHuoDe;
    public bool isJiLi;

    // Use this for initialization
    void Start()
    {

    }

    public void DianJiZaiXianHongBao_HuiDiao()
    {
        UIManager.uIManager.XiaoChuHongBaoJieMianNoShow();
        UIManager.uIManager.GongXiHuoDeJieMianShow();
        gongXiHuoDe = UIManager.uIManager.gongxihuode.GetComponent<GongXiHuoDe>();
        gongXiHuoDe.hongBaoLeiXing = HongBaoLeiXing.xiaochuhongbao;
        // Random.Range on ints excludes its upper bound, so the +1 makes the max inclusive: min 10
        // and max 20 give 10 through 20.
        gongXiHuoDe.hongbaocount = Random.Range(PlayerInfoData.playerInfoData.Get_xiaochuHongBaoCount_min(), PlayerInfoData.playerInfoData.Get_xiaochuHongBaoCount_max() + 1);
        gongXiHuoDe.ShuaXinHongBao();
        HuoDuanJieKou.huoDuanJieKou.position_code = PlayerInfoData.playerInfoData.Cl_TanChuangChaPing_zaixian_xiaochu_shuohuo_piaofu;
        HuoDuanJieKou.huoDuanJieKou.user_id = PlayerInfoData.playerInfoData.Get_userID();
        // The static handler slot is shared by every caller, so it is set right before each AdGet
        // start; a later assignment replaces it.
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

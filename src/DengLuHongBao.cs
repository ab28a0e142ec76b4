using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Handles the tap on the login bonus popup and hands the amount over to the reward screen.
/// </summary>
public class DengLuHongBao : MonoBehaviour
{
    public GongXiHuoDe gongXiHuoDe;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void DianJiZaiXianHongBao()
    {
        // The reward screen is shown before its component is fetched, and type and amount are set
        // before ShuaXinHongBao, which refreshes with them.
        UIManager.uIManager.DengLuHongBaoNoShow();
        UIManager.uIManager.GongXiHuoDeJieMianShow();
        gongXiHuoDe = UIManager.uIManager.gongxihuode.GetComponent<GongXiHuoDe>();
        gongXiHuoDe.hongBaoLeiXing = HongBaoLeiXing.dengluhongbao;
        gongXiHuoDe.hongbaocount = PlayerInfoData.playerInfoData.Get_dengLuHongBaoCount();
        gongXiHuoDe.ShuaXinHongBao();

    }


    // Update is called once per frame
    void Update()
    {
        
    }
}

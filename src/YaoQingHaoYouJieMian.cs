/*
 * Shows the invite-friends screen. Init asks InviteIndex for data, and InitHuiDiao copies the
 * result from PlayerInfoData into four YaoQingHaoYouItemInfo slots. Claiming the contribution
 * total goes through GetInviteReward; on success it adds to the red-packet total and re-runs Init.
 * The record button loads page 1 of InviteInfo before opening the detail panel.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class YaoQingHaoYouJieMian : MonoBehaviour
{
    public Text hongbaoquan_gongxiandu;
    public GameObject tixianchenggong;

    public GameObject haoyouwei1;
    public GameObject haoyouwei2;
    public GameObject haoyouwei3;
    public GameObject haoyouwei4;

    public YaoQingHaoYouItemInfo yaoQingHaoYouItemInfo_1;
    public YaoQingHaoYouItemInfo yaoQingHaoYouItemInfo_2;
    public YaoQingHaoYouItemInfo yaoQingHaoYouItemInfo_3;
    public YaoQingHaoYouItemInfo yaoQingHaoYouItemInfo_4;

    public PlayerInfoData playerInfoData;

    public List<YaoQingHaoYouItemInfo> list_yaoQingHaoYouItemInfo;
    public GameObject TiShiJieMian;
    public GameObject GongXianXiangQing;
    void Start()
    {
        playerInfoData = PlayerInfoData.playerInfoData;
        // These four fields are filled here, but InitHuiDiao writes through
        // list_yaoQingHaoYouItemInfo, which must hold at least four items.
        yaoQingHaoYouItemInfo_1 = haoyouwei1.GetComponent<YaoQingHaoYouItemInfo>();
        yaoQingHaoYouItemInfo_2 = haoyouwei2.GetComponent<YaoQingHaoYouItemInfo>();
        yaoQingHaoYouItemInfo_3 = haoyouwei3.GetComponent<YaoQingHaoYouItemInfo>();
        yaoQingHaoYouItemInfo_4 = haoyouwei4.GetComponent<YaoQingHaoYouItemInfo>();
        Debug.Log("zzzz+++++++++yaoqinghaoyouzhuanqian______cishu" + list_yaoQingHaoYouItemInfo.Count);
        Init();
    }

    public void TiQuGongXianHuiDiao()
    {
        // A pooled success effect is spawned at this screen's position and parented to it.
        GameObjectPool.instance.GetPool(tixianchenggong, transform.position).transform.parent = transform;
        // The balance grows by gongxian_tiqugongxian and the home display is refreshed. Init then
        // fetches fresh invite data so the shown total updates.
        playerInfoData.Set_hongbaoAllcount(playerInfoData.Get_hongbaoAllcount() + playerInfoData.gongxian_tiqugongxian);
        UIManager.uIManager.ZhuYeHongBaoAllCountShuaXin(playerInfoData.Get_hongbaoAllcount());
        Init();
    }

    public  void DianJiTiXianJiLuShow()
    {
        HuoDuanJieKou.huoDuanJieKou.InviteInfo_page = 1;
        HuoDuanJieKou._HuiDiao = DianJiTiXianJiLuHuiDiao;
        HuoDuanJieKou.huoDuanJieKou.StartCoroutine(HuoDuanJieKou.huoDuanJieKou.InviteInfo());
    }
    public void DianJiTiXianJiLuHuiDiao()
    {
        GongXianXiangQing.SetActive(true);
        GongXianXiangQing.GetComponent<GongXianXiangQing>().TiXianJiLu_ChuShiHua();
        GongXianXiangQing.GetComponent<GongXianXiangQing>().Tixianjilu_Init();
    }

    public void TiQuGongXian()
    {
        // Claiming needs at least 3000 from Get_haoyoubangzhuanqianhongbaoquan; below that only
        // the notice panel opens.
        if (playerInfoData.Get_haoyoubangzhuanqianhongbaoquan() >= 3000)
        {
            HuoDuanJieKou._HuiDiao = TiQuGongXianHuiDiao;
            HuoDuanJieKou.huoDuanJieKou.StartCoroutine(HuoDuanJieKou.huoDuanJieKou.GetInviteReward());
        }
        else
        {
            TiShiJieMian.SetActive(true);
        }
    }


    public void TiQuGongXianNoShow()
    {
        TiShiJieMian.SetActive(false);
    }

    public void InitHuiDiao()
    {
        hongbaoquan_gongxiandu.text = "" + playerInfoData.Get_haoyoubangzhuanqianhongbaoquan();
        for (int i = 0; i < 4; i++)
        {
            // Slot i is filled while i+1 is within the friend count, so a count of 2 fills slots 0
            // and 1 and empties 2 and 3. child_List must hold at least that many entries, of which
            // at most four are used.
            if (i + 1 <= playerInfoData.Get_yaoqinghaoyouzhuanqian_haoyoucount())
            {
                list_yaoQingHaoYouItemInfo[i].head_LuJing = playerInfoData.child_List[i].head;
                // Names over five characters are cut to five plus "..": a seven-character name
                // shows its first five characters followed by "..".
                if (playerInfoData.child_List[i].nick_name.Length > 5)
                {
                    list_yaoQingHaoYouItemInfo[i].haoyou_name.text = playerInfoData.child_List[i].nick_name.Substring(0, 5) + "..";
                }
                else
                {
                    list_yaoQingHaoYouItemInfo[i].haoyou_name.text = playerInfoData.child_List[i].nick_name;
                }
                list_yaoQingHaoYouItemInfo[i].isnull = false;
                list_yaoQingHaoYouItemInfo[i].istixian = true;
                // istixian ends up true only when total_reward is above zero, which hides the
                // slot's tixiango marker.
                if (playerInfoData.child_List[i].total_reward > 0)
                {
                    list_yaoQingHaoYouItemInfo[i].istixian = true;
                }
                else
                {
                    list_yaoQingHaoYouItemInfo[i].istixian = false;
                }

                list_yaoQingHaoYouItemInfo[i].text_money.text = "" + playerInfoData.child_List[i].total_reward;
            }
            else
            {
                list_yaoQingHaoYouItemInfo[i].isnull = true;
                list_yaoQingHaoYouItemInfo[i].istixian = false;
            }
            // Each slot redraws itself after its fields change.
            list_yaoQingHaoYouItemInfo[i].Init();
        }
    }

    public void Init()
    {
        HuoDuanJieKou.huoDuanJieKou.HuiDiao_InviteIndex = InitHuiDiao;
        HuoDuanJieKou.huoDuanJieKou.StartCoroutine(HuoDuanJieKou.huoDuanJieKou.InviteIndex());
    }

    // Update is called once per frame
    void Update()
    {

    }
}

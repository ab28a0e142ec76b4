/*
 * Sets up the nest list and batches the vouchers the nests drop for upload. Start names each nest
 * after its index, restores saved levels for the unlocked nests and readies the next one through
 * JiWoXiaYiGeDaiJieShuo, which JInfo also calls after each unlock. Nests add to LinShiHongBao.
 * Update sends a batch every cd seconds, and HuiDiao credits it to the stored total once the
 * server replies.
 */
using System.Collections.Generic;
using UnityEngine;

public class JiAllCount : MonoBehaviour
{
    public List<JInfo> jInfo_list;
    /// <summary>
    /// 缓存红包量
    /// </summary>
    public int LinShiHongBao;
    /// <summary>
    /// 上传中的红包量: the batch sent and not yet confirmed, 0 when none
    /// </summary>
    public int shangchuanHongBao;
    public float t;
    /// <summary>
    /// Upload interval in seconds; Start replaces it with shangchuancd, or with 1 when
    /// config_status is 3.
    /// </summary>
    public float cd = 10;
    #region  初始化和生蛋
    // Start is called before the first frame update
    void Start()
    {
        cd = PlayerInfoData.playerInfoData.shangchuancd;
        if (PlayerInfoData.playerInfoData.config_status == 3)
        {
            cd = 1;
        }
        for (int i = 0; i < jInfo_list.Count; i++)
        {
            jInfo_list[i].name = "JiWoLV" + i;
        }
        if (PlayerInfoData.playerInfoData.Get_jiwoCount() == 0)
        {
            JiWoXiaYiGeDaiJieShuo();
        }
        else
        {
            for (int i = 0; i < PlayerInfoData.playerInfoData.Get_jiwoCount(); i++)
            {
                // Unlocked nests with no saved level default to 2, growing.
                jInfo_list[i].lv = PlayerPrefs.GetInt(jInfo_list[i].name, 2);
                jInfo_list[i].LvShuaXin();
            }
            JiWoXiaYiGeDaiJieShuo();
        }
    }

    /// <summary>
    /// 激发下一个鸡解说
    /// 这个方法用于已经生成鸡的时候调用
    /// </summary>
    public void JiWoXiaYiGeDaiJieShuo()
    {
        // The nest whose index equals the unlocked count is set ready, so with count 3 this is
        // nest 3. With counts below 9 the index runs up to 8, so the list needs nine entries.
        if (PlayerInfoData.playerInfoData.Get_jiwoCount() < 9)
        {
            jInfo_list[PlayerInfoData.playerInfoData.Get_jiwoCount()].lv = 1;
            jInfo_list[PlayerInfoData.playerInfoData.Get_jiwoCount()].LvShuaXin();
            PlayerPrefs.SetInt(jInfo_list[PlayerInfoData.playerInfoData.Get_jiwoCount()].name, jInfo_list[PlayerInfoData.playerInfoData.Get_jiwoCount()].lv);
            PlayerPrefs.Save();
        }
        // Lifts nests below the last unlocked one to at least level 2; with count 3 that is nests
        // 0 and 1, while nest 2 keeps its level.
        for (int i = 0; i < (PlayerInfoData.playerInfoData.Get_jiwoCount() - 1); i++)
        {
            if (jInfo_list[i].lv < 2)
            {
                jInfo_list[i].lv = 2;
                jInfo_list[i].LvShuaXin();
                PlayerPrefs.SetInt(jInfo_list[i].name, jInfo_list[i].lv);
                PlayerPrefs.Save();
            }
        }

    }
    #endregion

    /// <summary>
    /// The server has the batch: only it is credited, and vouchers dropped since wait for the next.
    /// </summary>
    public void HuiDiao()
    {
        t = 0;
        PlayerInfoData.playerInfoData.Set_hongbaoAllcount(PlayerInfoData.playerInfoData.Get_hongbaoAllcount() + shangchuanHongBao);
        UIManager.uIManager.ZhuYeHongBaoAllCountShuaXin(PlayerInfoData.playerInfoData.Get_hongbaoAllcount());
        LinShiHongBao -= shangchuanHongBao;
        shangchuanHongBao = 0;
    }
    // Update is called once per frame
    void Update()
    {
        if (LinShiHongBao > 0)
        {
            t += Time.deltaTime;
            if (t > cd)
            {
                t = 0;
                // A batch not yet confirmed is sent again as it was.
                if (shangchuanHongBao == 0)
                {
                    // Example: 30 queued gives a batch of 30; if 10 more drop before the reply,
                    // HuiDiao credits 30 and leaves 10 queued.
                    shangchuanHongBao = LinShiHongBao;
                }

                HuoDuanJieKou.huoDuanJieKou.add_hb_piaofu = shangchuanHongBao + "";
                HuoDuanJieKou.huoDuanJieKou.field_piaofu = "hatch_hb";
                HuoDuanJieKou.huoDuanJieKou.PaiXu_piaofu();

                // With config_status 3, the whole queue is credited locally without waiting for a
                // reply.
                if (PlayerInfoData.playerInfoData.config_status == 3)
                {
                    PlayerInfoData.playerInfoData.Set_hongbaoAllcount(PlayerInfoData.playerInfoData.Get_hongbaoAllcount() + LinShiHongBao);
                    UIManager.uIManager.ZhuYeHongBaoAllCountShuaXin(PlayerInfoData.playerInfoData.Get_hongbaoAllcount());
                    LinShiHongBao = 0;
                    shangchuanHongBao = 0;
                }
                else
                {
                    HuoDuanJieKou._HuiDiao1 = HuiDiao;
                    HuoDuanJieKou.huoDuanJieKou.StartCoroutine(HuoDuanJieKou.huoDuanJieKou.UpdateData_piaofu());
                }
            }
        }

    }
}

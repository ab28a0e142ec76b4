/*
 * Decides each wheel spin's outcome for LuckyRoll. Roll picks a weighted random band from three
 * probability weights in PlayerInfoData, then sets a stop angle and a reward count from that
 * band's min–max range. The first instance to run Start registers itself in the static luckyRoll2
 * field that LuckyRoll uses, and Start also fills a list of five named angle ranges.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LuckyRoll2 : MonoBehaviour
{
    /// <summary>
    /// Set only by the first instance whose Start runs; later instances leave it unchanged.
    /// </summary>
    public static LuckyRoll2 luckyRoll2 = null;
    List<WrapItem> allItems;//所有的奖品
    public float xuanzhuanjiaodu;
    public int hongbaocount = 0;
    // Start is called before the first frame update
    void Start()
    {
        if (luckyRoll2 == null)
        {
            luckyRoll2 = this;
        }
        allItems = new List<WrapItem>();

        allItems.Add(new WrapItem("奖品1", 10, 0, 30));
        allItems.Add(new WrapItem("奖品2", 15, 30, 90));
        allItems.Add(new WrapItem("奖品3", 20, 90, 165));
        allItems.Add(new WrapItem("奖品4", 25, 165, 255));
        allItems.Add(new WrapItem("奖品5", 30, 255, 360));
    }
    public void Roll()
    {
        // Integer Random.Range excludes its upper bound, so the +1 yields 1 up to the weight sum
        // inclusive; e.g. weights 10, 30 and 60 give 1–100, where 1–10 is the first band, 11–40
        // the second and 41–100 the third.
        int suijishu = Random.Range(1, (PlayerInfoData.playerInfoData.Get_dazhuanpan_daer_gailu() + PlayerInfoData.playerInfoData.Get_dazhuanpan_zhonger_gailu()+ PlayerInfoData.playerInfoData.Get_dazhuanpan_xiaoer_gailu()+1));
        if(suijishu<= PlayerInfoData.playerInfoData.Get_dazhuanpan_daer_gailu())
        {
            // Each band has two stop angles 180 degrees apart, picked with equal chance.
            int suiji = Random.Range(0, 2);
            if (suiji==0)
            {
                xuanzhuanjiaodu = 0;
            }
            else
            {
                xuanzhuanjiaodu = 180;
            }
            // The +1 makes the configured max reachable.
            hongbaocount= Random.Range(PlayerInfoData.playerInfoData.Get_dazhuanpan_daer_min(), (PlayerInfoData.playerInfoData.Get_dazhuanpan_daer_max() + 1));
        }
        else if(suijishu> PlayerInfoData.playerInfoData.Get_dazhuanpan_daer_gailu() && suijishu<= (PlayerInfoData.playerInfoData.Get_dazhuanpan_daer_gailu()+PlayerInfoData.playerInfoData.Get_dazhuanpan_zhonger_gailu()))
        {
            int suiji = Random.Range(0, 2);
            if (suiji == 0)
            {
                xuanzhuanjiaodu = 60;
            }
            else
            {
                xuanzhuanjiaodu = 240;
            }
            hongbaocount = Random.Range(PlayerInfoData.playerInfoData.Get_dazhuanpan_zhonger_min(), (PlayerInfoData.playerInfoData.Get_dazhuanpan_zhonger_max() + 1));
        }
        else
        {
            int suiji = Random.Range(0, 2);
            if (suiji == 0)
            {
                xuanzhuanjiaodu = 300;
            }
            else
            {
                xuanzhuanjiaodu = 120;
            }
            hongbaocount = Random.Range(PlayerInfoData.playerInfoData.Get_dazhuanpan_xiaoer_min(), (PlayerInfoData.playerInfoData.Get_dazhuanpan_xiaoer_max() + 1));
        }
    }
    private class WrapItem
    {
        public string ItemName { get; set; }
        public float ItemRank { get; set; }
        public float MaxAngle { get; set; }
        public float MinAngle { get; set; }

        /// <summary>
        /// ang1 becomes MinAngle and ang2 MaxAngle, so the low end of the range comes first.
        /// </summary>
        public WrapItem(string name, float rank, float ang1, float ang2)
        {
            ItemName = name;
            ItemRank = rank;
            MinAngle = ang1;
            MaxAngle = ang2;
        }

    }

}

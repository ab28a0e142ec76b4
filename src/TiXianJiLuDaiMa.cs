/*
 * Fills a fixed set of TiXianJiLuItem rows from PlayerInfoData's list_WithdrawRecord and handles
 * paging. Paging requests the neighbouring page through HuoDuanJieKou.WithdrawRecord with
 * Tixianjilu_Init registered as the callback, so the view redraws from whatever PlayerInfoData
 * holds after the response. Start and TiXianJiLu_ChuShiHua both cache the PlayerInfoData
 * singleton; Tixianjilu_Init needs one of them to have run first.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class TiXianJiLuDaiMa : MonoBehaviour
{
    public Transform fuwuti;

    public List<TiXianJiLuItem> list_tiXianJiLuItem;

    public PlayerInfoData playerInfoData;
    public int zhongyeshu;
    public Text yeshu;
    public Button button_shang;
    public Button button_xia;
    public Image image_shang;
    public Image image_xia;

    public Sprite sprite_shang_an;
    public Sprite sprite_shang_liang;
    public Sprite sprite_xia_an;
    public Sprite sprite_xia_liang;
    /// <summary>
    /// Re-read from PlayerInfoData on every Init, so it changes only after a page response arrives,
    /// not when a button is clicked.
    /// </summary>
    public int dangqianye = 1;
    public void TiXianJiLu_ChuShiHua()
    {
        playerInfoData = PlayerInfoData.playerInfoData;
    }
    public void Tixianjilu_Init()
    {
        dangqianye = playerInfoData.current_page_WithdrawRecord;
        zhongyeshu = playerInfoData.total_page_WithdrawRecord;
        yeshu.text = dangqianye + "/" + zhongyeshu;
        // Button.enabled = false stops clicks while the sprite shows the state. With a single page
        // (1/1), both buttons are disabled.
        if (dangqianye == 1)
        {
            button_shang.enabled = false;
            image_shang.sprite = sprite_shang_an;
        }
        else
        {
            button_shang.enabled = true;
            image_shang.sprite = sprite_shang_liang;
        }
        if (dangqianye == zhongyeshu)
        {
            button_xia.enabled = false;
            image_xia.sprite = sprite_xia_an;
        }
        else
        {
            button_xia.enabled = true;
            image_xia.sprite = sprite_xia_liang;
        }

        Debug.Log("开始提现记录");
        Debug.Log("提现记录+list_tiXianJiLuItem.Count" + list_tiXianJiLuItem.Count);
        for (int i = 0; i < list_tiXianJiLuItem.Count; i++)
        {
            Debug.Log("提现记录+i0" + i);
            // Equivalent to i < Length. Example: 3 records and 5 rows fill rows 0-2 and clear rows
            // 3-4 with Kong.
            if (i + 1 <= playerInfoData.list_WithdrawRecord.Length)
            {
                Debug.Log("提现记录+i1" + i);
                // A status other than "0", "1" or "2" leaves the row's previous status text, while
                // the time and amount are still updated.
                if (playerInfoData.list_WithdrawRecord[i].status == "0")
                {
                    Debug.Log("提现记录+i2" + i);
                    list_tiXianJiLuItem[i].tixianzhuangtai.text = "提现状态：待审核";
                }
                else if (playerInfoData.list_WithdrawRecord[i].status == "1")
                {
                    list_tiXianJiLuItem[i].tixianzhuangtai.text = "提现状态：已到账";
                }
                else if (playerInfoData.list_WithdrawRecord[i].status == "2")
                {
                    list_tiXianJiLuItem[i].tixianzhuangtai.text = "提现状态：审核失败";
                }
                list_tiXianJiLuItem[i].tixianshijian.text = playerInfoData.list_WithdrawRecord[i].create_time;
                list_tiXianJiLuItem[i].tixianjiner.text = playerInfoData.list_WithdrawRecord[i].money + "元";
            }
            else
            {
                Debug.Log("提现记录+i3" + i);
                list_tiXianJiLuItem[i].Kong();
            }
        }
    }
    public void DianJiShangYiYe()
    {
        // The guard keeps requests off page 0, and the guard below keeps them from going past
        // zhongyeshu.
        if (dangqianye > 1)
        {
            HuoDuanJieKou.huoDuanJieKou.WithdrawRecord_page = (dangqianye - 1) + "";
            HuoDuanJieKou._HuiDiao = new HuoDuanJieKou.HUIDIAO(Tixianjilu_Init);
            HuoDuanJieKou.huoDuanJieKou.StartCoroutine(HuoDuanJieKou.huoDuanJieKou.WithdrawRecord());
        }
    }
    public void DianJiXiaYiYe()
    {
        if (dangqianye < zhongyeshu)
        {
            HuoDuanJieKou.huoDuanJieKou.WithdrawRecord_page = (dangqianye + 1) + "";
            HuoDuanJieKou._HuiDiao = new HuoDuanJieKou.HUIDIAO(Tixianjilu_Init);
            HuoDuanJieKou.huoDuanJieKou.StartCoroutine(HuoDuanJieKou.huoDuanJieKou.WithdrawRecord());
        }
    }
    void Start()
    {
        playerInfoData = PlayerInfoData.playerInfoData;


    }
    void Update()
    {

    }


}

/*
 * Shows a paged list of rewards earned from invited friends, with the friend count and their total
 * at the top. TiXianJiLu_ChuShiHua caches the shared PlayerInfoData. Tixianjilu_Init then copies
 * the current page, the page count and the entries from it into the row items. The page buttons do
 * not change the page themselves: they ask HuoDuanJieKou to fetch the neighbouring page and
 * register Tixianjilu_Init as the callback, so the view redraws once the data is in.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GongXianXiangQing : MonoBehaviour
{

    public Transform fuwuti;
    public List<GongXianZhiItemInfo> list_tiXianJiLuItem;
    public PlayerInfoData playerInfoData;
    public int zhongyeshu;
    public Text yeshu;
    public Button button_shang;
    public Button button_xia;
    public Image image_shang;
    public Image image_xia;
    public Sprite sprite_shang_an, sprite_shang_liang, sprite_xia_an, sprite_xia_liang;

    public Text TuDiShu, TuDiZhongGongXian;

    /// <summary>
    /// One-based current page; Tixianjilu_Init replaces it with the value held in PlayerInfoData.
    /// </summary>
    public int dangqianye = 1;

    public void TiXianJiLu_ChuShiHua()
    {
        // Must run before Tixianjilu_Init, which reads every value through this reference.
        playerInfoData = PlayerInfoData.playerInfoData;
    }
    /**
     * 提现记录
     */
    public void Tixianjilu_Init()
    {
        TuDiShu.text = playerInfoData.Get_yaoqinghaoyouzhuanqian_haoyoucount() + "";
        TuDiZhongGongXian.text = playerInfoData.Get_haoyoubangzhuanqianhongbaoquan() + "";

        dangqianye = playerInfoData.gongxian_dangqianye;
        zhongyeshu = playerInfoData.gongxian_zongyeshu;

        yeshu.text = dangqianye + "/" + zhongyeshu;

        // The two bounds are checked separately, so with a single page (1/1) both buttons are
        // disabled and shown with the dark sprites.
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

        for (int i = 0; i < list_tiXianJiLuItem.Count; i++)
        {
            // Rows beyond the received entries are blanked: with five rows and three entries, rows
            // 3 and 4 are cleared with Kong.
            if (i + 1 <= playerInfoData.gongxian_Lists.Length)
            {
                list_tiXianJiLuItem[i].tixianTudiname.text = playerInfoData.gongxian_Lists[i].nick_name;
                list_tiXianJiLuItem[i].tixianshijian.text = playerInfoData.gongxian_Lists[i].create_time;
                list_tiXianJiLuItem[i].tixianjiner.text = playerInfoData.gongxian_Lists[i].reward + "";
            }
            else
            {
                list_tiXianJiLuItem[i].Kong();
            }
        }
    }

    public void GuanBi()
    {
        this.gameObject.SetActive(false);
    }

    public void DianJiShangYiYe()
    {
        if (dangqianye > 1)
        {
            // dangqianye is not changed here; the requested page only shows once InviteInfo
            // finishes and Tixianjilu_Init reloads it from PlayerInfoData.
            HuoDuanJieKou.huoDuanJieKou.InviteInfo_page = dangqianye - 1;
            HuoDuanJieKou._HuiDiao = new HuoDuanJieKou.HUIDIAO(Tixianjilu_Init);
            HuoDuanJieKou.huoDuanJieKou.StartCoroutine(HuoDuanJieKou.huoDuanJieKou.InviteInfo());
        }
    }

    public void DianJiXiaYiYe()
    {
        if (dangqianye < zhongyeshu)
        {
            HuoDuanJieKou.huoDuanJieKou.InviteInfo_page = dangqianye + 1;
            HuoDuanJieKou._HuiDiao = new HuoDuanJieKou.HUIDIAO(Tixianjilu_Init);
            HuoDuanJieKou.huoDuanJieKou.StartCoroutine(HuoDuanJieKou.huoDuanJieKou.InviteInfo());
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}

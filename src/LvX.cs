/*
 * A tab toggle covering levels guankaStart through guankaEnd. When it is on, ShuaXin rebuilds
 * xuanGuan's button list for that range and updates the star text; both paths compare each level
 * to the highest reached level stored under "LvMax" and read per-level stars from "Lv" plus the
 * level number. When it is off, only the highlight is hidden.
 */
using UnityEngine;
using UnityEngine.UI;

public class LvX : MonoBehaviour
{
    //选中状态显示图片
    public GameObject gaoliang;

    public int guankaStart;
    public int guankaEnd;

    /// <summary>
    /// Replaced from PlayerPrefs "LvMax" when that key exists; otherwise the Inspector value is
    /// used.
    /// </summary>
    public int maxLv;

    //星星数量
    public Text txt_xingxingshu;

    public XuanGuan xuanGuan;

    public Toggle toggle;

    //初始星星数
    public int xingxingZong = 0;

    public void Awake()
    {
        toggle = transform.GetComponent<Toggle>();
    }

    /// <summary>
    /// An initially selected tab does the full rebuild; others only fill in their star text.
    /// </summary>
    void Start()
    {
        if (toggle.isOn)//选中状态
        {
            //刷新
            ShuaXin();
        }
        else
        {
            XuanGuanShow();
        }
    }
    public void BtnGaoLiangShow()
    {
        gaoliang.SetActive(true);
    }


    public void ShuaXin()
    {
        // Order matters: xuanGuan.DestroyChild() runs before ShuaXinItem asks xuanGuan for this
        // range's items, then the star text is refreshed.
        if (toggle.isOn)
        {
            //更新
            xuanGuan.DestroyChild();
            //新关卡
            ShuaXinItem();
            //更新星星数
            XuanGuanShow();
            //开启高亮
            gaoliang.SetActive(true);
        }
        else
        {
            //关闭高亮
            gaoliang.SetActive(false);
        }
    }

    //更新按钮
    public void ShuaXinItem()
    {
        if (PlayerPrefs.HasKey("LvMax"))//如果存在关卡值
        {
            maxLv = PlayerPrefs.GetInt("LvMax");

        }


        //1-10
        if (maxLv >= guankaStart)
        {
            // With range 11–20, LvMax 25 shows all ten with their stars; LvMax 15 shows 11–15 and
            // calls ItemControlNoShow for 16–20.
            if (maxLv > guankaEnd)//8>9-10
            {
                for (int i = guankaStart; i <= guankaEnd; i++)
                {
                    xuanGuan.ItemControlShow(i, PlayerPrefs.GetInt("Lv" + i, 0));
                }
            }
            else//8>9-9<10
            {
                for (int i = guankaStart; i <= maxLv; i++)
                {
                    xuanGuan.ItemControlShow(i, PlayerPrefs.GetInt("Lv" + i, 0));
                }
                for (int i = maxLv + 1; i <= guankaEnd; i++)
                {

                    xuanGuan.ItemControlNoShow();
                }
            }

        }
        else
        {
            // 9-10
            for (int i = guankaStart; i <= guankaEnd; i++)
            {
                // When LvMax is below the range start, level 1 is still shown, e.g. LvMax 0 with
                // range 1–10 shows level 1 and hides 2–10.
                if (i == 1)//当前最大关卡只有1 ，满星满足
                {
                    xuanGuan.ItemControlShow(i, PlayerPrefs.GetInt("Lv" + i, 0));
                }
                else
                {
                    //生成节点 关闭显示
                    xuanGuan.ItemControlNoShow();
                }
            }
        }
    }

    //更新UI上显示 总星星数
    public void XuanGuanShow()
    {
        // Reset so repeated calls do not add onto the previous total.
        xingxingZong = 0;
        if (PlayerPrefs.HasKey("LvMax"))//如果存在关卡值
        {
            maxLv = PlayerPrefs.GetInt("LvMax");

        }
        if (maxLv >= guankaStart)
        {
            if (maxLv > guankaEnd)//8>9-10
            {
                for (int i = guankaStart; i <= guankaEnd; i++)
                {
                    xingxingZong += PlayerPrefs.GetInt("Lv" + i, 0);
                }

            }
            else//8>9-9<10
            {
                for (int i = guankaStart; i <= maxLv; i++)
                {
                    xingxingZong += PlayerPrefs.GetInt("Lv" + i, 0);
                }
            }
            // The text is earned stars, "c", then three per level in range: range 1–10 with LvMax
            // 4 and stars 3, 2, 3, 1 on levels 1–4 gives "9c30".
            txt_xingxingshu.text = "" + xingxingZong + "c" + ((guankaEnd + 1 - guankaStart) * 3);
        }
        else
        {
            // Below the range no stars are summed, so this shows 0 over the maximum, e.g. "0c30".
            txt_xingxingshu.text = "" + xingxingZong + "c" + ((guankaEnd + 1 - guankaStart) * 3);

        }
    }




    // Update is called once per frame
    void Update()
    {

    }
}

/*
 * Represents one selectable entry in TiXianControl's panel. TiXianControl writes yuan, taocan and
 * shengyucishu into it, ShengYuCiShu shows either the count badge or go_mingreketi, and XuanZhong
 * switches between the selected and unselected look.
 */
using UnityEngine;
using UnityEngine.UI;
public class TiXianItemInfo : MonoBehaviour
{

    public Text text_yuan;
    public float yuan;
    public int taocan;


    public TiXianControl tiXianControl;

    public Text text_yuan_xuanzhong;
    public Toggle toggle;
    public int shengyucishu;
    public GameObject liang;
    public Text text_shengyucishu;
    public GameObject go_shengyucishu;
    public bool isshengyucishu;

    public GameObject go_mingreketi;

    void Start()
    {
        // The entry must sit exactly two levels below the TiXianControl object, or tiXianControl
        // ends up null.
        tiXianControl = transform.parent.parent.GetComponent<TiXianControl>();
        toggle = transform.GetComponent<Toggle>();
        XuanZhong();
    }
    public void ShengYuCiShu()
    {
        // With isshengyucishu false the badge stays hidden whatever the count is. When the count
        // reaches 0, go_mingreketi is shown, and nothing in this method hides it again.
        if (isshengyucishu)
        {
            if (shengyucishu > 0)
            {
                text_shengyucishu.text = "剩" + shengyucishu + "次";
                go_shengyucishu.SetActive(true);
            }
            else
            {
                go_shengyucishu.SetActive(false);
                go_mingreketi.SetActive(true);
            }
        }
        else
        {
            go_shengyucishu.SetActive(false);
        }
    }
    /// <summary>
    /// Reads toggle, which is assigned in Start, so this must not run before Start. When the toggle
    /// is on, this entry becomes TiXianControl's current choice.
    /// </summary>
    public void XuanZhong()
    {
        if (toggle.isOn)
        {
            text_yuan_xuanzhong.gameObject.SetActive(true);
            liang.SetActive(true);
            text_yuan.gameObject.SetActive(false);
            text_yuan_xuanzhong.text = yuan + "元";
            tiXianControl.tixianjiner = yuan;

            tiXianControl.tiXianItemInfo = this;
        }
        else
        {
            text_yuan_xuanzhong.gameObject.SetActive(false);
            text_yuan.gameObject.SetActive(true);
            liang.SetActive(false);
            text_yuan_xuanzhong.text = yuan + "元";
            text_yuan.text = yuan + "元";
        }
    }


    void Update()
    {

    }


}

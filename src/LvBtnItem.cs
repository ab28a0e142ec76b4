/*
 * A level-select button: a caller sets isBtnTrue, lv and xingxingCount, then ItemShow either
 * enables the button with the level number and that many star icons, or disables it behind the
 * lvShuo overlay. LoadLv stores lv as GameManager.openLevel and loads PlayScene, where
 * GameManager.LoadLevel picks it up.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LvBtnItem : MonoBehaviour
{
    //解锁图标
    public bool isBtnTrue;
    //文本
    public int lv;
    //星星数
    public int xingxingCount;
    //文本
    public Text txt_lv;
    //显示
    public GameObject xingxing_0;
    public GameObject xingxing_1;
    public GameObject xingxing_2;


    public GameObject lvShuo;

    public Button button;

    private void Awake()
    {
        button = transform.GetComponent<Button>();
    }

    //显示到UI
    public void ItemShow()
    {
        BGM_Control.bGM_Control.UIBGM();

        //在UI上
        if (isBtnTrue)   //解锁了
        {
            button.interactable = true;
            lvShuo.SetActive(false);
            //文本
            txt_lv.text = "" + lv;
            //设置关闭
            xingxing_0.SetActive(false);
            xingxing_1.SetActive(false);
            xingxing_2.SetActive(false);
            // Stars are cleared first, then switched on cumulatively; a count of 0 or anything
            // above 3 leaves all three hidden.
            if (xingxingCount == 1)
            {
                xingxing_0.SetActive(true);
            }
            else if (xingxingCount == 2)
            {
                xingxing_0.SetActive(true);
                xingxing_1.SetActive(true);
            }
            else if (xingxingCount == 3)
            {
                xingxing_0.SetActive(true);
                xingxing_1.SetActive(true);
                xingxing_2.SetActive(true);
            }
        }
        else//没有解锁
        {
            button.interactable = false;
            lvShuo.SetActive(true);
        }
    }
    /// <summary>
    /// Requires the persistent GameManager; openLevel writes straight to PlayerPrefs, so the choice
    /// also survives restarting the game.
    /// </summary>
    public void LoadLv()
    {
        BGM_Control.bGM_Control.UIBGM();
        //进游戏传一个关卡值
        GameManager.gameManager.openLevel = lv;
        //跳转
        SceneManager.LoadScene("PlayScene");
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

/*
 * Handles a won level. WinPanelShow swaps the balloon sprite, clears the play field, records the
 * highest level reached and loads the next level in place. LingQu and ShuangbeiLinQu1 instead
 * advance the level, pay coins and reload the active scene.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;
public class UiWinPanel : MonoBehaviour
{
    /// <summary>
    /// Base coin reward. LingQu pays it as is (2 by default), and ShuangbeiLinQu1 pays ten times it
    /// (20 by default).
    /// </summary>
    public int jinbiDan = 2;

    // 领取
    //双倍领取
    //得分结算
    public Text jinbiLinQu;
    public Text jinbiShuangBeiLinQu;
    public Text deFenJieSuan;
    //星星
    public GameObject xingxing_0;
    public GameObject xingxing_1;
    public GameObject xingxing_2;

    //获得的等级的最大值
    public int lvmax;

    public int lv;

    public bool isDaoGu = true;

    //倒钩图片
    public Image daogu;
    public Sprite img_daogu;
    //阴阳鸡图片
    public Sprite img_yingyangji;



    
    private void Awake()
    {
       
    }

    void Start()
    {

    }





    //清除物体
    public void QingChuZiWuTi()
    {


        // Destroy is deferred to the end of the frame, so childCount stays fixed during each loop
        // and every child of the first two GameField children is removed.
        for (int i = 0; i < PlayManager.playManager.GameField.GetChild(0).childCount; i++)
        {
            Destroy(PlayManager.playManager.GameField.GetChild(0).GetChild(i).gameObject);
        }
        for (int i = 0; i < PlayManager.playManager.GameField.GetChild(1).childCount; i++)
        {
            Destroy(PlayManager.playManager.GameField.GetChild(1).GetChild(i).gameObject);
        }



    }


    public void WinPanelShow()
    {
        // Alternates on each call. When true, it switches to the yingyangji sprite and calls
        // UiChengZhangBuffShow_HuiDiao; when false, it restores daogu and calls
        // YangyangjiHuidiao_HuiDiao.
        if (isDaoGu)
        {
            GameManager.gameManager.balloon_Sprite = GameManager.gameManager.yingyangji_Sprite;
            daogu.sprite = img_yingyangji;
            UIManager.uIManager.UiChengZhangBuffShow_HuiDiao();
            isDaoGu = !isDaoGu;

        }
        else
        {
            GameManager.gameManager.balloon_Sprite = GameManager.gameManager.daogu_Sprite;
            daogu.sprite = img_daogu;
            isDaoGu = !isDaoGu;
            UIManager.uIManager.YangyangjiHuidiao_HuiDiao();

        }
        //如果没有清除的话
        QingChuZiWuTi();
        PlayManager.playManager.isBuKeDianJi = true;
        BGM_Control.bGM_Control.WinBgm();
        // LvMax keeps the larger of the stored value and openLevel + 1. With openLevel 5, a stored
        // 3 becomes 6 and a stored 9 stays 9.
        if (PlayerPrefs.HasKey("LvMax"))
        {
            lvmax = PlayerPrefs.GetInt("LvMax");
            if (lvmax <= GameManager.gameManager.openLevel + 1)
            {
                lvmax = GameManager.gameManager.openLevel + 1;

            }
        }
        else
        {
            lvmax = GameManager.gameManager.openLevel + 1;
        }
        PlayerPrefs.SetInt("LvMax", lvmax);
        PlayerPrefs.Save();
        // Below 40 the level advances by one. From 40 on, a random level from 10 to 29 is chosen,
        // because Random.Range on ints excludes its upper bound.
        if (GameManager.gameManager.openLevel < 40)
        {
            GameManager.gameManager.openLevel = GameManager.gameManager.openLevel + 1;
        }
        else
        {
            int suiji = Random.Range(10, 30);
            GameManager.gameManager.openLevel = suiji;
        }



        // Loads and initialises the new level in the current scene, then resumes play with clicks
        // enabled and the score reset to 0.
        GameManager.gameManager.LoadLevel();

        PlayManager.playManager.InitLevel();
        GameManager.gameManager.gameState = GameManager.GameState.gameing;
        PlayManager.playManager.isBuKeDianJi = false;
        PlayManager.playManager.DeFen = 0;
        UIManager.uIManager.page_Head.JindutiaoShuaXin();
    }

    //领取
    public void LingQu()
    {

        BGM_Control.bGM_Control.UIBGM();


        // Below maxLv the level advances by one. Otherwise a random level from 1 to maxLv - 1
        // replaces it.
        if (GameManager.gameManager.openLevel < PlayManager.playManager.maxLv)
        {
            GameManager.gameManager.openLevel += 1;

        }
        else
        {
            int suiji = Random.Range(1, PlayManager.playManager.maxLv);
            GameManager.gameManager.openLevel = suiji;

        }
        // The level and coins are updated before the panel closes and the scene reloads.
        UIManager.uIManager.AddJinBi(jinbiDan);
       
        WinPanelNotShow();
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);

    }

    //双倍领取
    public void ShuangbeiLinQu1()
    {
        BGM_Control.bGM_Control.UIBGM();
        

        if (GameManager.gameManager.openLevel < PlayManager.playManager.maxLv)
        {
            GameManager.gameManager.openLevel += 1;

        }
        else
        {
            int suiji = Random.Range(1, PlayManager.playManager.maxLv);
            GameManager.gameManager.openLevel = suiji;
        }

        
        UIManager.uIManager.AddJinBi(jinbiDan * 10);

       
        WinPanelNotShow();
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }


    public void ShuangbeiLinQu()
    {

    }

    //胜利界面的关闭
    public void WinPanelNotShow()
    {
        this.gameObject.SetActive(false);
    }


    void Update()
    {

    }


}

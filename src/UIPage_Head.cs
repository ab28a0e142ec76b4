/*
 * Drives a game screen's top bar: it writes numbers from the shared singletons
 * GameManager.gameManager, PlayManager.playManager and PlayerInfoData.playerInfoData into Text
 * fields, sprite slots and a progress Slider. Start fills the level text and the slider, and other
 * code calls the refresh methods when values change. Each Show/NoShow pair turns a background
 * object on or off together with its Text's GameObject. The two target slots, xiaochuyanse1 and
 * xiaochuyanse2, are shared by Ingredients targets and CollectItems targets. Whether one slot or
 * both are used is decided by the length of a GameManager array, while the sprites and counts are
 * read from PlayManager's arrays.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class UIPage_Head : MonoBehaviour
{
    /// <summary>
    /// 步数背景框
    /// </summary>
    public GameObject buShuTag;
    /// <summary>
    /// 得分背景框
    /// </summary>
    public GameObject DeFen;
    /// <summary>
    /// 泡泡数背景框
    /// </summary>
    public GameObject paoPaoShu;
    /// <summary>
    /// 气球数背景框
    /// </summary>
    public GameObject qiqiu;
    /// <summary>
    /// 消除颜色背景框1
    /// </summary>
    public GameObject xiaochuyanse1;
    /// <summary>
    /// 消除颜色背景框2
    /// </summary>
    public GameObject xiaochuyanse2;
    /// <summary>
    /// 步数数值
    /// </summary>
    public Text txt_BuShu;
    /// <summary>
    /// 得分数值
    /// </summary>
    public Text txt_DeFen;
    /// <summary>
    /// 泡泡数值
    /// </summary>
    public Text txt_PaoPaoShu;
    /// <summary>
    /// 气球数值
    /// </summary>
    public Text txt_Qiqiu;
    /// <summary>
    /// 消除颜色数值1
    /// </summary>
    public Text txt_Xiaochuyanse1;
    /// <summary>
    /// 消除颜色数值2
    /// </summary>
    public Text txt_Xiaochuyanse2;
    /// <summary>
    /// 第几关数值
    /// </summary>
    public Text txt_Lv;
    /// <summary>
    /// 进度条
    /// </summary>
    public Slider slider_jindutiaoXingxing;
    /// <summary>
    /// 进度条评分数值
    /// </summary>
    public Text slider_txt;
    /// <summary>
    /// 进度条星星空0
    /// </summary>
    public GameObject xingxingkong_0;
    /// <summary>
    /// 进度条星星空1
    /// </summary>
    public GameObject xingxingkong_1;
    /// <summary>
    /// 进度条星星空2
    /// </summary>
    public GameObject xingxingkong_2;
    /// <summary>
    /// 进度条泡泡
    /// </summary>
    public GameObject paopao;
    // Start is called before the first frame update
    void Start()
    {
        // Both calls read the singletons directly, so GameManager, PlayManager and PlayerInfoData
        // must be set up before this component's Start runs.
        LvShuaXin();
        JindutiaoShuaXin();
    }
    /// <summary>
    /// 进度条刷新
    /// </summary>
    public void JindutiaoShuaXin()
    {
        // The slider's full value is game_point times openLevel for levels below 10 and game_point
        // times 10 from level 10 on. For example, with game_point 1000, level 3 gives a maximum of
        // 3000 and level 12 gives 10000.
        if (GameManager.gameManager.openLevel < 10)
        {
            // The float casts make this a real division. With integers, any score below the
            // maximum would give 0. With DeFen 1500 and a maximum of 3000 the value is 0.5, which
            // the Slider then clamps to its own min and max.
            slider_jindutiaoXingxing.value = (float)PlayManager.playManager.DeFen / (float)(PlayerInfoData.playerInfoData.game_point * GameManager.gameManager.openLevel);
            // The text is the score, the letter c, then the maximum, for example "1500c3000".
            slider_txt.text = $"{PlayManager.playManager.DeFen}c{PlayerInfoData.playerInfoData.game_point * GameManager.gameManager.openLevel}";
        }
        else
        {
            slider_jindutiaoXingxing.value = (float)PlayManager.playManager.DeFen / (float)(PlayerInfoData.playerInfoData.game_point * 10);
            slider_txt.text = $"{PlayManager.playManager.DeFen}c{PlayerInfoData.playerInfoData.game_point * 10}";
        }
    }
    /// <summary>
    /// 切换属性柴火颜色
    /// </summary>
    public void ChaiLiaoChangeSprite(Ingredients collectItems, GameObject xiaochuyanse1)
    {
        // Only these two Ingredients values have a sprite. Any other value leaves the Image's
        // current sprite as it is. The parameter hides the field of the same name, so the object
        // passed in is changed. That object needs an Image component.
        if (collectItems == Ingredients.qiaokeli)
            xiaochuyanse1.GetComponent<Image>().sprite = GameManager.gameManager.qiaokeli_Sprite;
        if (collectItems == Ingredients.zhuanshi)
            xiaochuyanse1.GetComponent<Image>().sprite = GameManager.gameManager.Zhuanshi_Sprite;
    }
    /// <summary>
    /// 改变指定颜色Sprite切换
    /// </summary>
    public void ItemChangeSprite(CollectItems collectItems, GameObject xiaochuyanse1)
    {
        // Item1 to Item6 map to items[0] to items[5], and each uses the first sprite of that
        // entry's ItemLevel. Any other value leaves the sprite unchanged.
        if (collectItems == CollectItems.Item1)
        {
            xiaochuyanse1.GetComponent<Image>().sprite = GameManager.gameManager.items[0].ItemLevel[0];
        }
        else if (collectItems == CollectItems.Item2)
        {
            xiaochuyanse1.GetComponent<Image>().sprite = GameManager.gameManager.items[1].ItemLevel[0];
        }
        else if (collectItems == CollectItems.Item3)
        {
            xiaochuyanse1.GetComponent<Image>().sprite = GameManager.gameManager.items[2].ItemLevel[0];
        }
        else if (collectItems == CollectItems.Item4)
        {
            xiaochuyanse1.GetComponent<Image>().sprite = GameManager.gameManager.items[3].ItemLevel[0];
        }
        else if (collectItems == CollectItems.Item5)
        {
            xiaochuyanse1.GetComponent<Image>().sprite = GameManager.gameManager.items[4].ItemLevel[0];
        }
        else if (collectItems == CollectItems.Item6)
        {
            xiaochuyanse1.GetComponent<Image>().sprite = GameManager.gameManager.items[5].ItemLevel[0];
        }
    }
    /// <summary>
    /// 消除柴火显示
    /// </summary>
    public void XiaochuChaiLiaoShow()
    {
        // The slot count comes from GameManager's ingrTarget, but the sprites come from
        // PlayManager's ingrTarget, so that array needs at least as many entries. In the
        // single-slot branch, slot 2 and its text are left as they were.
        if (GameManager.gameManager.ingrTarget.Length > 1)
        {
            txt_Xiaochuyanse1.gameObject.SetActive(true);
            txt_Xiaochuyanse2.gameObject.SetActive(true);
            ChaiLiaoChangeSprite(PlayManager.playManager.ingrTarget[0], xiaochuyanse1);
            ChaiLiaoChangeSprite(PlayManager.playManager.ingrTarget[1], xiaochuyanse2);
            xiaochuyanse1.SetActive(true);
            xiaochuyanse2.SetActive(true);
        }
        else
        {
            ChaiLiaoChangeSprite(PlayManager.playManager.ingrTarget[0], xiaochuyanse1);
            txt_Xiaochuyanse1.gameObject.SetActive(true);
            xiaochuyanse1.SetActive(true);
        }
    }
    /// <summary>
    /// 消除柴火隐藏
    /// </summary>
    public void XiaochuChaiLiaoNoShow()
    {
        // Both slots are hidden when ingrTarget has more than one entry, as XiaochuChaiLiaoShow
        // showed both. Otherwise only slot 1 and its text are hidden.
        if (GameManager.gameManager.ingrTarget.Length > 1)
        {
            txt_Xiaochuyanse1.gameObject.SetActive(false);
            txt_Xiaochuyanse2.gameObject.SetActive(false);
            xiaochuyanse1.SetActive(false);
            xiaochuyanse2.SetActive(false);
        }
        else
        {
            txt_Xiaochuyanse1.gameObject.SetActive(false);
            xiaochuyanse1.SetActive(false);
        }
    }
    /// <summary>
    /// 消除指定颜色显示
    /// </summary>
    public void XiaochuzhidingyanseShow()
    {
        // Same pattern as XiaochuChaiLiaoShow, but for CollectItems targets. Here the length of
        // GameManager's collectItems picks one slot or two, and PlayManager's collectItems
        // supplies the sprites.
        if (GameManager.gameManager.collectItems.Length > 1)
        {
            txt_Xiaochuyanse1.gameObject.SetActive(true);
            txt_Xiaochuyanse2.gameObject.SetActive(true);
            ItemChangeSprite(PlayManager.playManager.collectItems[0], xiaochuyanse1);
            ItemChangeSprite(PlayManager.playManager.collectItems[1], xiaochuyanse2);
            xiaochuyanse1.SetActive(true);
            xiaochuyanse2.SetActive(true);
        }
        else
        {
            ItemChangeSprite(PlayManager.playManager.collectItems[0], xiaochuyanse1);
            txt_Xiaochuyanse1.gameObject.SetActive(true);
            xiaochuyanse1.SetActive(true);
        }
    }
    /// <summary>
    /// 消除指定颜色隐藏
    /// </summary>
    public void XiaochuzhidingyanseNoShow()
    {
        // Mirrors XiaochuzhidingyanseShow. It tests the same array, so the same slots are hidden
        // that were shown.
        if (GameManager.gameManager.collectItems.Length > 1)
        {
            txt_Xiaochuyanse1.gameObject.SetActive(false);
            txt_Xiaochuyanse2.gameObject.SetActive(false);
            xiaochuyanse1.SetActive(false);
            xiaochuyanse2.SetActive(false);
        }
        else
        {
            txt_Xiaochuyanse1.gameObject.SetActive(false);
            xiaochuyanse1.SetActive(false);
        }
    }
    /// <summary>
    /// 气球显示
    /// </summary>
    public void QiQiuShow()
    {
        // The background and its number are switched on together. QiQiuShuaXin writes the number
        // separately.
        qiqiu.SetActive(true);
        txt_Qiqiu.gameObject.SetActive(true);
    }
    /// <summary>
    /// 气球隐藏
    /// </summary>
    public void QiQiuNoShow()
    {
        qiqiu.SetActive(false);
        txt_Qiqiu.gameObject.SetActive(false);
    }
    /// <summary>
    /// 步数显示
    /// </summary>
    public void BuShuShow()
    {
        buShuTag.SetActive(true);
        txt_BuShu.gameObject.SetActive(true);
    }
    /// <summary>
    /// 步数隐藏
    /// </summary>
    public void BuShuNoShow()
    {
        buShuTag.SetActive(false);
        txt_BuShu.gameObject.SetActive(false);
    }
    /// <summary>
    /// 得分显示
    /// </summary>
    public void DeFenShow()
    {

    }
    /// <summary>
    /// 得分隐藏
    /// </summary>
    public void DeFenNoShow()
    {
        DeFen.SetActive(false);
        txt_DeFen.gameObject.SetActive(false);
    }
    /// <summary>
    /// 泡泡数显示
    /// </summary>
    public void PaoPaoShuShow()
    {
        paoPaoShu.SetActive(true);
        txt_PaoPaoShu.gameObject.SetActive(true);
    }
    /// <summary>
    /// 泡泡数隐藏
    /// </summary>
    public void PaoPaoShuNoShow()
    {
        paoPaoShu.SetActive(false);
        txt_PaoPaoShu.gameObject.SetActive(false);
    }
    /// <summary>
    /// 泡泡数刷新
    /// </summary>
    public void PaoPaoShuShuaXin()
    {
        // The remaining count is BubbleCount minus destroy_BubbleCount. For example, 40 - 15 shows
        // "25". The result is not clamped, so it shows whatever difference the two counters give.
        int tmp = PlayManager.playManager.BubbleCount - PlayManager.playManager.destroy_BubbleCount;
        txt_PaoPaoShu.text = $"{tmp}";
    }
    /// <summary>
    /// 步数刷新
    /// </summary>
    public void BuShuShuaXin()
    {
        // limitNumber is shown as it stands, with no subtraction.
        txt_BuShu.text = $"{PlayManager.playManager.limitNumber}";
    }
    /// <summary>
    /// 得分刷新
    /// </summary>
    public void DeFenShuaXin()
    {
        // The score is shown only through the slider text, so this refreshes the slider and
        // txt_DeFen is not written.
        JindutiaoShuaXin();
    }
    /// <summary>
    /// 气球数刷新
    /// </summary>
    public void QiQiuShuaXin()
    {
        // Same subtraction as the bubble count: BalloonCount minus destroy_BalloonCount. For
        // example, 10 - 4 shows "6".
        txt_Qiqiu.text = $"{PlayManager.playManager.BalloonCount - PlayManager.playManager.destroy_BalloonCount}";
    }
    /// <summary>
    /// 指定颜色刷新
    /// </summary>
    public void ZhidingYanseShuaXin()
    {
        // The length of GameManager's collectItems decides whether one slot's text or both are
        // written. The numbers come from PlayManager's ingrCountTarget, and that array needs two
        // entries in the first branch.
        if (GameManager.gameManager.collectItems.Length > 1)
        {
            txt_Xiaochuyanse1.text = $"{PlayManager.playManager.ingrCountTarget[0]}";
            txt_Xiaochuyanse2.text = $"{PlayManager.playManager.ingrCountTarget[1]}";
        }
        else
        {
            txt_Xiaochuyanse1.text = $"{PlayManager.playManager.ingrCountTarget[0]}";
        }
    }
    /// <summary>
    /// 关卡数刷新
    /// </summary>
    public void LvShuaXin()
    {
        // Shows openLevel itself, not the value capped at 10 that JindutiaoShuaXin uses for the
        // slider's maximum.
        txt_Lv.text = $"{GameManager.gameManager.openLevel}";
    }
    // Update is called once per frame
    void Update()
    {

    }
}

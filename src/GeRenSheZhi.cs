/*
 * Personal settings panel: Start caches PlayerInfoData and calls GeRenSheZhiShuaXin, which fills
 * in the name, the ID and the avatar and shows on/off sprites from PlayerPrefs. The two toggle
 * methods flip the matching UIManager flag, save it to PlayerPrefs, tell BGM_Control, and swap the
 * sprite. The player's own avatar sprite is kept in selfIcon after its first successful load.
 */
using UnityEngine;
using UnityEngine.UI;



public class GeRenSheZhi : MonoBehaviour {

    public Text userID;
    public Text userName;


    public string str_userID;
    public string str_userName;
    public Image yinyue;
    public int isyinyue;
    public Image yinxiao;
    public int isyinxiao;

    public Sprite kai;
    public Sprite guan;
    public Image touxiang;

    public PlayerInfoData pid;
    private Sprite selfIcon;

    public GameObject tishijiemian;
    /// <summary>
    /// Silently does nothing for a null image or an empty URL. Only the player's own head URL is
    /// cached, so a second refresh with the same URL reuses selfIcon without a new request.
    /// </summary>
    public void SetPlayerIcon(Image imgIcon, string url)
    {
        if (imgIcon == null)
        {
            return;
        }
        if (string.IsNullOrEmpty(url))
        {
            return;
        }
        bool cache = url == PlayerInfoData.playerInfoData.head;
        if (cache && selfIcon != null)
        {
            imgIcon.sprite = selfIcon;
            return;
        }
        StartCoroutine(LoadIcon(imgIcon, url, cache));
    }

    private System.Collections.IEnumerator LoadIcon(Image imgIcon, string url, bool cache)
    {
        WWW www = new WWW(url);
        yield return new WaitUntil(() => www.isDone);
        // On an error the message is logged and the image keeps its current sprite.
        if (www.error == null)
        {
            Texture2D texture2d = www.texture;
            // A zero pivot puts the sprite's origin at its bottom-left corner.
            Sprite icon = Sprite.Create(texture2d, new Rect(0, 0, texture2d.width, texture2d.height), Vector2.zero);
            imgIcon.sprite = icon;
            if (cache)
            {
                selfIcon = icon;
            }
        }
        else
        {
            Debug.LogError(www.error);
        }
        www.Dispose();
    }





    public void GeRenSheZhiShuaXin() {
        str_userID = pid.Get_userID();
        str_userName = pid.Get_userName();
        userName.text = str_userName;
        userID.text = "ID:" + str_userID;
        SetPlayerIcon(touxiang, PlayerInfoData.playerInfoData.head);

        // Both keys default to 1, so a player with no saved value sees both switches on. isyinxiao
        // and isyinyue are set only here, and the toggles below do not update them.
        isyinxiao = PlayerPrefs.GetInt("pan_Set_Bool_YinXiao", 1);//返回改值，如果找不到则为默认值
        isyinyue = PlayerPrefs.GetInt("pan_Set_Bool_Shengyin", 1);//返回改值，如果找不到则为默认值
        if (isyinxiao == 1) {
            yinxiao.sprite = kai;
        }
        else
        {
            yinxiao.sprite = guan;
        }
        if (isyinyue == 1)
        {
            yinyue.sprite = kai;
        }
        else
        {
            yinyue.sprite = guan;
        }
    }
    
    

 
    /// <summary>
    /// Reads the current state from UIManager rather than from PlayerPrefs, and in both branches
    /// writes the new value before calling PlayBgm.
    /// </summary>
    public void SheZhiShengYin() {
        if (UIManager.uIManager.pan_Set_Bool_Shengyin == 1)
        {
            UIManager.uIManager.pan_Set_Bool_Shengyin = 0;
            PlayerPrefs.SetInt("pan_Set_Bool_Shengyin", 0);
            PlayerPrefs.Save();
            BGM_Control.bGM_Control.PlayBgm();


            yinyue.sprite = guan;
        }
        else {
            UIManager.uIManager.pan_Set_Bool_Shengyin = 1;
            PlayerPrefs.SetInt("pan_Set_Bool_Shengyin", 1);
            PlayerPrefs.Save();
            BGM_Control.bGM_Control.PlayBgm();
            yinyue.sprite = kai;
        }
    }

    
    /// <summary>
    /// Turning off calls YinXiaoGuan and turning on calls UIBGM; in both cases the flag is saved
    /// first.
    /// </summary>
    public void SheZhiYinXiao()
    {
        if (UIManager.uIManager.pan_Set_Bool_YinXiao == 1)
        {
            UIManager.uIManager.pan_Set_Bool_YinXiao = 0;
            PlayerPrefs.SetInt("pan_Set_Bool_YinXiao", 0);
            PlayerPrefs.Save();
            BGM_Control.bGM_Control.YinXiaoGuan();




            yinxiao.sprite = guan;
        }
        else
        {
            UIManager.uIManager.pan_Set_Bool_YinXiao = 1;
            PlayerPrefs.SetInt("pan_Set_Bool_YinXiao", 1);
            PlayerPrefs.Save();
            BGM_Control.bGM_Control.UIBGM();
            yinxiao.sprite = kai;
        }
    }

    /// <summary>
    /// The logout coroutine runs on HuoDuanJieKou's own instance, not on this panel.
    /// </summary>
    public void LogOut() {
        HuoDuanJieKou.huoDuanJieKou.StartCoroutine(HuoDuanJieKou.huoDuanJieKou.LogOut());
    }

    public void TiShiJieMianShow()
    {
        tishijiemian.SetActive(true);
    }
    public void TiShiJieMianNoShow()
    {
        tishijiemian.SetActive(false);
    }





    // Use this for initialization
    void Start () {
        pid = PlayerInfoData.playerInfoData;
        GeRenSheZhiShuaXin();
	}
	
	// Update is called once per frame
	void Update () {
		
	}

}

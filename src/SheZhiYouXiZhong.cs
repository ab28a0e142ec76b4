/*
 * Drives an in-game settings window with switches for sound and effects, plus restart and
 * return-to-home actions. The on/off state lives in UIManager.uIManager.pan_Set_Bool_Shengyin and
 * pan_Set_Bool_YinXiao and is mirrored to PlayerPrefs keys of the same names, which
 * Square.Bgmbofang reads back for effect playback. Each toggle flips its flag, saves it, calls
 * BGM_Control and swaps the switch image. ShuaXin redraws both images from the flags.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SheZhiYouXiZhong : MonoBehaviour
{
    /// <summary>
    /// 设置界面
    /// </summary>
    public GameObject shezhi;
    /// <summary>
    /// 开关显示
    /// </summary>
    public Sprite kai, guan;
    /// <summary>
    /// 声音显示
    /// </summary>
    public Image spriteShengYin;
    /// <summary>
    /// 音效显示
    /// </summary>
    public Image spriteYinXiao;

    /// <summary>
    /// 关闭设置窗口
    /// </summary>
    public void GuanBiChuangKou()
    {
        BGM_Control.bGM_Control.UIBGM();
        // Sets PlayManager.playManager.isBuKeDianJi back to false before the window hides;
        // UIGameOverPanel sets the same flag to true when it opens.
        PlayManager.playManager.isBuKeDianJi = false;
        shezhi.SetActive(false);
    }

    /// <summary>
    /// 刷新画面
    /// </summary>
    public void ShuaXin()
    {
        // Only 0 shows the off sprite; any other stored value, not just 1, shows on.
        if (UIManager.uIManager.pan_Set_Bool_Shengyin == 0) {
            spriteShengYin.sprite = guan;
        } else {
            spriteShengYin.sprite = kai;
        }

        if (UIManager.uIManager.pan_Set_Bool_YinXiao == 0) {
            spriteYinXiao.sprite = guan;
        } else {
            spriteYinXiao.sprite = kai;
        }
    }

    /// <summary>
    /// 设置声音
    /// </summary>
    public void SheZhiShengYin()
    {
        // Only exactly 1 counts as on here, so a flag holding any other value is switched to 1 and
        // saved.
        if (UIManager.uIManager.pan_Set_Bool_Shengyin == 1) {
            UIManager.uIManager.pan_Set_Bool_Shengyin = 0;
            PlayerPrefs.SetInt("pan_Set_Bool_Shengyin", 0);
            PlayerPrefs.Save();

            BGM_Control.bGM_Control.PlayBgm();
            spriteShengYin.sprite = guan;
        } else {
            UIManager.uIManager.pan_Set_Bool_Shengyin = 1;
            PlayerPrefs.SetInt("pan_Set_Bool_Shengyin", 1);
            PlayerPrefs.Save();
            BGM_Control.bGM_Control.PlayBgm();
            spriteShengYin.sprite = kai;
        }
    }

    /// <summary>
    /// 设置音效
    /// </summary>
    public void SheZhiYinXiao()
    {
        if (UIManager.uIManager.pan_Set_Bool_YinXiao == 1) {
            UIManager.uIManager.pan_Set_Bool_YinXiao = 0;
            PlayerPrefs.SetInt("pan_Set_Bool_YinXiao", 0);
            PlayerPrefs.Save();
            BGM_Control.bGM_Control.YinXiaoGuan();
            spriteYinXiao.sprite = guan;
        } else {
            UIManager.uIManager.pan_Set_Bool_YinXiao = 1;
            PlayerPrefs.SetInt("pan_Set_Bool_YinXiao", 1);
            PlayerPrefs.Save();
            BGM_Control.bGM_Control.UIBGM();
            spriteYinXiao.sprite = kai;
        }
    }

    /// <summary>
    /// 重新开始
    /// </summary>
    public void ChongXin()
    {
        BGM_Control.bGM_Control.UIBGM();
        // Loads PlayScene by its fixed name, whatever scene is active, so the board starts fresh;
        // both scene loads in this class first call UIBGM.
        SceneManager.LoadScene("PlayScene");
    }
    /// <summary>
    /// 主页
    /// </summary>
    public void ZhuYe()
    {
        BGM_Control.bGM_Control.UIBGM();
        SceneManager.LoadScene("ZhuYe");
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

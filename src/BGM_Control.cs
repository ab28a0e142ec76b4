/*
 * Central audio controller reached through one static instance. Each play method puts its clip on
 * a dedicated AudioSource and starts it only when the matching saved setting equals 1; otherwise
 * it pauses that source. Background music goes through audioSource1 and is gated by the
 * pan_Set_Bool_Shengyin key. Effects are gated by pan_Set_Bool_YinXiao. Both keys default to 1
 * when nothing is saved.
 */
using UnityEngine;

public class BGM_Control : MonoBehaviour
{
    /// <summary>
    /// Set by the first instance to wake; any later copy destroys its whole GameObject, so only one
    /// controller survives.
    /// </summary>
    public static BGM_Control bGM_Control;
    public AudioSource audioSource;
    public AudioClip audioClip;
    public AudioClip fangxia;//方块消除音效   fangkuai_xiaochu

    public AudioSource zhaDanSource;
    public AudioClip huojian;//火箭
    public AudioClip zhaDan;//炸弹

    public AudioClip danSheXiao;//单色消除
    public AudioSource danSeSource;

    public AudioSource audioSource1;
    public AudioClip bgm;

    public AudioSource winSource;
    public AudioSource GameOverSource;
    public AudioClip winClip;
    public AudioClip GameOverClip;

    public AudioClip uiClip;
    public AudioSource uiSource;
    void Awake()
    {
        if (bGM_Control == null)
        {
            bGM_Control = this;
        }
        else
        {
            Destroy(this.gameObject);
        }
    }

    /// <summary>
    /// Pauses every effect source but leaves audioSource1 alone, so background music keeps playing.
    /// </summary>
    public void YinXiaoGuan()
    {
        audioSource.Pause();
        zhaDanSource.Pause();
        danSeSource.Pause();
        winSource.Pause();
        GameOverSource.Pause();
        uiSource.Pause();

    }
    void Start()
    {
      

        PlayBgm();
    }
    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// 消除音效
    /// </summary>
    public void playXiaochu()
    {
        

        // Unlike the other effect methods, this reads the flag from a UIManager field rather than
        // PlayerPrefs, so UIManager.uIManager must already exist; when the flag is off nothing is
        // paused.
        if(UIManager.uIManager.pan_Set_Bool_YinXiao==1)
        {
            audioSource.clip = audioClip;
            audioSource.Play();
        }

     
    }
    /// <summary>
    /// 火箭音效
    /// </summary>
    public void Huojian()
    {
    }
    /// <summary>
    /// 炸弹音效
    /// </summary>
    public void ZhaDan()
    {
    }
    /// <summary>
    /// 单色消除
    /// </summary>
    public void DanSeXiao()
    {
        if (PlayerPrefs.GetInt("pan_Set_Bool_YinXiao",1)==1)
        {
            danSeSource.clip = danSheXiao;
            danSeSource.Play();
        }
        else
        {
            danSeSource.Pause();
        }
    }
    /// <summary>
    /// 胜利
    /// </summary>
    public void WinBgm()
    {
        if (PlayerPrefs.GetInt("pan_Set_Bool_YinXiao", 1) == 1)
        {
            winSource.clip = winClip;
            winSource.Play();
        }

        else
        {
            winSource.Pause();
        }
    }
    /// <summary>
    /// 失败
    /// </summary>
    public void GameOverBgm()
    {
        if (PlayerPrefs.GetInt("pan_Set_Bool_YinXiao", 1) == 1)
        {
            GameOverSource.clip = GameOverClip;
            GameOverSource.Play();
        }

        else
        {
            GameOverSource.Pause();
        }
    }

    public void UIBGM()
    {
        if (PlayerPrefs.GetInt("pan_Set_Bool_YinXiao", 1) == 1)
        {
            uiSource.clip = uiClip;
            uiSource.Play();
        }

        else
        {
            uiSource.Pause();
        }
    }
    /// <summary>
    /// Called from Start, so music begins on load whenever the stored setting allows it.
    /// </summary>
    public void PlayBgm()
    {
        if (PlayerPrefs.GetInt("pan_Set_Bool_Shengyin", 1) == 1)
        {
            audioSource1.clip = bgm;
            audioSource1.Play();
        }

        else
        {
            audioSource1.Pause();
        }
    }

}

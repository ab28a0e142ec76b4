using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Game-over panel: blocks board input on show and offers continue, restart or return home.
/// </summary>
public class UIGameOverPanel : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    /// <summary>
    /// 显示面板
    /// </summary>
    public void GameOverPanelShow() {
        // Input is blocked first so the board cannot be played behind the panel.
        PlayManager.playManager.isBuKeDianJi = true;
        BGM_Control.bGM_Control.GameOverBgm();
        gameObject.SetActive(true);
    }

    /// <summary>
    /// 增加5不
    /// </summary>
    public void Add5Bu() {
        

    }

    /// <summary>
    /// 增加5步 还原消除步数
    /// </summary>
    public void Add5Bu1() {
        BGM_Control.bGM_Control.UIBGM();
        // Sets the remaining moves to exactly 5 rather than adding to them, then refreshes the
        // move display.
        PlayManager.playManager.limitNumber = 5; //5步
        UIManager.uIManager.page_Head.BuShuShuaXin();   //刷新ui面板 步数

        // The state goes back to playing before the panel closes, so play resumes with the new
        // moves.
        GameManager.gameManager.gameState = GameManager.GameState.gameing; //游戏状态为游戏

        GameOverPanelNotShow();
    }

    /// <summary>
    /// 加载主页
    /// </summary>
    public void LoadZhuYe() {
        BGM_Control.bGM_Control.UIBGM();
        SceneManager.LoadScene("ZhuYe");
    }

    /// <summary>
    /// 重新开始
    /// </summary>
    public void ReStartGame() {
        BGM_Control.bGM_Control.UIBGM();
        // Reloads whichever scene is active, so restarting works from any level scene.
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
    /// <summary>
    /// 消失面板
    /// </summary>
    public void GameOverPanelNotShow()
    {
        //关闭公布到 游戏管理对象上
        PlayManager.playManager.BuKeDianJi();
        gameObject.SetActive(false);

    }

    // Update is called once per frame
    void Update()
    {
        
    }
}

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ZhuYe : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        UIManager.uIManager.txt_jinbi.text = PlayerPrefs.GetInt("jinBi", 0) + "";
    }
    public void GameStart()
    {
        // Switch the music before the scene load replaces this scene.
        BGM_Control.bGM_Control.UIBGM();
        // A first play has no saved value and starts at level 1. Larger saved values are capped,
        // so 57 opens 40.
        GameManager.gameManager.openLevel= Mathf.Clamp(PlayerPrefs.GetInt("LvMax", 1), 1, 40);
        SceneManager.LoadScene("PlayScene");
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}

/*
 * Rotates broadcast lines through two text fields. isxinren picks newer_gift_broadcast or
 * withdraw_User_Broadcast. Text1 walks cursor i and Text2 walks cursor j in steps of two, wrapping
 * back to index 0 or 1 at the end. Start shows the first pair and hides the object when
 * config_status is 3, though both texts are still filled.
 */
using UnityEngine;
using UnityEngine.UI;


public class lunbo : MonoBehaviour
{
    public Text text1;
    public Text text2;
    public int i;
    public int j;
    public PlayerInfoData playerInfoData;

    public bool isxinren;
    // Use this for initialization
    void Start()
    {
        playerInfoData = PlayerInfoData.playerInfoData;
        // Each cursor steps by 2 before it draws, so starting one step back shows entries 0 and 1 first.
        i = -2;
        j = -1;
        if (playerInfoData.config_status==3)
        {
            gameObject.SetActive(false);
        }
        Text1();
        Text2();
    }
    public void Text1()
    {
        if (isxinren)
        {
            // An empty list blanks the text; a single entry is shown as is and the cursor does not
            // move.
            if (playerInfoData.newer_gift_broadcast.Count < 1)
            {
                text1.text = "";
            }
            else if (playerInfoData.newer_gift_broadcast.Count == 1)
            {
                text1.text = playerInfoData.newer_gift_broadcast[0];
            }
            else if (i + 2 <= playerInfoData.newer_gift_broadcast.Count - 1)
            {
                i = i + 2;
                text1.text = playerInfoData.newer_gift_broadcast[i];
            }
            else if (i == playerInfoData.newer_gift_broadcast.Count - 1)
            {
                i = 1;
                text1.text = playerInfoData.newer_gift_broadcast[1];
            }
            else
            {
                i = 0;
                text1.text = playerInfoData.newer_gift_broadcast[0];
            }
        }
        else
        {
            // The withdraw list follows the same cursor rules as the newer-gift list above.
            if (playerInfoData.withdraw_User_Broadcast.Count < 1)
            {
                text1.text = "";
            }
            else if (playerInfoData.withdraw_User_Broadcast.Count == 1)
            {
                text1.text = playerInfoData.withdraw_User_Broadcast[0];
            }
            else if (i + 2 <= playerInfoData.withdraw_User_Broadcast.Count - 1)
            {
                i = i + 2;
                text1.text = playerInfoData.withdraw_User_Broadcast[i];
            }
            else if (i == playerInfoData.withdraw_User_Broadcast.Count - 1)
            {
                i = 1;
                text1.text = playerInfoData.withdraw_User_Broadcast[1];
            }
            else
            {
                i = 0;
                text1.text = playerInfoData.withdraw_User_Broadcast[0];
            }
        }
        
    }
    public void Text2()
    {
        if (isxinren)
        {
            if (playerInfoData.newer_gift_broadcast.Count< 1)
            {
                text2.text = "";
            }
            else if (playerInfoData.newer_gift_broadcast.Count == 1)
            {
                text2.text = playerInfoData.newer_gift_broadcast[0];
            }
            else if (j + 2 <= playerInfoData.newer_gift_broadcast.Count-1)
            {
                j = j + 2;
                text2.text = playerInfoData.newer_gift_broadcast[j];
            }
            else if (j == playerInfoData.newer_gift_broadcast.Count-1)
            {
                j = 1;
                text2.text = playerInfoData.newer_gift_broadcast[1];
            }
            else
            {
                j = 0;
                text2.text = playerInfoData.newer_gift_broadcast[0];
            }
        }
        else
        {
            if (playerInfoData.withdraw_User_Broadcast.Count < 1)
            {
                text2.text = "";
            }
            else if (playerInfoData.withdraw_User_Broadcast.Count == 1)
            {
                text2.text = playerInfoData.withdraw_User_Broadcast[0];
            }
            else if (j + 2 <= playerInfoData.withdraw_User_Broadcast.Count - 1)
            {
                j = j + 2;
                text2.text = playerInfoData.withdraw_User_Broadcast[j];
            }
            else if (j == playerInfoData.withdraw_User_Broadcast.Count - 1)
            {
                j = 1;
                text2.text = playerInfoData.withdraw_User_Broadcast[1];
            }
            else
            {
                j = 0;
                text2.text = playerInfoData.withdraw_User_Broadcast[0];
            }
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}

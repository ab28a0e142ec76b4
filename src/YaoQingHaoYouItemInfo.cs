/*
 * Drives one friend slot in the invite list. An empty slot shows only the invite button; a filled
 * slot shows name and avatar, plus the tixiango marker unless istixian is set. Avatars load by URL
 * in a coroutine, and the player's own head image is cached per component.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class YaoQingHaoYouItemInfo : MonoBehaviour
{
    public bool istixian;
    public Image touxiang;
    //头像
    public string head_LuJing;
    public GameObject tixiango;
    public GameObject dianjiyaoqing;
    public Text text_money;
    public Text haoyou_name;
    public bool isnull = true;
    private Sprite selfIcon;
    public void DianJiShiJian()
    {
        // Only empty slots react to a click, by opening the share panel.
        if (isnull)
        {
            UIManager.uIManager.FengXiangJieMianShow();
        }
    }

    void Start()
    {
        // Start renders whatever fields were set beforehand; later changes need another Init call.
        Init();
    }

    public void Init()
    {
        if (isnull)
        {
            dianjiyaoqing.SetActive(true);
            haoyou_name.gameObject.SetActive(false);
            touxiang.gameObject.SetActive(false);
            tixiango.SetActive(false);
        }
        else
        {
            haoyou_name.gameObject.SetActive(true);
            touxiang.gameObject.SetActive(true);
            dianjiyaoqing.SetActive(false);
            if (istixian)
            {
                tixiango.SetActive(false);
            }
            else
            {
                tixiango.SetActive(true);
            }
            SetPlayerIcon(touxiang, head_LuJing);
        }
    }

    public void SetPlayerIcon(Image imgIcon, string url)
    {
        if (imgIcon == null)
            return;

        if (string.IsNullOrEmpty(url))
        {
            return;
        }

        // Only the player's own head URL is cached; any other URL downloads again on every call.
        bool cache = (url == PlayerInfoData.playerInfoData.head);
        if (cache && selfIcon != null)
        {
            imgIcon.sprite = selfIcon;
            return;
        }

        StartCoroutine(LoadIcon(imgIcon, url, cache));
    }

    private IEnumerator LoadIcon(Image imgIcon, string url, bool cache)
    {
        WWW www = new WWW(url);
        yield return new WaitUntil(() => {
            return www.isDone;
        });
        if (www.error == null)
        {
            Texture2D a = www.texture;
            // A pivot of Vector2.zero puts the sprite origin at its bottom-left corner; on error
            // the image keeps its old sprite.
            Sprite b = Sprite.Create(a, new Rect(0, 0, a.width, a.height), Vector2.zero);
            imgIcon.sprite = b;
            if (cache)
            {
                selfIcon = b;
            }
        }
        else
        {
            Debug.LogError(www.error);
        }
        www.Dispose();
    }

    // Update is called once per frame
    void Update()
    {

    }
}

/*
 * Fills this transform with level buttons: each call instantiates btnLVItem as a child, configures
 * its LvBtnItem and has it draw itself, and DestroyChild clears them all.
 */
using UnityEngine;
using UnityEngine.UI;

public class XuanGuan : MonoBehaviour
{
    public GameObject btnLVItem;
    
    public void ItemControlShow(int lv,int xxcount)
    {
        GameObject go = Instantiate(btnLVItem);
        go.transform.parent = transform;
        // Scale is reset to 1 after reparenting, because assigning parent keeps the world scale.
        go.transform.localScale = new Vector3(1f, 1f, 1f);
        go.GetComponent<LvBtnItem>().lv = lv;
        go.GetComponent<LvBtnItem>().isBtnTrue = true;
        go.GetComponent<LvBtnItem>().xingxingCount = xxcount;
        go.GetComponent<LvBtnItem>().ItemShow();
    }
    public void ItemControlNoShow()
    {
        GameObject go = Instantiate(btnLVItem);
        go.transform.parent = transform;
        go.transform.localScale = new Vector3(1f, 1f, 1f);
        // The locked variant sets no level or star count before ItemShow.
        go.GetComponent<LvBtnItem>().isBtnTrue = false;
        go.GetComponent<LvBtnItem>().ItemShow();
    }
    public void DestroyChild()
    {
        // Destroy is deferred to the end of the frame, so childCount does not shrink during the
        // loop and every child is visited.
        for (int i = 0; i < transform.childCount; i++)
        {
            Destroy(transform.GetChild(i).gameObject);
        }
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

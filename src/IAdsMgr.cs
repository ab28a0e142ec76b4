using UnityEngine;

public class IAdsMgr : MonoBehaviour
{
    public WXdenglu wXdenglu;
    
    // Start is called before the first frame update
    void Start()
    {
        
    }

    /// <summary>
    /// 回调调这里
    /// </summary>
    public void WechatLoginCallback()
    {
        Debug.Log("信息回调获取对象");
        // wXdenglu.GetWxCode is called before HuoDuanJieKou.code is logged.
        wXdenglu.GetWxCode();
        Debug.Log("信息回调code"+HuoDuanJieKou.code);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}

using UnityEngine;
using UnityEngine.UI;

public class DaKaiLianJie : MonoBehaviour
{
    private UniWebView webView;

    public GameObject yuzhiti;

    public RectTransform rectTransform;

    public string url1;//协议1
    public string url2;//协议2


    public Text text;
    // 临时引用
    public GameObject linshi;
   
    public GameObject fuwuti;
    // Start is called before the first frame update
    void Start()
    {

    }
    /// <summary>
    /// Closes the agreement view; both null checks let it run even if nothing was opened.
    /// </summary>
    public void YinSiXieYiGuan()
    {
        if(fuwuti != null)
        {
            fuwuti.SetActive(false);
        }
        if (linshi !=null)
        {
            Destroy(linshi);
        }
    }
    /// <summary>
    /// fuwuti must be assigned, as it is used without a null check. Each call instantiates a new
    /// web view in place of the one still open, if any.
    /// </summary>
    public void YinSiXieYi()
    {
        fuwuti.SetActive(true);
        if (linshi != null)
        {
            Destroy(linshi);
        }
        GameObject view = Instantiate(yuzhiti);
        linshi = view;
        text.text = "隐私协议";
        // Placed beside rectTransform so the web view can size itself from that rect.
        view.transform.parent = rectTransform.transform.parent;
        webView = view.GetComponent<UniWebView>();
        webView.ReferenceRectTransform = rectTransform;
        webView.Load(url1, false, null);
        webView.Show();
    }
    public void YongHuXieYi()
    {
        fuwuti.SetActive(true);
        if (linshi != null)
        {
            Destroy(linshi);
        }
        GameObject view = Instantiate(yuzhiti);
        linshi = view;
        text.text = "用户协议";
        view.transform.parent = rectTransform.transform.parent;
        webView = view.GetComponent<UniWebView>();
        webView.ReferenceRectTransform = rectTransform;
        webView.Load(url2, false, null);
        webView.Show();
    }
    // Update is called once per frame
    void Update()
    {
        // Escape maps to the Android back button, which closes the open agreement.
        if (Application.platform == RuntimePlatform.Android)
        {
            if(Input.GetKeyDown(KeyCode.Escape))
            {
                YinSiXieYiGuan();
            }
        }
        
    }
}

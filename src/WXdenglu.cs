/*
 * Drives the Android login scene: a first-run guide, a version check through HuoDuanJieKou, WeChat
 * login through native methods on the Unity activity, ID verification, APK self-update download
 * and the loading bar into PlayScene. Start, or ZhiYinNoShow once the guide is dismissed,
 * initialises the native side and starts GetAppVersion with GetPermission as its callback.
 * GetPermission auto-logs in through WechatMandate when the zhidongdenglu preference is set.
 * WechatMandate needs WeChat installed and isYongHuXieYi true before it calls WechatLogin;
 * GetWxCode then passes the native code and parent id to HuoDuanJieKou.DengLu. The static wXdenglu
 * field holds the first instance.
 */
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.Android;
using UnityEngine.UI;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;

public class WXdenglu : MonoBehaviour
{
    public static WXdenglu wXdenglu;
    public GameObject weianzhuangweixin;//未安装微信界面
    /// <summary>
    /// Walked in order by OnApplicationFocus, one request each time focus returns.
    /// </summary>
    private string[] READ_WRITE = new string[] { Permission.CoarseLocation,
                                        Permission.ExternalStorageWrite,
                                        Permission.ExternalStorageRead,
                                    };//申请读写权限
    public GameObject qiangzhigengxin_guan_btn;//强制更新关闭按钮
    public GameObject wangluobukeyong;//网络不可用界面
    public GameObject zhiyin;
    public GameObject cuowutishi;//错误提示界面
    public HuoDuanJieKou huoDuanJieKou;
    public bool isYongHuXieYi=false;//判断用户是否同意用户协议
    public AndroidJavaObject jo;
    public GameObject TiShiPanel;//提示面板
    public GameObject jiazai;
    public GameObject denglu;
    public Toggle toggle;
    /// <summary>
    /// LoadApp requests only the first two entries.
    /// </summary>
    private string[] READ_WRITE1 = new string[] { 
        Permission.ExternalStorageWrite,
                Permission.ExternalStorageRead,
                                        "android.permission.MOUNT_UNMOUNT_FILESYSTEMS",
                                    };//申请下载权限
    /// <summary>
    /// Progress units per second added to t in Update; t runs on a 0–100 scale.
    /// </summary>
    public float speed = 1;//倍速进度条
    /// <summary>
    /// cd is where the bar holds at 90 until is90 is set; cd2 is compared with t in the is90
    /// branch.
    /// </summary>
    public float cd, cd2;
    public float t = 0;
    public Image jindutiao;
    public bool iskaiguan = false;
    public bool is90 = false;
    public Text text;
    public GameObject shengFenZhengRenZheng;
    public GameObject weiChengNian;
    public InputField Name;
    public InputField shengFengHao;
    public GameObject qingshuruzhengque;
    public GameObject qingshaohou;
    public GameObject qiangZhiGengXin;
    public GameObject jindutiaoxiazaijiemian;
    public Image jindutiaoxiazai;
    public Text textxiazai;
    public string loadPath;
    public int xuhao = 0;
    public bool isShenqingquanxian = false;
    public bool isjiazai = false;
    public void WeiAnZhuangWeiXinShow()
    {
        weianzhuangweixin.SetActive(true);
    }
    public void Awake()
    {
        if (wXdenglu == null)
        {
            wXdenglu = this;
        }
        else
        {
            // A second instance destroys its own GameObject and leaves the registered one in
            // place.
            Destroy(this.gameObject);
        }
        // Shows the network-unavailable panel at once when no connection is reported.
        if (Application.internetReachability == NetworkReachability.NotReachable) 
        { WangLuoBuKeYongShow(); }
    }
    public void WangLuoBuKeYongShow()
    {
        wangluobukeyong.SetActive(true);
    }


    private void Start()
    {
        //登录初始化
        if (PlayerPrefs.GetInt("ZhiYin", 0) == 0)
        {
            zhiyin.SetActive(true);
        }
        else
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            Debug.Log("$$$$$$$$unity__________22");
            jo.Call("UMChuShiHua");
            zhiyin.SetActive(false);

            // Same native init and version check that ZhiYinNoShow performs after the guide.
            HuoDuanJieKou.gengxin_HuiDiao = new HuoDuanJieKou.HUIDIAO(GetPermission);
            HuoDuanJieKou.huoDuanJieKou.StartCoroutine(HuoDuanJieKou.huoDuanJieKou.GetAppVersion());
        }
    }
    public void QingShaoHouShow()
    {
        qingshaohou.SetActive(true);
    }
    public void QingShaoHouNoShow()
    {
        qingshaohou.SetActive(false);
    }
    public void ShenfengrenzhengHuiDiao()
    {
        QingShaoHouNoShow();
        HuoDuanJieKou.huoDuanJieKou.DengLuFangFa();
    }
    public void ShengfengrenzhengShiBaiHuiDiao()
    {
        // Failure path: a pooled error hint is parented to the form, the wait panel hides and the
        // form reappears for another try.
        var d1 = GameObjectPool.instance.GetPool(qingshuruzhengque, shengFenZhengRenZheng.transform.position);
        d1.transform.parent = shengFenZhengRenZheng.transform;
        QingShaoHouNoShow();
        ShengFengZhengRenZhengShow();
    }
    public void ShangChuangShengFenRenZheng()
    {
        try
        {
            // Only a locally valid ID number reaches the server; an invalid one just spawns the
            // hint under the still-open form.
            if (IdentityCardValidation.CheckIdCard(shengFengHao.text))
            {
                HuoDuanJieKou.huoDuanJieKou.Name = Name.text;
                HuoDuanJieKou.huoDuanJieKou.ShengFengZheng = shengFengHao.text;
                // Both callbacks are set before IdentifyCard starts: success goes to
                // ShenfengrenzhengHuiDiao, which logs in, and failure goes to
                // ShengfengrenzhengShiBaiHuiDiao.
                HuoDuanJieKou._HuiDiao = new HuoDuanJieKou.HUIDIAO(ShenfengrenzhengHuiDiao);
                HuoDuanJieKou.shibai_HuiDiao = new HuoDuanJieKou.HUIDIAO(ShengfengrenzhengShiBaiHuiDiao);
                HuoDuanJieKou.huoDuanJieKou.StartCoroutine(HuoDuanJieKou.huoDuanJieKou.IdentifyCard());
                // The form is hidden and the wait panel shown until one of the callbacks hides it
                // again.
                shengFenZhengRenZheng.SetActive(false);
                QingShaoHouShow();
            }
            else
            {
                var d1 = GameObjectPool.instance.GetPool(qingshuruzhengque, shengFenZhengRenZheng.transform.position);
                d1.transform.parent = shengFenZhengRenZheng.transform;
            }
        }
        catch (Exception e)
        {
            Debug.Log("Unity错误·：" + e);
        }
    }
    public void QiangZhiGengXinShow()
    {
        qiangZhiGengXin.SetActive(true);
    }
    public void QiangZhiGengXinNoShow()
    {
        qiangZhiGengXin.SetActive(false);
    }
    public void LoadApp()
    {
        // Requests one permission and returns, so LoadApp must be triggered again after each
        // grant; the download starts only on a call where both are already granted.
        if (!Permission.HasUserAuthorizedPermission(READ_WRITE1[0]))
        {
            Permission.RequestUserPermission(READ_WRITE1[0]);
            return;
        }
        else if (!Permission.HasUserAuthorizedPermission(READ_WRITE1[1]))
        {
            Permission.RequestUserPermission(READ_WRITE1[1]);
            return;
        }
        else {
           StartCoroutine(LoadFromServer(PlayerInfoData.playerInfoData.data_getAppVersion.down_url)); }
    }
    public void DownloadImage()
    {
    }
   
    IEnumerator LoadFromServer(string url)
    {
        if (!jindutiaoxiazaijiemian.activeSelf)
        {
            jindutiaoxiazaijiemian.SetActive(true);
        }
        
        // The request is polled each frame rather than awaited so the bar can show progress.
        UnityWebRequest request = UnityWebRequest.Get(url);
        request.SendWebRequest();
        while (!request.isDone)
        {
            jindutiaoxiazai.fillAmount = request.downloadProgress;
            // Percent with at most two decimals; progress 0.5 shows 50%.
            textxiazai.text = Math.Round(request.downloadProgress * 100f, 2) + "%";
            // Yielding a plain value waits one frame.
            yield return 1;
        }
        // The file is written and installed only when neither a network nor an HTTP error
        // occurred.
        if (!request.isNetworkError && !request.isHttpError && request.isDone)
        {
            byte[] bytes = request.downloadHandler.data;//读取下载的资源
            // The file name is the text after the last '/', e.g. a URL ending in /game.apk saves
            // as persistentDataPath/game.apk.
            string fileName = url.Substring(url.LastIndexOf('/') + 1);//从网址中读资源名
            FileInfo fileinfo = new FileInfo(Application.persistentDataPath + "/" + fileName);
            loadPath = Application.persistentDataPath + "/" + fileName;

            Stream stream = fileinfo.Create();
            stream.Write(bytes, 0, bytes.Length);
            stream.Flush();
            stream.Close();
            stream.Dispose();
            // loadPath keeps the saved file path, which is also handed to the native AnZhuangApk
            // install call.
            InstallNewApp(loadPath);//加载下载好的apk
        }
        request.Dispose();
    }
    public void InstallNewApp(string path)
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        Debug.Log("$$$$$$$$unity__________22");
        jo.Call("AnZhuangApk", path);
    }
    public void WeiChengNianRengZheng()
    {
        weiChengNian.SetActive(true);
    }
    public void WeiChengNianRengZhengNoShow()
    {
        weiChengNian.SetActive(false);
    }
    public void ShengFengZhengRenZhengShow()
    {
        shengFenZhengRenZheng.SetActive(true);
    }
    public void ShengFengZhengRenZhengTiaoGuo()
    {
        shengFenZhengRenZheng.SetActive(false);
        // Skipping verification logs in through the inspector-assigned huoDuanJieKou reference
        // rather than the static instance.
        huoDuanJieKou.DengLuFangFa();
    }
    private void OnApplicationFocus(bool focus)
    {
        // Each time the app regains focus, e.g. after a permission dialog closes, the next
        // permission is handled.
        if (focus)
        {
            if (isShenqingquanxian)
            {
                if (xuhao < READ_WRITE.Length - 1)
                {
                    // The increment comes before the check, so this walk requests index 1 onward,
                    // not index 0.
                    xuhao++;
                    if (!Permission.HasUserAuthorizedPermission(READ_WRITE[xuhao]))
                    {
                        Permission.RequestUserPermission(READ_WRITE[xuhao]);
                        return;
                    }
                    // Already granted: no dialog will change the focus, so go on to the next one.
                    OnApplicationFocus(true);
                }
                else
                {
                    // After the last permission the walk ends, and auto-login follows the same
                    // rule as GetPermission.
                    isShenqingquanxian = false;
                    if (PlayerPrefs.GetInt("zhidongdenglu", 0) != 0)
                    {
                        toggle.isOn = true;
                        isYongHuXieYi = true;
                        WechatMandate();
                    }
                }
            }
        }
    }


    public void GetPermission()
    {
        // A non-zero zhidongdenglu preference ticks the agreement toggle and starts WeChat login
        // without user input.
        if (PlayerPrefs.GetInt("zhidongdenglu", 0) != 0)
        {
            toggle.isOn = true;
            isYongHuXieYi = true;
            WechatMandate();
        }
    }
    public void ZhiYinNoShow()
    {
        zhiyin.SetActive(false);
        // Saved at once so the guide is not shown on the next launch.
        PlayerPrefs.SetInt("ZhiYin", 1);
        PlayerPrefs.Save();
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        Debug.Log("$$$$$$$$unity__________22");
        jo.Call("UMChuShiHua");


        HuoDuanJieKou.gengxin_HuiDiao = new HuoDuanJieKou.HUIDIAO(GetPermission);
        HuoDuanJieKou.huoDuanJieKou.StartCoroutine(HuoDuanJieKou.huoDuanJieKou.GetAppVersion());
    }
    public void ExitGame()
    {
        Application.Quit();
    }
    public void XuanZeQueDing()
    {
        // Mirrors the agreement toggle into isYongHuXieYi, which WechatMandate checks.
        if (toggle.isOn == true)
        {
            isYongHuXieYi = true;
        }
        else if (toggle.isOn == false)
        {
            isYongHuXieYi = false;
        }

    }
    public void WechatMandate()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        // The native isWeixinAvilible check comes first: without WeChat the not-installed panel
        // shows even if the agreement is accepted.
        if (jc.GetStatic<AndroidJavaObject>("currentActivity").Call<bool>("isWeixinAvilible"))
        {
            if (isYongHuXieYi)
            {
                AndroidJavaClass jc2 = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                jo = jc2.GetStatic<AndroidJavaObject>("currentActivity");
                jo.Call("WechatLogin");
            }
            else
            {
                TiShiPanel.SetActive(true);
            }
        }
        else
        {
            WeiAnZhuangWeiXinShow();
        }
    }
    public void TiShiNoShow()
    {
        TiShiPanel.SetActive(false);
    }
    public void GetWxCode()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        jo = jc.GetStatic<AndroidJavaObject>("currentActivity");


        // The static code and the instance's Parent_id must be set before DengLu starts.
        HuoDuanJieKou.code = jo.Call<string>("GetCode");
        huoDuanJieKou.Parent_id = jo.Call<string>("GetParent_id");
        StartCoroutine(huoDuanJieKou.DengLu());

    }

    public void LoadNextLeaver()
    {
        StartCoroutine(LoadLeaver());
    }
    IEnumerator LoadLeaver()
    {
        AsyncOperation operation = SceneManager.LoadSceneAsync("PlayScene");
        while (!operation.isDone)
        {
            // Continues from the value t reached in Update: the bar is t/100 plus a tenth of the
            // load progress, e.g. t 90 and progress 0.5 give 0.95 and 95%.
            jindutiao.fillAmount = ((t / 100f) + (operation.progress * 0.1f));
            text.text = System.Math.Round((t + (operation.progress * 10f)), 2) + "%";
            yield return null;
        }
    }
    private void Update()
    {
        if (iskaiguan)
        {
            // t rises by speed per second; without is90, once t reaches cd it is set to 90 every
            // frame, so the bar stays at 90%.
            t += Time.deltaTime * speed;
            if (is90)
            {
                // The scene load starts in the first frame is90 is seen, and clearing iskaiguan
                // keeps this branch from running again.
                iskaiguan = false;

                LoadNextLeaver();

                // Checked in that same frame: at or past cd2, t jumps to 100 and isjiazai is set.
                if (t >= cd2)
                {
                    t = 100;
                    isjiazai = true;
                    iskaiguan = false;
                }
            }
            else
            {
                if (t >= cd)
                {
                    t = 90;
                }
            }
            jindutiao.fillAmount = t / 100f;
            text.text = System.Math.Round(t, 2) + "%";
        }

    }


}

/*
 * Builds the share panel's images and wires its four tab buttons to Android calls.
 * FenXiangJieMian_InIt caches the current activity in jo and downloads the avatar through
 * LoadIcon. LoadIcon then starts RongHe, which prints the invite-URL QR and the avatar onto ditu
 * and keeps the result in hechengtu. FenXiangWeiXi and FenXiangPYQ send that image as PNG bytes to
 * Java methods on jo, but only once ischenggongronghe is set. The tab methods switch panels and
 * swap each icon between its plain and _liang sprite, and the QR save path checks storage
 * permissions before writing a PNG and asking Java to refresh it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Android;
using ZXing;
using System;
using System.IO;
using UnityEngine.Networking;

public class FenXiangJieMian : MonoBehaviour
{
    public GameObject erweima;
    public GameObject zhuanshulianjie;
    public GameObject weixinhaoyou;
    public GameObject pengyouquan;
    /// <summary>
    /// Current Android activity, set in FenXiangJieMian_InIt; the share and save calls use it, so
    /// they need that init to have run first.
    /// </summary>
    public AndroidJavaObject jo;
    /// <summary>
    /// Only the first two entries are checked in DownloadImage; the third is not requested anywhere
    /// here.
    /// </summary>
    private string[] READ_WRITE = new string[]{"android.permission.WRITE_EXTERNAL_STORAGE","android.permission.READ_EXTERNAL_STORAGE", "android.permission.MOUNT_UNMOUNT_FILESYSTEMS"};

    public Text lianJie_text;
    public GameObject fuzhichenggong;
    public GameObject baochunchenggong;
    public Image image_erweima;
    public Image image_zhuanshulianjie;
    public Image image_weixinhaoyou;
    public Image image_pengyouquan;

    /// <summary>
    /// Plain icons for the four tabs; the _liang set below marks the selected tab, and each tab
    /// method gives exactly one icon its _liang sprite.
    /// </summary>
    public Sprite sprite_wx;
    public Sprite sprite_pyq;
    public Sprite sprite_ewm;
    public Sprite sprite_wz;

    public Sprite sprite_wx_liang;
    public Sprite sprite_pyq_liang;
    public Sprite sprite_ewm_liang;
    public Sprite sprite_wz_liang;

    public GameObject zhuanshulianjie_jiemian;
    public GameObject fuzhiwenzianniu;

    public GameObject erweima_jiemian;
    public GameObject baochunerweimaanniu;
    public RawImage image_erweima_jiemian;

    public GameObject WXFenXiang_anniu;
    public GameObject PYQFenXiang_anniu;
    public RawImage FenXiangTu; //分享图的RawImage
    public Texture2D ditu;//分享底图
    public Texture2D touxiang;//分享二维码要用到的头像

    public Texture2D erweima_texture;

    /// <summary>
    /// Set by LoadIcon on both of its paths, just before it starts RongHe.
    /// </summary>
    public bool isTouXian;
    public Texture2D hechengtu;
    /// <summary>
    /// Stays false until RongHe has stored a composite in hechengtu; the share methods do nothing
    /// while it is false.
    /// </summary>
    public bool ischenggongronghe;
    public byte[] bytes_hecheng;

    private AndroidJavaClass jc;

    /// <summary>
    /// Callback for GenerateQRCode2; SetNativeSize resizes the RawImage to the texture's pixel
    /// size, for example 600x600 for the size passed in XianShiErWeiMaJieMian.
    /// </summary>
    public void ErWeiMaTuPian(Texture2D t2d)
    {
        image_erweima_jiemian.texture = t2d;
        image_erweima_jiemian.SetNativeSize();
    }

    //加载网络图片
    public System.Collections.IEnumerator LoadIcon(string url) {
        // The avatar URL comes from PlayerInfoData.head via FenXiangJieMian_InIt.
        UnityWebRequest wr = new UnityWebRequest(url);
        // The true argument makes the texture readable, which the GetPixel calls in
        // MixImagAndQRCode1 need once RongHe copies this avatar.
        DownloadHandlerTexture texD1 = new DownloadHandlerTexture(true);
        wr.downloadHandler = texD1;
        yield return wr.SendWebRequest();

        // Only a network-level error takes the else branch; in that case touxiang keeps the
        // texture it already had, so the composite is still built with that texture.
        if (!wr.isNetworkError)
        {
                    touxiang = texD1.texture;

                    isTouXian = true;
                    UIManager.uIManager.StartCoroutine(RongHe());
        }
        else
        {

            isTouXian = true;
            UIManager.uIManager.StartCoroutine(RongHe());

        }
        // Runs after either branch, once the texture has been taken from the handler.
        wr.Dispose();
    }
    public void HeCheng()
    {
        // Shown on the two share tabs only: the QR and link tabs keep it hidden.
        FenXiangTu.gameObject.SetActive(!erweima_jiemian.activeSelf && !zhuanshulianjie_jiemian.activeSelf);
        FenXiangTu.texture = hechengtu;
    }


    public void FenXiangWeiXi()
    {
        if (ischenggongronghe)
        {
            bytes_hecheng = hechengtu.EncodeToPNG();
            // Encodes the PNG again on every tap; the byte return value of the Java call is
            // discarded.
            jo.Call<byte>("FenXiangTuPian_WX", bytes_hecheng);
        }
    }
    public void FenXiangPYQ()
    {
        if (ischenggongronghe)
        {
            bytes_hecheng = hechengtu.EncodeToPNG();
            jo.Call<byte>("FenXiangTuPian_PYQ", bytes_hecheng);
        } 
    }
    public System.Collections.IEnumerator RongHe()
    {
        while (!isTouXian)
        {
        }

        // Instantiate gives RongHe its own copy of the QR texture, which it destroys below after
        // compositing.
        Texture2D texture2D = Instantiate(ErWeiMaZhuanHuan.CreatQR_texture(PlayerInfoData.playerInfoData.invite_url));

        // The first pass puts the QR near the bottom-right of the base, and the second pass adds
        // the avatar near the bottom-left.
        Texture2D texture = MixImagAndQRCode(ditu, texture2D);

        Texture2D touxiang_texture = Instantiate(touxiang);


        // Only texture3 is kept; the three intermediate textures are destroyed right after, so
        // each run frees what it created.
        Texture2D texture3 = MixImagAndQRCode1(texture, touxiang_texture);
        Destroy(texture2D);
        Destroy(texture);
        Destroy(touxiang_texture);
        // A previous composite is destroyed before it is replaced, so running RongHe again keeps
        // only one composite alive.
        if (hechengtu != null)
        {
            Destroy(hechengtu);
        }

        hechengtu = texture3;
        ischenggongronghe = true;

        HeCheng();
        // All the work runs before this first yield, so the image is ready in the same frame the
        // coroutine starts.
        yield return 0;
    }

    /// <summary>
    /// Returns a copy of tex_base; the base itself is never changed. Both textures must be readable
    /// for GetPixel.
    /// </summary>
    public static Texture2D MixImagAndQRCode(Texture2D tex_base, Texture2D tex_code)
    {
        Texture2D resultTex = Instantiate(tex_base);
        for (int i = 0; i < tex_code.width; i++)
        {
            for (int j = 0; j < tex_code.height; j++)
            {
                // Columns are written right to left, so the code appears mirrored left to right.
                // For example, with a base 750 wide and a code 200 wide, x runs from 700 down to
                // 501 and y from 50 to 249, counted from the bottom-left origin.
                int x = tex_base.width - i - 50;
                int y = j + 50;
                Color color_code = tex_code.GetPixel(i, j);
                resultTex.SetPixel(x, y, color_code);
            }
        }
        resultTex.Apply();
        return resultTex;
    }
    /// <summary>
    /// Same as MixImagAndQRCode but not mirrored, and anchored 50 pixels in from the bottom-left;
    /// for example, a 100x100 avatar fills x and y from 50 to 149.
    /// </summary>
    public static Texture2D MixImagAndQRCode1(Texture2D tex_base, Texture2D tex_code)
    {
        Texture2D resultTex = Instantiate(tex_base);
        for (int i = 0; i < tex_code.width; i++)
        {
            for (int j = 0; j < tex_code.height; j++)
            {
                int x = i + 50;
                int y = j + 50;
                Color color_code = tex_code.GetPixel(i, j);
                resultTex.SetPixel(x, y, color_code);
            }
        }
        resultTex.Apply();
        return resultTex;
    }

    /// <summary>
    /// Copies any Texture into a readable RGBA32 Texture2D by drawing it into a temporary
    /// RenderTexture and reading the pixels back.
    /// </summary>
    private Texture2D TextureToTexture2D(Texture texture)
    {
        Texture2D texture2D = new Texture2D(texture.width, texture.height, TextureFormat.RGBA32, false);
        RenderTexture currentRT = RenderTexture.active;
        RenderTexture renderTexture = RenderTexture.GetTemporary(texture.width, texture.height, 32);//创建临时渲染零时纹理
        Graphics.Blit(texture, renderTexture);//拷贝
 
        RenderTexture.active = renderTexture;
        // ReadPixels reads from whichever RenderTexture is active, so the temporary one has to be
        // made active first.
        texture2D.ReadPixels(new Rect(0, 0, renderTexture.width, renderTexture.height), 0, 0);//从RenderTexture的临时纹理向Texture2D进行像素的拷贝
        texture2D.Apply();
 
        // Puts the caller's active target back so later rendering is unaffected, and only then
        // releases the temporary texture.
        RenderTexture.active = currentRT;//恢复
        RenderTexture.ReleaseTemporary(renderTexture);//释放临时纹理
        return texture2D;
    }






    #region 查看结果界面按钮逻辑
    /// <summary>
    /// QR tab: shows the QR panel and its save button, and hides the composite and both share
    /// buttons.
    /// </summary>
    public void XianShiErWeiMaJieMian()
    {

        erweima_jiemian.SetActive(true);

        zhuanshulianjie_jiemian.SetActive(false);
        fuzhiwenzianniu.SetActive(false);
        baochunerweimaanniu.SetActive(true);

        #region 查看概念里的一些开启关闭，如果二维码界面开启要关闭下面的两个按钮
        FenXiangTu.gameObject.SetActive(false);
        PYQFenXiang_anniu.SetActive(false);
        WXFenXiang_anniu.SetActive(false);
        #endregion

        #region 修改图标状态
        image_erweima.sprite = sprite_ewm_liang;
        image_zhuanshulianjie.sprite = sprite_wz;
        image_weixinhaoyou.sprite = sprite_wx;
        image_pengyouquan.sprite = sprite_pyq;
        #endregion

        // Builds a 600x600 QR of the invite URL and passes it to ErWeiMaTuPian as the callback.
        ErWeiMaZhuanHuan.GenerateQRCode2(PlayerInfoData.playerInfoData.invite_url, 600, 600, ErWeiMaTuPian);
    }

    /// <summary>
    /// First share tab: shows the composite with only its own share button; FenXiangJieMian_InIt
    /// also opens this tab by default.
    /// </summary>
    public void XianShiWeiXinFengXiangJieMian()
    {

        erweima_jiemian.SetActive(false);

        zhuanshulianjie_jiemian.SetActive(false);
        fuzhiwenzianniu.SetActive(false);
        baochunerweimaanniu.SetActive(false);

        #region 查看概念里的一些开启关闭，如果二维码界面开启要关闭下面的两个按钮
        PYQFenXiang_anniu.SetActive(false);
        FenXiangTu.gameObject.SetActive(true);
        WXFenXiang_anniu.SetActive(true);
        #endregion

        #region 修改图标状态
        image_erweima.sprite = sprite_ewm;
        image_zhuanshulianjie.sprite = sprite_wz;
        image_weixinhaoyou.sprite = sprite_wx_liang;
        image_pengyouquan.sprite = sprite_pyq;
        #endregion

    }
    /// <summary>
    /// Second share tab: the same layout as the first, but with the other share button and icon.
    /// </summary>
    public void XianShiPYQFengXiangJieMian()
    {
        erweima_jiemian.SetActive(false);

        zhuanshulianjie_jiemian.SetActive(false);
        fuzhiwenzianniu.SetActive(false);
        baochunerweimaanniu.SetActive(false);

        #region 查看概念里的一些开启关闭，如果二维码界面开启要关闭下面的两个按钮
        PYQFenXiang_anniu.SetActive(true);
        FenXiangTu.gameObject.SetActive(true);
        WXFenXiang_anniu.SetActive(false);
        #endregion

        #region 修改图标状态
        image_erweima.sprite = sprite_ewm;
        image_zhuanshulianjie.sprite = sprite_wz;
        image_weixinhaoyou.sprite = sprite_wx;
        image_pengyouquan.sprite = sprite_pyq_liang;
        #endregion
    }
    public void GetErWeiMaFenXiang()
    {
    }
    /// <summary>
    /// Link tab: shows the link panel and copy button, and writes the invite URL into lianJie_text.
    /// </summary>
    public void GetFenXiangLianJie_Text()
    {
        zhuanshulianjie_jiemian.SetActive(true);

        erweima_jiemian.SetActive(false);
        fuzhiwenzianniu.SetActive(true);
        baochunerweimaanniu.SetActive(false);

        #region 查看概念里的一些开启关闭，如果二维码界面开启要关闭下面的两个按钮
        FenXiangTu.gameObject.SetActive(false);
        PYQFenXiang_anniu.SetActive(false);
        WXFenXiang_anniu.SetActive(false);
        #endregion

        lianJie_text.text = PlayerInfoData.playerInfoData.invite_url;

        #region 修改图标状态
        image_erweima.sprite = sprite_ewm;
        image_zhuanshulianjie.sprite = sprite_wz_liang;
        image_weixinhaoyou.sprite = sprite_wx;
        image_pengyouquan.sprite = sprite_pyq;
        #endregion


    }
    public void savePng(string fileName)
    {

        // Passes the path to the activity's Java scanFile method, looking the activity up again
        // rather than using jo.
        androidContext().Call("scanFile", fileName);
    }
    public AndroidJavaObject androidContext()
    {

        // These locals jc and jo shadow the fields of the same names, so the cached fields are
        // left untouched.
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        return jo;
    }

 

    //保存图片
    public void SaveImage()
    {
        // Writes the QR to a fixed file name, so every save replaces the previous image in that
        // folder. Errors from generating, creating the folder or writing are caught here and not
        // rethrown; the "saved" popup shows only once the file is written.
        try
        {
            Texture2D erweima = ErWeiMaZhuanHuan.CreatQR_texture(PlayerInfoData.playerInfoData.invite_url);
            erweima.name = "erweima";
            byte[] bytes1 = erweima.EncodeToPNG();
            string SDPath = Application.persistentDataPath;
            SDPath = "/storage/emulated/0/DCIM/yangjiyouxi";
            if (!Directory.Exists(SDPath))
            {
                Directory.CreateDirectory(SDPath);
            }
            // With the fixed folder, this gives a path ending in /yangjiyouxi/erweima.png.
            var filePath = string.Format("{0}/{1}.png", SDPath, erweima.name);
            File.WriteAllBytes(filePath, bytes1);
            // CallStatic calls a static Java method on jo's class and passes the written file's
            // path.
            jo.CallStatic("RefreshImage", filePath);
            (GameObjectPool.instance.GetPool(baochunchenggong, this.transform.position)).transform.parent = this.transform;
        }
        catch (Exception e)
        {
            string gettext = e.Message.ToString();
        }
    }






    /// <summary>
    /// Each tap requests at most one missing permission and then returns without saving. With
    /// neither granted, the first tap asks for write, the second for read, and only the third
    /// saves.
    /// </summary>
    public void DownloadImage()
    {
        if (Permission.HasUserAuthorizedPermission(READ_WRITE[0])) { }
        else
        {
            Permission.RequestUserPermission(READ_WRITE[0]);
            return;
        }
        if (Permission.HasUserAuthorizedPermission(READ_WRITE[1])) { }
        else
        {
            Permission.RequestUserPermission(READ_WRITE[1]);
            return;
        }
        SaveImage();
    }

    /// <summary>
    /// The save button's handler; it only forwards to DownloadImage.
    /// </summary>
    public void BaoChunErWeiMa()
    {
        DownloadImage();
    }


    /// <summary>
    /// Copies the invite URL, then takes the copy-success popup from the pool and parents it under
    /// this panel.
    /// </summary>
    public void FuZhiWenZi() {
        CopyToClipboard(PlayerInfoData.playerInfoData.invite_url);

        (GameObjectPool.instance.GetPool(fuzhichenggong, this.transform.position)).transform.parent = this.transform;
        
    }





    public void CopyToClipboard(string input)
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        // A static Java helper that receives the activity and the text, and does the clipboard
        // work.
        AndroidJavaClass temp = new AndroidJavaClass("com.privirix.xjaxc.UnityPlayerActivity");
        temp.CallStatic("CopyTextToClipboard", jo, input);
    }

    #endregion


    #region  初始化和自身生命周期函数
    /// <summary>
    /// Must run before any share or save call, since it sets jo, and it replaces any image_* values
    /// assigned in the inspector with the Image components on the four tab objects.
    /// </summary>
    public void FenXiangJieMian_InIt()
    {

        jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        image_erweima = erweima.GetComponent<Image>();
        image_zhuanshulianjie = zhuanshulianjie.GetComponent<Image>();
        image_weixinhaoyou = weixinhaoyou.GetComponent<Image>();
        image_pengyouquan = pengyouquan.GetComponent<Image>();

        // Runs on UIManager, so the coroutine belongs to that object and does not depend on this
        // panel being active.
        UIManager.uIManager.StartCoroutine(LoadIcon(PlayerInfoData.playerInfoData.head));

        // Opens the first share tab; since neither the QR nor the link panel is active then,
        // HeCheng keeps the composite visible once RongHe finishes.
        XianShiWeiXinFengXiangJieMian();
    }



    // Use this for initialization
    void Start()
    {

    }


    // Update is called once per frame
    void Update()
    {

    }
    #endregion




}

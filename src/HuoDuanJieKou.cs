using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;
using Newtonsoft.Json;
using System.Security.Cryptography;
using DG.Tweening;

public class HuoDuanJieKou : MonoBehaviour
{

    private PlayerInfoData playerInfoData;
    public static HuoDuanJieKou huoDuanJieKou;
    public bool isJiaZai;
    public bool isInIt;
    public bool isGetUser;
    public bool isInviteIndex;
    public bool isInviteInfo;
    public string Parent_id;//介绍人ID
    /// <summary>
    /// URLs of requests now in flight. Every coroutine adds its key before sending and removes it
    /// in finally. A second call of the same request while the first is pending therefore returns
    /// at once without sending. Keys are compared as exact strings, which is why UpdateData_piaofu
    /// uses a key of its own.
    /// </summary>
    public List<string> list_lujing;


    public delegate void HUIDIAO();//定义的回调函数

    public static string code;
    public string field;//	是	string		要更新的信息字段
    public string result_hb;
    public string add_hb;//	否	array		增加的喷漆数量  
    public string sign; //加密md5

    public string field_piaofu;
    public string add_hb_piaofu;
    public string sign_piaofu;


    public string config_id;//检配置id 
    public string DoWithdraw_sign;//加密md5
    //广告部分
    public static HUIDIAO _HuiDiao;
    public static HUIDIAO _HuiDiaoChaPin;
    /// <summary>
    /// Used only by UpdateData_piaofu.
    /// </summary>
    public static HUIDIAO _HuiDiao1;
    /// <summary>
    /// Used only by UpdateData.
    /// </summary>
    public static HUIDIAO _HuiDiao2;
    public string position_code;
    public HUIDIAO HuiDiao_InviteIndex;
    //强制更新时候的界面
    public GameObject qiangZhiGengXinJieMian;
    //信息回调
    public static HUIDIAO gengxin_HuiDiao;
    /// <summary>
    /// The failure callback, used only by IdentifyCard.
    /// </summary>
    public static HUIDIAO shibai_HuiDiao;

    public string channel;

    /// <summary>
    /// Static, so the session token outlives scene loads and is shared by every request.
    /// </summary>
    public static string token = "";

    void Awake()
    {

        // Only the first instance survives scene loads, and later copies are destroyed. Destroy
        // takes effect at the end of the frame, so the Android lookup below still runs for a
        // destroyed copy.
        if (huoDuanJieKou != null)
        {
            Destroy(gameObject);
        }
        else
        {
            huoDuanJieKou = this;
            DontDestroyOnLoad(gameObject);
        }

        // Reads the channel from the GetChannel method of the current Android activity. Every
        // request sends it as the channel header, and the lookup needs the Android player.
        AndroidJavaClass ajc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject _context = ajc.GetStatic<AndroidJavaObject>("currentActivity");
        channel = _context.Call<string>("GetChannel");

    }

    void Start()
    {
        // Cached from the static PlayerInfoData instance. A reply that arrives before Start would
        // find this null, and DengLu re-reads it in that case.
        playerInfoData = PlayerInfoData.playerInfoData;
    }


    /// <summary>
    /// Returns the lowercase hex MD5 of the UTF-8 bytes of the input. The result is 32 characters:
    /// 16 bytes at two digits each.
    /// </summary>
    public static string Md5Sum(string strToEncrypt)
    {
        byte[] bytes = Encoding.UTF8.GetBytes(strToEncrypt);

        // hash bytes
        byte[] hashBytes = MD5.Create().ComputeHash(bytes);

        // Convert the hash bytes to a string (base 16)
        string hashString = "";

        for (int i = 0; i < hashBytes.Length; i++)
        {
            // Convert.ToString(byte, 16) drops a leading zero, so 0x0A gives "a". PadLeft turns it
            // into "0a", which keeps every byte at two digits.
            hashString += Convert.ToString(hashBytes[i], 16).PadLeft(2, '0');
        }

        return hashString.PadLeft(32, '0');
    }


    /// <summary>
    /// Shows the "network unavailable" panel of the current scene only when the device reports no
    /// connection and that panel is hidden. It never stops the caller, so the request that follows
    /// is still sent. The return only leaves this method.
    /// </summary>
    public void PanDuanWangLuo()
    {
        if (SceneManager.GetActiveScene().name == "WeiXinDengLu")
        {
            if (Application.internetReachability == NetworkReachability.NotReachable)
            {
                if (!WXdenglu.wXdenglu.wangluobukeyong.activeSelf)
                {
                    WXdenglu.wXdenglu.WangLuoBuKeYongShow();
                    return;
                }

            }

        }
        else
        {
            if (Application.internetReachability == NetworkReachability.NotReachable)
            {
                if (!UIManager.uIManager.wangluobukeyong.activeSelf)
                {
                    UIManager.uIManager.WangLuoBuKeYongShow();
                }

            }
        }
    }

    /// <summary>
    /// Shows s in the error popup of the current scene: the WXdenglu panel in the login scene, or
    /// the UIManager panel anywhere else.
    /// </summary>
    public void CuoWuTiShi(string s)
    {
        if (SceneManager.GetActiveScene().name == "WeiXinDengLu")
        {
            WXdenglu.wXdenglu.cuowutishi.SetActive(true);
            WXdenglu.wXdenglu.cuowutishi.GetComponent<Cuowutishi>().TextShow(s);
        }
        else
        {
            UIManager.uIManager.cuowutishi.SetActive(true);
            UIManager.uIManager.cuowutishi.GetComponent<Cuowutishi>().TextShow(s);
        }
    }

    /// <summary>
    /// 页面加载的条件
    /// </summary>
    public void LoadScenePlayGame()
    {
        // The login is complete only when Init, GetUser, InviteIndex and InviteInfo have all
        // succeeded; GetInviteReward sets the same flag as InviteInfo. Each one sets its flag and
        // calls this, so the last of the four to finish is the call that passes.
        if (isInIt && isGetUser && isInviteIndex && isInviteInfo)
        {
            WXdenglu.wXdenglu.is90 = true;
            // The auto-login flag is written and saved only on its change from 0 to 1, not on
            // every call.
            if (PlayerPrefs.GetInt("zhidongdenglu", 0) == 0)
            {
                PlayerPrefs.SetInt("zhidongdenglu", 1);
                PlayerPrefs.Save();
            }
        }

    }

    public int versioncode = 1;

    /// <summary>
    /// 获取app版本
    /// </summary>
    /// <returns></returns>
    public IEnumerator GetAppVersion()
    {
        PanDuanWangLuo();
        string m_Url = "https://api-game.example/system/getAppVersion";
        // Only one getAppVersion request runs at a time. A second call while one is pending ends
        // here, and no callback runs.
        if (list_lujing.Contains(m_Url))
        {
            yield break;
        }
        list_lujing.Add(m_Url);
        WWWForm form_Post = new WWWForm();

        using (UnityWebRequest request = UnityWebRequest.Post(m_Url, form_Post))
        {
            // Unix time in seconds. 621355968000000000 is the .NET tick count of 1970-01-01, and
            // one tick is 100 ns, so 10000000 ticks make a second. A clock 90 seconds past the
            // epoch gives (621355968000000000 + 900000000 - 621355968000000000) / 10000000 = 90.
            long nowtime = (TimeManager.CurrentTime.ToUniversalTime().Ticks - 621355968000000000L) / 10000000;

            //增加键值对的Header信息，公共添加请求头
            request.SetRequestHeader("channel", channel);
            request.SetRequestHeader("versioncode", versioncode + "");
            request.SetRequestHeader("versionname", Application.version ?? "");
            request.SetRequestHeader("device", SystemInfo.deviceUniqueIdentifier ?? "");
            request.SetRequestHeader("androidId", "");
            request.SetRequestHeader("oaid", "");
            request.SetRequestHeader("uuid", "");
            request.SetRequestHeader("platform", "1");

            request.SetRequestHeader("ApiSourceId", "YOUR_API_SOURCE_ID");
            // The key hashes the same nowtime value that ApiAuthTime sends. Reading the clock
            // separately for each header could put the two a second apart.
            request.SetRequestHeader("ApiAuthKey", Md5Sum("YOUR_API_SECRET" + nowtime + "YOUR_API_SOURCE_ID"));//我方提供的固定sercertkey串，固定拼接方式
            request.SetRequestHeader("ApiAuthTime", nowtime + "");//当前时间戳： 秒
            // token stays empty until DengLu stores one. DengLu itself sends no token header.
            request.SetRequestHeader("token", token);
            request.downloadHandler = new DownloadHandlerBuffer();

            yield return request.SendWebRequest();

            try
            {
                // On an HTTP or network error only finally runs. No message is shown, and
                // gengxin_HuiDiao stays set without running.
                if (!request.isHttpError && !request.isNetworkError)
                {

                    HttpReturnData_GetAppVersion httpReturnData = JsonConvert.DeserializeObject<HttpReturnData_GetAppVersion>(request.downloadHandler.text);

                    if (httpReturnData.message != "")
                    {
                        Debug.Log(httpReturnData.message);
                    }
                    // code is the status inside the JSON body. The HTTP status has already passed
                    // the check above.
                    if (httpReturnData.code == 200)//表示成功
                    {
                        // With no data the version check is skipped, but gengxin_HuiDiao below
                        // still runs.
                        if (httpReturnData.data != null)
                        {
                            Debug.Log("加载信息成功");
                            playerInfoData.data_getAppVersion = httpReturnData.data;


                            // is_must 1 hides the close button of the update panel, so the panel
                            // cannot be closed with it. Any other value shows the button.
                            if (httpReturnData.data.is_must == 1)
                            {//强制更新

                                WXdenglu.wXdenglu.qiangzhigengxin_guan_btn.SetActive(false);
                            }
                            else
                            {

                                WXdenglu.wXdenglu.qiangzhigengxin_guan_btn.SetActive(true);
                            }



                            // A missing part counts as 0: "1.2" compares as 1.2.0.
                            string[] newversion = (Application.version + ".0.0").Split('.');

                            string[] serverversione = (playerInfoData.data_getAppVersion.app_version + ".0.0").Split('.');

                            // Compares major, then minor, then patch as integers, so a server
                            // "1.10.0" counts as newer than a local "1.9.0". When the server is
                            // newer, the update panel opens and yield break skips gengxin_HuiDiao,
                            // so the login does not go on. The finally block still runs and frees
                            // the URL.
                            if (int.Parse(serverversione[0]) > int.Parse(newversion[0]))
                            {
                                WXdenglu.wXdenglu.QiangZhiGengXinShow();

                                yield break;
                            }
                            else if (int.Parse(serverversione[0]) == int.Parse(newversion[0]))
                            {
                                if (int.Parse(serverversione[1]) > int.Parse(newversion[1]))
                                {
                                    WXdenglu.wXdenglu.QiangZhiGengXinShow();

                                    yield break;
                                }
                                else if (int.Parse(serverversione[1]) == int.Parse(newversion[1]))
                                {
                                    if (int.Parse(serverversione[2]) > int.Parse(newversion[2]))
                                    {
                                        WXdenglu.wXdenglu.QiangZhiGengXinShow();
                                        yield break;
                                    }

                                }

                            }
                        }

                        // Cleared after the call, so the continuation fires once per assignment.
                        if (gengxin_HuiDiao != null)
                        {
                            gengxin_HuiDiao();
                            gengxin_HuiDiao =null;
                        }



                    }
                    else
                    {

                        CuoWuTiShi(httpReturnData.message);
                        Debug.Log("初始化失败");
                    }



                }

            }
            catch (System.Exception ex)
            {
                // A reply that can't be read forces no update, so the login goes on.
                gengxin_HuiDiao?.Invoke();
                gengxin_HuiDiao = null;
            }
            finally
            {

                // Runs after success, failure, exceptions and the yield breaks above, so the URL
                // never stays blocked.
                if (list_lujing.Contains(m_Url))
                {
                    list_lujing.Remove(m_Url);
                }
            }
        }
    }

    /// <summary>
    /// 退出登录
    /// </summary>
    /// <returns></returns>
    public IEnumerator LogOut()
    {
        PanDuanWangLuo();
        string m_Url = "https://api-game.example/user/logout";
        if (list_lujing.Contains(m_Url))
        {
            yield break;
        }
        list_lujing.Add(m_Url);
        WWWForm form_Post = new WWWForm();

        using (UnityWebRequest request = UnityWebRequest.Post(m_Url, form_Post))
        {
            long nowtime = (TimeManager.CurrentTime.ToUniversalTime().Ticks - 621355968000000000L) / 10000000;

            //增加键值对的Header信息，公共添加请求头
            request.SetRequestHeader("channel", channel);
            request.SetRequestHeader("versioncode", versioncode + "");
            request.SetRequestHeader("versionname", Application.version ?? "");
            request.SetRequestHeader("device", SystemInfo.deviceUniqueIdentifier ?? "");
            request.SetRequestHeader("androidId", "");
            request.SetRequestHeader("oaid", "");
            request.SetRequestHeader("uuid", "");
            request.SetRequestHeader("platform", "1");

            request.SetRequestHeader("ApiSourceId", "YOUR_API_SOURCE_ID");
            request.SetRequestHeader("ApiAuthKey", Md5Sum("YOUR_API_SECRET" + nowtime + "YOUR_API_SOURCE_ID"));//我方提供的固定sercertkey串，固定拼接方式
            request.SetRequestHeader("ApiAuthTime", nowtime + "");//当前时间戳： 秒
            request.SetRequestHeader("token", token);
            request.downloadHandler = new DownloadHandlerBuffer();

            yield return request.SendWebRequest();

            try
            {
                if (!request.isHttpError && !request.isNetworkError)
                {

                    // A reply that is not valid JSON throws here. The empty catch swallows it, so
                    // no message is shown and no callback runs; finally still frees the URL.
                    HttpReturnData_Logout httpReturnData = JsonConvert.DeserializeObject<HttpReturnData_Logout>(request.downloadHandler.text);

                    if (httpReturnData.message != "")
                    {
                        Debug.Log(httpReturnData.message);
                    }
                    if (httpReturnData.code == 200)//表示成功
                    {
                        Debug.Log("加载信息成功");
                        // Clears the session: the static token, the four load flags, auto-login
                        // and the saved token, and then returns to the login scene. This object
                        // survives the scene change, so flags left set would carry over into the
                        // next login.
                        token = "";
                        isInIt = isGetUser = isInviteIndex = isInviteInfo = false;
                        PlayerPrefs.SetInt("zhidongdenglu", 0);
                        PlayerPrefs.SetString("token", "");
                        // SetTime holds the local clock as a short time string.
                        PlayerPrefs.SetString("SetTime", DateTime.Now.ToShortTimeString());
                        PlayerPrefs.Save();
                        SceneManager.LoadScene("WeiXinDengLu");

                    }
                    else
                    {
                        Debug.Log("初始化失败");
                    }



                }

            }
            catch (System.Exception ex)
            {

            }
            finally
            {

                if (list_lujing.Contains(m_Url))
                {
                    list_lujing.Remove(m_Url);
                }

            }
        }
    }


    /// <summary>
    /// 获取广告
    /// </summary>
    /// <returns></returns>
    public IEnumerator AdGet()
    {
        PanDuanWangLuo();
        string m_Url = "https://api-ad.example/ad/get";
        if (list_lujing.Contains(m_Url))
        {
            // A second ad request while one is pending shows the video-loading hint instead of
            // sending.
            UIManager.uIManager.ShiPinJiaZaiZhongTiShi();
            yield break;
        }
        list_lujing.Add(m_Url);
        WWWForm form_Post = new WWWForm();
        // position_code must be set before the coroutine starts, because the form is built before
        // the first yield.
        form_Post.AddField("position_code", position_code);
        // The user id comes from the static PlayerInfoData instance, which GetUser fills.
        form_Post.AddField("user_id", PlayerInfoData.playerInfoData.Get_userID());
        using (UnityWebRequest request = UnityWebRequest.Post(m_Url, form_Post))
        {
            long nowtime = (TimeManager.CurrentTime.ToUniversalTime().Ticks - 621355968000000000L) / 10000000;

            //增加键值对的Header信息，公共添加请求头
            request.SetRequestHeader("channel", channel);
            request.SetRequestHeader("versioncode", versioncode + "");
            request.SetRequestHeader("versionname", Application.version ?? "");
            request.SetRequestHeader("device", SystemInfo.deviceUniqueIdentifier ?? "");
            request.SetRequestHeader("androidId", "");
            request.SetRequestHeader("oaid", "");
            request.SetRequestHeader("uuid", "");
            request.SetRequestHeader("platform", "1");

            request.SetRequestHeader("ApiSourceId", "YOUR_API_SOURCE_ID");
            request.SetRequestHeader("ApiAuthKey", Md5Sum("YOUR_API_SECRET" + nowtime + "YOUR_API_SOURCE_ID"));//我方提供的固定sercertkey串，固定拼接方式
            request.SetRequestHeader("ApiAuthTime", nowtime + "");//当前时间戳： 秒
            request.SetRequestHeader("token", token);
            request.downloadHandler = new DownloadHandlerBuffer();

            yield return request.SendWebRequest();

            try
            {
                if (!request.isHttpError && !request.isNetworkError)
                {
 
                    HttpReturnData_GetAd httpReturnData = JsonConvert.DeserializeObject<HttpReturnData_GetAd>(request.downloadHandler.text);

                    if (httpReturnData.message != "")
                    {
                        Debug.Log(httpReturnData.message);
                    }
                    if (httpReturnData.code == 200)//表示成功
                    {
                        Debug.Log("加载信息成功");
                        if (httpReturnData.data != null)
                        {
                            // When data is missing, the ads from the last reply are kept.
                            playerInfoData.data_GetAds = httpReturnData.data;
                        }
                        // _HuiDiao is one static slot shared by AdGet, InviteInfo, WithdrawRecord,
                        // IdentifyCard, DoWithdraw, UpdateData and GetInviteReward. The first of
                        // these to succeed runs it and clears it, whichever request the caller
                        // meant it for. Assign it just before starting the request it belongs to.
                        if (_HuiDiao != null)
                        {
                            _HuiDiao();
                            _HuiDiao = null;
                        }

                    }
                    else
                    {
                        CuoWuTiShi(httpReturnData.message);
                        Debug.Log("初始化失败");
                    }



                }

            }
            catch (System.Exception ex)
            {

            }
            finally
            {


                if (list_lujing.Contains(m_Url))
                {
                    list_lujing.Remove(m_Url);
                }

            }
        }
    }

    /// <summary>
    /// 邀请信息
    /// </summary>
    /// <returns></returns>
    public IEnumerator InviteInfo()
    {

        PanDuanWangLuo();

        string m_Url = "https://api-game.example/game/inviteInfo";
        if (list_lujing.Contains(m_Url))
        {
            yield break;
        }
        list_lujing.Add(m_Url);

        WWWForm form_Post = new WWWForm();
        // InviteInfo_page is read when the request starts, so set it before calling to fetch
        // another page.
        form_Post.AddField("page", InviteInfo_page);
        using (UnityWebRequest request = UnityWebRequest.Post(m_Url, form_Post))
        {
            long nowtime = (TimeManager.CurrentTime.ToUniversalTime().Ticks - 621355968000000000L) / 10000000;

            //增加键值对的Header信息，公共添加请求头
            request.SetRequestHeader("channel", channel);
            request.SetRequestHeader("versioncode", versioncode + "");
            request.SetRequestHeader("versionname", Application.version ?? "");
            request.SetRequestHeader("device", SystemInfo.deviceUniqueIdentifier ?? "");
            request.SetRequestHeader("androidId", "");
            request.SetRequestHeader("oaid", "");
            request.SetRequestHeader("uuid", "");
            request.SetRequestHeader("platform", "1");

            request.SetRequestHeader("ApiSourceId", "YOUR_API_SOURCE_ID");
            request.SetRequestHeader("ApiAuthKey", Md5Sum("YOUR_API_SECRET" + nowtime + "YOUR_API_SOURCE_ID"));//我方提供的固定sercertkey串，固定拼接方式
            request.SetRequestHeader("ApiAuthTime", nowtime + "");//当前时间戳： 秒
            request.SetRequestHeader("token", token);
            request.downloadHandler = new DownloadHandlerBuffer();

            yield return request.SendWebRequest();

            try
            {
                if (!request.isHttpError && !request.isNetworkError)
                {

                    HttpReturnData_InviteInfo httpReturnData = JsonConvert.DeserializeObject<HttpReturnData_InviteInfo>(request.downloadHandler.text);

                    if (httpReturnData.message != "")
                    {
                        Debug.Log(httpReturnData.message);
                    }
                    if (httpReturnData.code == 200)//表示成功
                    {
                        Debug.Log("加载信息成功");
                        if (httpReturnData.data != null)
                        {
                            // The list is replaced, not appended, so each call holds a single
                            // page.
                            playerInfoData.gongxian_Lists = httpReturnData.data.list;
                            playerInfoData.gongxian_dangqianye = httpReturnData.data.current_page;
                            playerInfoData.gongxian_zongyeshu = httpReturnData.data.total_page;
                        }
                        if (_HuiDiao != null)
                        {
                            _HuiDiao();
                            _HuiDiao = null;
                        }
                        // Only the first success marks the flag and checks whether the login is
                        // complete.
                        if (!isInviteInfo)
                        {
                            isInviteInfo = true;
                            LoadScenePlayGame();
                        }

                    }
                    else
                    {
                        CuoWuTiShi(httpReturnData.message);
                        Debug.Log("初始化失败");
                    }



                }

            }
            catch (System.Exception ex)
            {

            }
            finally
            {

                if (list_lujing.Contains(m_Url))
                {
                    list_lujing.Remove(m_Url);
                }
            }
        }
    }

    public int InviteInfo_page = 1;//当前页数

    /// <summary>
    /// 邀请主页
    /// </summary>
    /// <returns></returns>
    public IEnumerator InviteIndex()
    {
        PanDuanWangLuo();
        string m_Url = "https://api-game.example/game/inviteIndex";
        if (list_lujing.Contains(m_Url))
        {
            yield break;
        }
        list_lujing.Add(m_Url);
        WWWForm form_Post = new WWWForm();

        using (UnityWebRequest request = UnityWebRequest.Post(m_Url, form_Post))
        {
            long nowtime = (TimeManager.CurrentTime.ToUniversalTime().Ticks - 621355968000000000L) / 10000000;

            //增加键值对的Header信息，公共添加请求头
            request.SetRequestHeader("channel", channel);
            request.SetRequestHeader("versioncode", versioncode + "");
            request.SetRequestHeader("versionname", Application.version ?? "");
            request.SetRequestHeader("device", SystemInfo.deviceUniqueIdentifier ?? "");
            request.SetRequestHeader("androidId", "");
            request.SetRequestHeader("oaid", "");
            request.SetRequestHeader("uuid", "");
            request.SetRequestHeader("platform", "1");

            request.SetRequestHeader("ApiSourceId", "YOUR_API_SOURCE_ID");
            request.SetRequestHeader("ApiAuthKey", Md5Sum("YOUR_API_SECRET" + nowtime + "YOUR_API_SOURCE_ID"));//我方提供的固定sercertkey串，固定拼接方式
            request.SetRequestHeader("ApiAuthTime", nowtime + "");//当前时间戳： 秒
            request.SetRequestHeader("token", token);
            request.downloadHandler = new DownloadHandlerBuffer();

            yield return request.SendWebRequest();

            try
            {
                if (!request.isHttpError && !request.isNetworkError)
                {

                    HttpReturnData_InviteIndex httpReturnData = JsonConvert.DeserializeObject<HttpReturnData_InviteIndex>(request.downloadHandler.text);

                    if (httpReturnData.message != "")
                    {
                        Debug.Log(httpReturnData.message);
                    }
                    if (httpReturnData.code == 200)//表示成功
                    {
                        Debug.Log("加载信息成功");


                        playerInfoData.child_List = httpReturnData.data.child_list;
                        playerInfoData.Set_haoyoubangzhuanqianhongbaoquan(httpReturnData.data.total_reward);
                        playerInfoData.Set_yaoqinghaoyouzhuanqian_haoyoucount(httpReturnData.data.total_users);

                        // HuiDiao_InviteIndex is an instance callback used only here, apart from
                        // the shared _HuiDiao.
                        if (HuiDiao_InviteIndex != null)
                        {
                            HuiDiao_InviteIndex();
                            HuiDiao_InviteIndex = null;
                        }
                        if (!isInviteIndex)
                        {
                            isInviteIndex = true;
                        }


                        // Unlike InviteInfo, this checks for login completion on every success,
                        // not only the first.
                        LoadScenePlayGame();

                    }
                    else
                    {
                        CuoWuTiShi(httpReturnData.message);
                        Debug.Log("初始化失败");
                    }



                }

            }
            catch (System.Exception ex)
            {

            }
            finally
            {

                if (list_lujing.Contains(m_Url))
                {
                    list_lujing.Remove(m_Url);
                }
            }
        }
    }

    /// <summary>
    /// 获取初始化
    /// </summary>
    /// <returns></returns>
    public IEnumerator Init()//页面加载的时候就调用
    {
        PanDuanWangLuo();
        string m_Url = "https://api-game.example/game/init";
        if (list_lujing.Contains(m_Url))
        {
            yield break;
        }
        list_lujing.Add(m_Url);
        WWWForm form_Post = new WWWForm();

        using (UnityWebRequest request = UnityWebRequest.Post(m_Url, form_Post))
        {
            long nowtime = (TimeManager.CurrentTime.ToUniversalTime().Ticks - 621355968000000000L) / 10000000;

            //增加键值对的Header信息，公共添加请求头
            request.SetRequestHeader("channel", channel);
            request.SetRequestHeader("versioncode", versioncode + "");
            request.SetRequestHeader("versionname", Application.version ?? "");
            request.SetRequestHeader("device", SystemInfo.deviceUniqueIdentifier ?? "");
            request.SetRequestHeader("androidId", "");
            request.SetRequestHeader("oaid", "");
            request.SetRequestHeader("uuid", "");
            request.SetRequestHeader("platform", "1");

            request.SetRequestHeader("ApiSourceId", "YOUR_API_SOURCE_ID");
            request.SetRequestHeader("ApiAuthKey", Md5Sum("YOUR_API_SECRET" + nowtime + "YOUR_API_SOURCE_ID"));//我方提供的固定sercertkey串，固定拼接方式
            request.SetRequestHeader("ApiAuthTime", nowtime + "");//当前时间戳： 秒
            request.SetRequestHeader("token",token);
            request.downloadHandler = new DownloadHandlerBuffer();

            yield return request.SendWebRequest();

            try
            {
                if (!request.isHttpError && !request.isNetworkError)
                {

                    HttpReturnData_Init httpReturnData = JsonConvert.DeserializeObject<HttpReturnData_Init>(request.downloadHandler.text);

                    if (httpReturnData.message != "")
                    {
                        Debug.Log(httpReturnData.message);
                    }
                    if (httpReturnData.code == 200)//表示成功
                    {
                        Debug.Log("加载信息成功");
                        // Copies the server configuration into PlayerInfoData, where later
                        // requests and the game read it.
                        playerInfoData.Set_xinrenhongbao(httpReturnData.data.newer_gift_reward);
                        playerInfoData.Set_jichengzhanghongbao(httpReturnData.data.default_make_egg_num);

                        playerInfoData.Set_zaiXianHongBaoCount_min(httpReturnData.data.online_reward.min);
                        playerInfoData.Set_zaiXianHongBaoCount_max(httpReturnData.data.online_reward.max);
                        playerInfoData.Set_zaiXianHongBaoCd(httpReturnData.data.online_reward.interval);
                        playerInfoData.Set_zaiXianHongBaoGeShu(httpReturnData.data.online_reward.max_times);


                        playerInfoData.Set_xiaoChuHongBaoGeShu(httpReturnData.data.clear_reward.max_times);
                        playerInfoData.Set_xiaoChuHongBaoCd(httpReturnData.data.clear_reward.interval);
                        playerInfoData.online_screen = httpReturnData.data.online_screen;
                        playerInfoData.Set_xiaochuHongBaoCount_min(httpReturnData.data.clear_reward.min);
                        playerInfoData.Set_xiaochuHongBaoCount_max(httpReturnData.data.clear_reward.max);
                        playerInfoData.Set_jixiahongbao_min(httpReturnData.data.harvest_reward.min);
                        playerInfoData.Set_jixiahongbao_max(httpReturnData.data.harvest_reward.max);
                        playerInfoData.Set_finish_game_reward(httpReturnData.data.finish_game_reward);

                        playerInfoData.Set_piaofuhongbao_min(httpReturnData.data.bubble_reward.min);
                        playerInfoData.Set_piaofuhongbao_max(httpReturnData.data.bubble_reward.max);
                        playerInfoData.Set_piaofuhongbao_timecd(httpReturnData.data.bubble_time_interval);
                        playerInfoData.Set_piaofuhongbao_maxcount(httpReturnData.data.buuble_max_num);
                        playerInfoData.Set_invite_icon(httpReturnData.data.invite_icon);

                        playerInfoData.daily_Sign_Reward = httpReturnData.data.daily_sign_reward;
                        playerInfoData.newer_gift_broadcast = httpReturnData.data.newer_gift_broadcast;//新人红包开关


                        playerInfoData.withdraw_User_Broadcast = httpReturnData.data.withdraw_user_broadcast;
                        playerInfoData.withdraw_Configs = httpReturnData.data.withdraw_config;

                        /*大转盘存储变化*/
                        playerInfoData.Set_dazhuanpan_daer_min(httpReturnData.data.turntable_big_reward.min);
                        playerInfoData.Set_dazhuanpan_daer_max(httpReturnData.data.turntable_big_reward.max);
                        playerInfoData.Set_dazhuanpan_daer_gailu(httpReturnData.data.turntable_big_reward.rate);


                        playerInfoData.Set_dazhuanpan_zhonger_min(httpReturnData.data.turntable_middle_reward.min);
                        playerInfoData.Set_dazhuanpan_zhonger_max(httpReturnData.data.turntable_middle_reward.max);
                        playerInfoData.Set_dazhuanpan_zhonger_gailu(httpReturnData.data.turntable_middle_reward.rate);

                        playerInfoData.Set_dazhuanpan_xiaoer_min(httpReturnData.data.turntable_small_reward.min);
                        playerInfoData.Set_dazhuanpan_xiaoer_max(httpReturnData.data.turntable_small_reward.max);
                        playerInfoData.Set_dazhuanpan_xiaoer_gailu(httpReturnData.data.turntable_small_reward.rate);

                        // sync_interval is stored as shangchuancd.
                        playerInfoData.shangchuancd = httpReturnData.data.sync_interval;
                        playerInfoData.invite_url = httpReturnData.data.invite_url;
                        // GetUser reads config_status: when it is 3, GetUser keeps the local hb
                        // and unlock_house and ignores the server's values. Init and GetUser are
                        // started together, so GetUser acts on whatever Init has stored by the
                        // time its own reply is handled.
                        playerInfoData.config_status = httpReturnData.data.config_status;
                        playerInfoData.game_point = httpReturnData.data.game_point;
                        playerInfoData.seat_num = httpReturnData.data.seat_num;



                        if (!isInIt)
                        {
                            isInIt = true;
                        }
                        LoadScenePlayGame();

                    }
                    else
                    {
                        CuoWuTiShi(httpReturnData.message);
                        Debug.Log("初始化失败");
                    }



                }

            }
            catch (System.Exception ex)
            {

            }
            finally
            {

                if (list_lujing.Contains(m_Url))
                {
                    list_lujing.Remove(m_Url);
                }

            }
        }


    }

    public string user_id = "";


    /// <summary>
    /// The page to request, sent as text in the form. Set it before starting WithdrawRecord.
    /// </summary>
    public string WithdrawRecord_page = (1).ToString();//当前页数
    /// <summary>
    /// 提现记录
    /// </summary>
    /// <returns></returns>
    public IEnumerator WithdrawRecord()
    {
        PanDuanWangLuo();
        string m_Url = "https://api-game.example/game/withdrawRecord";
        if (list_lujing.Contains(m_Url))
        {
            yield break;
        }
        list_lujing.Add(m_Url);
        WWWForm form_Post = new WWWForm();
        form_Post.AddField("page", WithdrawRecord_page);
        using (UnityWebRequest request = UnityWebRequest.Post(m_Url, form_Post))
        {
            long nowtime = (TimeManager.CurrentTime.ToUniversalTime().Ticks - 621355968000000000L) / 10000000;
            //增加键值对的Header信息，公共添加请求头
            request.SetRequestHeader("channel", channel);
            request.SetRequestHeader("versioncode", versioncode + "");
            request.SetRequestHeader("versionname", Application.version ?? "");
            request.SetRequestHeader("device", SystemInfo.deviceUniqueIdentifier ?? "");
            request.SetRequestHeader("androidId", "");
            request.SetRequestHeader("oaid", "");
            request.SetRequestHeader("uuid", "");
            request.SetRequestHeader("platform", "1");

            request.SetRequestHeader("ApiSourceId", "YOUR_API_SOURCE_ID");
            request.SetRequestHeader("ApiAuthKey", Md5Sum("YOUR_API_SECRET" + nowtime + "YOUR_API_SOURCE_ID"));//我方提供的固定sercertkey串，固定拼接方式
            request.SetRequestHeader("ApiAuthTime", nowtime + "");//当前时间戳： 秒
            request.SetRequestHeader("token", token);
            request.downloadHandler = new DownloadHandlerBuffer();

            yield return request.SendWebRequest();

            try
            {
                if (!request.isHttpError && !request.isNetworkError)
                {

                    HttpReturnData_WithdrawRecord userDatas = JsonConvert.DeserializeObject<HttpReturnData_WithdrawRecord>(request.downloadHandler.text);

                    if (userDatas.message != "")
                    {
                        Debug.Log(userDatas.message);
                    }
                    if (userDatas.code == 200)//表示成功
                    {
                        if (userDatas.data != null)
                        {
                            playerInfoData.list_WithdrawRecord = userDatas.data.list;
                            playerInfoData.current_page_WithdrawRecord = userDatas.data.current_page;
                            playerInfoData.total_page_WithdrawRecord = userDatas.data.total_page;
                        }
                        Debug.Log("加载信息成功");
                        if (_HuiDiao != null)
                        {
                            _HuiDiao();
                            _HuiDiao = null;
                        }

                    }
                    else
                    {
                        CuoWuTiShi(userDatas.message);
                        Debug.Log("初始化失败");
                    }



                }

            }
            catch (System.Exception ex)
            {

            }
            finally
            {

                if (list_lujing.Contains(m_Url))
                {
                    list_lujing.Remove(m_Url);
                }
            }
        }


    }

    public string Name = "";
    public string ShengFengZheng = "";

    /// <summary>
    /// 身份证认证
    /// </summary>
    /// <returns></returns>
    public IEnumerator IdentifyCard()
    {
        PanDuanWangLuo();
        string m_Url = "https://api-game.example/user/identifyCard";
        if (list_lujing.Contains(m_Url))
        {
            yield break;
        }
        list_lujing.Add(m_Url);
        WWWForm form_Post = new WWWForm();
        // Name and ShengFengZheng are sent as card_name and card_num, so set them before starting.
        form_Post.AddField("card_name", Name);
        form_Post.AddField("card_num", ShengFengZheng);

        using (UnityWebRequest request = UnityWebRequest.Post(m_Url, form_Post))
        {
            long nowtime = (TimeManager.CurrentTime.ToUniversalTime().Ticks - 621355968000000000L) / 10000000;
            //增加键值对的Header信息，公共添加请求头
            request.SetRequestHeader("channel", channel);
            request.SetRequestHeader("versioncode", versioncode + "");
            request.SetRequestHeader("versionname", Application.version ?? "");
            request.SetRequestHeader("device", SystemInfo.deviceUniqueIdentifier ?? "");
            request.SetRequestHeader("androidId", "");
            request.SetRequestHeader("oaid", "");
            request.SetRequestHeader("uuid", "");
            request.SetRequestHeader("platform", "1");

            request.SetRequestHeader("ApiSourceId", "YOUR_API_SOURCE_ID");
            request.SetRequestHeader("ApiAuthKey", Md5Sum("YOUR_API_SECRET" + nowtime + "YOUR_API_SOURCE_ID"));//我方提供的固定sercertkey串，固定拼接方式
            request.SetRequestHeader("ApiAuthTime", nowtime + "");//当前时间戳： 秒
            request.SetRequestHeader("token", token);
            request.downloadHandler = new DownloadHandlerBuffer();

            yield return request.SendWebRequest();

            try
            {
                if (!request.isHttpError && !request.isNetworkError)
                {

                    // The reply is read with the DoWithdraw type, and only code and message are
                    // used.
                    HttpReturnData_DoWithdraw httpReturnData = JsonConvert.DeserializeObject<HttpReturnData_DoWithdraw>(request.downloadHandler.text);

                    if (httpReturnData.message != "")
                    {
                        Debug.Log(httpReturnData.message);
                    }
                    if (httpReturnData.code == 200)//表示成功
                    {
                        playerInfoData.need_identify_card = false;
                        if (_HuiDiao != null)
                        {
                            // The callback is copied and cleared before it runs, so a callback
                            // that assigns a new _HuiDiao keeps that assignment. Where a request
                            // runs the callback and only then sets it to null, anything assigned
                            // inside the callback is lost.
                            HUIDIAO huiDiao = _HuiDiao;
                            _HuiDiao = null;
                            huiDiao();
                        }
                        // On success the failure callback is dropped without running. On the other
                        // codes below, the success callback is dropped instead. On 430, on
                        // transport errors and on exceptions neither is touched, so both stay set
                        // for the next call.
                        if (shibai_HuiDiao != null)
                        {
                            shibai_HuiDiao = null;
                        }
                    }
                    else if (httpReturnData.code == 430)//未成年
                    {

                        // Code 430 returns to the login panel and shows the minor notice.
                        WXdenglu.wXdenglu.jiazai.SetActive(false);
                        WXdenglu.wXdenglu.denglu.SetActive(true);
                        WXdenglu.wXdenglu.QingShaoHouNoShow();
                        WXdenglu.wXdenglu.WeiChengNianRengZheng();

                    }
                    else
                    {

                        if (shibai_HuiDiao != null)
                        {
                            shibai_HuiDiao();
                            shibai_HuiDiao = null;
                        }
                        if (_HuiDiao != null)
                        {
                            _HuiDiao=null;
                        }
                        Debug.Log("初始化失败");
                    }



                }

            }
            catch (System.Exception ex)
            {

            }
            finally
            {
                if (list_lujing.Contains(m_Url))
                {
                    list_lujing.Remove(m_Url);
                }

            }
        }
    }

    /// <summary>
    /// 执行提现，需要先去检查提现配置信息
    /// </summary>
    /// <returns></returns>
    public IEnumerator DoWithdraw()
    {
        string m_Url = "https://api-game.example/game/doWithdraw";
        PanDuanWangLuo();
        if (list_lujing.Contains(m_Url))
        {
            yield break;
        }
        list_lujing.Add(m_Url);
        WWWForm form_Post = new WWWForm();
        // config_id is read when the request starts, so set it first.
        form_Post.AddField("config_id", config_id);

        using (UnityWebRequest request = UnityWebRequest.Post(m_Url, form_Post))
        {
            long nowtime = (TimeManager.CurrentTime.ToUniversalTime().Ticks - 621355968000000000L) / 10000000;
            Debug.Log("ApiAuthTime+" + nowtime);

            //增加键值对的Header信息，公共添加请求头
            request.SetRequestHeader("channel", channel);
            request.SetRequestHeader("versioncode", versioncode + "");
            request.SetRequestHeader("versionname", Application.version ?? "");
            request.SetRequestHeader("device",SystemInfo.deviceUniqueIdentifier??"");
            request.SetRequestHeader("androidId", "");
            request.SetRequestHeader("oaid", "");
            request.SetRequestHeader("uuid", "");
            request.SetRequestHeader("platform", "1");

            request.SetRequestHeader("ApiSourceId", "YOUR_API_SOURCE_ID");
            request.SetRequestHeader("ApiAuthKey", Md5Sum("YOUR_API_SECRET" + nowtime + "YOUR_API_SOURCE_ID"));//我方提供的固定sercertkey串，固定拼接方式
            request.SetRequestHeader("ApiAuthTime", nowtime + "");//当前时间戳： 秒
            request.SetRequestHeader("token", token);
            request.downloadHandler = new DownloadHandlerBuffer();

            yield return request.SendWebRequest();

            try
            {
                if (!request.isHttpError && !request.isNetworkError)
                {

                    HttpReturnData_DoWithdraw httpReturnData = JsonConvert.DeserializeObject<HttpReturnData_DoWithdraw>(request.downloadHandler.text);

                    if (httpReturnData.message != "")
                    {
                        Debug.Log(httpReturnData.message);
                    }
                    if (httpReturnData.code == 200)//表示成功
                    {
                        Debug.Log("加载信息成功");
                        if (_HuiDiao != null)
                        {
                            _HuiDiao();
                            _HuiDiao = null;
                        }

                    }
                    else
                    {
                        CuoWuTiShi(httpReturnData.message);
                        Debug.Log("初始化失败");
                    }



                }

            }
            catch (System.Exception ex)
            {

            }
            finally
            {

                if (list_lujing.Contains(m_Url))
                {
                    list_lujing.Remove(m_Url);
                }

            }
        }


    }

    public void PaiXu_DoWithdraw()
    {
        // The text is "config_id=", then the id, then the secret with no separator; config_id "7"
        // hashes "config_id=7" followed by the secret. This writes the same sign field as PaiXu,
        // so whichever runs later wins.
        sign = Md5Sum("config_id=" + config_id+"YOUR_API_SECRET");
    }


    /// <summary>
    /// 修改信息
    /// </summary>
    /// <returns></returns>
    public IEnumerator UpdateData()
    {
        PanDuanWangLuo();
        string m_Url = "https://api-game.example/game/updateData";
        if (list_lujing.Contains(m_Url))
        {
            yield break;
        }
        list_lujing.Add(m_Url);
        WWWForm form_Post = new WWWForm();

        // field and add_hb are copied into the form when StartCoroutine runs this body up to its
        // first yield. Changes made after the start do not reach this request.
        form_Post.AddField("field", field);
        form_Post.AddField("add_hb", add_hb);

        using (UnityWebRequest request = UnityWebRequest.Post(m_Url, form_Post))
        {
            long nowtime = (TimeManager.CurrentTime.ToUniversalTime().Ticks - 621355968000000000L) / 10000000;
            //增加键值对的Header信息，公共添加请求头
            request.SetRequestHeader("channel", channel);
            request.SetRequestHeader("versioncode", versioncode + "");
            request.SetRequestHeader("versionname", Application.version ?? "");
            request.SetRequestHeader("device", SystemInfo.deviceUniqueIdentifier ?? "");
            request.SetRequestHeader("androidId", "");
            request.SetRequestHeader("oaid", "");
            request.SetRequestHeader("uuid", "");
            request.SetRequestHeader("platform", "1");

            request.SetRequestHeader("ApiSourceId", "YOUR_API_SOURCE_ID");
            request.SetRequestHeader("ApiAuthKey", Md5Sum("YOUR_API_SECRET" + nowtime + "YOUR_API_SOURCE_ID"));//我方提供的固定sercertkey串，固定拼接方式
            request.SetRequestHeader("ApiAuthTime", nowtime + "");//当前时间戳： 秒
            request.SetRequestHeader("token", token);
            request.downloadHandler = new DownloadHandlerBuffer();

            yield return request.SendWebRequest();

            try
            {
                if (!request.isHttpError && !request.isNetworkError)
                {

                    HttpReturnData_DoWithdraw httpReturnData = JsonConvert.DeserializeObject<HttpReturnData_DoWithdraw>(request.downloadHandler.text);

                    if (httpReturnData.message != "")
                    {
                        Debug.Log(httpReturnData.message);
                    }
                    if (httpReturnData.code == 200)//表示成功
                    {
                        Debug.Log("加载信息成功");
                        if (_HuiDiao != null)
                        {
                            _HuiDiao();
                            _HuiDiao = null;
                        }
                        // _HuiDiao2 belongs to UpdateData only and runs after the shared _HuiDiao.
                        if (_HuiDiao2 != null)
                        {
                            _HuiDiao2();
                            _HuiDiao2 = null;
                        }

                    }
                    else
                    {
                        CuoWuTiShi(httpReturnData.message);
                        Debug.Log("初始化失败");
                    }



                }

            }
            catch (System.Exception ex)
            {

            }
            finally
            {


                if (list_lujing.Contains(m_Url))
                {
                    list_lujing.Remove(m_Url);
                }
            }
        }


    }

    /// <summary>
    /// 领取红包收益
    /// </summary>
    /// <returns></returns>
    public IEnumerator GetInviteReward()
    {
        PanDuanWangLuo();
        string m_Url = "https://api-game.example/game/getInviteReward";
        if (list_lujing.Contains(m_Url))
        {
            yield break;
        }
        list_lujing.Add(m_Url);
        WWWForm form_Post = new WWWForm();

        using (UnityWebRequest request = UnityWebRequest.Post(m_Url, form_Post))
        {
            long nowtime = (TimeManager.CurrentTime.ToUniversalTime().Ticks - 621355968000000000L) / 10000000;
            //增加键值对的Header信息，公共添加请求头
            request.SetRequestHeader("channel", channel);
            request.SetRequestHeader("versioncode", versioncode + "");
            request.SetRequestHeader("versionname", Application.version ?? "");
            request.SetRequestHeader("device", SystemInfo.deviceUniqueIdentifier ?? "");
            request.SetRequestHeader("androidId", "");
            request.SetRequestHeader("oaid", "");
            request.SetRequestHeader("uuid", "");
            request.SetRequestHeader("platform", "1");

            request.SetRequestHeader("ApiSourceId", "YOUR_API_SOURCE_ID");
            request.SetRequestHeader("ApiAuthKey", Md5Sum("YOUR_API_SECRET" + nowtime + "YOUR_API_SOURCE_ID"));//我方提供的固定sercertkey串，固定拼接方式
            request.SetRequestHeader("ApiAuthTime", nowtime + "");//当前时间戳： 秒
            request.SetRequestHeader("token", token);
            request.downloadHandler = new DownloadHandlerBuffer();

            yield return request.SendWebRequest();

            try
            {
                if (!request.isHttpError && !request.isNetworkError)
                {

                    HttpReturnData_GetInviteReward httpReturnData = JsonConvert.DeserializeObject<HttpReturnData_GetInviteReward>(request.downloadHandler.text);

                    if (httpReturnData.message != "")
                    {
                        Debug.Log(httpReturnData.message);
                    }
                    if (httpReturnData.code == 200)//表示成功
                    {
                        Debug.Log("加载信息成功");
                        if (httpReturnData.data != null)
                        {
                            // When data is missing, hb from the previous reply is kept.
                            playerInfoData.gongxian_tiqugongxian = httpReturnData.data.hb;
                        }

                        if (_HuiDiao != null)
                        {
                            _HuiDiao();
                            _HuiDiao = null;
                        }
                        // Also marks the invite-info step as done, so this reply can complete the
                        // login in place of InviteInfo.
                        if (!isInviteInfo)
                        {
                            isInviteInfo = true;
                        }

                        LoadScenePlayGame();

                    }
                    else
                    {
                        CuoWuTiShi(httpReturnData.message);
                        Debug.Log("初始化失败");
                    }



                }

            }
            catch (System.Exception ex)
            {

            }
            finally
            {


                if (list_lujing.Contains(m_Url))
                {
                    list_lujing.Remove(m_Url);
                }
            }
        }


    }

    /// <summary>
    /// 获取用户详情
    /// </summary>
    /// <returns></returns>
    public IEnumerator GetUser()
    {
        PanDuanWangLuo();
        string m_Url = "https://api-game.example/game/getUser";
        if (list_lujing.Contains(m_Url))
        {
            yield break;
        }
        list_lujing.Add(m_Url);
        WWWForm form_Post = new WWWForm();

        using (UnityWebRequest request = UnityWebRequest.Post(m_Url, form_Post))
        {
            long nowtime = (TimeManager.CurrentTime.ToUniversalTime().Ticks - 621355968000000000L) / 10000000;
            //增加键值对的Header信息，公共添加请求头
            request.SetRequestHeader("channel", channel);
            request.SetRequestHeader("versioncode", versioncode + "");
            request.SetRequestHeader("versionname", Application.version ?? "");
            request.SetRequestHeader("device", SystemInfo.deviceUniqueIdentifier ?? "");
            request.SetRequestHeader("androidId", "");
            request.SetRequestHeader("oaid", "");
            request.SetRequestHeader("uuid", "");
            request.SetRequestHeader("platform", "1");

            request.SetRequestHeader("ApiSourceId", "YOUR_API_SOURCE_ID");
            request.SetRequestHeader("ApiAuthKey", Md5Sum("YOUR_API_SECRET" + nowtime + "YOUR_API_SOURCE_ID"));//我方提供的固定sercertkey串，固定拼接方式
            request.SetRequestHeader("ApiAuthTime", nowtime + "");//当前时间戳： 秒
            request.SetRequestHeader("token", token);
            request.downloadHandler = new DownloadHandlerBuffer();

            yield return request.SendWebRequest();

            try
            {
                if (!request.isHttpError && !request.isNetworkError)
                {

                    HttpReturnData_GetUser httpReturnData = JsonConvert.DeserializeObject<HttpReturnData_GetUser>(request.downloadHandler.text);

                    if (httpReturnData.message != "")
                    {
                        Debug.Log(httpReturnData.message);
                    }
                    if (httpReturnData.code == 200)//表示成功
                    {
                        Debug.Log("加载信息成功");
                        playerInfoData.Set_userID(httpReturnData.data.user_id);
                        playerInfoData.Set_userName(httpReturnData.data.nick_name);
                        playerInfoData.head = httpReturnData.data.head;
                        // When config_status is 3, the server's hb is not applied.
                        if (playerInfoData.config_status != 3)
                        {
                            playerInfoData.Set_hongbaoAllcount(httpReturnData.data.hb);
                        }
                        playerInfoData.Set_qiandaotianshu(httpReturnData.data.daily_sign_num);
                        playerInfoData.Set_isChuShiHongBaoLingQu(httpReturnData.data.is_get_newer_gift);
                        playerInfoData.Set_dazhuanpan_daycount(httpReturnData.data.turntable_times);
                        playerInfoData.Set_zaiXianHongBaoLingQuShu(httpReturnData.data.online_hb_times);
                        playerInfoData.Set_xiaoChuHongBaoLingQuShu(httpReturnData.data.clear_hb_times);
                        // The same config_status rule applies to unlock_house.
                        if (playerInfoData.config_status != 3)
                        {
                            playerInfoData.Set_jiwoCount(httpReturnData.data.unlock_house);
                        }

                        playerInfoData.Set_isqiandao_day(httpReturnData.data.is_daily_sign);
                        playerInfoData.withdraw_record = httpReturnData.data.withdraw_record;
                        playerInfoData.Set_yingyangjicishu_day(httpReturnData.data.nutrients.current_times);
                        playerInfoData.Set_yingyangjicishu_daymax(httpReturnData.data.nutrients.max_times);
                        if (!isGetUser)
                        {
                            isGetUser = true;
                        }
                        LoadScenePlayGame();
                    }
                    else
                    {
                        CuoWuTiShi(httpReturnData.message);
                        Debug.Log("初始化失败");
                    }



                }

            }
            catch (System.Exception ex)
            {

            }
            finally
            {


                if (list_lujing.Contains(m_Url))
                {
                    list_lujing.Remove(m_Url);
                }
            }
        }

    }


    /// <summary>
    /// 排序算法
    /// </summary>
    public void PaiXu()//排序
    {
        // Keys appear in alphabetical order, joined by &, and the secret follows with no
        // separator. With add_hb "3" and field "hb", the hashed text is "add_hb=3&field=hb"
        // followed by the secret.
        sign = Md5Sum("add_hb=" + add_hb + "&field=" + field + "YOUR_API_SECRET");
    }

    /// <summary>
    /// 拍着算法 飘赋
    /// </summary>
    public void PaiXu_piaofu()//排序
    {
        // Same layout over the _piaofu fields. The result goes into sign_piaofu, so the sign for a
        // pending UpdateData is left alone.
        sign_piaofu = Md5Sum("add_hb=" + add_hb_piaofu + "&field=" + field_piaofu + "YOUR_API_SECRET");
    }



    /// <summary>
    /// 更新数据奖励飘赋
    /// </summary>
    /// <returns></returns>
    public IEnumerator UpdateData_piaofu()
    {
        PanDuanWangLuo();
        string m_Url = "https://api-game.example/game/updateData";
        // Kept in flight under its own key, so an UpdateData on its way does not stop it.
        string m_Key = m_Url + "#piaofu";
        if (list_lujing.Contains(m_Key))
        {
            yield break;
        }
        list_lujing.Add(m_Key);
        WWWForm form_Post = new WWWForm();
        form_Post.AddField("field", field_piaofu);
        form_Post.AddField("add_hb", add_hb_piaofu);

        using (UnityWebRequest request = UnityWebRequest.Post(m_Url, form_Post))
        {
            long nowtime = (TimeManager.CurrentTime.ToUniversalTime().Ticks - 621355968000000000L) / 10000000;
            //增加键值对的Header信息，公共添加请求头
            request.SetRequestHeader("channel", channel);
            request.SetRequestHeader("versioncode", versioncode + "");
            request.SetRequestHeader("versionname", Application.version ?? "");
            request.SetRequestHeader("device", SystemInfo.deviceUniqueIdentifier ?? "");
            request.SetRequestHeader("androidId", "");
            request.SetRequestHeader("oaid", "");
            request.SetRequestHeader("uuid", "");
            request.SetRequestHeader("platform", "1");

            request.SetRequestHeader("ApiSourceId", "YOUR_API_SOURCE_ID");
            request.SetRequestHeader("ApiAuthKey", Md5Sum("YOUR_API_SECRET" + nowtime + "YOUR_API_SOURCE_ID"));//我方提供的固定sercertkey串，固定拼接方式
            request.SetRequestHeader("ApiAuthTime", nowtime + "");//当前时间戳： 秒
            request.SetRequestHeader("token",token);
            request.downloadHandler = new DownloadHandlerBuffer();

            yield return request.SendWebRequest();

            try
            {
                if (!request.isHttpError && !request.isNetworkError)
                {

                    HttpReturnData_DoWithdraw httpReturnData = JsonConvert.DeserializeObject<HttpReturnData_DoWithdraw>(request.downloadHandler.text);

                    if (httpReturnData.message != "")
                    {
                        Debug.Log(httpReturnData.message);
                    }
                    if (httpReturnData.code == 200)//表示成功
                    {
                        Debug.Log("加载信息成功");
                        // _HuiDiao1 belongs to this request only, so the users of the shared
                        // _HuiDiao cannot consume it.
                        if (_HuiDiao1 != null)
                        {
                            _HuiDiao1();
                            _HuiDiao1 = null;
                        }

                    }
                    else
                    {
                        CuoWuTiShi(httpReturnData.message);
                        Debug.Log("初始化失败");
                    }



                }

            }
            catch (System.Exception ex)
            {

            }
            finally
            {


                // Removes the same key that was added, not m_Url.
                if (list_lujing.Contains(m_Key))
                {
                    list_lujing.Remove(m_Key);
                }
            }
        }


    }

    /// <summary>
    /// Starts the four loaders together after a successful login, and LoadScenePlayGame finishes
    /// the login once all four flags are set. The flags are cleared first so results from an
    /// earlier session cannot count.
    /// </summary>
    public void DengLuFangFa()
    {
        if (huoDuanJieKou == null)
        {
            // Falls back to this object when the static instance is not set yet. The coroutines
            // below run on the static instance.
            huoDuanJieKou = this;
        }
        isInIt = false;
        isGetUser = false;
        isInviteIndex = false;
        isInviteInfo = false;
        WXdenglu.wXdenglu.jiazai.SetActive(true);//显示加载
        WXdenglu.wXdenglu.denglu.SetActive(false);
        WXdenglu.wXdenglu.iskaiguan = true;

        WXdenglu.wXdenglu.t = 0f;
        isInIt = false;
        isGetUser = false;
        isInviteIndex = false;
        isInviteInfo = false;

        // These run in parallel and their replies can come back in any order. If one of these URLs
        // is still pending from an earlier call, its new start returns at once. The pending
        // request then sets the flag when it ends.
        huoDuanJieKou.StartCoroutine(huoDuanJieKou.Init());
        huoDuanJieKou.StartCoroutine(huoDuanJieKou.GetUser());
        huoDuanJieKou.StartCoroutine(huoDuanJieKou.InviteIndex());
        huoDuanJieKou.StartCoroutine(huoDuanJieKou.InviteInfo());

    }

    /// <summary>
    /// Returns to the login panel with all four load flags cleared.
    /// </summary>
    public void DengLuCuoWu()
    {

        WXdenglu.wXdenglu.jiazai.SetActive(false);//显示提示
        WXdenglu.wXdenglu.denglu.SetActive(true);
        WXdenglu.wXdenglu.iskaiguan = false;
        isInIt = false;
        isGetUser = false;
        isInviteIndex = false;
        isInviteInfo = false;

    }

    #region 登录
    /// <summary>
    /// 登录
    /// </summary>
    /// <returns></returns>
    public IEnumerator DengLu()//页面加载的时候就调用
    {

        PanDuanWangLuo();
        string m_Url = "https://api-game.example/User/login";

        if (list_lujing.Contains(m_Url))
        {
            yield break;
        }
        list_lujing.Add(m_Url);
        WWWForm form_Post = new WWWForm();
        // code and Parent_id are read when the coroutine starts.
        form_Post.AddField("code", code);
        form_Post.AddField("parent_id", Parent_id);
        using (UnityWebRequest request = UnityWebRequest.Post(m_Url, form_Post))
        {
            long nowtime = (TimeManager.CurrentTime.ToUniversalTime().Ticks - 621355968000000000L) / 10000000;

            //增加键值对的Header信息，公共添加请求头
            request.SetRequestHeader("channel", channel);
            request.SetRequestHeader("versioncode",versioncode+"");
            request.SetRequestHeader("versionname", Application.version ?? "");
            request.SetRequestHeader("device", SystemInfo.deviceUniqueIdentifier ?? "");
            request.SetRequestHeader("androidId", "");
            request.SetRequestHeader("oaid", "");
            request.SetRequestHeader("uuid", "");
            request.SetRequestHeader("platform", "1");
        
            request.SetRequestHeader("ApiSourceId", "YOUR_API_SOURCE_ID");
            request.SetRequestHeader("ApiAuthKey", Md5Sum("YOUR_API_SECRET" + nowtime + "YOUR_API_SOURCE_ID"));//我方提供的固定sercertkey串，固定拼接方式
            // No token header is sent, since the session token only comes with this reply.
            request.SetRequestHeader("ApiAuthTime", nowtime + "");//当前时间戳： 秒

            request.downloadHandler = new DownloadHandlerBuffer();

            yield return request.SendWebRequest();

            try
            {
                if (!request.isHttpError && !request.isNetworkError)
                {

                    HttpReturnData httpReturnData = JsonConvert.DeserializeObject<HttpReturnData>(request.downloadHandler.text);

                    if (httpReturnData.message != "")
                    {
                        Debug.Log(httpReturnData.message);
                    }
                    if(httpReturnData.code == 200)//表示成功
                    {
                        // The reply can arrive before Start has cached playerInfoData.
                        if (playerInfoData == null)
                        {
                            playerInfoData = PlayerInfoData.playerInfoData;
                        }
                        // The token is stored before the identity check, so IdentifyCard and the
                        // loaders send it.
                        token = httpReturnData.data.token;
                        // These flags arrive as strings, and only "1" counts as true.
                        if (httpReturnData.data.is_new_user == "1")
                        {
                            PlayerInfoData.playerInfoData.isNewUser = true;
                        }
                        else 
                        {
                            PlayerInfoData.playerInfoData.isNewUser = false;
                        }

                        if (httpReturnData.data.need_identify_card == "1")
                        {
                            //需要刷身份验证.
                            PlayerInfoData.playerInfoData.need_identify_card = true;
                            // The loaders are not started on this path.
                            WXdenglu.wXdenglu.ShengFengZhengRenZhengShow();
                        }
                        else
                        {//还不用刷脸验证、登录成功
                            playerInfoData.need_identify_card = false;
                            DengLuFangFa();
                        }

                        Debug.Log("信息回调成功");
                        Debug.Log("获取初始化");

                    }
                    else if (httpReturnData.code == 430)
                    {
                        // Code 430 shows the minor notice and leaves the flags and panels as they
                        // are.
                        WXdenglu.wXdenglu.WeiChengNianRengZheng();
                    }
                    else
                    {
                        // Any other code returns to the login panel.
                        DengLuCuoWu();

                        Debug.Log("信息回调失败");

                    }

                }

            }
            catch (System.Exception ex)
            {

            }
            finally
            {

                if (list_lujing.Contains(m_Url))
                {
                    list_lujing.Remove(m_Url);
                }
            }
        }


    }
    #endregion



    void Update()
    {

    }
}

/*
 * Picks an ad slot from PlayerInfoData.playerInfoData.data_GetAds by the index count and sends
 * load and show requests to one of two backends by the slot's advertiser number. Network 1 goes to
 * Example.example and network 5 goes to Singeton<AdFunctionScript>.Instance, while slot type 6 on
 * either network goes to a static method on the current Android activity. LoadAd resets count to 0
 * and loads that slot, ShuaXinLoadAd steps count on, and ShiPinShow shows whatever slot count
 * points at, so a slot should be loaded before it is shown for the same count. The first instance
 * to wake becomes the static chuanShanJiaGuangGaoDengLu.
 */
using UnityEngine;
using UnityEngine.UI;
using Newtonsoft.Json;
using ByteDance.Union;
public class ChuanShanJiaGuangGaoDengLu : MonoBehaviour
{
    /// <summary>
    /// Only ShiPinShow reads this, and only for type 7 slots; every other show path picks its
    /// backend by the slot's advertiser number instead.
    /// </summary>
    public PinTai pinTai;
    
    //单例
    public static ChuanShanJiaGuangGaoDengLu chuanShanJiaGuangGaoDengLu;

    public bool isZiXuanRan;//是不是自渲染


    public bool isXinXiLiu;//是不是信息流


    public bool isBanner;

    public bool isChaPing; //插屏

    public bool isQuanPing;//是不是全屏

    public bool isKaiPing;

    public bool isJiLi;



    /// <summary>
    /// Index into data_GetAds of the current slot, shared by LoadAd, ShuaXinLoadAd and ShiPinShow;
    /// the two load methods keep it below the array length at the time they run.
    /// </summary>
    public int count;

    public int point_x;

    public int point_y;


    public static HUIDIAO _HuiDiao;//回调方法
    
    
    
    public int FeedType = 0;
    public bool isFeedBool;
    
    
    /// <summary>
    /// Holds the Android activity fetched by the last type 6 load.
    /// </summary>
    public AndroidJavaObject jo;
    public bool isShowFeed;
    public float higt;
    public float width;


    public delegate void HUIDIAO();

    /// <summary>
    /// Disposes the ads held by Example.example, which covers network 1 only; nothing here touches
    /// the network 5 backend.
    /// </summary>
    public void AdNoShow() {

        Example.example.DisposeAds();

        // The express feed ad is disposed only when one is held, so calling this before any feed
        // ad exists skips that step.
        if (Example.example.mExpressFeedad != null) {
            Example.example.mExpressFeedad.Dispose();
        }

        // When isShowFeed is true, this looks up UnityPlayer.currentActivity again and calls its
        // GuanGangGao method, without reusing jo.
        if (isShowFeed)
        {
            AndroidJavaClass jc2 = new
          AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo2 = jc2.GetStatic<AndroidJavaObject>("currentActivity");
            jo2.Call("GuanGangGao");
        }
        
    }
    
    /// <summary>
    /// Advances to the next slot and wraps to 0 after the last, e.g. with 3 slots count goes 0, 1,
    /// 2, 0. With no slot nothing is loaded.
    /// </summary>
    public void ShuaXinLoadAd()
    {
        if (PlayerInfoData.playerInfoData.data_GetAds.Length == 0)
        {
            return;
        }
        if (count + 1 < PlayerInfoData.playerInfoData.data_GetAds.Length)
        {
            count++;
            LoadAd_Control(PlayerInfoData.playerInfoData.data_GetAds[count].advertiser,
                PlayerInfoData.playerInfoData.data_GetAds[count].code, PlayerInfoData.playerInfoData.data_GetAds[count].type);
        }
        else
        {
            count = 0;
            LoadAd_Control(PlayerInfoData.playerInfoData.data_GetAds[0].advertiser,
                PlayerInfoData.playerInfoData.data_GetAds[0].code, PlayerInfoData.playerInfoData.data_GetAds[0].type);
        }
    }
    /// <summary>
    /// Later instances still run but never replace the first one as the static reference.
    /// </summary>
    private void Awake()
    {
        if( chuanShanJiaGuangGaoDengLu == null)
        {
            chuanShanJiaGuangGaoDengLu = this;
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        Singeton<AdFunctionScript>.Instance.setUserSegment();
       
    }
    public void ShiPinShow()
    {
        if (PlayerInfoData.playerInfoData.data_GetAds.Length != 0)
        {
            // For type 7, pinTai picks the backend rather than the slot's advertiser number, and
            // PinTai.none shows nothing. Every other type goes to ShowAd at position 0, 0.
            if (PlayerInfoData.playerInfoData.data_GetAds[count].type == 7) //比如是激励视频
            {
                switch (pinTai)
                {
                    case PinTai.none:
                        break;
                    case PinTai.chuanshanjia:
                        Example.example.ShowRewardAd();
                        break;
                    case PinTai.gromore:
                        Singeton<AdFunctionScript>.Instance.ShowRewardAd();
                        break;
                }
            }
            else
            {
                ShowAd(PlayerInfoData.playerInfoData.data_GetAds[count].advertiser,
                                PlayerInfoData.playerInfoData.data_GetAds[count].type, 0, 0);
            }
          
        }
    }
    public void LoadAd()
    {
        // Resetting count here means a ShiPinShow that follows shows slot 0, whatever slot was
        // loaded before.
        count = 0;
        if (PlayerInfoData.playerInfoData.data_GetAds.Length != 0)
        {
            LoadAd_Control(PlayerInfoData.playerInfoData.data_GetAds[count].advertiser,
                 PlayerInfoData.playerInfoData.data_GetAds[count].code, PlayerInfoData.playerInfoData.data_GetAds[count].type);//传进去了平台，传进去了类型，传进去了代码位
        }
    }
   
    /// <summary>
    /// Pairs not matched below do nothing, for example network 5 with type 3, network 1 with type
    /// 6, or any network other than 1 and 5. x and y are used only by network 1 types 3 and 2.
    /// </summary>
    public void ShowAd(int network,int slot_type,int x,int y)
    {
        if (network == 1)
        {

            if (slot_type == 7)
            {
                Example.example.ShowRewardAd();
            }
            if (slot_type == 5)
            {
                Example.example.ShowFullScreenVideoAd();
            }

            if (slot_type == 4)
            {
                Example.example.ShowExpressInterstitialAd();
            }

            if (slot_type == 3)
            {
                Example.example.ShowExpressBannerAd(x,y);
            }
            if (slot_type == 2)
            {
                Example.example.ShowExpressFeedAd(x,y);
            }
            if (slot_type == 1)
            {
                Example.example.ShowNativeBannerAd();
            }
        }
        if (network == 5)
        {
            if (slot_type == 6)
            {
                Singeton<AdFunctionScript>.Instance.ShowSplashAd();
            }
            if (slot_type == 7)
            {
                Singeton<AdFunctionScript>.Instance.ShowRewardAd();
            }
            if (slot_type == 5)
            {
                Singeton<AdFunctionScript>.Instance.ShowFullscreenAd();
            }
            if (slot_type == 4)
            {
                Singeton<AdFunctionScript>.Instance.ShowInterstitalAd();
            }

        }


    }
    /// <summary>
    /// Uses the same network and type numbers as ShowAd. Reward loads (type 7) on both networks
    /// also pass the player's user id, and unmatched pairs load nothing.
    /// </summary>
    public void LoadAd_Control(int network,string slot_id,int slot_type)
    {
     
        if (network == 1)
        {
            if (slot_type == 6)
            {
                AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
                // Type 6 has no Example call; slot_id goes to a static Android method on the
                // activity, and network 5 below calls a differently named method.
                jo.CallStatic("UnityCallAndroid_chuanSHANJIA", slot_id);
            }
           
            if (slot_type == 7)
            {
                Example.example.LoadRewardAd(slot_id, PlayerInfoData.playerInfoData.Get_userID());
            }
            if (slot_type == 5)
            {
                Example.example.LoadFullScreenVideoAd(slot_id);
            }
            if (slot_type == 4)
            {
                Example.example.LoadExpressInterstitialAd(slot_id);
            }
            if (slot_type == 3)
            {
                Example.example.LoadExpressBannerAd(slot_id);
            }
            if (slot_type == 2)
            {
                Example.example.LoadExpressFeedAd(slot_id);
            }
            if (slot_type == 1)
            {
                Example.example.LoadNativeBannerAd(slot_id);
            }
        }
        if (network == 5)
        {
            if (slot_type == 6)
            {
                AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
                jo.CallStatic("UnityCallAndroid", slot_id);
            }
            if (slot_type == 7)
            {
                Singeton<AdFunctionScript>.Instance.LoadRewardAd(slot_id, PlayerInfoData.playerInfoData.Get_userID());
            }
            if (slot_type == 5)
            {
                Singeton<AdFunctionScript>.Instance.LoadFullscreenAd(slot_id);
            }
            if (slot_type == 4)
            {
                Singeton<AdFunctionScript>.Instance.LoadInterstitalAd(slot_id);
            }
            if (slot_type == 3)
            {
                Singeton<AdFunctionScript>.Instance.LoadBannerAd(slot_id);
            }
            if (slot_type == 2)
            {
                Singeton<AdFunctionScript>.Instance.LoadNormalNativeAd(slot_id);
            }
            // Type 1 loads the same normal native ad as type 2 on this network.
            if (slot_type == 1)
            {
                Singeton<AdFunctionScript>.Instance.LoadNormalNativeAd(slot_id);
            }
        }


    }
    // Update is called once per frame
    void Update()
    {
    }
   
}

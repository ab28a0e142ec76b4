// Stand-in for the two ad-network wrappers the game drives (Example for the first network,
// AdFunctionScript through Singeton<T> for the second) and the SDK type ByteDance.Union.ExpressAd.
// No ad is fetched: Load* keeps the slot, Show* "shows" it and logs it; a rewarded video that is
// shown is watched to the end and, as the real wrapper's reward listener does, calls the game's
// ChuanShanJiaGuangGaoDengLu._HuiDiao on the main thread at the next frame.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace ByteDance.Union
{
    public class ExpressAd : IDisposable
    {
        public string slot;
        public void Dispose() => UnityEngine.Debug.Log("[ads] express ad " + slot + " disposed");
    }
}

namespace UnityEngine
{
    public static class AdLog
    {
        internal static void Add(string s) => Debug.Log("[ads] " + s);

        // The reward listener: runs ChuanShanJiaGuangGaoDengLu._HuiDiao of the game's assembly.
        internal static void Rewarded(string network)
        {
            Add(network + " rewarded video watched to the end");
            lock (Engine.mainThread) Engine.mainThread.Add(() =>
            {
                var f = Type.GetType("ChuanShanJiaGuangGaoDengLu, Assembly-CSharp")?.GetField("_HuiDiao", BindingFlags.Public | BindingFlags.Static);
                (f?.GetValue(null) as Delegate)?.DynamicInvoke();
            });
        }
    }
}

public class Example
{
    public static Example example = new Example();
    public ByteDance.Union.ExpressAd mExpressFeedad;
    readonly Dictionary<string, string> loaded = new Dictionary<string, string>();
    void Load(string kind, string slot) { loaded[kind] = slot; UnityEngine.AdLog.Add("network 1 load " + kind + " " + slot); }
    void Show(string kind) => UnityEngine.AdLog.Add("network 1 show " + kind + " " + (loaded.TryGetValue(kind, out var s) ? s : "(none loaded)"));
    public void DisposeAds() { loaded.Remove("banner"); loaded.Remove("interstitial"); }
    public void LoadRewardAd(string codeId, string userId) => Load("reward", codeId);
    public void LoadFullScreenVideoAd(string codeId) => Load("fullscreen", codeId);
    public void LoadExpressInterstitialAd(string codeId) => Load("interstitial", codeId);
    public void LoadExpressBannerAd(string codeId) => Load("banner", codeId);
    public void LoadExpressFeedAd(string codeId) { Load("feed", codeId); mExpressFeedad = new ByteDance.Union.ExpressAd { slot = codeId }; }
    public void LoadNativeBannerAd(string codeId) => Load("nativebanner", codeId);
    public void ShowRewardAd() { Show("reward"); UnityEngine.AdLog.Rewarded("network 1"); }
    public void ShowFullScreenVideoAd() => Show("fullscreen");
    public void ShowExpressInterstitialAd() => Show("interstitial");
    public void ShowExpressBannerAd(int x, int y) => Show("banner");
    public void ShowExpressFeedAd(int x, int y) => Show("feed");
    public void ShowNativeBannerAd() => Show("nativebanner");
}

public class Singeton<T> where T : new()
{
    static T instance;
    public static T Instance => instance ??= new T();
}

public class AdFunctionScript
{
    readonly Dictionary<string, string> loaded = new Dictionary<string, string>();
    void Load(string kind, string slot) { loaded[kind] = slot; UnityEngine.AdLog.Add("network 5 load " + kind + " " + slot); }
    void Show(string kind) => UnityEngine.AdLog.Add("network 5 show " + kind + " " + (loaded.TryGetValue(kind, out var s) ? s : "(none loaded)"));
    public void setUserSegment() => UnityEngine.AdLog.Add("network 5 user segment set");
    public void LoadRewardAd(string slotId, string userId) => Load("reward", slotId);
    public void LoadFullscreenAd(string slotId) => Load("fullscreen", slotId);
    public void LoadInterstitalAd(string slotId) => Load("interstitial", slotId);
    public void LoadBannerAd(string slotId) => Load("banner", slotId);
    public void LoadNormalNativeAd(string slotId) => Load("native", slotId);
    public void ShowRewardAd() { Show("reward"); UnityEngine.AdLog.Rewarded("network 5"); }
    public void ShowSplashAd() => Show("splash");
    public void ShowFullscreenAd() => Show("fullscreen");
    public void ShowInterstitalAd() => Show("interstitial");
}

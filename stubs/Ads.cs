// Stand-ins for two ad services, which are not rebuilt: the Unity Ads SDK (a video is ready while the
// device is online) and Google's mobile ads SDK (the host says whether an ad is to be had and whether
// the viewer watches it to the end), and for the OneSignal SDK's permission enum, which is only named.
using System;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static bool IsReady(string placementId) => Application.internetReachability != NetworkReachability.NotReachable;
        public static void Show(string placementId) => Debug.Log("Unity ad plays: " + placementId);
    }
}

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public Builder AddKeyword(string keyword) => this;
            public AdRequest Build() => new AdRequest();
        }
    }

    public class Reward : EventArgs { }

    public class RewardBasedVideoAd
    {
        /// <summary>One shared object; a host may put a fresh one here before a scene starts.</summary>
        public static RewardBasedVideoAd Instance = new RewardBasedVideoAd();

        /// <summary>Set by the host.</summary>
        public bool available, watchedToEnd;
        bool loaded;

        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<Reward> OnAdRewarded;
        public event EventHandler<EventArgs> OnAdClosed;

        public void LoadAd(AdRequest request, string adUnitId) => loaded |= available;

        public bool IsLoaded() => loaded;

        public void Show()
        {
            loaded = false;
            OnAdOpening?.Invoke(this, EventArgs.Empty);
            if (watchedToEnd) OnAdRewarded?.Invoke(this, new Reward());
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }
    }
}

public enum OSNotificationPermission { }

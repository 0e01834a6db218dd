// Stand-in for the Google Mobile Ads SDK: ads load at once and succeed; a shown rewarded ad grants
// its reward, then closes; a shown interstitial closes. Each prints what it shows.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class InitializationStatus { }
    public class AdRequest { }
    public class LoadAdError { }
    public class Reward { }
    public enum AdPosition { Bottom, Center }
    public enum AdSize { Banner, MediumRectangle }

    public static class MobileAds
    {
        public static void Initialize(Action<InitializationStatus> initCompleteAction)
        {
            Debug.Log("MobileAds initialized");
            // The callback runs at once, inside Initialize, whereas the SDK calls it later, when
            // initialization completes.
            initCompleteAction(new InitializationStatus());
        }
    }

    public class BannerView
    {
        string description;

        public BannerView(string adUnitId, AdSize size, AdPosition position)
        {
            // The ad unit id is ignored here, whereas the SDK requests the banner for that unit.
            description = size + " banner at " + position;
        }

        public void LoadAd(AdRequest request) { Debug.Log("Loaded " + description); }
        public void Show() { Debug.Log("Showing " + description); }
        public void Hide() { Debug.Log("Hiding " + description); }
        public void Destroy() { Debug.Log("Destroyed " + description); }
    }

    public class InterstitialAd
    {
        public event Action OnAdFullScreenContentClosed;

        public static void Load(string adUnitId, AdRequest request, Action<InterstitialAd, LoadAdError> adLoadCallback)
        {
            adLoadCallback(new InterstitialAd(), null);
        }

        public void Show()
        {
            Debug.Log("Showing interstitial ad");
            OnAdFullScreenContentClosed?.Invoke();
        }
    }

    public class RewardedAd
    {
        public event Action OnAdFullScreenContentClosed;

        public static void Load(string adUnitId, AdRequest request, Action<RewardedAd, LoadAdError> adLoadCallback)
        {
            adLoadCallback(new RewardedAd(), null);
        }

        public void Show(Action<Reward> userRewardEarnedCallback)
        {
            Debug.Log("Showing rewarded ad");
            userRewardEarnedCallback(new Reward());
            OnAdFullScreenContentClosed?.Invoke();
        }
    }
}

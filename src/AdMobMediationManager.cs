/*
 * Drives the Google Mobile Ads API from one scene-wide manager, using the ad unit ids set in its
 * three string fields. Each banner is created, loaded and shown in a single call and kept in its
 * own slot: a small one at the bottom or a medium rectangle in the centre. Hide and Destroy act on
 * whichever slots are filled. Interstitial and rewarded ads are loaded ahead into a field. Showing
 * one takes the held ad and clears the field first, so each loaded ad shows at most once and the
 * next show needs a new Load.
 */
using System;
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;

public class AdMobMediationManager : MonoSingleton<AdMobMediationManager>
{
    public enum AdsResult { Rewarded, Closed, Failed }

    public string bannerAdUnitId = string.Empty;
    public string interstitialAdUnitId = string.Empty;
    public string rewardedAdUnitId = string.Empty;

    BannerView smallBanner;
    BannerView middleBanner;
    InterstitialAd interstitialAd;
    RewardedAd rewardedAd;

    public void Initialize()
    {
        MobileAds.Initialize(initStatus => { });
    }

    public void LoadBanner()
    {
        smallBanner = ShowBanner(smallBanner, AdSize.Banner, AdPosition.Bottom);
    }

    public void RequestMiddleBanner()
    {
        middleBanner = ShowBanner(middleBanner, AdSize.MediumRectangle, AdPosition.Center);
    }

    BannerView ShowBanner(BannerView banner, AdSize adSize, AdPosition adPosition)
    {
        // A slot holds at most one view, because the previous one is destroyed before it is
        // replaced.
        if (banner != null)
            banner.Destroy();
        banner = new BannerView(bannerAdUnitId, adSize, adPosition);
        banner.LoadAd(new AdRequest());
        banner.Show();
        return banner;
    }

    public void HideBanner()
    {
        foreach (BannerView banner in new[] { smallBanner, middleBanner }.Where(banner => banner != null))
            banner.Hide();
    }

    public void DestroyBanner()
    {
        foreach (BannerView banner in new[] { smallBanner, middleBanner }.Where(banner => banner != null))
            banner.Destroy();
        smallBanner = null;
        middleBanner = null;
    }

    public void LoadInterstitial()
    {
        InterstitialAd.Load(interstitialAdUnitId, new AdRequest(), (ad, error) => interstitialAd = ad);
    }

    public void ShowInterstitial(Action onClose)
    {
        InterstitialAd ad = interstitialAd;
        interstitialAd = null;
        if (ad == null)
        {
            Debug.Log("Interstitial ad is not loaded");
            return;
        }
        // Counted only when an ad is actually held and about to show, not when the call finds
        // nothing loaded.
        GameManager.Instance.showedInterstitialAdCount++;
        ad.OnAdFullScreenContentClosed += onClose;
        ad.Show();
    }

    public void LoadRewarded()
    {
        RewardedAd.Load(rewardedAdUnitId, new AdRequest(), (ad, error) => rewardedAd = ad);
    }

    // setLoading is called once as the show starts; callback gets Rewarded, Closed without the
    // reward, or Failed with a message.
    public void ShowRewardBasedVideo(Action<AdsResult, string> callback, Action setLoading)
    {
        setLoading();
        RewardedAd ad = rewardedAd;
        rewardedAd = null;
        if (ad == null)
        {
            callback(AdsResult.Failed, "Rewarded ad is not loaded");
            return;
        }
        bool rewarded = false;
        // The handler reads the flag only when the ad closes, so a reward granted during the show
        // reports Rewarded; a show that grants none reports Closed.
        ad.OnAdFullScreenContentClosed += () => callback(rewarded ? AdsResult.Rewarded : AdsResult.Closed, string.Empty);
        ad.Show(reward => rewarded = true);
    }
}

/*
 * Drives an ad test screen. Start brings up the ad manager and game services, and the UI handlers
 * load, show, hide or destroy banners, interstitials and rewarded videos through
 * AdMobMediationManager. A rewarded show passes OnAdCallback and SetLoading as callbacks. The
 * callback picks a reward amount, and the AddRewardAds coroutine hides the loading panel after
 * half a second and reports the outcome in a popup. The isRewardAdsSuccess and rewardVideoPrice
 * fields carry the result from the callback to the coroutine.
 */
using GoogleMobileAds.Api;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class AdMobMediationTest : MonoBehaviour
{
    public UILabel m_Status;
    public GameObject loadingTopPanel;

    // 보상형 보장 했는지
    bool isRewardAdsSuccess;
    // 얼마 보장 했는지
    int rewardVideoPrice;
    private void Awake()
    {
        GameDataBase.GetInstance().LoadData();
    }
    // Use this for initialization
    private void Start()
    {
        AdMobMediationManager.Instance.Initialize();
        GameManager.Instance.showedInterstitialAdCount = 0;

        PlatformToolsManager.Instance.Initialize();
        Prefs.Initialize();
        SoundManager.Instance.InitializeBGM();

        GameDataBase.GetInstance().LoadData();
        // GetCountryCode runs before Common.userCountryCode is handed to the user info two lines
        // below.
        Common.GetCountryCode();
        UserInfoManager.GetInstance().LoadData();
        UserInfoManager.GetInstance().SetCountryCode(Common.userCountryCode);

    }
    public void OnRequestSmallBanner()
    {
        AdMobMediationManager.Instance.LoadBanner();
    }
    public void OnRequestMiddleBanner()
    {
        AdMobMediationManager.Instance.RequestMiddleBanner();
    }
    public void OnRequestInterstitial()
    {
        AdMobMediationManager.Instance.LoadInterstitial();
    }

    public void OnShowInterstitial()
    {
        // InterstitialClose is passed as the close callback and only shows a confirmation popup.
        AdMobMediationManager.Instance.ShowInterstitial(InterstitialClose);
    }

    public void InterstitialClose()
    {
        PopupDialogController.Create("Interstitial Close", "Interstitial Close", PopupType.MB_OK, null, "OnConfirm", "OnCancel", string.Empty, false);
    }
    public void OnHideBanner()
    {
        AdMobMediationManager.Instance.HideBanner();
    }
    public void OnDestroyBanner()
    {
        AdMobMediationManager.Instance.DestroyBanner();
    }
    public void OnReqeustRewarded()
    {
        AdMobMediationManager.Instance.LoadRewarded();
    }
    public void OnShowRewardBasedVideo()
    {
        // SetLoading is handed over as a callback that toggles the loading panel, and OnAdCallback
        // later receives the ad result.
        AdMobMediationManager.Instance.ShowRewardBasedVideo(OnAdCallback, SetLoading);
    }

    public void OnAdCallback(AdMobMediationManager.AdsResult adResult, string msg)
    {
        if (adResult == AdMobMediationManager.AdsResult.Rewarded)
        {
            isRewardAdsSuccess = true;
            rewardVideoPrice = 2000;

            StartCoroutine(AddRewardAds());
        }
        else if (adResult == AdMobMediationManager.AdsResult.Closed)
        {
            isRewardAdsSuccess = false;
            rewardVideoPrice = 0;
            loadingTopPanel.SetActive(false);
        }
        else
        {
            isRewardAdsSuccess = false;
            rewardVideoPrice = 1000;

            StartCoroutine(AddRewardAds());
        }
    }

    public IEnumerator AddRewardAds()
    {
        // Waits half a second before the loading panel is hidden and the popup appears.
        yield return new WaitForSeconds(0.5f);
        loadingTopPanel.SetActive(false);

        if (isRewardAdsSuccess)
        {
            PopupDialogController.Create("Show Vidio Success", "Vidio Reward : " + rewardVideoPrice.ToString(), PopupType.MB_OK, null, "OnConfirm", "OnCancel", string.Empty, false);
        }
        else
        {
            PopupDialogController.Create("Show Vidio Fail", "Vidio Reward : " + rewardVideoPrice.ToString(), PopupType.MB_OK, null, "OnConfirm", "OnCancel", string.Empty, false);
        }
    }

    // 로딩 팝업 on/off
    public void SetLoading()
    {
        // Each call flips the panel: an active panel is hidden and an inactive one is shown, so
        // two calls restore the starting state.
        if (loadingTopPanel.gameObject.activeInHierarchy)
        {
            loadingTopPanel.SetActive(false);
        }
        else
        {
            loadingTopPanel.SetActive(true);
        }
    }
    public void FaceBook()
    {
        // Leaves this test screen by loading the scene named AdViewScene.
        SceneManager.LoadScene("AdViewScene");
    }
}

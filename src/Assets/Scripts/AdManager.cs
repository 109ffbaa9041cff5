/*
 * Wraps Google Mobile Ads and Unity Ads for the game. Start builds a top banner and an
 * interstitial, attaches their load handlers and sends the first requests, then initializes Unity
 * Ads. The load handlers record success in the admob model's flags. ShowBanner and ShowInterstital
 * check those flags, so a show call made before the matching load event does nothing. Closing an
 * interstitial requests a new one, and the rewarded-video path keeps the caller's callback and
 * reports the outcome as a bool.
 */
using System.Collections.Generic;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;

public class AdManager : MonoSingleton<AdManager>
{

    public AdmobModel admob;
    private BannerView bannerView;
    private InterstitialAd interstitial;

    public UnityAdModel unityAdModel;
    private System.Action<bool> _unityAdCallback;

    /// <summary>
    /// Each entry gets OnBannerShow every time ShowBanner finds the banner loaded and shows it.
    /// </summary>
    public List<IBannerShow> admobAffectedObjected = new List<IBannerShow>();

    public bool IsBannerAlreadyShown { get; set; }

    void Start()
    {
        ///Init admob ads here
        bannerView = new BannerView(admob.GetBannerId(), AdSize.Banner, AdPosition.Top);
        // Handlers are attached before LoadBanner so that the loaded flag is set even if the
        // response arrives at once.
        bannerView.OnAdLoaded += HandleOnAdLoaded;
        bannerView.OnAdFailedToLoad += HandleOnAdFailedToLoad;
        LoadBanner();

        interstitial = new InterstitialAd(admob.GetInterstitialId());
        interstitial.OnAdLoaded += HandleOnInterstitalLoaded;
        interstitial.OnAdFailedToLoad += HandleOnInterstitalFailedToLoad;
        interstitial.OnAdClosed += HandleOnInterstitalClosed;
        LoadInterstital();

        ///Init unity ads here
        Advertisement.Initialize(unityAdModel.GetGameId());
    }

    /// <summary>
    /// Unity calls this after each scene load. The banner is hidden in the scene named "game" and
    /// shown in every other scene, but only once it has loaded.
    /// </summary>
    private void OnLevelWasLoaded(int level)
    {
        if (SceneManager.GetSceneByName("game").buildIndex == level )
        {
            HideBanner();
        }
        else {
            ShowBanner();
        }
    }

    // Request banner
    public void LoadBanner()
    {
        AdRequest request = new AdRequest.Builder()
           .AddTestDevice("YOUR_TEST_DEVICE_ID")
           .Build();
        this.bannerView.LoadAd(request);
    }

    public void ShowBanner()
    {
        // If the banner has not reported a load yet, nothing is shown, IsBannerAlreadyShown stays
        // as it was and no affected object is notified.
        if (admob.isBannerLoaded)
        {
            this.bannerView.Show();

            IsBannerAlreadyShown = true;

            foreach (var affectedObj in admobAffectedObjected)
                affectedObj.OnBannerShow();
        }
    }

    public void HideBanner()
    {
        this.bannerView.Hide();
    }

    // Request interstitial
    public void LoadInterstital()
    {
        AdRequest request = new AdRequest.Builder()
            .AddTestDevice("YOUR_TEST_DEVICE_ID")
            .Build();
        this.interstitial.LoadAd(request);
    }

    public void ShowInterstital()
    {
        if (admob.isInterstitalLoaded)
        {
            this.interstitial.Show();
        }
    }

    public void HandleOnAdLoaded(object sender, EventArgs args)
    {
        admob.isBannerLoaded = true;
    }

    public void HandleOnAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        admob.isBannerLoaded = false;
    }

    public void HandleOnInterstitalLoaded(object sender, EventArgs args)
    {
        admob.isInterstitalLoaded = true;
    }

    public void HandleOnInterstitalFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        admob.isInterstitalLoaded = false;
    }

    /// <summary>
    /// Closing requests the next interstitial on the same object, so a later ShowInterstital has
    /// one to show.
    /// </summary>
    public void HandleOnInterstitalClosed(object sender, EventArgs args)
    {
        LoadInterstital();
    }

    public bool IsUnityAdReady()
    {
        return Advertisement.IsReady("rewardedVideo");
    }

    /// <summary>
    /// Only the latest callback is kept, so a second call made before the first ad ends replaces
    /// the first caller's callback.
    /// </summary>
    public void ShowRewaredAd(System.Action<bool> callback = null)
    {
        _unityAdCallback = callback;
        ShowOptions options = new ShowOptions();
        // set call back event when ad is hided.
        options.resultCallback = HandleShowResult;
        Advertisement.Show("rewardedVideo", options);
    }

    /// <summary>
    /// Finished maps to true, while Skipped and Failed both map to false, so callers learn only
    /// whether the video was watched to the end. A null callback is skipped.
    /// </summary>
    private void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                if (_unityAdCallback != null)
                    _unityAdCallback(true);
                break;
            case ShowResult.Skipped:
                if (_unityAdCallback != null)
                    _unityAdCallback(false);
                break;
            case ShowResult.Failed:
                if (_unityAdCallback != null)
                    _unityAdCallback(false);
                break;
        }
    }
}

using System;
using GoogleMobileAds.Api;
using UnityEngine;

// AdMob banner at the bottom and interstitials, beside Game on its object.
public class GoogleMobileAdsScript : MonoBehaviour
{
    // NOTE: Change AdMob ad unit ids here!!
    private const string BANNER_ID = "YOUR_ADMOB_BANNER_ID";
    private const string INTERSTITIAL_ID = "YOUR_ADMOB_INTERSTITIAL_ID";

    private BannerView banner;
    private InterstitialAd interstitial;

    public bool IsInterstitialReady
    {
        get { return interstitial != null && interstitial.CanShowAd(); }
    }

    public void InitAds(bool smartBanner)
    {
        MobileAds.Initialize(status =>
        {
            if (banner != null)
            {
                banner.Destroy();
            }
            banner = new BannerView(BANNER_ID, smartBanner ? AdSize.SmartBanner : AdSize.Banner, AdPosition.Bottom);
            banner.LoadAd(new AdRequest());
            LoadInterstitial();
        });
    }

    public void ShowInterstitial(Action onClosed)
    {
        if (!IsInterstitialReady)
        {
            return;
        }
        interstitial.OnAdFullScreenContentClosed += () =>
        {
            if (onClosed != null)
            {
                onClosed();
            }
            LoadInterstitial();
        };
        interstitial.Show();
    }

    private void LoadInterstitial()
    {
        if (interstitial != null)
        {
            interstitial.Destroy();
            interstitial = null;
        }
        InterstitialAd.Load(INTERSTITIAL_ID, new AdRequest(), (ad, error) =>
        {
            if (error != null || ad == null)
            {
                Debug.Log("Interstitial failed to load: " + (error != null ? error.GetMessage() : ""));
                return;
            }
            interstitial = ad;
        });
    }
}

// Stand-in for the Google Mobile Ads SDK (GoogleMobileAds.Api, AdMob): ads load at once, a banner
// prints its size, and an interstitial prints itself and is closed again at once.
using System;

namespace GoogleMobileAds.Api
{
    public class InitializationStatus
    {
    }

    public static class MobileAds
    {
        /// <summary>
        /// The callback runs before Initialize returns, while the Google Mobile Ads SDK calls it
        /// later, once initialization has finished.
        /// </summary>
        public static void Initialize(Action<InitializationStatus> initCompleteAction)
        {
            initCompleteAction?.Invoke(new InitializationStatus());
        }
    }

    public class AdRequest
    {
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize("Banner");
        public static readonly AdSize SmartBanner = new AdSize("SmartBanner");

        private readonly string name;

        private AdSize(string name)
        {
            this.name = name;
        }

        public override string ToString()
        {
            return name;
        }
    }

    public enum AdPosition
    {
        Top,
        Bottom
    }

    public class LoadAdError
    {
        public string GetMessage()
        {
            return "";
        }
    }

    public class BannerView
    {
        private readonly AdSize size;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            size = adSize;
        }

        public void LoadAd(AdRequest request)
        {
            Console.WriteLine($"[admob] banner {size}");
        }

        public void Destroy()
        {
        }
    }

    public class InterstitialAd
    {
        private bool shown;

        public event Action OnAdFullScreenContentClosed;

        public static void Load(string adUnitId, AdRequest request, Action<InterstitialAd, LoadAdError> adLoadCallback)
        {
            adLoadCallback(new InterstitialAd(), null);
        }

        public bool CanShowAd()
        {
            return !shown;
        }

        public void Show()
        {
            shown = true;
            Console.WriteLine("[admob] interstitial");
            OnAdFullScreenContentClosed?.Invoke();
        }

        public void Destroy()
        {
            shown = true;
        }
    }
}

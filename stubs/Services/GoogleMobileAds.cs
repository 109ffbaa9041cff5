// Stand-in for Google Mobile Ads (AdMob): nothing is fetched or shown; each ad prints what it is asked. An ad
// loads when its unit id is not empty, else it fails to load; a shown interstitial is closed at once.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public Builder AddTestDevice(string deviceId) { return this; }
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public enum AdPosition { Top, Bottom }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message;
    }

    public abstract class Ad
    {
        readonly string _unitId;
        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        protected Ad(string adUnitId) { _unitId = adUnitId; }

        protected void Print(string what) { Console.WriteLine("[ads] " + GetType().Name + " " + what); }

        public void LoadAd(AdRequest request)
        {
            if (string.IsNullOrEmpty(_unitId))
            {
                Print("failed to load: no unit id");
                OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = "no unit id" });
                return;
            }
            Print("loaded " + _unitId);
            OnAdLoaded?.Invoke(this, EventArgs.Empty);
        }
    }

    public class BannerView : Ad
    {
        public BannerView(string adUnitId, AdSize adSize, AdPosition position) : base(adUnitId) { }
        public void Show() { Print("shown"); }
        public void Hide() { Print("hidden"); }
    }

    public class InterstitialAd : Ad
    {
        public event EventHandler<EventArgs> OnAdClosed;

        public InterstitialAd(string adUnitId) : base(adUnitId) { }

        public void Show()
        {
            Print("shown");
            Print("closed");
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }
    }
}

// Stands in for the MTAdmob plugin (MarcTron.Plugin): interstitials load and show at once through the UI looper, recorded in Device.Log.
using System;
using AndroidHost;

namespace MarcTron.Plugin
{
    public static class CrossMTAdmob
    {
        public static MTAdmobImplementation Current { get; } = new MTAdmobImplementation();
    }

    public class MTAdmobImplementation
    {
        private bool interstitialLoaded;

        public bool UserPersonalizedAds { get; set; }

        public bool UseRestrictedDataProcessing { get; set; }

        public event EventHandler OnInterstitialLoaded;
        public event EventHandler OnInterstitialOpened;
        public event EventHandler OnInterstitialClosed;

        public void LoadInterstitial(string adUnit)
        {
            Device.Record(Device.Log, "interstitial load " + adUnit + (UserPersonalizedAds ? " personalized" : " non-personalized"));
            Device.Post(() =>
            {
                interstitialLoaded = true;
                OnInterstitialLoaded?.Invoke(this, EventArgs.Empty);
            });
        }

        public void ShowInterstitial()
        {
            // Without a loaded interstitial the plugin shows nothing; a shown one is used up.
            if (!interstitialLoaded)
                return;
            interstitialLoaded = false;
            Device.Record(Device.Log, "interstitial show");
            Device.Post(() => OnInterstitialOpened?.Invoke(this, EventArgs.Empty));
            Device.Post(() => OnInterstitialClosed?.Invoke(this, EventArgs.Empty));
        }
    }
}

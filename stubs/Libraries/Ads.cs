// Stands in for Google Mobile Ads (Android.Gms.Ads) and the AdMob mediation adapter: a banner records its loads, nothing is fetched or drawn.
using Android.Content;
using Android.OS;
using Android.Views;
using AndroidHost;

namespace Android.Gms.Ads
{
    public class AdView : View
    {
        public AdView(Context context) : base(context) { }

        public string AdUnitId { get; set; }

        public AdSize AdSize { get; set; }

        public void LoadAd(AdRequest request)
        {
            Device.Record(Device.Log, "banner load " + AdUnitId + " width " + AdSize?.Width + (request.Extras != null ? " npa-extras" : ""));
        }

        public void Pause() { Device.Record(Device.Log, "banner pause"); }

        public void Resume() { Device.Record(Device.Log, "banner resume"); }

        public void Destroy() { Device.Record(Device.Log, "banner destroy"); }
    }

    public class AdSize
    {
        public int Width { get; }

        private AdSize(int width) => Width = width;

        public static AdSize GetCurrentOrientationAnchoredAdaptiveBannerAdSize(Context context, int width) => new AdSize(width);
    }

    public class AdRequest
    {
        public Bundle Extras { get; private set; }

        public class Builder
        {
            private Bundle extras;

            /// <summary>
            /// The adapter class is ignored and a later call replaces the bundle, while the SDK
            /// keeps one extras bundle per adapter class.
            /// </summary>
            public Builder AddNetworkExtrasBundle(Java.Lang.Class adapterClass, Bundle networkExtras)
            {
                extras = networkExtras;
                return this;
            }

            public AdRequest Build() => new AdRequest { Extras = extras };
        }
    }
}

namespace Google.Ads.Mediation.Admob
{
    public class AdMobAdapter { }
}

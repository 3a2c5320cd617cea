// Stands in for Mono.Android's Android.Webkit: a WebView that records what it is asked to load (nothing is fetched or drawn).
using System;
using Android.Content;
using Android.Views;

namespace Android.Webkit
{
    public enum CacheModes { Default = -1, NoCache = 2 }
    public enum ClientError { Unknown = -1 }

    public class WebSettings : Java.Lang.Object
    {
        public enum ZoomDensity { Far = 0, Medium = 1, Close = 2 }

        public bool JavaScriptEnabled { get; set; }
        public bool DomStorageEnabled { get; set; }
        public CacheModes CacheMode { get; set; } = CacheModes.Default;
        public bool LoadWithOverviewMode { get; set; }
        public bool UseWideViewPort { get; set; }
        public bool BuiltInZoomControls { get; set; }
        public ZoomDensity DefaultZoom { get; set; } = ZoomDensity.Medium;
        public bool SupportZoom { get; private set; } = true;
        public void SetSupportZoom(bool support) => SupportZoom = support;
    }

    public class WebView : ViewGroup
    {
        public WebView(Context context) : base(context) { }

        public WebSettings Settings { get; } = new WebSettings();
        public WebViewClient WebViewClient { get; private set; }
        public string Url { get; private set; }
        public int InitialScale { get; private set; }

        public void SetWebViewClient(WebViewClient client) => WebViewClient = client;
        /// <summary>
        /// Only the URL is stored: the client's page-started, page-finished and error callbacks are
        /// never called, unlike Android.
        /// </summary>
        public void LoadUrl(string url) => Url = url;
        /// <summary>
        /// These do nothing in this stub, unlike Android, where they load the page again and empty
        /// the resource cache.
        /// </summary>
        public void Reload() { }
        public void ClearCache(bool includeDiskFiles) { }
        public void SetInitialScale(int scaleInPercent) => InitialScale = scaleInPercent;

        public override string Describe() => Url ?? "";
    }

    public interface IWebResourceRequest
    {
        Android.Net.Uri Url { get; }
        bool IsForMainFrame { get; }
    }

    public class WebResourceError : Java.Lang.Object
    {
        public WebResourceError(ClientError errorCode) { ErrorCode = errorCode; }
        public ClientError ErrorCode { get; }
    }

    public class WebViewClient : Java.Lang.Object
    {
        [Obsolete]
        public virtual bool ShouldOverrideUrlLoading(WebView view, string url) => false;
        public virtual bool ShouldOverrideUrlLoading(WebView view, IWebResourceRequest request) => false;
        public virtual void OnPageStarted(WebView view, string url, Android.Graphics.Bitmap favicon) { }
        public virtual void OnPageFinished(WebView view, string url) { }
        [Obsolete]
        public virtual void OnReceivedError(WebView view, ClientError errorCode, string description, string failingUrl) { }
        public virtual void OnReceivedError(WebView view, IWebResourceRequest request, WebResourceError error) { }
    }

    public sealed class CookieManager : Java.Lang.Object
    {
        public static CookieManager Instance { get; } = new CookieManager();
        public bool AcceptCookie { get; private set; } = true;
        public void SetAcceptCookie(bool accept) => AcceptCookie = accept;
    }
}

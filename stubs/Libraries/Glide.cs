// Stands in for Glide (Bumptech.Glide), the image loader: a load sets the ImageView's URL, nothing is fetched.
using System;
using Android.Content;
using Android.Widget;
using AndroidHost;
using Bumptech.Glide.Request;

namespace Bumptech.Glide
{
    public class Glide
    {
        private static readonly Glide instance = new Glide();

        public static RequestManager With(Context context) => new RequestManager();

        public static Glide Get(Context context) => instance;

        public void ClearDiskCache()
        {
            if (Device.IsUiThread)
                throw new InvalidOperationException("You must call this method on a background thread");
            Device.Record(Device.Log, "glide clear disk cache");
        }

        public void ClearMemory()
        {
            if (!Device.IsUiThread)
                throw new InvalidOperationException("You must call this method on the main thread");
            Device.Record(Device.Log, "glide clear memory");
        }
    }

    public class RequestManager
    {
        public RequestBuilder Load(string url) => new RequestBuilder(url);
    }

    public class RequestBuilder
    {
        private readonly string url;

        internal RequestBuilder(string url) => this.url = url;

        /// <summary>
        /// The options are ignored and the same builder is returned, unlike Glide, which applies
        /// them to the request.
        /// </summary>
        public RequestBuilder Apply(RequestOptions options) => this;

        public ImageView Into(ImageView view)
        {
            if (!Device.IsUiThread)
                throw new InvalidOperationException("You must call this method on the main thread");
            view.ImageUrl = url;
            return view;
        }
    }
}

namespace Bumptech.Glide.Request
{
    public class RequestOptions
    {
        public RequestOptions DontAnimate() => this;
    }
}

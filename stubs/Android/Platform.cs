// Stands in for Mono.Android's platform resource ids (Android.Resource), Android.Runtime.ResourceIdManager, Android.Net.Uri and Android.Media.MediaPlayer.
using AndroidHost;

namespace Android
{
    public sealed class Resource
    {
        public sealed class Id
        {
            public const int Home = 16908332;
        }

        public sealed class Layout
        {
            public const int SimpleSpinnerItem = 17367048;
            public const int SimpleSpinnerDropDownItem = 17367049;
        }
    }
}

namespace Android.Runtime
{
    public static class ResourceIdManager
    {
        // The app's resource ids are final constants in one assembly, so there is nothing to update.
        public static void UpdateIdValues() { }
    }
}

namespace Android.Net
{
    public sealed class Uri : Java.Lang.Object
    {
        readonly string text;
        Uri(string s) { text = s; }
        public static Uri Parse(string uriString) => new Uri(uriString);
        public string Scheme { get { int i = text.IndexOf(':'); return i > 0 ? text.Substring(0, i) : null; } }
        public override string ToString() => text;
    }
}

namespace Android.Media
{
    public class MediaPlayer : Java.Lang.Object
    {
        readonly string name;
        MediaPlayer(string rawName) { name = rawName; }

        // Opens the raw resource as Android does; a missing one throws Resources.NotFoundException.
        public static MediaPlayer Create(Android.Content.Context context, int resid)
            => new MediaPlayer(Res.RequireFile("raw", resid));

        public void Start() => Device.Record(Device.Sounds, name);
    }
}

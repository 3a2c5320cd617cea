// Stands in for Mono.Android's Android.OS (Bundle, the main Looper and Handler, IBinder).
using System.Collections.Generic;
using AndroidHost;

namespace Android.OS
{
    public sealed class Bundle : Java.Lang.Object
    {
        readonly Dictionary<string, string> strings = new();
        public void PutString(string key, string value) => strings[key] = value;
        public string GetString(string key) => strings.TryGetValue(key, out var v) ? v : null;
    }

    public sealed class Looper : Java.Lang.Object
    {
        public static Looper MainLooper { get; } = new Looper();
    }

    public class Handler : Java.Lang.Object
    {
        public Handler(Looper looper) { }

        // The only looper is the main one: the runnable runs on the UI thread, after what is queued.
        public bool Post(Java.Lang.IRunnable r) { Device.Post(r.Run); return true; }
    }

    public interface IBinder { }
}

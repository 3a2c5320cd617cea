using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Views;
using Android.Widget;
using AndroidHost;

namespace aguide.Tests
{
    // Test helpers: start the app through the host as the launcher does, run the launcher's commands, and serve stubs/server.
    public static class App
    {
        public static Activity Activity => Device.CurrentActivity;

        // Each start leaves the app's online task behind (10 s wait, then up to 30 blocking retries): more pool threads
        // at once keep those of earlier starts from starving the next start's tasks.
        static App() => ThreadPool.SetMinThreads(100, 100);

        // Starts the app on a data folder (a new one unless given), against the stand-in server when asked; waits for the creature picker.
        public static Activity Start(string dataDir = null, bool server = false, bool consent = true)
        {
            Environment.SetEnvironmentVariable("DATA_SERVER", server ? Serve() : null);
            Device.DataDir = dataDir ?? Directory.CreateTempSubdirectory("aguide").FullName;
            var a = Device.Launch(typeof(MainActivity).Assembly);
            Until(() => Text(Resource.Id.searchableSpinner) != "");
            if (consent)
            {
                Until(() => Device.Dialogs.Count > 0);
                Device.Press("Personalized");
            }
            Device.Idle();
            return a;
        }

        public static string Do(params string[] commands)
        {
            string output = "";
            foreach (var c in commands) output += Device.Command(c) + "\n";
            Xunit.Assert.DoesNotContain("error", output);
            return output;
        }

        // The name of the layout on the screen.
        public static string Layout() => Device.Screen(Activity).Split('\n')[0];

        public static T View<T>(int id) where T : View
        {
            T v = null;
            Device.Run(() => v = Activity.FindViewById<T>(id));
            return v;
        }

        // What the screen shows for a view: its text, [x], the selected item, the URL or image.
        public static string Text(int id)
        {
            string s = null;
            Device.Run(() => s = Activity.FindViewById<View>(id)?.Describe() ?? "");
            return s;
        }

        // Whether a view is on the screen: it and every parent visible.
        public static bool Shown(int id)
        {
            bool shown = false;
            Device.Run(() => shown = Activity.FindViewById(id).IsShown);
            return shown;
        }

        // A web view's page (main frame) or one of its images or scripts fails to load, the device online.
        public static void FailLoad(int id, bool mainFrame)
        {
            var web = View<Android.Webkit.WebView>(id);
            Device.Run(() => web.WebViewClient.OnReceivedError(web, new Request(mainFrame), new Android.Webkit.WebResourceError((Android.Webkit.ClientError)(-8))));
        }

        record Request(bool IsForMainFrame) : Android.Webkit.IWebResourceRequest { public Android.Net.Uri Url => null; }

        public static void Until(Func<bool> condition, int seconds = 20)
        {
            var end = DateTime.UtcNow.AddSeconds(seconds);
            while (!condition())
            {
                if (DateTime.UtcNow > end) throw new TimeoutException("condition not met in " + seconds + " s; " + string.Join("; ", Device.Errors.Select(Device.Explain).Concat(Device.Log)));
                Thread.Sleep(50);
            }
            Device.Idle();
        }

        // Serves the folder stubs/server on this machine, as python's http.server does, with some files replaced (null: not found, 404).
        public static string Serve(params (string path, string text)[] changes) => Listen(changes);

        static string Listen((string path, string text)[] changes, [CallerFilePath] string source = "")
        {
            string root = Path.Combine(Path.GetDirectoryName(source), "..", "..", "stubs", "server");
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            string url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
            probe.Stop();
            var listener = new HttpListener();
            listener.Prefixes.Add(url);
            listener.Start();
            Task.Run(() =>
            {
                while (true)
                {
                    var ctx = listener.GetContext();
                    string path = ctx.Request.Url.AbsolutePath.TrimStart('/'), file = Path.Combine(root, path);
                    var change = changes.FirstOrDefault(c => c.path == path);
                    byte[] body = change.path != null ? (change.text == null ? null : Encoding.UTF8.GetBytes(change.text)) : File.Exists(file) ? File.ReadAllBytes(file) : null;
                    if (body != null) ctx.Response.OutputStream.Write(body); else ctx.Response.StatusCode = 404;
                    ctx.Response.Close();
                }
            });
            return url;
        }
    }
}

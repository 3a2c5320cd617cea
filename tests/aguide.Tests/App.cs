using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.CompilerServices;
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

        public static void Until(Func<bool> condition, int seconds = 20)
        {
            var end = DateTime.UtcNow.AddSeconds(seconds);
            while (!condition())
            {
                if (DateTime.UtcNow > end) throw new TimeoutException("condition not met in " + seconds + " s");
                Thread.Sleep(50);
            }
            Device.Idle();
        }

        static string url;

        // Serves the folder stubs/server on this machine, as python's http.server does.
        public static string Serve([CallerFilePath] string source = "")
        {
            if (url != null) return url;
            string root = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(source), "..", "..", "stubs", "server"));
            var listener = new HttpListener();
            int port = 20000 + Environment.ProcessId % 20000;
            listener.Prefixes.Add(url = "http://127.0.0.1:" + port + "/");
            listener.Start();
            Task.Run(() =>
            {
                while (true)
                {
                    var ctx = listener.GetContext();
                    string file = Path.Combine(root, ctx.Request.Url.AbsolutePath.TrimStart('/'));
                    if (File.Exists(file)) { var bytes = File.ReadAllBytes(file); ctx.Response.OutputStream.Write(bytes); }
                    else ctx.Response.StatusCode = 404;
                    ctx.Response.Close();
                }
            });
            return url;
        }
    }
}

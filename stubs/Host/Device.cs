// Host part of the stand-in: plays the device (the UI looper, recorders, dialogs, launching the app, the screen and the host's commands).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using StackTrace = System.Diagnostics.StackTrace;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using AndroidX.DrawerLayout.Widget;
using Google.Android.Material.Navigation;
using SearchableSpinner.Droid.Controls;

namespace AndroidHost
{
    public static class Device
    {
        // Where Resources/ and Assets/ were copied.
        public static string AppDir { get; set; } = AppContext.BaseDirectory;

        // The app's data folder. HOME points there, and .NET's Personal folder (on Unix $XDG_DOCUMENTS_DIR,
        // else $HOME/Documents, "" when missing) is its files/ as on Android: never the user's home.
        static string dataDir;
        public static string DataDir
        {
            get => dataDir;
            set
            {
                dataDir = Path.GetFullPath(value);
                Directory.CreateDirectory(Path.Combine(dataDir, "files"));
                Environment.SetEnvironmentVariable("HOME", dataDir);
                Environment.SetEnvironmentVariable("XDG_DOCUMENTS_DIR", Path.Combine(dataDir, "files"));
            }
        }

        public static readonly List<string> Toasts = new(), Intents = new(), Sounds = new(), Log = new();
        // Exceptions nothing caught on the UI thread (on a device the app would crash).
        public static readonly List<Exception> Errors = new();
        public static readonly List<Dialog> Dialogs = new();
        // URI schemes some installed app opens; others throw ActivityNotFoundException.
        public static readonly HashSet<string> HandledSchemes = new() { "http", "https", "market" };

        public static Activity CurrentActivity { get; private set; }
        public static bool Quit { get; private set; }

        public static void Record(List<string> list, string entry) { lock (list) list.Add(entry); }

        // ---- the UI thread and its looper ----
        static readonly BlockingCollection<Action> queue = new();
        static readonly object idle = new();
        static int pending;
        static Thread ui;

        public static bool IsUiThread => Thread.CurrentThread == ui;

        sealed class UiContext : SynchronizationContext
        {
            public override void Post(SendOrPostCallback d, object state) => Device.Post(() => d(state));
            public override void Send(SendOrPostCallback d, object state) => Run(() => d(state));
            public override SynchronizationContext CreateCopy() => this;
        }

        static void Loop()
        {
            SynchronizationContext.SetSynchronizationContext(new UiContext());
            foreach (var action in queue.GetConsumingEnumerable())
            {
                try { action(); }
                catch (Exception e) { lock (Errors) Errors.Add(e); }
                finally { lock (idle) { pending--; Monitor.PulseAll(idle); } }
            }
        }

        // Each launch is a new process: what the tasks of an earlier launch post (they carry its execution context) is dropped.
        static readonly AsyncLocal<object> launch = new();
        static object process;

        public static void Post(Action a)
        {
            object from = launch.Value;
            lock (idle)
            {
                if (ui == null) { ui = new Thread(Loop) { IsBackground = true, Name = "main" }; ui.Start(); }
                pending++;
            }
            queue.Add(() => { if (from == null || from == process) a(); });
        }

        public static void Run(Action a)
        {
            if (IsUiThread) { a(); return; }
            ExceptionDispatchInfo error = null;
            using var done = new ManualResetEventSlim();
            Post(() => { try { a(); } catch (Exception e) { error = ExceptionDispatchInfo.Capture(e); } finally { done.Set(); } });
            done.Wait();
            error?.Throw();
        }

        public static void Idle()
        {
            if (IsUiThread) return;
            lock (idle) while (pending > 0) Monitor.Wait(idle);
        }

        // ---- what the platform reports to the host ----
        internal static void StartActivity(Intent intent)
        {
            string scheme = intent.Data?.Scheme;
            if (scheme == null || !HandledSchemes.Contains(scheme))
                throw new ActivityNotFoundException("No Activity found to handle Intent { act=" + intent.Action + " dat=" + intent.Data + " }");
            Record(Intents, intent.Action + " " + intent.Data);
        }

        internal static void ShowDialog(Dialog d) { lock (Dialogs) if (!Dialogs.Contains(d)) Dialogs.Add(d); }
        internal static void DismissDialog(Dialog d) { lock (Dialogs) Dialogs.Remove(d); }

        // The user presses a button of the dialog on top: it closes and the button's handler runs.
        public static void Press(string buttonText) => Run(() =>
        {
            Dialog d;
            lock (Dialogs) d = Dialogs.LastOrDefault() ?? throw new InvalidOperationException("no dialog is open");
            var b = d.Buttons.FirstOrDefault(x => x.Text == buttonText);
            if (b.Text == null) throw new InvalidOperationException("the dialog has no button \"" + buttonText + "\"");
            // Here the dialog closes first and the handler then runs at once; Android's
            // AlertDialog instead posts the button's listener to the looper and posts the
            // dismissal after it.
            d.Dismiss();
            b.Handler?.Invoke(d, new DialogClickEventArgs(b.Which));
        });

        // ---- launching ----
        public static Activity Launch(Assembly app)
        {
            if (DataDir == null) DataDir = Path.Combine(AppDir, "device-data");
            lock (Errors) { Toasts.Clear(); Intents.Clear(); Sounds.Clear(); Log.Clear(); Errors.Clear(); }
            lock (Dialogs) Dialogs.Clear();
            shown = new int[5];
            Quit = false;
            SharedPreferences.Forget();
            SelectionNotice.Forget();
            var type = app.GetTypes().First(t => typeof(Activity).IsAssignableFrom(t) && t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
            Res.Use(type);
            Run(() =>
            {
                launch.Value = process = new object();
                Application.Context = new Application();
                CurrentActivity = (Activity)Activator.CreateInstance(type);
                // Only OnCreate and OnResume run here, whereas Android calls OnStart between them
                // when an activity launches.
                CurrentActivity.OnCreate(null);
                CurrentActivity.OnResume();
            });
            Idle();
            return CurrentActivity;
        }

        // ---- the screen ----
        static int[] shown = new int[5];   // toasts, intents, sounds, log, errors already shown

        public static string Screen(Activity a)
        {
            var sb = new StringBuilder();
            Run(() =>
            {
                if (a.ContentView == null) { sb.AppendLine("(no content view)"); return; }
                sb.AppendLine("layout " + Res.Name("layout", a.LayoutId));
                Walk(a.ContentView, sb);
            });
            lock (Dialogs)
                foreach (var d in Dialogs)
                {
                    sb.AppendLine("dialog: " + d.Title + (d.Message != null ? " / " + d.Message : ""));
                    sb.AppendLine("  buttons: " + string.Join(" ", d.Buttons.Select(b => "\"" + b.Text + "\"")));
                }
            var lists = new[] { ("toast", Toasts), ("intent", Intents), ("sound", Sounds), ("log", Log) };
            for (int i = 0; i < lists.Length; i++)
                lock (lists[i].Item2)
                {
                    foreach (var entry in lists[i].Item2.Skip(shown[i])) sb.AppendLine(lists[i].Item1 + ": " + entry);
                    shown[i] = lists[i].Item2.Count;
                }
            return sb.ToString().TrimEnd();
        }

        static void Walk(View v, StringBuilder sb)
        {
            if (v.Visibility != ViewStates.Visible) return;
            string text = v.Describe();
            // A view without an id is shown only when it has something to show, such as a label.
            if (v.Id != View.NoId || text != "")
            {
                string line = (v.Id == View.NoId ? "-" : Res.Name("id", v.Id) ?? v.Id.ToString()) + " " + v.GetType().Name;
                if (text != "") line += ": " + text.Replace("\n", "\\n");
                if (!v.Enabled) line += " (disabled)";
                if (v.IsFocused) line += " (focused)";
                sb.AppendLine(line);
            }
            if (v is NavigationView nav && nav.Menu is Menu menu)
                foreach (var item in menu.Items.Where(i => i.IsVisible))
                    sb.AppendLine("  menu " + Res.Name("id", item.ItemId) + ": " + item.Title + (item.IsChecked ? " [x]" : ""));
            if (v is ViewGroup g)
                foreach (var c in g.Children)
                    if (!(g is DrawerLayout dl && dl.IsDrawer(c) && !dl.IsOpen(c))) Walk(c, sb);
        }

        // ---- the host's commands ----
        public static string Command(string line)
        {
            var sb = new StringBuilder();
            try { Execute(line.Trim(), sb); }
            catch (Exception e) { sb.AppendLine("error: " + Explain(e)); }
            Idle();
            lock (Errors)
            {
                foreach (var e in Errors.Skip(shown[4])) sb.AppendLine("error on the UI thread: " + Explain(e));
                shown[4] = Errors.Count;
            }
            return sb.ToString().TrimEnd();
        }

        public static string Explain(Exception e)
        {
            var app = CurrentActivity?.GetType().Assembly;
            var frame = new StackTrace(e, true).GetFrames().FirstOrDefault(f => f.GetMethod()?.DeclaringType?.Assembly == app);
            var m = frame?.GetMethod();
            return e.GetType().Name + ": " + e.Message + (m != null ? " (in " + m.DeclaringType?.Name + "." + m.Name + (frame.GetFileLineNumber() > 0 ? ", " + Path.GetFileName(frame.GetFileName()) + ":" + frame.GetFileLineNumber() : "") + ")" : "");
        }

        static string Unquote(string s) => s.Length >= 2 && s[0] == '"' && s[^1] == '"' ? s.Substring(1, s.Length - 2) : s;

        static void Execute(string line, StringBuilder sb)
        {
            var parts = line.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 0) return;
            string arg = parts.Length > 1 ? parts[1] : null;
            string rest = parts.Length > 2 ? Unquote(parts[2]) : "";
            var a = CurrentActivity ?? throw new InvalidOperationException("no activity is running");
            switch (parts[0])
            {
                case "screen":
                    sb.AppendLine(Screen(a));
                    break;
                case "type":
                    Run(() =>
                    {
                        var field = Touch<EditText>(a, arg);
                        if (!field.RequestFocus()) throw new InvalidOperationException(arg + " cannot take focus");
                        field.Text = rest;
                    });
                    break;
                case "tap" when arg != null && arg.StartsWith("\""):
                    Press(Unquote(line.Substring(line.IndexOf('"'))));
                    break;
                case "tap":
                    Run(() => Touch<View>(a, arg).PerformClick());
                    break;
                case "key":
                    Run(() => Touch<View>(a, arg).DispatchKey(Keycode.Enter));
                    break;
                case "pick":
                    Run(() =>
                    {
                        var v = Touch<View>(a, arg);
                        if (v is SpinnerSearch search) { search.Select(rest); return; }
                        var spinner = v as AdapterView ?? throw new InvalidOperationException(arg + " is not a spinner");
                        var adapter = spinner.Adapter;
                        int position = Enumerable.Range(0, adapter?.Count ?? 0).FirstOrDefault(i => adapter.GetItem(i).ToString() == rest, -1);
                        if (position < 0) throw new InvalidOperationException(arg + " has no item \"" + rest + "\"");
                        spinner.SetSelection(position);
                    });
                    break;
                case "menu" when arg == "home":
                    Run(() =>
                    {
                        Modal(a, null);
                        var bar = (a as AndroidX.AppCompat.App.AppCompatActivity)?.SupportActionBar;
                        if (bar == null || !bar.Toolbar.HasHomeButton || !bar.Toolbar.IsShown) throw new InvalidOperationException("no home button is shown");
                        a.OnOptionsItemSelected(new MenuItem(Android.Resource.Id.Home, "home"));
                    });
                    break;
                case "menu":
                    Run(() =>
                    {
                        Modal(a, null);
                        int id = Res.Id("id", arg);
                        var nav = Views(a.ContentView).OfType<NavigationView>().FirstOrDefault(n => (n.Menu as Menu)?.FindItem(id) != null)
                            ?? throw new InvalidOperationException("no drawer menu has " + arg);
                        var item = ((Menu)nav.Menu).FindItem(id);
                        if (!item.IsVisible) throw new InvalidOperationException(arg + " is not shown");
                        nav.SelectItem(item);
                    });
                    break;
                case "back":
                    Run(() =>
                    {
                        Dialog top;
                        lock (Dialogs) top = Dialogs.LastOrDefault();
                        if (top != null) top.Dismiss();   // back cancels the dialog: none of its buttons runs
                        else a.OnBackPressed();
                    });
                    break;
                case "wait":
                    Thread.Sleep(TimeSpan.FromSeconds(double.Parse(arg, CultureInfo.InvariantCulture)));
                    break;
                case "quit":
                    // Android also calls OnStop between OnPause and OnDestroy, but here only these
                    // two run.
                    Run(() => { a.OnPause(); a.OnDestroy(); });
                    Quit = true;
                    break;
                default:
                    throw new InvalidOperationException("unknown command: " + parts[0]);
            }
        }

        static IEnumerable<View> Views(View v)
        {
            if (v == null) yield break;
            yield return v;
            if (v is ViewGroup g) foreach (var c in g.Children) foreach (var d in Views(c)) yield return d;
        }

        // A dialog is modal; an open drawer's scrim takes a touch outside the drawer and closes it.
        static void Modal(Activity a, View target)
        {
            lock (Dialogs) if (Dialogs.Count > 0) throw new InvalidOperationException("a dialog is open: press one of its buttons or go back");
            if (target == null) return;
            foreach (var dl in Views(a.ContentView).OfType<DrawerLayout>())
                if (dl.AnyDrawerOpen && !Views(dl).Any(d => dl.IsDrawer(d) && dl.IsOpen(d) && Views(d).Contains(target)))
                {
                    dl.CloseDrawers();
                    throw new InvalidOperationException("the drawer was open: the touch closed it");
                }
        }

        // The view the user touches: on the screen, shown and enabled.
        static T Touch<T>(Activity a, string idName) where T : View
        {
            if (idName == null) throw new InvalidOperationException("which view?");
            var v = a.FindViewById(Res.Id("id", idName)) ?? throw new InvalidOperationException(idName + " is not on the screen");
            if (!v.IsShown) throw new InvalidOperationException(idName + " is not shown");
            Modal(a, v);
            if (!v.Enabled) throw new InvalidOperationException(idName + " is disabled");
            return v as T ?? throw new InvalidOperationException(idName + " is a " + v.GetType().Name);
        }
    }
}

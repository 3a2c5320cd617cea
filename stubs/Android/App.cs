// Stands in for Mono.Android's Android.App: Activity (content view, lifecycle, UI thread), [Activity], Application, Dialog and AlertDialog.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Android.Views;
using AndroidHost;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public string Theme { get; set; }
        public bool MainLauncher { get; set; }
        public string Icon { get; set; }
        public Android.Content.PM.ConfigChanges ConfigurationChanges { get; set; }
    }

    public class Application : Context
    {
        public static Context Context { get; internal set; }

        // Android refuses to start an activity from a non-activity context without NEW_TASK.
        public override void StartActivity(Intent intent)
        {
            if ((intent.Flags & ActivityFlags.NewTask) == 0)
                throw new InvalidOperationException("Calling startActivity() from outside of an Activity context requires the FLAG_ACTIVITY_NEW_TASK flag.");
            base.StartActivity(intent);
        }
    }

    public class Activity : Context
    {
        // The root of the current content view; the window the views are attached to.
        public View ContentView { get; private set; }
        public View CurrentFocus { get; internal set; }
        public bool IsFinishing { get; private set; }
        internal int LayoutId;
        internal readonly Android.OS.IBinder WindowToken = new WindowTokenBinder();
        sealed class WindowTokenBinder : Android.OS.IBinder { }

        protected internal virtual void OnCreate(Bundle savedInstanceState) { }
        protected internal virtual void OnResume() { }
        protected internal virtual void OnPause() { }
        protected internal virtual void OnDestroy() { }

        public virtual void OnBackPressed() => Finish();
        public virtual bool OnOptionsItemSelected(IMenuItem item) => false;
        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, Android.Content.PM.Permission[] grantResults) { }

        public void SetContentView(int layoutResID)
        {
            var root = Inflater.Inflate(this, layoutResID, out View focus);
            if (ContentView != null) ContentView.Window = null;
            root.Window = this;
            ContentView = root;
            LayoutId = layoutResID;
            CurrentFocus = null;
            focus?.RequestFocus();
        }

        public View FindViewById(int id) => ContentView?.FindViewById(id);

        public T FindViewById<T>(int id) where T : View => (T)FindViewById(id);

        public void RunOnUiThread(Action action)
        {
            if (Device.IsUiThread) action();
            else Device.Post(action);
        }

        public void Finish()
        {
            if (IsFinishing) return;
            IsFinishing = true;
            // OnPause and OnDestroy run later on the UI thread with no stop step between them,
            // unlike Android, which also calls onStop.
            Device.Post(() => { OnPause(); OnDestroy(); });
        }

        /// <summary>
        /// In this stub only this activity finishes, unlike Android, which also finishes the
        /// activities below it in the task that share its affinity.
        /// </summary>
        public void FinishAffinity() => Finish();
    }

    // A shown dialog: the host lists it on the screen until one of its buttons is pressed.
    public class Dialog : Java.Lang.Object
    {
        public string Title { get; internal set; }
        public string Message { get; internal set; }
        public List<(string Text, int Which, EventHandler<DialogClickEventArgs> Handler)> Buttons { get; } = new();

        internal void SetButton(int which, string text, EventHandler<DialogClickEventArgs> handler)
        {
            Buttons.RemoveAll(b => b.Which == which);
            Buttons.Add((text, which, handler));
            Buttons.Sort((a, b) => a.Which.CompareTo(b.Which)); // shown as on Android: neutral, negative, positive
        }

        public void Show() => Device.ShowDialog(this);
        public void Dismiss() => Device.DismissDialog(this);
    }

    public class AlertDialog : Dialog
    {
        public const int ButtonPositive = -1, ButtonNegative = -2, ButtonNeutral = -3;

        public class Builder : Java.Lang.Object
        {
            readonly AlertDialog dialog = new AlertDialog();
            public Builder(Context context) { }

            public Builder SetTitle(string title) { dialog.Title = title; return this; }
            public Builder SetMessage(string message) { dialog.Message = message; return this; }
            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) { dialog.SetButton(ButtonPositive, text, handler); return this; }
            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) { dialog.SetButton(ButtonNegative, text, handler); return this; }
            public Builder SetNeutralButton(string text, EventHandler<DialogClickEventArgs> handler) { dialog.SetButton(ButtonNeutral, text, handler); return this; }
            public AlertDialog Show() { dialog.Show(); return dialog; }
        }
    }
}

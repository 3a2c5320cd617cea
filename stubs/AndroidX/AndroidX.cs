// Stands in for the AndroidX bindings: AppCompat (AppCompatActivity, ActionBar, AlertDialog, Toolbar), DrawerLayout and Core's GravityCompat.
using System;
using Android.Content;
using Android.Views;
using AndroidHost;

namespace AndroidX.AppCompat.App
{
    public class AppCompatActivity : Android.App.Activity
    {
        public ActionBar SupportActionBar { get; private set; }

        public void SetSupportActionBar(AndroidX.AppCompat.Widget.Toolbar toolbar)
            => SupportActionBar = toolbar == null ? null : new ActionBar(toolbar);
    }

    public class ActionBar : Java.Lang.Object
    {
        internal ActionBar(AndroidX.AppCompat.Widget.Toolbar toolbar) { Toolbar = toolbar; }
        public AndroidX.AppCompat.Widget.Toolbar Toolbar { get; }

        public void SetDisplayHomeAsUpEnabled(bool showHomeAsUp) => Toolbar.ShowsHome = showHomeAsUp;
        public void SetDisplayShowTitleEnabled(bool showTitle) => Toolbar.ShowsTitle = showTitle;
        /// <summary>
        /// The flag is ignored here, while AppCompat's SetHomeButtonEnabled sets whether the home
        /// button in the bar's corner can be tapped.
        /// </summary>
        public void SetHomeButtonEnabled(bool enabled) { }
        public void SetHomeAsUpIndicator(int resId) { Res.RequireFile("drawable", resId); Toolbar.HomeIcon = resId; }
    }

    public class AlertDialog : Android.App.Dialog
    {
        public class Builder : Java.Lang.Object
        {
            readonly AlertDialog dialog = new AlertDialog();
            public Builder(Context context) { }

            public Builder SetTitle(string title) { dialog.Title = title; return this; }
            public Builder SetMessage(string message) { dialog.Message = message; return this; }
            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) { dialog.SetButton(Android.App.AlertDialog.ButtonPositive, text, handler); return this; }
            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) { dialog.SetButton(Android.App.AlertDialog.ButtonNegative, text, handler); return this; }
            public Builder SetNeutralButton(string text, EventHandler<DialogClickEventArgs> handler) { dialog.SetButton(Android.App.AlertDialog.ButtonNeutral, text, handler); return this; }
            public AlertDialog Show() { dialog.Show(); return dialog; }
        }
    }
}

namespace AndroidX.AppCompat.Widget
{
    public class Toolbar : ViewGroup
    {
        public Toolbar(Context context) : base(context) { }

        internal bool ShowsHome, ShowsTitle = true;
        internal int HomeIcon;

        // The navigation button the drawer toggle sits on (the host's `menu home`).
        public bool HasHomeButton => ShowsHome;

        public override string Describe() => ShowsHome ? "[home: drawable/" + Res.Name("drawable", HomeIcon) + "]" : "";
    }
}

namespace AndroidX.Core.View
{
    public static class GravityCompat
    {
        public const int Start = 0x00800003;
        public const int End = 0x00800005;
    }
}

namespace AndroidX.DrawerLayout.Widget
{
    public class DrawerLayout : ViewGroup
    {
        public DrawerLayout(Context context) : base(context) { }

        View openDrawer;

        // The child laid out at that edge (android:layout_gravity); Android throws when there is none.
        View Drawer(int gravity)
        {
            string edge = gravity == AndroidX.Core.View.GravityCompat.Start ? "start|left" : "end|right";
            foreach (var c in Children)
                if (c.LayoutGravity != null && Array.Exists(edge.Split('|'), e => Array.IndexOf(c.LayoutGravity.Split('|'), e) >= 0)) return c;
            throw new ArgumentException("No drawer view found with gravity " + (gravity == AndroidX.Core.View.GravityCompat.Start ? "LEFT" : "RIGHT"));
        }

        public bool IsDrawer(View child) => child.LayoutGravity != null && child.Parent == this;
        public bool IsOpen(View child) => child == openDrawer;
        /// <summary>
        /// With a drawer open but no drawer at the asked edge, this throws, whereas AndroidX's
        /// IsDrawerOpen(int) returns false when it finds no drawer at that edge.
        /// </summary>
        public bool IsDrawerOpen(int drawerGravity) => openDrawer != null && openDrawer == Drawer(drawerGravity);
        /// <summary>
        /// The drawer counts as open at once, with no animation, whereas AndroidX's OpenDrawer(int)
        /// slides it in animated.
        /// </summary>
        public void OpenDrawer(int gravity) => openDrawer = Drawer(gravity);
        public void CloseDrawer(int gravity) { if (openDrawer == Drawer(gravity)) openDrawer = null; }
        public void CloseDrawers() => openDrawer = null;
        public bool AnyDrawerOpen => openDrawer != null;

        public override string Describe() => openDrawer != null ? "drawer open" : "drawer closed";
    }
}

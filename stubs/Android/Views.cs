// Stands in for Mono.Android's Android.Views and Android.Views.InputMethods (View, ViewGroup, keys, menus, the input method manager).
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Graphics;
using AndroidHost;

namespace Android.Views
{
    public enum ViewStates { Visible = 0, Invisible = 4, Gone = 8 }
    public enum KeyEventActions { Down = 0, Up = 1 }
    public enum Keycode { Enter = 66 }

    public class KeyEvent : Java.Lang.Object
    {
        public KeyEvent(KeyEventActions action, Keycode code) { Action = action; KeyCode = code; }
        public KeyEventActions Action { get; }
        public Keycode KeyCode { get; }
    }

    public class View : Java.Lang.Object
    {
        public const int NoId = -1;

        public View(Context context) { Context = context; }

        public Context Context { get; }
        public int Id { get; set; } = NoId;
        public ViewGroup Parent { get; internal set; }
        internal Activity Window;           // set on the content root while it is the activity's content view
        internal string OnClickName;        // android:onClick
        internal string LayoutGravity;      // android:layout_gravity
        public bool FocusableInTouchMode { get; set; }

        ViewStates visibility;
        public ViewStates Visibility
        {
            get => visibility;
            set
            {
                bool shows = value != ViewStates.Gone && visibility == ViewStates.Gone;
                visibility = value;
                if (value != ViewStates.Visible && HasFocus) Activity.CurrentFocus = null;
                if (shows) Tell(this);
            }
        }

        // Laid out as Android does: attached, and neither this view nor a parent Gone.
        internal bool IsLaidOut
        {
            get { for (View v = this; v != null; v = v.Parent) { if (v.Visibility == ViewStates.Gone) return false; if (v.Parent == null) return v.Window != null; } return false; }
        }

        // A view that is no longer Gone is laid out again: its spinners tell of a selection they have not told of.
        static void Tell(View v)
        {
            if (v is Android.Widget.AdapterView spinner) spinner.PostSelectionCheck();
            if (v is ViewGroup g) foreach (var c in g.Children) Tell(c);
        }
        public bool Enabled { get; set; } = true;
        public bool Selected { get; set; }
        public Color? BackgroundColor { get; private set; }
        public int BackgroundResource { get; private set; }
        public int Width => 0;   // nothing is laid out or drawn

        public event EventHandler Click;
        public event EventHandler<KeyEventArgs> KeyPress;

        // The activity whose window this view is attached to, or null when it is detached.
        public Activity Activity { get { View v = this; while (v.Parent != null) v = v.Parent; return v.Window; } }

        // Attached, and this view and all its parents Visible.
        public bool IsShown
        {
            get { for (View v = this; v != null; v = v.Parent) { if (v.Visibility != ViewStates.Visible) return false; if (v.Parent == null) return v.Window != null; } return false; }
        }

        public Android.OS.IBinder WindowToken => Activity?.WindowToken;

        public bool IsFocused => Activity != null && Activity.CurrentFocus == this;
        public bool HasFocus { get { var f = Activity?.CurrentFocus; for (; f != null; f = f.Parent) if (f == this) return true; return false; } }

        // In touch mode only focusable-in-touch-mode views take focus; a group tries itself, then its children.
        public virtual bool RequestFocus()
        {
            var activity = Activity;
            if (activity == null || Visibility != ViewStates.Visible || !FocusableInTouchMode || !Enabled) return false;
            activity.CurrentFocus = this;
            return true;
        }

        public virtual bool PerformClick()
        {
            if (Click != null) { Click(this, EventArgs.Empty); return true; }
            if (OnClickName != null) { Res.InvokeOnClick(this, OnClickName); return true; }
            return false;
        }

        // A key typed into the view: down then up, each through the KeyPress handlers.
        public bool DispatchKey(Keycode code)
        {
            bool handled = false;
            foreach (var action in new[] { KeyEventActions.Down, KeyEventActions.Up })
            {
                if (KeyPress == null) break;
                var e = new KeyEventArgs(true, code, new KeyEvent(action, code));
                KeyPress(this, e);
                handled |= e.Handled;
            }
            return handled;
        }

        public virtual View FindViewById(int id) => id != NoId && id == Id ? this : null;
        public T FindViewById<T>(int id) where T : View => (T)FindViewById(id);

        public void SetBackgroundColor(Color color) => BackgroundColor = color;
        public void SetBackgroundResource(int resid) { Res.RequireFile("drawable", resid); BackgroundResource = resid; }

        // The text the host's screen shows for this view.
        public virtual string Describe() => BackgroundColor.HasValue ? "background " + BackgroundColor.Value : "";

        public class KeyEventArgs : EventArgs
        {
            public KeyEventArgs(bool handled, Keycode keyCode, KeyEvent e) { Handled = handled; KeyCode = keyCode; Event = e; }
            public bool Handled { get; set; }
            public Keycode KeyCode { get; }
            public KeyEvent Event { get; }
        }
    }

    public class ViewGroup : View
    {
        readonly List<View> children = new();
        public ViewGroup(Context context) : base(context) { }

        public IReadOnlyList<View> Children => children;

        public void AddView(View child)
        {
            if (child.Parent != null) throw new InvalidOperationException("The specified child already has a parent. You must call removeView() on the child's parent first.");
            child.Parent = this;
            children.Add(child);
        }

        public void RemoveAllViews()
        {
            var activity = Activity;
            foreach (var c in children) { if (c.HasFocus) activity.CurrentFocus = null; c.Parent = null; }
            children.Clear();
        }

        public override bool RequestFocus()
        {
            if (base.RequestFocus()) return true;
            if (Activity == null || Visibility != ViewStates.Visible) return false;
            foreach (var c in children) if (c.RequestFocus()) return true;
            return false;
        }

        public override View FindViewById(int id)
        {
            var found = base.FindViewById(id);
            for (int i = 0; found == null && i < children.Count; i++) found = children[i].FindViewById(id);
            return found;
        }
    }

    public interface IMenuItem
    {
        int ItemId { get; }
        bool IsChecked { get; }
        IMenuItem SetChecked(bool @checked);
        IMenuItem SetVisible(bool visible);
        IMenuItem SetTitle(string title);
        IMenuItem SetTitle(Java.Lang.ICharSequence title);
    }

    public interface IMenu
    {
        IMenuItem GetItem(int index);
    }
}

namespace Android.Views.InputMethods
{
    [Flags]
    public enum HideSoftInputFlags { None = 0, ImplicitOnly = 1, NotAlways = 2 }

    public sealed class InputMethodManager : Java.Lang.Object
    {
        internal static readonly InputMethodManager Instance = new InputMethodManager();

        // There is no soft keyboard; a token of a window that exists is accepted.
        public bool HideSoftInputFromWindow(Android.OS.IBinder windowToken, HideSoftInputFlags flags) => windowToken != null;
    }
}

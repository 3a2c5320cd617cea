// Stands in for Mono.Android's Android.Widget (text fields, buttons, check boxes, images, spinners and adapters, layouts, Toast).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Text;
using Android.Views;
using AndroidHost;

namespace Android.Widget
{
    public class TextView : View
    {
        string text = "";
        public TextView(Context context) : base(context) { }

        // As on Android, every setText reaches the text watchers, also when code sets it.
        public string Text
        {
            get => text;
            set { text = value ?? ""; TextChanged?.Invoke(this, new TextChangedEventArgs(text)); }
        }
        public event EventHandler<TextChangedEventArgs> TextChanged;

        public Color? TextColor { get; private set; }
        public void SetTextColor(Color color) => TextColor = color;

        public override string Describe() => Text;
    }

    public class EditText : TextView
    {
        public EditText(Context context) : base(context) { FocusableInTouchMode = true; }
    }

    public class Button : TextView
    {
        public Button(Context context) : base(context) { }
    }

    public class CompoundButton : Button
    {
        bool isChecked;
        public CompoundButton(Context context) : base(context) { }

        public bool Checked
        {
            get => isChecked;
            set { if (isChecked == value) return; isChecked = value; CheckedChange?.Invoke(this, new CheckedChangeEventArgs(value)); }
        }
        public event EventHandler<CheckedChangeEventArgs> CheckedChange;

        public void Toggle() => Checked = !Checked;

        // A click toggles first, then runs the click listener.
        public override bool PerformClick() { Toggle(); return base.PerformClick(); }

        public override string Describe() => (Checked ? "[x] " : "[ ] ") + Text;

        public class CheckedChangeEventArgs : EventArgs
        {
            public CheckedChangeEventArgs(bool isChecked) { IsChecked = isChecked; }
            public bool IsChecked { get; }
        }
    }

    public class CheckBox : CompoundButton
    {
        public CheckBox(Context context) : base(context) { }
    }

    public class ImageView : View
    {
        public ImageView(Context context) : base(context) { }

        public int ImageResource { get; set; }
        public string ImageUrl { get; set; }
        public Color? ColorFilter { get; private set; }

        public void SetImageResource(int resId) { Res.RequireFile("drawable", resId); ImageResource = resId; ImageUrl = null; }
        public void SetColorFilter(Color color) => ColorFilter = color;

        public override string Describe()
        {
            string image = ImageUrl ?? (ImageResource != 0 ? "drawable/" + Res.Name("drawable", ImageResource) : "");
            return ColorFilter.HasValue ? image + " (tint " + ColorFilter.Value + ")" : image;
        }
    }

    public class RatingBar : View
    {
        public RatingBar(Context context) : base(context) { }
        public float Rating { get; set; }
        public override string Describe() => "rating " + Rating;
    }

    public class ArrayAdapter : Java.Lang.Object
    {
        readonly List<object> items;
        public ArrayAdapter(Context context, int textViewResourceId, IList objects) { items = objects.Cast<object>().ToList(); }

        public int Count => items.Count;
        public Java.Lang.Object GetItem(int position) => new JavaValue(items[position]);
        public void SetDropDownViewResource(int resource) { }
    }

    public class ArrayAdapter<T> : ArrayAdapter
    {
        public ArrayAdapter(Context context, int textViewResourceId, T[] objects) : base(context, textViewResourceId, objects) { }
    }

    public abstract class AdapterView : ViewGroup
    {
        ArrayAdapter adapter;
        int notified = -1;
        bool checkPosted;

        protected AdapterView(Context context) : base(context) { }

        public event EventHandler<ItemSelectedEventArgs> ItemSelected;

        public int SelectedItemPosition { get; private set; } = -1;

        // A new adapter selects its first item; the listener hears of it on the looper, as after Android's layout pass.
        public ArrayAdapter Adapter
        {
            get => adapter;
            set { adapter = value; notified = -1; SelectedItemPosition = value != null && value.Count > 0 ? 0 : -1; PostSelectionCheck(); }
        }

        public Java.Lang.Object GetItemAtPosition(int position) => adapter?.GetItem(position);

        public void SetSelection(int position)
        {
            if (position < 0) return;
            SelectedItemPosition = position;
            PostSelectionCheck();
        }

        // Selections made in one turn of the looper reach the listener once, and only if the position changed.
        internal void PostSelectionCheck()
        {
            if (checkPosted) return;
            checkPosted = true;
            SelectionNotice.Post(this, () =>
            {
                checkPosted = false;
                int position = SelectedItemPosition;
                if (position == notified || position < 0 || !IsLaidOut) return;   // a Gone view is not laid out: it tells once shown again (View.Visibility)
                GetItemAtPosition(position);   // the item view is made on layout: a position past the end throws there
                notified = position;
                ItemSelected?.Invoke(this, new ItemSelectedEventArgs(this, null, position, position));
            });
        }

        public override string Describe() => SelectedItemPosition >= 0 && adapter != null && SelectedItemPosition < adapter.Count ? GetItemAtPosition(SelectedItemPosition).ToString() : "";

        public class ItemSelectedEventArgs : EventArgs
        {
            public ItemSelectedEventArgs(AdapterView parent, View view, int position, long id) { Parent = parent; View = view; Position = position; Id = id; }
            public AdapterView Parent { get; }
            public View View { get; }
            public int Position { get; }
            public long Id { get; }
        }
    }

    // Android tells of selection changes from its next layout pass, which goes through the view tree in order:
    // the changes made in one turn of the looper reach their listeners in the order of the views in the layout.
    public static class SelectionNotice
    {
        static readonly List<(View view, Action notify)> pending = new();

        // A new launch is a new process: what an earlier one left pending is gone with it.
        internal static void Forget() { lock (pending) pending.Clear(); }

        public static void Post(View view, Action notify)
        {
            lock (pending)
            {
                if (pending.Count == 0) Device.Post(Layout);
                pending.Add((view, notify));
            }
        }

        static void Layout()
        {
            List<(View view, Action notify)> due;
            lock (pending) { due = pending.OrderBy(p => Place(p.view), Comparer<List<int>>.Create(Compare)).ToList(); pending.Clear(); }
            foreach (var p in due) Device.Post(p.notify);
        }

        static List<int> Place(View v)
        {
            var place = new List<int>();
            for (; v.Parent != null; v = v.Parent) place.Insert(0, v.Parent.Children.ToList().IndexOf(v));
            return place;
        }

        static int Compare(List<int> a, List<int> b)
        {
            for (int i = 0; i < a.Count && i < b.Count; i++) if (a[i] != b[i]) return a[i].CompareTo(b[i]);
            return a.Count.CompareTo(b.Count);
        }
    }

    public class Spinner : AdapterView
    {
        public Spinner(Context context) : base(context) { }
    }

    public class LinearLayout : ViewGroup { public LinearLayout(Context context) : base(context) { } }
    public class RelativeLayout : ViewGroup { public RelativeLayout(Context context) : base(context) { } }
    public class FrameLayout : ViewGroup { public FrameLayout(Context context) : base(context) { } }
    public class TableLayout : LinearLayout { public TableLayout(Context context) : base(context) { } }
    public class TableRow : LinearLayout { public TableRow(Context context) : base(context) { } }
    public class ScrollView : FrameLayout { public ScrollView(Context context) : base(context) { } }

    public enum ToastLength { Short = 0, Long = 1 }

    public class Toast : Java.Lang.Object
    {
        readonly string text;
        Toast(string text) { this.text = text; }

        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast(text);

        public void Show() => Device.Record(Device.Toasts, text);
    }
}

namespace AndroidHost
{
    // A plain value handed out as a Java object (as Java.Lang.String is); ToString gives its text.
    internal sealed class JavaValue : Java.Lang.Object
    {
        readonly object value;
        public JavaValue(object value) { this.value = value; }
        public override string ToString() => value?.ToString() ?? "null";
    }
}

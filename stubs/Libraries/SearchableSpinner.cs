// Stands in for the searchable spinner control (SearchableSpinner.Droid.Controls): holds its items and selection, raises ItemSelected through the UI looper.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace SearchableSpinner.Droid.Controls
{
    public class SpinnerItem
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }

    public class SpinnerSearch : View
    {
        private int selected = -1;

        public SpinnerSearch(Context context) : base(context) { }

        public List<SpinnerItem> Items { get; private set; } = new List<SpinnerItem>();

        public event EventHandler<AdapterView.ItemSelectedEventArgs> ItemSelected;

        // New items select `position`, or the first item when it is out of range, as a new adapter does.
        public void SetItems(List<SpinnerItem> items, int position, object selectedItem)
        {
            Items = items;
            selected = -1;
            if (items.Count > 0)
                SetSelected(position >= 0 && position < items.Count ? position : 0);
        }

        public SpinnerItem GetSelectedItem() => selected >= 0 && selected < Items.Count ? Items[selected] : null;

        public void SetSelected(int position)
        {
            SpinnerItem item = Items[position];
            selected = position;
            SelectionNotice.Post(this, () => ItemSelected?.Invoke(this, new AdapterView.ItemSelectedEventArgs(null, this, position, item.Id)));
        }

        // The host's pick: the user chooses the item shown as `name`.
        public void Select(string name)
        {
            if (!Enabled)
                throw new InvalidOperationException("the spinner is disabled");
            int position = Items.FindIndex(i => i.Name == name);
            if (position < 0)
                throw new ArgumentException("no item \"" + name + "\"");
            SetSelected(position);
        }

        public override string Describe() => GetSelectedItem()?.Name ?? "";
    }
}

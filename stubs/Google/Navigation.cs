// Stands in for Material Components' Google.Android.Material.Navigation.NavigationView (the drawer's menu).
using System;
using Android.Content;
using Android.Views;
using Android.Widget;
using AndroidHost;

namespace Google.Android.Material.Navigation
{
    public class NavigationView : FrameLayout
    {
        public NavigationView(Context context) : base(context) { }

        // Filled from the layout's app:menu resource.
        public IMenu Menu { get; internal set; } = new AndroidHost.Menu();

        public event EventHandler<NavigationItemSelectedEventArgs> NavigationItemSelected;

        // The user chose a menu item.
        public bool SelectItem(IMenuItem item)
        {
            var e = new NavigationItemSelectedEventArgs(true, item);
            NavigationItemSelected?.Invoke(this, e);
            return NavigationItemSelected != null && e.Handled;
        }

        public class NavigationItemSelectedEventArgs : EventArgs
        {
            public NavigationItemSelectedEventArgs(bool handled, IMenuItem menuItem) { Handled = handled; MenuItem = menuItem; }
            public bool Handled { get; set; }
            public IMenuItem MenuItem { get; }
        }
    }
}

// Host part of the stand-in: menus loaded from <AppDir>/Resources/menu/<name>.xml (IMenu / IMenuItem).
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Android.Views;

namespace AndroidHost
{
    public sealed class Menu : IMenu
    {
        public List<MenuItem> Items { get; } = new();

        public IMenuItem GetItem(int index) => Items[index];
        public MenuItem FindItem(int id) => Items.FirstOrDefault(i => i.ItemId == id);

        // Items inside a <group> belong to the menu itself; an item's own <menu> is a submenu and not listed.
        internal static Menu Load(string name)
        {
            var menu = new Menu();
            // A group's own attributes are ignored here, unlike Android, where a group's visible
            // and enabled settings apply to the items inside it.
            foreach (var item in Res.LoadXml("menu", name).Elements().SelectMany(e => e.Name.LocalName == "group" ? e.Elements() : new[] { e }))
            {
                if (item.Name.LocalName != "item") continue;
                string Attr(string n) => item.Attributes().FirstOrDefault(a => a.Name.LocalName == n)?.Value;
                string id = Attr("id");
                var entry = new MenuItem(id == null ? 0 : Res.Id("id", id.Substring(id.IndexOf('/') + 1)), Attr("title") is string t ? Res.Text(t) : "");
                entry.SetVisible(Attr("visible") != "false").SetChecked(Attr("checked") == "true");
                menu.Items.Add(entry);
            }
            return menu;
        }
    }

    public sealed class MenuItem : Java.Lang.Object, IMenuItem
    {
        public MenuItem(int id, string title) { ItemId = id; Title = title; }

        public int ItemId { get; }
        public string Title { get; private set; }
        public bool IsVisible { get; private set; } = true;
        public bool IsChecked { get; private set; }

        public IMenuItem SetChecked(bool @checked) { IsChecked = @checked; return this; }
        public IMenuItem SetVisible(bool visible) { IsVisible = visible; return this; }
        public IMenuItem SetTitle(string title) { Title = title; return this; }
        public IMenuItem SetTitle(Java.Lang.ICharSequence title) { Title = title?.ToString(); return this; }
    }
}

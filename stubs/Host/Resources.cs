// Host part of the stand-in: the app's resources (Resource.* constants by reflection, files under <AppDir>/Resources), layout and menu inflation, android:onClick.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Xml.Linq;
using Android.App;
using Android.Views;
using Android.Widget;
using NotFoundException = Android.Content.Res.Resources.NotFoundException;

namespace AndroidHost
{
    public static class Res
    {
        static Type resourceClass;
        static readonly Dictionary<string, (Dictionary<int, string> Names, Dictionary<string, int> Ids)> maps = new();

        // The app's resource constants: the class `<activity's namespace>.Resource`.
        public static void Use(Type activityType)
        {
            var type = activityType.Assembly.GetType(activityType.Namespace + ".Resource");
            if (type == resourceClass) return;
            lock (maps) { resourceClass = type; maps.Clear(); }
        }

        static (Dictionary<int, string> Names, Dictionary<string, int> Ids) Map(string kind)
        {
            lock (maps)
            {
                if (maps.TryGetValue(kind, out var map)) return map;
                map = (new Dictionary<int, string>(), new Dictionary<string, int>());
                var nested = resourceClass?.GetNestedType(char.ToUpperInvariant(kind[0]) + kind.Substring(1));
                foreach (var f in nested?.GetFields(BindingFlags.Public | BindingFlags.Static) ?? new FieldInfo[0])
                {
                    if (f.FieldType != typeof(int)) continue;
                    int id = (int)f.GetValue(null);
                    map.Names.TryAdd(id, f.Name);
                    map.Ids[f.Name] = id;
                }
                return maps[kind] = map;
            }
        }

        public static string Name(string kind, int id) => Map(kind).Names.TryGetValue(id, out var n) ? n : null;

        public static int Id(string kind, string name)
            => Map(kind).Ids.TryGetValue(name, out int id) ? id : throw new NotFoundException("No resource " + kind + "/" + name);

        // The file of a resource, in <AppDir>/Resources/<kind>*/<name>.*; a missing one throws as Android does.
        public static string RequireFile(string kind, int id)
        {
            string name = Name(kind, id) ?? throw new NotFoundException("Resource ID #0x" + id.ToString("x"));
            if (FindFile(kind, name) == null) throw new NotFoundException("Resource ID #0x" + id.ToString("x") + " (" + kind + "/" + name + ") not found");
            return name;
        }

        public static string FindFile(string kind, string name)
        {
            var dir = new DirectoryInfo(Path.Combine(Device.AppDir, "Resources"));
            if (!dir.Exists) return null;
            // No configuration matching takes place here. The first file found in the plain folder
            // or in any qualified one (values-de, layout-land) wins, in directory listing order.
            // Android instead picks the folder that best fits the device's settings.
            return dir.GetDirectories(kind + "*").Where(d => d.Name == kind || d.Name.StartsWith(kind + "-"))
                .SelectMany(d => d.GetFiles(name + ".*")).Select(f => f.FullName).FirstOrDefault();
        }

        internal static XElement LoadXml(string kind, string name)
        {
            string path = FindFile(kind, name) ?? throw new NotFoundException("Resource " + kind + "/" + name + " not found");
            return XDocument.Load(path).Root;
        }

        // "@string/x" from values/strings.xml, else the literal with Android's escapes.
        internal static string Text(string value)
        {
            if (value.StartsWith("@string/"))
            {
                string name = value.Substring(8);
                var strings = FindFile("values", "strings");
                // Only a file named strings in a values folder is searched here, while Android
                // collects string entries from every values file.
                var s = strings == null ? null : XDocument.Load(strings).Root.Elements("string").FirstOrDefault(e => (string)e.Attribute("name") == name);
                if (s == null) throw new NotFoundException("String resource " + name + " not found");
                value = s.Value;
            }
            return value.Replace("\\n", "\n").Replace("\\'", "'").Replace("\\\"", "\"").Replace("\\@", "@");
        }

        // android:onClick: the activity's method exported under that name, found when the view is clicked.
        public static void InvokeOnClick(View v, string name)
        {
            var method = v.Context.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance).FirstOrDefault(m =>
                m.GetCustomAttribute<Java.Interop.ExportAttribute>()?.Name == name
                && m.GetParameters().Length == 1 && m.GetParameters()[0].ParameterType == typeof(View));
            if (method == null)
                throw new InvalidOperationException("Could not find method " + name + "(View) in a parent or ancestor Context for android:onClick attribute defined on view class " + v.GetType().Name + " with id '" + Name("id", v.Id) + "'");
            try { method.Invoke(v.Context, new object[] { v }); }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
        }
    }

    // Builds views from <AppDir>/Resources/layout/<name>.xml as Android's LayoutInflater does.
    internal static class Inflater
    {
        static Dictionary<string, Type> viewTypes;

        public static View Inflate(Activity activity, int layoutId, out View focus)
        {
            Res.Use(activity.GetType());
            var root = Res.LoadXml("layout", Res.RequireFile("layout", layoutId));
            focus = null;
            return Create(activity, root, ref focus);
        }

        static Type ViewType(Activity activity, string element)
        {
            if (viewTypes == null)
            {
                viewTypes = new Dictionary<string, Type>();
                foreach (var t in typeof(View).Assembly.GetTypes().Concat(activity.GetType().Assembly.GetTypes()))
                    if (typeof(View).IsAssignableFrom(t) && !t.IsAbstract && t.IsPublic) viewTypes[t.FullName.ToLowerInvariant()] = t;
            }
            string e = element.ToLowerInvariant();
            var names = e.Contains('.')
                ? new[] { e, e.StartsWith("com.") ? e.Substring(4) : null, e.StartsWith("com.google.") ? e.Substring(11) : null }
                : new[] { "android.widget." + e, "android.webkit." + e, "android.views." + e };
            foreach (var n in names)
                if (n != null && viewTypes.TryGetValue(n, out var t)) return t;
            throw new InvalidOperationException("Binary XML file: Error inflating class " + element);
        }

        static View Create(Activity activity, XElement e, ref View focus)
        {
            var view = (View)Activator.CreateInstance(ViewType(activity, e.Name.LocalName), activity);
            Apply(view, e);
            foreach (var child in e.Elements())
            {
                if (child.Name.LocalName == "requestFocus") { focus = view; continue; }
                var group = view as ViewGroup ?? throw new InvalidOperationException(e.Name.LocalName + " cannot be cast to ViewGroup");
                if (child.Name.LocalName != "include") { group.AddView(Create(activity, child, ref focus)); continue; }
                string layout = Attr(child, "layout") ?? throw new InvalidOperationException("<include /> specifies no layout");
                var included = Res.LoadXml("layout", layout.Substring(layout.IndexOf('/') + 1));
                if (included.Name.LocalName == "merge")
                    foreach (var m in included.Elements()) group.AddView(Create(activity, m, ref focus));
                else
                {
                    var v = Create(activity, included, ref focus);
                    // Only the include tag's id and visibility override the included root here;
                    // Android also applies the include's layout_ attributes.
                    if (Attr(child, "id") is string id) v.Id = IdOf(id);
                    if (Attr(child, "visibility") is string vis) v.Visibility = Visibility(vis);
                    group.AddView(v);
                }
            }
            return view;
        }

        static string Attr(XElement e, string name) => e.Attributes().FirstOrDefault(a => a.Name.LocalName == name && !a.Name.NamespaceName.EndsWith("/tools"))?.Value;

        static int IdOf(string value) => value.StartsWith("@android:") ? View.NoId : Res.Id("id", value.Substring(value.IndexOf('/') + 1));

        static ViewStates Visibility(string value) => value switch { "gone" => ViewStates.Gone, "invisible" => ViewStates.Invisible, _ => ViewStates.Visible };

        static void Apply(View view, XElement e)
        {
            // Attributes match by local name in any namespace except tools, and every attribute
            // not listed below (sizes, margins, padding, styles) is dropped. Android's inflater
            // hands the whole attribute set to the view.
            foreach (var a in e.Attributes())
            {
                if (a.Name.NamespaceName.EndsWith("/tools")) continue;
                string v = a.Value;
                switch (a.Name.LocalName)
                {
                    case "id": view.Id = IdOf(v); break;
                    case "visibility": view.Visibility = Visibility(v); break;
                    case "enabled": view.Enabled = v != "false"; break;
                    case "onClick": view.OnClickName = v; break;
                    case "layout_gravity": view.LayoutGravity = v; break;
                    case "focusableInTouchMode": view.FocusableInTouchMode = v == "true"; break;
                    case "text" when view is TextView t: t.Text = Res.Text(v); break;
                    case "checked" when view is CompoundButton c: c.Checked = v == "true"; break;
                    case "rating" when view is RatingBar r: r.Rating = float.Parse(v, System.Globalization.CultureInfo.InvariantCulture); break;
                    case "src" when view is ImageView i && v.StartsWith("@drawable/"): i.SetImageResource(Res.Id("drawable", v.Substring(10))); break;
                    case "menu" when view is Google.Android.Material.Navigation.NavigationView n: n.Menu = Menu.Load(v.Substring(v.IndexOf('/') + 1)); break;
                }
            }
        }
    }
}

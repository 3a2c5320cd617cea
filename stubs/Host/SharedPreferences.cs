// Host part of the stand-in: SharedPreferences kept as Android keeps them, in <DataDir>/shared_prefs/<name>.xml.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Android.Content;

namespace AndroidHost
{
    internal sealed class SharedPreferences : ISharedPreferences
    {
        static readonly Dictionary<string, SharedPreferences> open = new();
        readonly string path;
        readonly Dictionary<string, object> values = new();

        SharedPreferences(string path)
        {
            this.path = path;
            if (!File.Exists(path)) return;
            foreach (var e in XDocument.Load(path).Root.Elements())
            {
                string key = (string)e.Attribute("name");
                // Only int and boolean entries keep their type; long, float and string-set
                // entries, which Android also writes to this file, are read as strings here.
                values[key] = e.Name.LocalName switch
                {
                    "int" => (int)e.Attribute("value"),
                    "boolean" => (bool)e.Attribute("value"),
                    _ => e.Value,
                };
            }
        }

        // One instance per file, as Android caches them; a new launch reads the file again.
        internal static ISharedPreferences Get(string name)
        {
            string path = Path.Combine(Device.DataDir, "shared_prefs", name + ".xml");
            lock (open)
            {
                if (!open.TryGetValue(path, out var prefs)) open[path] = prefs = new SharedPreferences(path);
                return prefs;
            }
        }

        internal static void Forget() { lock (open) open.Clear(); }

        T Read<T>(string key, T defValue) { lock (values) return values.TryGetValue(key, out var v) ? (T)v : defValue; }
        public string GetString(string key, string defValue) => Read(key, defValue);
        public int GetInt(string key, int defValue) => Read(key, defValue);
        public bool GetBoolean(string key, bool defValue) => Read(key, defValue);

        public ISharedPreferencesEditor Edit() => new Editor(this);

        sealed class Editor : ISharedPreferencesEditor
        {
            readonly SharedPreferences prefs;
            readonly Dictionary<string, object> changes = new();
            public Editor(SharedPreferences prefs) { this.prefs = prefs; }

            public ISharedPreferencesEditor PutString(string key, string value) { lock (changes) changes[key] = value; return this; }
            public ISharedPreferencesEditor PutInt(string key, int value) { lock (changes) changes[key] = value; return this; }
            public ISharedPreferencesEditor PutBoolean(string key, bool value) { lock (changes) changes[key] = value; return this; }

            public bool Commit()
            {
                lock (prefs.values)
                {
                    lock (changes)
                    {
                        foreach (var c in changes)
                            if (c.Value == null) prefs.values.Remove(c.Key); else prefs.values[c.Key] = c.Value;
                        changes.Clear();
                    }
                    var map = new XElement("map", prefs.values.Select(kv => kv.Value switch
                    {
                        int i => new XElement("int", new XAttribute("name", kv.Key), new XAttribute("value", i)),
                        bool b => new XElement("boolean", new XAttribute("name", kv.Key), new XAttribute("value", b ? "true" : "false")),
                        _ => new XElement("string", new XAttribute("name", kv.Key), kv.Value),
                    }));
                    Directory.CreateDirectory(Path.GetDirectoryName(prefs.path));
                    using var writer = System.Xml.XmlWriter.Create(prefs.path, new System.Xml.XmlWriterSettings { Indent = true, Encoding = new System.Text.UTF8Encoding(false) });
                    new XDocument(new XDeclaration("1.0", "utf-8", "yes"), map).Save(writer);
                }
                return true;
            }

            /// <summary>
            /// Unlike Android, which updates memory at once and writes the file later in the
            /// background, this writes the file synchronously, just as Commit does.
            /// </summary>
            public void Apply() => Commit();
        }
    }
}

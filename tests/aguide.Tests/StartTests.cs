using System;
using System.IO;
using System.Linq;
using AndroidHost;
using SearchableSpinner.Droid.Controls;
using Xunit;
using static aguide.Tests.App;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace aguide.Tests
{
    public class StartTests
    {
        static readonly string[] Bundled = { "Achatina", "Parasaur", "Quetzal", "Rex" };

        // J01: the start fills the creature picker from the bundled data and says the cache is used.
        // Issue 3: the screen shows the home page with the default inputs, the language picker and the drawer's titles.
        [Fact]
        public void J01_StartFillsPickerFromBundledData()
        {
            Start();
            Assert.Equal("Achatina", Text(Resource.Id.searchableSpinner));
            Assert.StartsWith("Status: Cache", Text(Resource.Id.text1_2));
            Assert.Equal(Bundled, Names());
            Assert.True(View<SpinnerSearch>(Resource.Id.searchableSpinner).Enabled);

            string screen = Do("tap jsonLabTamingSettings", "menu home", "screen");
            foreach (var line in new[] { "levelEdit EditText: 1", "tamingenter EditText: 1", "foodrateenter EditText: 1", "wilddmgEdit EditText: 100",
                "tamedmgEdit EditText: 100", "languagepicker Spinner: en",
                "menu nav_home: Taming", "menu nav_maps: Maps", "menu nav_for_inf: Update consent" })
                Assert.Contains(line + "\n", screen);
            Assert.Equal(14, screen.Split('\n').Count(l => l.StartsWith("  menu nav_")));

            // A saved position past the end of the list: the first creature, the picker and the languages ready.
            Launch(Dir("<int name=\"DinoPosition\" value=\"9\" />"), null);
            Until(() => Names().Length > 0);
            Assert.Equal(("Achatina", "en"), (Text(Resource.Id.searchableSpinner), Text(Resource.Id.languagepicker)));
            Do("pick searchableSpinner Rex");
        }

        // J02: after the delay the server's data is cached and its version shown; the next start (without the server) shows its creatures.
        [Fact]
        public void J02_OnlineUpdateIsCachedForTheNextStart()
        {
            string dir = Dir("");
            Launch(dir, Serve());
            Until(() => Names().Length > 0);
            Do("type levelEdit 33");   // marks this run's save at the end of the update
            Until(() => Prefs(dir).Contains("<string name=\"lvl\">33</string>"), 40);
            Assert.Contains("<string name=\"DinoarrayVersion\">2</string>", Prefs(dir));
            Assert.Contains("\"DeleteJson\" value=\"false\"", Prefs(dir));
            Assert.Equal("Status: Online (V 6.5.4)", Text(Resource.Id.text1_2));
            foreach (var f in new[] { "Dinoarray.txt", "Dinodata.txt", "Dinostatsdata.txt" })
                Assert.True(File.Exists(Path.Combine(dir, "files", f)), f);
            Assert.DoesNotContain("Ovis", Names());   // a download changes nothing in the running app

            Start(dir, consent: false);
            Assert.Equal(new[] { "Achatina", "Ovis", "Parasaur", "Quetzal", "Rex" }, Names());
            Do("pick searchableSpinner Ovis");
            Assert.Contains("/Ovis_Dossier", Text(Resource.Id.img_dino));
        }

        // J03: defaults at the first start (J01); values typed on the home page are saved when the drawer leaves it, and restored.
        [Fact]
        public void J03_SettingsSavedOnLeavingHomeAndRestored()
        {
            string dir = Directory.CreateTempSubdirectory("aguide").FullName;
            Start(dir);
            var fields = new[] { ("levelEdit", Resource.Id.levelEdit, "150"), ("tamingenter", Resource.Id.tamingenter, "3"), ("foodrateenter", Resource.Id.foodrateenter, "2"),
                ("wilddmgEdit", Resource.Id.wilddmgEdit, "120"), ("tamedmgEdit", Resource.Id.tamedmgEdit, "130"), ("hatchmultiEdit", Resource.Id.hatchmultiEdit, "5"), ("maturemultiEdit", Resource.Id.maturemultiEdit, "6") };
            Do("tap jsonLabTamingSettings", "pick searchableSpinner Rex", "tap breedingTextView");
            Do(fields.Select(f => "type " + f.Item1 + " " + f.Item3).ToArray());
            Do("menu nav_maps");

            Start(dir, consent: false);
            Assert.Equal(fields.Select(f => f.Item1 + " " + f.Item3), fields.Select(f => f.Item1 + " " + Text(f.Item2)));
        }

        // J03: keys missing from the settings take their defaults (the cache flag too: a cache on disk is then not used).
        [Fact]
        public void J03_MissingKeysTakeDefaults()
        {
            string dir = Dir("<string name=\"lvl\">42</string><string name=\"wdmg\">77</string>", Cache(("Rex", "Tyrant")));
            Launch(dir, null);
            Until(() => Names().Length > 0);
            Assert.Equal(new[] { "42", "1", "1", "77", "100", "1", "1", "en" }, new[] { Resource.Id.levelEdit, Resource.Id.tamingenter, Resource.Id.foodrateenter,
                Resource.Id.wilddmgEdit, Resource.Id.tamedmgEdit, Resource.Id.hatchmultiEdit, Resource.Id.maturemultiEdit, Resource.Id.languagepicker }.Select(Text));
            Assert.Equal(Bundled, Names());
        }

        // J04: the start loads the promo panel; a failed page shows the error page, a failed image does not.
        [Fact]
        public void J04_PromoPanelLoads()
        {
            Start();
            Assert.Equal("https://android.appsite.example/inappark.html", Text(Resource.Id.localinapp));
            FailLoad(Resource.Id.localinapp, false);
            Assert.Equal("https://android.appsite.example/inappark.html", Text(Resource.Id.localinapp));
            FailLoad(Resource.Id.localinapp, true);
            Assert.Equal("file:///android_asset/Content/errorr.html", Text(Resource.Id.localinapp));
        }

        // J31: the first pick after the start fetches the message of the day into the two marquee lines.
        [Fact]
        public void J31_MessageOfTheDayAfterPick()
        {
            Launch(Dir(""), Serve(NoUpdate));
            Until(() => Text(Resource.Id.scrolltv) == "New creature data online: Ovis added");
            Assert.StartsWith("Official taming multi x2 is active", Text(Resource.Id.scrolltv2));
        }

        // J32: a release message starts the update check: force.html 2 reads version.html; a newer version hides the app behind
        // a dialog whose Yes opens link.html; no newer version, or a failed check, says so in a toast.
        [Theory]
        [InlineData("2", "3", "dialog")]
        [InlineData("2", "2", "no update found")]
        [InlineData(null, "3", "update error")]
        public void J32_UpdateCheckReadsForceAndVersion(string force, string version, string outcome)
        {
            string server = Serve(("apps/update/new/message_en.html", "new important App release!++Line two"), ("apps/update/force.html", force), ("apps/update/version.html", version), NoUpdate);
            Launch(Dir(""), server);
            Until(() => Toasts().Any(t => t.Contains("update")) || Device.Dialogs.Count > 0);
            Assert.Equal(outcome == "dialog" ? new string[0] : new[] { outcome }, Toasts().Where(t => t.Contains("update")));
            if (outcome != "dialog") return;
            Assert.Equal("You want more informations?", Device.Dialogs.Single().Title);
            Assert.False(View<Android.Views.View>(Resource.Id.relativeLayout1).IsShown);
            Device.Press("Yes");
            Assert.Contains("android.intent.action.VIEW https://appsite.example/apps/download.html", Device.Intents);
        }

        // J37: the toolbar's home button toggles the drawer; the drawer's items switch pages and nav_home comes back home.
        [Fact]
        public void J37_DrawerTogglesAndNavigates()
        {
            Start();
            Do("menu home");
            Assert.Equal("drawer open", Text(Resource.Id.drawerlayout));
            Do("menu home");
            Assert.Equal("drawer closed", Text(Resource.Id.drawerlayout));
            Do("menu nav_maps");
            Assert.Equal("layout Maps", Layout());
            Do("menu nav_home");
            Assert.Equal("layout main", Layout());
        }

        // Spinner_Sorting: the cached names are sorted alphabetically and each keeps its own creature.
        [Fact]
        public void CachedNamesAreSortedAndKeepTheirCreature()
        {
            Launch(Dir("<boolean name=\"DeleteJson\" value=\"false\" />", Cache(("Rex", "Tyrant"), ("Achatina", "Snail"), ("Quetzal", "Bird"), ("Parasaur", "Parasaur"))), null);
            Until(() => Names().Length > 0);
            Assert.Equal(new[] { "Bird", "Parasaur", "Snail", "Tyrant" }, Names());
            foreach (var (name, id) in new[] { ("Tyrant", "Rex"), ("Snail", "Achatina"), ("Parasaur", "Parasaur"), ("Bird", "Quetzal") })
            {
                Do("pick searchableSpinner " + name);
                Assert.Contains("/" + id + "_Dossier", Text(Resource.Id.img_dino));
            }
        }

        // DinoarrayLocal: a broken cache leaves the picker empty and marks the cache invalid; once saved (leaving home),
        // the next start uses the bundled data.
        [Fact]
        public void BrokenCacheFallsBackToBundledDataNextStart()
        {
            string dir = Dir("<boolean name=\"DeleteJson\" value=\"false\" />", "{ \"dinoliste\": [");
            Launch(dir, null);
            Until(() => Text(Resource.Id.localinapp) != "");
            Assert.Empty(Names());
            Assert.False(View<SpinnerSearch>(Resource.Id.searchableSpinner).Enabled);
            lock (Device.Log) Assert.Contains(Device.Log, l => l.Contains("Local Data Failed"));
            Do("menu nav_maps");
            Assert.Contains("\"DeleteJson\" value=\"true\"", Prefs(dir));

            Start(dir, consent: false);
            Assert.Equal(Bundled, Names());
        }

        // DinoarrayOnline: a data document the server doesn't have (404) is the error path: the partly written cache is
        // marked invalid, and the next start keeps the bundled data.
        [Fact]
        public void MissingServerDocumentInvalidatesTheCache()
        {
            string dir = Dir("");
            Launch(dir, Serve(("dinodata.json", null)));
            Until(() => Names().Length > 0);
            Do("type levelEdit 44");   // marks this run's save at the end of the update
            Until(() => Prefs(dir).Contains("<string name=\"lvl\">44</string>"), 40);
            Assert.Contains("\"DeleteJson\" value=\"true\"", Prefs(dir));
            Assert.Equal("Status: Online (V 6.5.4)", Text(Resource.Id.text1_2));
            Assert.Contains("<string name=\"DinoarrayVersion\">1</string>", Prefs(dir));
            Assert.Contains("Ovis", File.ReadAllText(Path.Combine(dir, "files", "Dinoarray.txt")));

            Start(dir, consent: false);
            Assert.Equal(Bundled, Names());
        }

        // Served to the tests that are not about the data update: the app then leaves the data folders alone.
        static readonly (string, string) NoUpdate = ("dinoarrayversion.json", null);

        static string[] Names() => View<SpinnerSearch>(Resource.Id.searchableSpinner).Items.Select(i => i.Name).ToArray();

        static string[] Toasts() { lock (Device.Toasts) return Device.Toasts.ToArray(); }

        static string Prefs(string dir)
        {
            string file = Path.Combine(dir, "shared_prefs", "acalcsettings.xml");
            try { return File.ReadAllText(file); } catch (IOException) { return ""; }
        }

        // Starts the app on a data folder without waiting for the picker (App.Start waits for it).
        static void Launch(string dir, string server)
        {
            Environment.SetEnvironmentVariable("DATA_SERVER", server);
            Device.DataDir = dir;
            Device.Launch(typeof(MainActivity).Assembly);
        }

        // A new data folder holding these settings (consent already given) and, when given, a cached Dinoarray.txt.
        static string Dir(string prefs, string dinoarray = null)
        {
            string dir = Directory.CreateTempSubdirectory("aguide").FullName;
            Directory.CreateDirectory(Path.Combine(dir, "shared_prefs"));
            File.WriteAllText(Path.Combine(dir, "shared_prefs", "acalcsettings.xml"), "<map><boolean name=\"Showed\" value=\"true\" />" + prefs + "</map>");
            if (dinoarray != null) { Directory.CreateDirectory(Path.Combine(dir, "files")); File.WriteAllText(Path.Combine(dir, "files", "Dinoarray.txt"), dinoarray); }
            return dir;
        }

        // A Dinoarray document: the creatures' ids in this order, each with its English name (column 1).
        static string Cache(params (string id, string name)[] dinos) =>
            "{\"dinoliste\":[" + string.Join(",", dinos.Select(d => "\"" + d.id + "\"")) + "],\"dinoliste2\":{"
            + string.Join(",", dinos.Select(d => "\"" + d.id + "\":[\"" + d.id + "\",\"" + d.name + "\"]")) + "}}";
    }
}

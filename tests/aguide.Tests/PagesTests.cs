using System;
using System.IO;
using System.Linq;
using Android.Views;
using AndroidHost;
using Google.Android.Material.Navigation;
using Plugin.InAppBilling;
using Xunit;
using static aguide.Tests.App;

namespace aguide.Tests
{
    // The drawer pages, the web buttons, the store links, premium, consent, ads and the exit dialog.
    public class PagesTests
    {
        static int Logged(string entry) { lock (Device.Log) return Device.Log.Count(l => l.StartsWith(entry)); }

        static bool PremiumItemShown() => ((MenuItem)View<NavigationView>(Resource.Id.navView).Menu.GetItem(10)).IsVisible;

        static string Prefs() => File.ReadAllText(Path.Combine(Device.DataDir, "shared_prefs", "acalcsettings.xml"));

        // J29: the pick loads the creature's icon and custom dossier; tapping the picture switches dossier pictures, and a new pick starts again from the custom one.
        [Fact]
        public void J29_PictureChangeSwitchesDossier()
        {
            Start();
            Do("pick searchableSpinner Rex");
            Assert.Equal("https://app-content.example/apps/custompics/assets/Rex_Icon.png", Text(Resource.Id.imgview2));
            Assert.Equal("https://app-content.example/apps/custompics/Rex_Dossier_Custom.png", Text(Resource.Id.img_dino));
            Do("tap img_dino");
            Assert.Equal("https://app-content.example/apps/custompics/Rex_Dossier.jpg", Text(Resource.Id.img_dino));
            Do("tap img_dino");
            Assert.Equal("https://app-content.example/apps/custompics/Rex_Dossier_Custom.png", Text(Resource.Id.img_dino));
            Do("tap img_dino", "pick searchableSpinner Quetzal");
            Assert.Equal("https://app-content.example/apps/custompics/Quetzal_Dossier_Custom.png", Text(Resource.Id.img_dino));
            Do("tap img_dino");
            Assert.Equal("https://app-content.example/apps/custompics/Quetzal_Dossier.jpg", Text(Resource.Id.img_dino));
        }

        // J33: the version text does nothing as shipped; only when it reads "1337" does each tap step the creature picker, wrapping at the end.
        [Fact]
        public void J33_VersionButtonStepsOnlyInDeveloperMode()
        {
            Start();
            Do("tap toppertxt");
            Assert.Equal("Achatina", Text(Resource.Id.searchableSpinner));
            Device.Run(() => View<Android.Widget.TextView>(Resource.Id.toppertxt).Text = "1337");
            var names = View<SearchableSpinner.Droid.Controls.SpinnerSearch>(Resource.Id.searchableSpinner).Items.Select(i => i.Name).ToList();
            for (int i = 1; i <= names.Count; i++)
            {
                Do("tap toppertxt");
                Assert.Equal(names[i % names.Count], Text(Resource.Id.searchableSpinner));
            }
        }

        // J34: the patch-notes page's buttons load the Patchnotes addresses from the data into acalcwebview.
        [Fact]
        public void J34_PatchNotesButtonsLoadTheirPages()
        {
            Start();
            Do("menu nav_upcomming");
            Assert.Equal("https://toolsite.example/showcase.html", Text(Resource.Id.upcommingcontent));
            foreach (var (button, url) in new[] { ("btnACALCWEB", "https://toolsite.example/news.html"), ("btnPatchnotesPC", "https://patchnotes.example/pc.html"),
                ("btnPatchnotesXBOX", "https://patchnotes.example/xbox.html"), ("btnPatchnotesPS4", "https://patchnotes.example/ps4.html"), ("btnPatchnotesSOTF", "https://patchnotes.example/sotf.html") })
            {
                Do("tap " + button);
                Assert.Equal(url, Text(Resource.Id.acalcwebview));
            }
        }

        // J35: the wiki button opens the taming-power page on the English wiki; in German a dialog chooses the German or the English page.
        [Fact]
        public void J35_WikiOpensTamingPowerPage()
        {
            Start();
            Do("pick searchableSpinner Rex", "tap buttonwiki");
            Assert.Equal("layout tamingpower", Layout());
            Assert.Equal("https://wiki.example/en/Rex_", Text(Resource.Id.webView1));
            Do("back", "pick languagepicker de", "pick searchableSpinner Quetzal", "tap buttonwiki");
            Assert.Equal("", Text(Resource.Id.webView1));
            Do("tap \"Deutsch\"");
            Assert.Equal("https://wiki.example/de/quetzal", Text(Resource.Id.webView1));
            Do("back", "tap buttonwiki", "tap \"Englisch\"");
            Assert.Equal("https://wiki.example/en/Quetzal_", Text(Resource.Id.webView1));
        }

        // J36: the breeding button opens the breeding-crumb page with its tool and credits, and leaving home saves the settings.
        [Fact]
        public void J36_BreedingCrumbPage()
        {
            Start();
            Do("type levelEdit 42", "tap button3rdparty");
            Assert.Equal("layout breedingCrump", Layout());
            Assert.Equal("https://breedingtool.example/apps/breeding/start.html", Text(Resource.Id.breedingcalc2));
            Assert.StartsWith("Breeding Calculator", Text(Resource.Id.textdummy));
            Assert.Contains("<string name=\"lvl\">42</string>", Prefs());
        }

        // J39: the carry page fills its picker from overviewsArray and loads the picked overview.
        [Fact]
        public void J39_CarryPage()
        {
            Start();
            Do("menu nav_dinostats");
            Assert.Equal("Carry-Overview", Text(Resource.Id.Carryspinner));
            Assert.Equal("https://toolsite.example/apps/overview/carry.html", Text(Resource.Id.webView3));
            Do("pick Carryspinner Saddle-Overview");
            Assert.Equal("https://toolsite.example/apps/overview/saddles.html", Text(Resource.Id.webView3));
        }

        // J40: the stats item opens the native page, unless the message of the day's second part holds "***": then the web stats page.
        [Fact]
        public void J40_StatsItemFollowsMessageOfTheDay()
        {
            Start();
            Do("menu nav_dinotrainee");
            Assert.Equal("layout NoAms_Dinostats", Layout());

            string url = Serve(("apps/update/new/message_en.html", "New stats page++Try it ***"), ("dinoarrayversion.json", null));
            try
            {
                Environment.SetEnvironmentVariable("DATA_SERVER", url);
                Device.DataDir = Directory.CreateTempSubdirectory("aguide").FullName;
                Device.Launch(typeof(MainActivity).Assembly);
                Until(() => Device.Dialogs.Count > 0);
                Device.Press("Personalized");
                Until(() => Text(Resource.Id.scrolltv2) == "Try it ***");
                Do("menu nav_dinotrainee");
                Assert.Equal("layout NewDinostats", Layout());
                Assert.Equal("https://toolsite.example/apps/dinostats/index.html", Text(Resource.Id.newdinostats));
            }
            finally
            {
                Environment.SetEnvironmentVariable("DATA_SERVER", null);
            }
        }

        // J42: the recipes page fills its picker from overviewsRecipesArray and loads the picked recipe page.
        [Fact]
        public void J42_RecipesPage()
        {
            Start();
            Do("menu nav_engramm");
            Assert.Equal("Taming-Kibble-Chart", Text(Resource.Id.spinnerRecipes));
            Assert.Equal("https://toolsite.example/apps/recipes/kibblechart.html", Text(Resource.Id.RecipesView));
            Do("pick spinnerRecipes Recipes");
            Assert.Equal("https://toolsite.example/apps/recipes/index.html", Text(Resource.Id.RecipesView));
        }

        // J43: the engrams page loads its address.
        [Fact]
        public void J43_NewEngramsPage()
        {
            Start();
            Do("menu nav_engramm_new");
            Assert.Equal("https://toolsite.example/apps/engrams/index.html", Text(Resource.Id.EngramsNew_view));
        }

        // J45: the maps page lists mapsArray; maps the data marks new load from the data, the others by the built-in names
        // (a map picture in webView2, a spawn page in webView1; the other view is hidden).
        [Fact]
        public void J45_MapsPage()
        {
            Start();
            Do("menu nav_maps");
            Assert.Equal("The Island", Text(Resource.Id.spinner1));
            Assert.Equal("https://assets.example/apps/custompics/assets/TheIsland.jpg", Text(Resource.Id.webView2));
            Assert.StartsWith("Credits: MapArtist", Text(Resource.Id.Maps_Credits));
            Do("pick spinner1 \"The Island - Spawn\"");
            Assert.EndsWith("/Spawn_Map_(The_Island)", Text(Resource.Id.webView1));
            Assert.False(Shown(Resource.Id.webView2));
            Do("pick spinner1 Valguero");
            Assert.Equal("https://assets.example/apps/custompics/assets/Valguero.jpg", Text(Resource.Id.webView2));
            Assert.False(Shown(Resource.Id.webView1));
            Do("pick spinner1 \"Valguero - Spawn\"");
            Assert.Equal("https://wiki.example/en/Spawn_Map_(Valguero)", Text(Resource.Id.webView1));
            Assert.True(Shown(Resource.Id.webView1));
        }

        // J46: the commands, showcase, breeding-calculator and tools pages load their addresses.
        [Fact]
        public void J46_WebPagesLoadTheirAddresses()
        {
            Start();
            Do("menu nav_commands");
            Assert.Equal("https://toolsite.example/apps/commands/index.html", Text(Resource.Id.commands_view));
            Do("menu nav_upcomming");
            Assert.Equal("https://toolsite.example/showcase.html", Text(Resource.Id.upcommingcontent));
            Do("menu nav_brokedcalculator");
            Assert.Equal("https://toolsite.example/apps/breeding/start.html", Text(Resource.Id.brokedcalculator_view));
            Assert.StartsWith("Breeding Calculator", Text(Resource.Id.BreedingCredits));
            Do("menu nav_tools");
            Assert.Equal("https://toolsite.example/apps/moretools/tools.html", Text(Resource.Id.tools_view));

            // Online, a failed image leaves the page, a failed page is loaded once more, and a second failure shows the error page.
            FailLoad(Resource.Id.tools_view, false);
            FailLoad(Resource.Id.tools_view, true);
            Assert.Equal("https://toolsite.example/apps/moretools/tools.html", Text(Resource.Id.tools_view));
            FailLoad(Resource.Id.tools_view, true);
            Assert.Equal("file:///android_asset/Content/error.html", Text(Resource.Id.tools_view));
        }

        // J47: the rate item opens the store app, or the store's web page when no store app is installed.
        [Fact]
        public void J47_RateItemOpensStore()
        {
            Start();
            Do("menu nav_pro");
            Assert.StartsWith("android.intent.action.VIEW market://details?id=", Device.Intents.Last());
            Device.HandledSchemes.Remove("market");
            try
            {
                Do("menu nav_pro");
                Assert.StartsWith("android.intent.action.VIEW https://play.google.com/store/apps/details?id=", Device.Intents.Last());
            }
            finally { Device.HandledSchemes.Add("market"); }
        }

        // J48: the privacy item opens the terms in the browser; the page stays.
        [Fact]
        public void J48_PrivacyItemOpensBrowser()
        {
            Start();
            Do("menu nav_impressum");
            Assert.Equal("android.intent.action.VIEW https://toolsite.example/impressum.html", Device.Intents.Last());
            Assert.Equal("layout main", Layout());
        }

        // J49 and J50, unpaid: the start's check finds no purchase; the premium item asks billing, is not paid, and the ads stay.
        [Fact]
        public void J49_J50_UnpaidKeepsAds()
        {
            Start();
            Assert.Equal(1, Logged("billing purchases"));
            Assert.True(PremiumItemShown());
            Assert.True(Shown(Resource.Id.ad_view_container));
            int banners = Logged("banner load");
            Do("menu nav_premium");
            Assert.Equal(1, Logged("billing purchase pro_adfree_final_ar"));
            Assert.Equal(banners + 1, Logged("banner load"));
            Assert.True(PremiumItemShown());
            Assert.True(Shown(Resource.Id.ad_view_container));
            Assert.Contains("<string name=\"ack\">xxx</string>", Prefs());
        }

        // J49 and J50, paid (a purchase only this test gives the store): buying hides the item and the ads, acknowledges and saves
        // the transaction; the next start restores it, acknowledges an unacknowledged one by the saved transaction, and shows
        // no consent form, banner or interstitial.
        [Fact]
        public void J49_J50_PaidRemovesAds()
        {
            string dir = Directory.CreateTempSubdirectory("aguide").FullName;
            Start(dir);
            InAppBillingImplementation.TestPurchases.Add(new InAppBillingPurchase { ProductId = "pro_adfree_final_ar", TransactionIdentifier = "T-1", State = PurchaseState.Purchased, IsAcknowledged = false });
            try
            {
                Do("menu nav_premium");
                Assert.False(PremiumItemShown());
                Assert.False(Shown(Resource.Id.ad_view_container));
                Assert.Equal(1, Logged("billing finalize T-1"));
                Assert.Contains("<string name=\"ack\">T-1</string>", Prefs());
                Do("quit");
                InAppBillingImplementation.TestPurchases[0].IsAcknowledged = false;
                Start(dir, consent: false);
                Assert.Equal(1, Logged("billing finalize T-1"));
                Do("pick searchableSpinner Rex", "pick searchableSpinner Quetzal", "menu nav_commands", "back");
                Assert.Empty(Device.Dialogs);
                Assert.False(PremiumItemShown());
                Assert.False(Shown(Resource.Id.ad_view_container));
                Assert.Equal(0, Logged("banner load") + Logged("interstitial"));
            }
            finally { InAppBillingImplementation.TestPurchases.Clear(); }
        }

        // J51: the consent form at the first start and from its drawer item: each choice sets and saves the ad choice, the
        // banners follow it, the next start asks no more and loads non-personalized ads; "Ad-free" asks billing (J49).
        [Fact]
        public void J51_ConsentChoiceSetsAndSavesAds()
        {
            string dir = Directory.CreateTempSubdirectory("aguide").FullName;
            Start(dir, consent: false);
            Until(() => Device.Dialogs.Count > 0);
            Device.Press("Non-personalized");
            Assert.Contains("<boolean name=\"NPA\" value=\"true\" />", Prefs());
            Assert.Contains("<boolean name=\"Showed\" value=\"true\" />", Prefs());
            Do("menu nav_commands");
            Assert.EndsWith("npa-extras", Device.Log.Last(l => l.StartsWith("banner load")));
            Do("quit");
            Start(dir, consent: false);
            Assert.Empty(Device.Dialogs);
            Assert.EndsWith("npa-extras", Device.Log.Last(l => l.StartsWith("banner load")));
            Assert.Equal(1, Logged("interstitial load YOUR_INTERSTITIAL_AD_UNIT_ID non-personalized"));
            Do("menu nav_for_inf");
            Device.Press("Personalized");
            Assert.Contains("<boolean name=\"NPA\" value=\"false\" />", Prefs());
            Do("menu nav_maps");
            Assert.DoesNotContain("npa-extras", Device.Log.Last(l => l.StartsWith("banner load")));
            Do("back", "menu nav_for_inf");
            Device.Press("Ad-free");
            Assert.Equal(1, Logged("billing purchase pro_adfree_final_ar"));
            Assert.True(Shown(Resource.Id.ad_view_container));
        }

        // J52: the interstitial shows at most once per start: not at the first pick, at the second, then never again.
        [Fact]
        public void J52_InterstitialAtMostOncePerStart()
        {
            Start();
            Assert.Equal(0, Logged("interstitial show"));
            Do("pick searchableSpinner Rex");
            Assert.Equal(1, Logged("interstitial show"));
            Do("pick searchableSpinner Quetzal", "menu nav_commands", "back", "menu nav_maps", "menu nav_home", "pick searchableSpinner Rex");
            Assert.Equal(1, Logged("interstitial show"));
        }

        // J52: without a second pick the first page switch shows it, and the way back home does not again.
        [Fact]
        public void J52_InterstitialAtFirstPageSwitch()
        {
            Start();
            Do("menu nav_commands");
            Assert.Equal(1, Logged("interstitial show"));
            Do("back", "pick searchableSpinner Rex", "pick searchableSpinner Quetzal");
            Assert.Equal(1, Logged("interstitial show"));
        }

        // J53: back at home asks before exiting: "No" stays, "Yes" finishes the app.
        [Fact]
        public void J53_ExitDialogOnBackAtHome()
        {
            Start();
            Do("back");
            Assert.Equal(new[] { "No", "Yes" }, Device.Dialogs.Single().Buttons.Select(b => b.Text));
            Do("tap \"No\"");
            Assert.Empty(Device.Dialogs);
            Assert.False(Activity.IsFinishing);
            Do("back", "tap \"Yes\"");
            Assert.True(Activity.IsFinishing);
        }
    }
}

/*
 * Hosts the app's main calculator screen. OnCreate builds the layout, the shared HttpClient and
 * the interstitial ad hooks, restores saved inputs through retrieveset, and then loads the
 * creature arrays on background tasks. saveset and retrieveset use the same SharedPreferences keys
 * in the "acalcsettings" file, and retrieveset supplies a default for each key that is missing.
 * Spinner turns dinospinner into a searchable list and wires spinner_ItemSelected. Each selection
 * clears the per-creature outputs, stops running timers, reruns the calculation chain, and may
 * show an interstitial. The pause, resume and destroy overrides pass through to the banner adView
 * only while rightPlace is false.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using AndroidX.AppCompat.App;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Android.Gms.Ads;
using Android.Widget;
using MarcTron.Plugin;
using Newtonsoft.Json.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using SearchableSpinner.Droid.Controls;
using Android.Media;
using Android.Webkit;
using Android.Content.Res;
using Android.Graphics;
using Android.Content.PM;
using System.Net.Http;
using System.Security.Policy;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.InteropServices.ComTypes;
using Google.Android.Material.Navigation;
using AndroidX.DrawerLayout.Widget;
using TextView = Android.Widget.TextView;
using Polly;
using Xamarin.Essentials;
using Polly.Retry;
using System.Net.Cache;
using System.Xml.XPath;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using AndroidX.AppCompat.Widget;
using Microsoft.AppCenter;
using System.Net.Security;
using ConsentLibrary;

namespace aguide
{
    [Activity(Label = "A-Calc", Theme = "@style/Theme.DesignDemo",
           MainLauncher = true, Icon = "@drawable/appicon",
           ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation)]

    public partial class MainActivity : AppCompatActivity, ConsentFormListener
    {
        Android.Widget.FrameLayout adContainerView;
        /// <summary>
        /// Banner ad view. OnPause, OnResume and OnDestroy forward to it only when it is non-null
        /// and rightPlace is false.
        /// </summary>
        private Android.Gms.Ads.AdView adView;
        /// <summary>
        /// Required by spinner_ItemSelected before it shows an interstitial.
        /// </summary>
        bool AdisLoaded = false;
        /// <summary>
        /// While true, the lifecycle overrides leave the banner untouched and spinner_ItemSelected
        /// shows no interstitial.
        /// </summary>
        bool rightPlace;
        /// <summary>
        /// Persisted under "NPA" by saveset and restored by retrieveset, with false as the default.
        /// </summary>
        bool isNPA;
        /// <summary>
        /// Persisted under "Showed" and restored with false as the default.
        /// </summary>
        bool HasShowedConsent;
        private ConsentLibrary.ConsentForm form;
        bool isAma;

        //Language/PicValue
        bool PicChange = false;
        /// <summary>
        /// onead, onead2 and onead3 gate the interstitial in spinner_ItemSelected, and OnCreate
        /// resets the last three to false. The first selection only arms onead2. A later selection
        /// shows the ad once AdisLoaded is true, and then onead stays true until the activity is
        /// created again.
        /// </summary>
        bool loadonce = true;
        bool onead = false;
        bool onead2 = false;
        bool onead3 = false;
        public string Pic_URL_Version { get; set; }

        //spinner position
        int DinoPosition;
        /// <summary>
        /// Persisted under "LangPosition", with 1 as the default.
        /// </summary>
        int LangPosition;
        /// <summary>
        /// When false, Spinner also calls Spinner_Languages after it fills the creature list.
        /// </summary>
        bool DinoArrayLangReload;

        //Display Stats aka Dinostats
        bool NewDinostats;

        //Layout hide or not
        bool hideSummary;
        bool hideKibble;
        bool hideSaddle;
        /// <summary>
        /// Disabled in OnCreate and enabled by Spinner only after the items and handler are in
        /// place.
        /// </summary>
        public SearchableSpinner.Droid.Controls.SpinnerSearch searchableSpinner { get; set; }
        public SearchableSpinner.Droid.Controls.SpinnerSearch searchableSpinnerDinoStats { get; set; }

        //Food Switcher
        bool startfoodswitcher = false;
        bool customcalc;

        //saveValue
        double lvlsave = 0;
        double foodratemultisave = 0;

        double dmgsave = 0;
        double meleedmgsave = 0;

        double customfood1;
        double customfood2;
        double customfood3;
        double customfood4;
        double customfood5;
        double customfood6;
        double customfood7;
        double customfood8;

        //Torpor Machine
        private System.Timers.Timer timer1;
        double TimeBuffer = 0;

        double newtoporges = 0;
        double newtoporgesvergleich = 0;
        double newtoporrate = 0;
        double currenttorpor = 0;

        //Narkobeeren
        int GiveNacro;
        int GiveNacro2;
        int GiveNacro3;
        int GiveNacro4;
        int GiveNacro5;
        int GiveNacro6;
        int GiveNacro7;
        int GiveNacro8;
        bool GiveNacrosBool = false;

        /// <summary>
        /// Tracks whether timer1 is running. spinner_ItemSelected reads it to decide whether to
        /// stop the timer.
        /// </summary>
        bool Timerstarted = false;
        bool TimerNotAllow = false;

        //Supplied Torpor
        double suppliedmaxtorpor;
        double suppliedtorpor;
        double suppliedtorpor2;
        double suppliedtorpor3;
        double suppliedtorpor4;

        //overmaxtorpor?
        bool overmax;
        bool overmax2;
        bool overmax3;
        bool overmax4;

        //Wait Nacros each
        bool wait1;
        bool wait2;
        bool wait3;
        bool wait4;

        bool mix1;
        bool mix2;
        bool mix3;
        bool mix4;
        bool abzug;

        double AlarmNarco;
        bool AlarmNarcoStart;

        //Food Machine
        private System.Timers.Timer timer2;

        double newfoodrate;
        double newMaxFood;
        double newCurrentFood;
        double newTotalFood;
        double newStarve;
        double newFoodTarget;

        /// <summary>
        /// Tracks whether timer2 is running.
        /// </summary>
        bool Timerstarted2 = false;
        bool FeedTime;

        double AlarmStarve;
        bool AlarmStarveStart;

        //Music
        private MediaPlayer _player;

        //PicVault WebView
        Android.Webkit.WebView localWebView;
        Android.Webkit.WebView localWebView2;
        Android.Webkit.WebView localWebView3;
        Android.Webkit.WebView localWebView4;
        Android.Webkit.WebView localWebViewArkMaps;
        Android.Webkit.WebView localinapp;
        Android.Webkit.WebView localnewdinostats;

        //for Webview x mode
        public bool otherSide = false;

        //Dino Evol Times before calc modi
        double baby_time3;
        double juvenile_time3;
        double adolescent_time3;
        double incubation_time;
        double maturemulti;
        double hatchmulti;

        double maturemultisave;
        double hatchmultisave;

        double XP_json;
        double foodrate_json;

        double baseaffinity_json;
        double affinityperlevel_json;

        double basetopor_json;
        double basetoporrate_json;
        double toporperlevel_json;

        double ineffectbyaff_json;

        double projectiledamage_json;

        //Json
        JObject jsondinodata;
        JObject jsondinostatsdata;
        JObject jsonDinoArray;

        JObject jsondinodataOnline;
        JObject jsondinostatsdataOnline;
        JObject jsonDinoArrayOnline;

        bool jsondino2;

        //MultiUse
        bool DevMode;

        //Singleplayer Multi
        JArray SingleplayerMultiVaule;

        //Affinityboost
        JArray AffinityboostValue;

        //singleplayerspinner onecreate
        int singleplayerspinnerposi;

        //TamingSkill single
        JArray TamingSkillVaules;

        //TamingSkill mobile
        JArray MobileTamingMultiVaule;

        //TamingSkill switch
        JArray SwitchTamingMultiVaule;

        //TamingSkill evoevent
        JArray EvoTamingMultiVaule;

        //singleplayerextramulti
        JArray singleplayerextramultiVaules;

        //singleplayerfoodmulti
        JArray singleplayerfoodmultiVaules;

        //singleplayerdmgmulti
        JArray singleplayerdmgmultiVaules;

        string[] TamingSkill;
        string[] singleplayermultiVaules;
        int TamingSkillPosition;

        //torporxvaules
        JArray torporxVaule;

        //JSON Foodstats
        double Food1_json;
        double Food2_json;
        double Food3_json;
        double Food4_json;
        double Food5_json;
        double Food6_json;
        double Food7_json;
        double Food8_json;

        //json mobile
        double Food1_json_mobile;

        //Resistance
        double Food1Aff_json;
        double Food2Aff_json;
        double Food3Aff_json;
        double Food4Aff_json;
        double Food5Aff_json;
        double Food6Aff_json;
        double Food7Aff_json;
        double Food8Aff_json;

        //json mobile
        double Food1Aff_json_mobile;

        int Foodnamelang;

        //Carryfunktion0
        bool imageViewCarryPteraX_json;
        bool imageViewCarryTapaX_json;
        bool imageViewCarryArgentX_json;
        bool imageViewCarryQuetzalX_json;
        bool imageViewCarryWyvernX_json;

        //Kibblestufen
        bool Kibble1Auflistung;
        bool Kibble2Auflistung;

        //Saddlestufen
        bool SaddleAuflistung1;
        bool SaddleAuflistung2;
        bool SaddleAuflistung3;


        /// <summary>
        /// Display names for the searchable spinner. While it is null, Spinner does nothing.
        /// </summary>
        string[] dinospinner;
        /// <summary>
        /// Indexed by spinner item Id to build the "Selected Dino is" text.
        /// </summary>
        string[] dinolisteid;
        string[] dinolisteidori; //SpinnerID
        string[] kibblefortrans; //TransKibble in other Lang other than EN
        JObject jsonkibblestrans; //for above

        //Maps
        int MapsPosition;
        /// <summary>
        /// Static, so every activity instance shares it, and each OnCreate replaces it with a new
        /// client built on clientHandler.
        /// </summary>
        public static HttpClient httpClient;

        bool mapsnew;
        bool isamap;

        string[] overviewNEW;
        string[] overviewRecipes;
        int[] trainee_array;
        string[] wikidelinks;
        int testwert;

        DrawerLayout drawerLayout;
        NavigationView navigationView;

        protected override void OnCreate(Bundle bundle)
        {
            // SetContentView must run before any FindViewById, because retrieveset and Spinner
            // look up views from this layout.
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.main);

            // Essentials is initialised before its AppContext and CurrentActivity are read.
            Xamarin.Essentials.Platform.Init(this, bundle);
            Android.Content.Context context = Xamarin.Essentials.Platform.AppContext;
            Activity activity = Xamarin.Essentials.Platform.CurrentActivity;

#pragma warning disable CS0618 
            // The callback accepts a server certificate only when the handler reports no SSL
            // policy errors.
            clientHandler.ServerCertificateCustomValidationCallback = (sender, cert, chain, sslPolicyErrors) => { return sslPolicyErrors == SslPolicyErrors.None; };
#pragma warning restore CS0618 
            httpClient = new HttpClient(clientHandler);
            // These interstitial events are subscribed on every OnCreate and unsubscribed in
            // OnDestroy, so a recreated activity's handlers are the only ones left.
            MarcTron.Plugin.CrossMTAdmob.Current.OnInterstitialLoaded += new EventHandler(Current_OnInterstitialLoaded);
            MarcTron.Plugin.CrossMTAdmob.Current.OnInterstitialOpened += new EventHandler(Current_OnInterstitialOpened);
            MarcTron.Plugin.CrossMTAdmob.Current.OnInterstitialClosed += new EventHandler(Current_OnInterstitialClosed);

            // Analytics and Crashes are started here, so the Crashes.TrackError calls in
            // retrieveset and Spinner can report.
            AppCenter.Start("YOUR_APPCENTER_APP_SECRET", typeof(Analytics), typeof(Crashes));

            langwaschange = true;
            loadonce = true;
            onead = false;
            onead2 = false;
            onead3 = false;
            OnlyOnceMessage = true;

            // The spinner stays disabled until Spinner has filled it and attached
            // spinner_ItemSelected.
            searchableSpinner = (SpinnerSearch)FindViewById(Resource.Id.searchableSpinner);
            searchableSpinner.Enabled = false;

            Menu_laden();

            nav_id = 1;

            // Saved inputs are restored before ChangeLooker and ChangeLookerEditText run, and
            // before the creature arrays load.
            retrieveset();
            DevMode = false;
            ChangeLooker();
            ChangeLookerEditText();

            // The local and online array loads run as unawaited thread-pool tasks, so OnCreate
            // returns before they finish.
            new System.Threading.Tasks.Task(() => DinoarrayLocal()).Start();//DinoArray
            Check_IPA();
            // isAma is reset after Check_IPA and before the online load starts.
            isAma = false;
            new System.Threading.Tasks.Task(() => DinoarrayOnline()).Start();//DinoArray
        }

        /// <summary>
        /// Toggles the navigation drawer when the home (hamburger) button is tapped, and passes
        /// every other item to the base class.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            try
            {
                //calls it when hamburger is selected
                if (item.ItemId == Android.Resource.Id.Home)
                {
                    if (drawerLayout.IsDrawerOpen(AndroidX.Core.View.GravityCompat.Start))
                    {
                        drawerLayout.CloseDrawer(AndroidX.Core.View.GravityCompat.Start);
                    }
                    else
                    {
                        drawerLayout.OpenDrawer(AndroidX.Core.View.GravityCompat.Start);
                    }

                    // Returning true marks the tap as handled, so the base class does not see it.
                    return true;
                }
                else
                {
                    return base.OnOptionsItemSelected(item);
                }
            }
            catch (Exception)
            {
                // Any exception, for example from the drawer calls, is swallowed and the item is
                // reported as not handled.
                return false;
            }
        }

        /// <summary>
        /// Writes the current text of the input fields, the spinner positions, the consent and
        /// language flags, and other state to SharedPreferences. Each key here must match the one
        /// retrieveset reads. A failure anywhere is swallowed, and then nothing is committed.
        /// </summary>
        protected void saveset()
        {
            try
            {
                var prefs = Android.App.Application.Context.GetSharedPreferences("acalcsettings", Android.Content.FileCreationMode.Private);
                var prefEditor = prefs.Edit();

                TextView levelEdit = FindViewById<TextView>(Resource.Id.levelEdit);
                TextView foodrateEdit = FindViewById<TextView>(Resource.Id.foodrateenter);
                TextView tamingmultiEdit = FindViewById<TextView>(Resource.Id.tamingenter);
                TextView wilddmgEdit = FindViewById<TextView>(Resource.Id.wilddmgEdit);
                TextView tamedmgEdit = FindViewById<TextView>(Resource.Id.tamedmgEdit);
                TextView hatchmultiEdit = FindViewById<TextView>(Resource.Id.hatchmultiEdit);
                TextView maturemultiEdit = FindViewById<TextView>(Resource.Id.maturemultiEdit);
                CheckBox toggleeng = FindViewById<CheckBox>(Resource.Id.cbeng);
                Spinner spinnerexmaps = FindViewById<Spinner>(Resource.Id.spinnerexmaps);

                prefEditor.PutString("lvl", levelEdit.Text);
                prefEditor.PutString("multi1", foodrateEdit.Text);
                prefEditor.PutString("multi2", tamingmultiEdit.Text);
                prefEditor.PutString("wdmg", wilddmgEdit.Text);
                prefEditor.PutString("mdmg", tamedmgEdit.Text);
                prefEditor.PutString("multihatch", hatchmultiEdit.Text);
                prefEditor.PutString("multimature", maturemultiEdit.Text);
                // Holds the language code, which retrieveset defaults to "en".
                prefEditor.PutString("tooglenew", toggleString);

                prefEditor.PutInt("DinoPosition", DinoPosition); //Position in Spinner
                prefEditor.PutInt("LangPosition", LangPosition); //Lang position in Spinner
                // The key is spelled "DinoArryLangPosition", and retrieveset reads that exact key,
                // so the two must stay identical.
                prefEditor.PutInt("DinoArryLangPosition", DinoArrayLangPosition); //Lang position in Spinner

                // Stored under "RateCount2", which retrieveset also reads.
                prefEditor.PutInt("RateCount2", RateCount);
                prefEditor.PutString("DinoarrayVersion", DinoarrayVersion);

                prefEditor.PutString("Affinity", Affinity);
                prefEditor.PutString("Single", Single);
                prefEditor.PutString("Mobile", Mobile);
                prefEditor.PutString("SwitchConsole", SwitchConsole);

                prefEditor.PutBoolean("Showed", HasShowedConsent);
                prefEditor.PutBoolean("NPA", isNPA);
                // Saves the checkbox state, not a field, so retrieveset writes it straight back
                // into the checkbox.
                prefEditor.PutBoolean("TranslateDinoname", toggleeng.Checked);




                prefEditor.PutString("ack", acknowledge); //ack

                prefEditor.PutBoolean("DeleteJson", DeleteJsonFirst);

                prefEditor.PutInt("singleplayerdmgmulti", singleplayerdmgmulti);
                // This stores the singleplayer spinner's current position. retrieveset keeps it in
                // singleplayerspinnerposi, and Spinner_Singleplayer applies it to the spinner.
                prefEditor.PutInt("singleplayerspinnerchoice", spinnerexmaps.SelectedItemPosition);
                // Commit writes synchronously on the calling thread.
                prefEditor.Commit();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Loads the saved settings into the input views and fields. Each key has a default, so a
        /// fresh install shows level 1, multipliers of 1, damage of 100 and language "en". The
        /// views are looked up before the try, so the catch block can still reset them.
        /// </summary>
        protected void retrieveset()
        {
            TextView levelEdit = FindViewById<TextView>(Resource.Id.levelEdit);
            TextView foodrateEdit = FindViewById<TextView>(Resource.Id.foodrateenter);
            TextView tamingmultiEdit = FindViewById<TextView>(Resource.Id.tamingenter);
            TextView wilddmgEdit = FindViewById<TextView>(Resource.Id.wilddmgEdit);
            TextView tamedmgEdit = FindViewById<TextView>(Resource.Id.tamedmgEdit);
            TextView hatchmultiEdit = FindViewById<TextView>(Resource.Id.hatchmultiEdit);
            TextView maturemultiEdit = FindViewById<TextView>(Resource.Id.maturemultiEdit);
            CheckBox toggleeng = FindViewById<CheckBox>(Resource.Id.cbeng);
            Spinner spinnerexmaps = FindViewById<Spinner>(Resource.Id.spinnerexmaps);

            try
            {
                var prefs = Android.App.Application.Context.GetSharedPreferences("acalcsettings", Android.Content.FileCreationMode.Private);
                string savedLevel = prefs.GetString("lvl", "1");
                string savedFoodRate = prefs.GetString("multi1", "1");
                string savedTamingMulti = prefs.GetString("multi2", "1");
                string savedWildDmg = prefs.GetString("wdmg", "100");
                string savedTameDmg = prefs.GetString("mdmg", "100");
                string savedHatchMulti = prefs.GetString("multihatch", "1");
                string savedMatureMulti = prefs.GetString("multimature", "1");
                string savedLanguage = prefs.GetString("tooglenew", "en");


                // A saved position may exceed the length of a later, shorter creature list.
                // Spinner resets it to 0 in that case.
                int savedDinoPosition = prefs.GetInt("DinoPosition", 0);
                int savedLangPosition = prefs.GetInt("LangPosition", 1);
                int savedDinoArrayLangPosition = prefs.GetInt("DinoArryLangPosition", 1);

                int savedRateCount = prefs.GetInt("RateCount2", 1);
                string savedDinoarrayVersion = prefs.GetString("DinoarrayVersion", "1");

                string savedAffinity = prefs.GetString("Affinity", "no");
                string savedSingle = prefs.GetString("Single", "no");
                string savedMobile = prefs.GetString("Mobile", "no");
                string savedSwitchConsole = prefs.GetString("SwitchConsole", "no");

                bool savedShowedConsent = prefs.GetBoolean("Showed", false);
                bool savedNPA = prefs.GetBoolean("NPA", false);
                bool savedTranslateDinoname = prefs.GetBoolean("TranslateDinoname", false);

                int savedSingleplayerDmgMulti = prefs.GetInt("singleplayerdmgmulti", 1);
                int savedSingleplayerSpinnerPosition = prefs.GetInt("singleplayerspinnerchoice", 0);


                levelEdit.Text = savedLevel;
                foodrateEdit.Text = savedFoodRate;
                tamingmultiEdit.Text = savedTamingMulti;
                wilddmgEdit.Text = savedWildDmg;
                tamedmgEdit.Text = savedTameDmg;
                hatchmultiEdit.Text = savedHatchMulti;
                maturemultiEdit.Text = savedMatureMulti;
                toggleString = savedLanguage;

                DinoPosition = savedDinoPosition;
                LangPosition = savedLangPosition;
                DinoArrayLangPosition = savedDinoArrayLangPosition;

                RateCount = savedRateCount;
                DinoarrayVersion = savedDinoarrayVersion;

                Affinity = savedAffinity;
                Single = savedSingle;
                Mobile = savedMobile;
                SwitchConsole = savedSwitchConsole;

                HasShowedConsent = savedShowedConsent;
                isNPA = savedNPA;
                toggleeng.Checked = savedTranslateDinoname;


                // Read inline, with "xxx" as the value when the key is absent.
                acknowledge = prefs.GetString("ack", "xxx");
                // Defaults to true when the key is absent.
                DeleteJsonFirst = prefs.GetBoolean("DeleteJson", true);

                singleplayerdmgmulti = savedSingleplayerDmgMulti;

                singleplayerspinnerposi = savedSingleplayerSpinnerPosition;
            }
            catch (Exception ex)
            {
                // On any failure, every restored value is set back to the same defaults used for
                // missing keys, and the error is reported to App Center.
                levelEdit.Text = "1";
                foodrateEdit.Text = "1";
                tamingmultiEdit.Text = "1";
                wilddmgEdit.Text = "100";
                tamedmgEdit.Text = "100";
                hatchmultiEdit.Text = "1";
                maturemultiEdit.Text = "1";
                toggleString = "en";

                DinoPosition = 0;
                LangPosition = 1;
                DinoArrayLangPosition = 1;
                RateCount = 1;
                DinoarrayVersion = "1";
                
                Affinity = "no";
                Single = "no";
                Mobile = "no";
                SwitchConsole = "no";
                HasShowedConsent = false;
                isNPA = false;
                toggleeng.Checked = false;

                acknowledge = "xxx";
                DeleteJsonFirst = true;

                // The same 1 as a missing key in the try path.
                singleplayerdmgmulti = 1;
                singleplayerspinnerposi = 0;
                // Only this failure path moves the singleplayer spinner directly; the try path
                // just stores the saved position.
                spinnerexmaps.SetSelection(0);

                Dictionary<string, string> keyValuePairs = new Dictionary<string, string>
                    {
                        { "Recieve Settings", $"Error" }
                    };

                Crashes.TrackError(ex, keyValuePairs);

            }
        }

        /// <summary>
        /// Pauses the banner along with the activity, unless rightPlace is set.
        /// </summary>
        protected override void OnPause()
        {
            base.OnPause();

            try
            {
                if (adView != null)
                {
                    if (rightPlace == false)
                    {
                        adView.Pause();
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Resumes the banner after the base class resumes the activity.
        /// </summary>
        protected override void OnResume()
        {
            base.OnResume();

            try
            {
                if (adView != null)
                {
                    if (rightPlace == false)
                    {
                        adView.Resume();
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Detaches the interstitial handlers first, so they run even if destroying the banner
        /// throws.
        /// </summary>
        protected override void OnDestroy()
        {
            base.OnDestroy();
            MarcTron.Plugin.CrossMTAdmob.Current.OnInterstitialLoaded -= Current_OnInterstitialLoaded;
            MarcTron.Plugin.CrossMTAdmob.Current.OnInterstitialOpened -= Current_OnInterstitialOpened;
            MarcTron.Plugin.CrossMTAdmob.Current.OnInterstitialClosed -= Current_OnInterstitialClosed;
            try
            {
                if (adView != null)
                {
                    if (rightPlace == false)
                    {
                        adView.Destroy();
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Builds the searchable list from dinospinner and restores the saved selection. It also
        /// sets the selected-creature text and, unless a language reload is in progress, fills the
        /// language spinner. On any failure the position is reset to 0 and saved, unless otherSide
        /// is set.
        /// </summary>
        private void Spinner()
        {
            if (dinospinner != null)
            {
                //Für die suche
                try
                {
                    List<SpinnerItem> dinosnew = new List<SpinnerItem>();

                    int dinosnewcount = 0;
                    foreach (string namedino in dinospinner)
                    {
                        // Each item gets its list index as its Id, which is what lets an item Id
                        // index dinolisteid and be stored as DinoPosition.
                        dinosnew.Add(new SpinnerItem() { Id = dinosnewcount, Name = dinospinner[dinosnewcount] });
                        dinosnewcount++;
                    }


                    // A saved DinoPosition past the end of a shorter list starts again at the
                    // first creature.
                    if (DinoPosition >= dinosnew.Count)
                        DinoPosition = 0;

                    searchableSpinner = (SpinnerSearch)FindViewById(Resource.Id.searchableSpinner);
                    searchableSpinner.SetItems(dinosnew, DinoPosition, null);
                    // Spinner() runs again after a reload, so the handler is removed before it is
                    // added, and each selection fires spinner_ItemSelected once.
                    searchableSpinner.ItemSelected -= spinner_ItemSelected;
                    searchableSpinner.ItemSelected += spinner_ItemSelected;

                    // Uses the restored position, so the label is correct before any user
                    // selection.
                    string selectedDinoText = "Selected Dino is " + dinolisteid[searchableSpinner.Items[DinoPosition].Id];
                    dinoname = selectedDinoText;
                    lang.DinoName = selectedDinoText;

                    if (DinoArrayLangReload == false)
                    {
                        Spinner_Languages();
                    }

                    // Enabled only here, after setup succeeds, so a failure above leaves the
                    // spinner disabled.
                    searchableSpinner.Enabled = true;
                }
                catch (Exception ex)
                {
                    // The reset position is saved at once, so a bad saved index is not restored
                    // again on the next start.
                    DinoPosition = 0;
                    if (otherSide == false)
                        saveset();


                    Dictionary<string, string> keyValuePairs = new Dictionary<string, string>
                        {
                            { "Spinner", $"dinosnew != null - END" }
                        };

                    Crashes.TrackError(ex, keyValuePairs);
                }
            }
        }

        /// <summary>
        /// Runs on every creature selection. It clears the food counters and timer labels, records
        /// the new DinoPosition, stops both timers, and then reruns the data and calculation chain.
        /// After that it updates the XP text, food names and picture, and handles the interstitial
        /// gate and the one-time ShowTV.
        /// </summary>
        private void spinner_ItemSelected(object sender, Android.Widget.AdapterView.ItemSelectedEventArgs e)
        {
            TextView cusfodEdit = FindViewById<TextView>(Resource.Id.cusfodEdit); //hier

            TextView nummerbox1 = FindViewById<TextView>(Resource.Id.nummerbox1);
            TextView nummerbox2 = FindViewById<TextView>(Resource.Id.nummerbox2);
            TextView nummerbox3 = FindViewById<TextView>(Resource.Id.nummerbox3);

            TextView cutext1 = FindViewById<TextView>(Resource.Id.cutext1);
            TextView cutext2 = FindViewById<TextView>(Resource.Id.cutext2);
            TextView cutext3 = FindViewById<TextView>(Resource.Id.cutext3);
            TextView cutext4 = FindViewById<TextView>(Resource.Id.cutext4);
            TextView cutext5 = FindViewById<TextView>(Resource.Id.cutext5);
            TextView cutext6 = FindViewById<TextView>(Resource.Id.cutext6);
            TextView cutext7 = FindViewById<TextView>(Resource.Id.cutext7);
            TextView cutext8 = FindViewById<TextView>(Resource.Id.cutext8);

            CheckBox checkBoxAffinityboost = FindViewById<CheckBox>(Resource.Id.checkBoxAffinityboost);

            // The previous creature's counters and countdown texts are cleared before the new
            // creature's values are computed.
            nummerbox1.Text = "0";
            nummerbox2.Text = "0";
            nummerbox3.Text = "0";
            

            cutext1.Text = "00:00:00";
            cutext2.Text = "00:00:00";
            cutext3.Text = "00:00:00";
            cutext4.Text = "00:00:00";
            cutext5.Text = "00:00:00";
            cutext6.Text = "00:00:00";
            cutext7.Text = "00:00:00";
            cutext8.Text = "00:00:00";

            cusfodEdit.Text = "0";

            // The affinity boost is unchecked on each change of creature.
            checkBoxAffinityboost.Checked = false;



            try
            {
                string selectedDinoText = "Selected Dino is " + dinolisteid[searchableSpinner.GetSelectedItem().Id];
                dinoname = selectedDinoText;
                lang.DinoName = selectedDinoText;
                // The Id equals the list index, so it is stored directly as the position that
                // saveset persists.
                DinoPosition = searchableSpinner.GetSelectedItem().Id;
            }
            catch (Exception)
            {
                // If the selection cannot be read, the fallback is index 0 and a fixed label.
                dinoname = "Selected Dino is Achatina";
                lang.DinoName = "Selected Dino is Achatina";
                DinoPosition = 0;
            }
            


            startfoodswitcher = true;

            // Running timers are stopped so they do not keep counting for the previous creature.
            if (Timerstarted == true)
            {
                try
                {
                    timer1.Stop();
                    Timerstarted = false;
                }
                catch (Exception)
                {
                }
            }
            if (Timerstarted2 == true)
            {
                try
                {
                    timer2.Stop();
                    Timerstarted2 = false;
                }
                catch (Exception)
                {
                }
            }

            // These calls run in a fixed order, and the XP text below is formatted after all of
            // them, using XP_json and lvlsave as they stand then.
            gathering();
            breeding();
            Dinodaten_Online();
            Dinodaten_Online_Kibble_Saddle();


            CarryBoolAuslesen();
            Berechnungen();

            TextView txtxp = FindViewById<TextView>(Resource.Id.textViewtotalxptext2); //EvoXP

            try
            {
                // XP equals XP_json × EvoTamingMulti × (1 + 0.1 × (level − 1)). For example,
                // XP_json 10, multiplier 1 and level 11 give (10/100 × 10) × 10 + 10 = 20.
                txtxp.Text = string.Format(lang.XPtext + "{0}",
                      (((XP_json * EvoTamingMulti / 100) * 10) * (lvlsave - 1)) + ((XP_json * EvoTamingMulti)));
            }
            catch (Exception)
            {
                // A formatting failure shows a fixed message instead of stopping the rest of the
                // refresh.
                txtxp.Text = "Format Error";
            }

            Foodnamen();
            Custom_Pic_Auswahl();

            // At most one interstitial per activity instance. It is never shown on the first
            // selection, because onead2 is only armed after this check.
            if (onead2 == true && AdisLoaded && onead == false && rightPlace == false)
            {
                MarcTron.Plugin.CrossMTAdmob.Current.ShowInterstitial();
                onead = true;
                onead2 = false;
            }
            if (onead3 == false)
            {
                onead2 = true;
                onead3 = true;
            }

            // langwaschange is set in OnCreate, so ShowTV runs on the first selection and then
            // again only if something sets the flag once more.
            if (langwaschange == true)
            {
                ShowTV();
                langwaschange = false;
            }
        }

    }
}

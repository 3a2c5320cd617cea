/*
 * Holds the activity's shared fields and the helpers that fill the views from values parsed out of
 * the downloaded dino-stats JSON: food names, food pictures, carry check marks, and taming,
 * torpor, singleplayer and affinity multipliers. jsonBonusLevel reads each number in its own try
 * block, so a bad key only resets that one value to its default and reports it through
 * Crashes.TrackError. PurchaseItem and WasItemPurchased connect to the store and switch three
 * things together: rightPlace, the visibility of navigation menu item 10, and the ad container.
 * Both disconnect in a finally block, whatever the outcome. Consent runs InitConsent, then
 * LoadConsentForm, then OnConsentFormLoaded, then form.Show; OnConsentFormClosed records isNPA and
 * HasShowedConsent and calls saveset when otherSide is false.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Resources;
using System.Threading.Tasks;
using System.Collections.Generic;

using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Media;
using Android.Net;
using Android.OS;
using Android.Runtime;
using Android;
using Android.Graphics;
using Android.Gms;
using Android.Gms.Ads;
using Android.Views;
using AndroidX.AppCompat;
using AndroidX.AppCompat.App;
using AndroidX.DrawerLayout.Widget;
using Google.Android.Material.Navigation;

using Android.Text;
using Android.Webkit;
using Android.Widget;
using Xamarin.Essentials;
using System.Linq;

using Plugin.InAppBilling;
using ConsentLibrary;
using Microsoft.AppCenter;
using Microsoft.AppCenter.Crashes;
using Microsoft.AppCenter.Analytics;
using Bumptech.Glide;
using Bumptech.Glide.Request;
using Polly;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using AndroidX.Core.View;

namespace aguide
{
    public partial class MainActivity : AndroidX.AppCompat.App.AppCompatActivity, ConsentFormListener
    {
        private bool DeleteJsonFirst = true;

        public bool langwaschange = true;

        /// <summary>
        /// "xxx" means no transaction id is stored. PurchaseItem replaces it with the store's
        /// transaction id, and WasItemPurchased only tries to finalize a purchase when the value
        /// differs from "xxx".
        /// </summary>
        public string acknowledge = "xxx";

        //variablen

        private int RateCount = 1;
        private string reminder = "";
        private string bewerten = "";
        private int DinoArrayLangPosition = 1;
        private string dinonameDinoStat = "";
        private bool ValueNotChange = true;

        //classes
        private Dinobasestats_get_set dbs = new Dinobasestats_get_set();
        private Languages lang = new Languages();
        //classes


        //dinodownload
        private string dinostatslink = "";
        private string dinoname = "";
        private string Wikilink = "";
        private string patchnoteslink = "";
        private string arkmaplink = "";

        private int foodtop = 1;
        private bool hideNarco = true;
        private bool hideStarve = true;
        private bool hideBreeding = true;
        private bool hideBreeding2 = true;
        private bool TamingSettings = true;
        //offline downloader
        private string torporbuffertimer = "";

        private string newbuffervergleich = "";
        //strings for json

        private int count = 1;
        private int count2 = 1;
        private int count3 = 1;
        private int count4 = 1;

        private string MaxNacros = "";
        private string baby_time2 = "";
        private string juvenile_time2 = "";
        private string adolescent2 = "";
        private string totaltimematuration = "";
        private string totaltimebreeding = "";
        private string temprangeValueMin = "";
        private string temprangeValueMax = "";

        private bool incubation = true;

        private string toggleString = "en";
        private string messageofthedaylang = "en";
        //json
        private string DinoarrayVersion = "1";
        private string Kibblename_json = "Error";
        private string Kibblename_json_mobile = "Error";
        private string Art_json = "Error";

        private bool firststart = true;
        private double SingleplayerMulti = 1;

        /// <summary>
        /// Starts at the same value jsonBonusLevel falls back to when the "singleplayermulti" entry
        /// cannot be read, so the value is the same whether parsing never ran or failed.
        /// </summary>
        private double SingleplayerMultiJson = 2.5;
        private double Affinityboost = 30;
        /// <summary>
        /// Matches the fallback of 30 that jsonBonusLevel uses when "affinityboost" is missing or
        /// malformed.
        /// </summary>
        private double AffinityboostJson = 30;
        private string Affinity = "no";
        private string Single = "no";

        /// <summary>
        /// Compared as the strings "yes" and "no", not as a bool. When either this or SwitchConsole
        /// is "yes", food slot 1 uses the _mobile name and picture in Foodnamen and
        /// Dinofood_json_pic.
        /// </summary>
        private string Mobile = "no";
        private string SwitchConsole = "no";
        private bool firststartskills = true;
        private int TamingSkillMulti = 1;
        private int singleplayerdmgmulti = 1;
        /// <summary>
        /// These three defaults equal the catch-block fallbacks in jsonBonusLevel, so a failed JSON
        /// read leaves them unchanged in practice.
        /// </summary>
        private double MobileTamingMulti = 0.875;
        private double SwitchTamingMulti = 0.500;
        private double EvoTamingMulti = 4;

        /// <summary>
        /// 88 is also the fallback jsonBonusLevel assigns when dinoxp.BonusLevel cannot be read.
        /// </summary>
        private int BonusLevel = 88;
        /// <summary>
        /// 2.5 is the fallback for a missing or empty "torporx" array in jsonBonusLevel.
        /// </summary>
        private double torporx = 2.5;
        private double torporxbackup = 1;

        /// <summary>
        /// A slot whose name is the string "x" is treated as empty by Foodnamen, and its text view
        /// stays blank.
        /// </summary>
        private string Food1name_json = "";
        private string Food2name_json = "";
        private string Food3name_json = "";
        private string Food4name_json = "";
        private string Food5name_json = "";
        private string Food6name_json = "";
        private string Food7name_json = "";
        private string Food8name_json = "";

        private string Food1name_json_mobile = "";

        /// <summary>
        /// Each value is appended to the custompics asset base path to form the URL that Glide
        /// loads in Dinofood_json_pic.
        /// </summary>
        private string image_food1_json = "";
        private string image_food2_json = "";
        private string image_food3_json = "";
        private string image_food4_json = "";
        private string image_food5_json = "";
        private string image_food6_json = "";
        private string image_food7_json = "";
        private string image_food8_json = "";
        private string image_food1_json_mobile = "";

        /// <summary>
        /// Copied into foodtop at the start of Dinofood_json_pic.
        /// </summary>
        private int foodtop_json = 1;


        private string AppVersionJson = "V 6.5.3";

        private string[] lang_array = { "de", "en", "es", "fr", "it", "pl", "pt-br", "ru", "tr" };

        /// <summary>
        /// The last five entries repeat the first five map names in the same order, each with a " -
        /// Spawn" suffix.
        /// </summary>
        private string[] Maps = { "The Island", "The Center", "Scorched Earth", "Ragnarok", "Aberation", "The Island - Spawn", "The Center - Spawn", "Scorched Earth - Spawn", "Ragnarok - Spawn", "Aberation - Spawn" };

        private int nav_id = 1;

        System.Net.Http.HttpClientHandler clientHandler = new System.Net.Http.HttpClientHandler();

        //inappbilling

        static Boolean OnlyOnceMessage = true;

        /// <summary>
        /// Loads eight food pictures and shows each one twice: once in the perstatfoodButton views
        /// and once in the imageView views with the same number.
        /// </summary>
        private void Dinofood_json_pic()
        {
            ImageView img1 = FindViewById<ImageView>(Resource.Id.perstatfoodButton1);
            ImageView img2 = FindViewById<ImageView>(Resource.Id.perstatfoodButton2);
            ImageView img3 = FindViewById<ImageView>(Resource.Id.perstatfoodButton3);
            ImageView img4 = FindViewById<ImageView>(Resource.Id.perstatfoodButton4);
            ImageView img5 = FindViewById<ImageView>(Resource.Id.perstatfoodButton5);
            ImageView img6 = FindViewById<ImageView>(Resource.Id.perstatfoodButton6);
            ImageView img7 = FindViewById<ImageView>(Resource.Id.perstatfoodButton7);
            ImageView img8 = FindViewById<ImageView>(Resource.Id.perstatfoodButton8);

            ImageView img1_1 = FindViewById<ImageView>(Resource.Id.imageView1);
            ImageView img2_1 = FindViewById<ImageView>(Resource.Id.imageView2);
            ImageView img3_1 = FindViewById<ImageView>(Resource.Id.imageView3);
            ImageView img4_1 = FindViewById<ImageView>(Resource.Id.imageView4);
            ImageView img5_1 = FindViewById<ImageView>(Resource.Id.imageView5);
            ImageView img6_1 = FindViewById<ImageView>(Resource.Id.imageView6);
            ImageView img7_1 = FindViewById<ImageView>(Resource.Id.imageView7);
            ImageView img8_1 = FindViewById<ImageView>(Resource.Id.imageView8);
            //--------------------------------------------------
            try
            {
                // These flags are set before any image is requested, so they take effect even if a
                // later Glide call throws.
                foodtop = foodtop_json;
                startfoodswitcher = false;
                customcalc = true;

                string urlimg1 = "https://appsite.example/apps/custompics/assets/" + image_food1_json;
                string urlimg2 = "https://appsite.example/apps/custompics/assets/" + image_food2_json;
                string urlimg3 = "https://appsite.example/apps/custompics/assets/" + image_food3_json;
                string urlimg4 = "https://appsite.example/apps/custompics/assets/" + image_food4_json;
                string urlimg5 = "https://appsite.example/apps/custompics/assets/" + image_food5_json;
                string urlimg6 = "https://appsite.example/apps/custompics/assets/" + image_food6_json;
                string urlimg7 = "https://appsite.example/apps/custompics/assets/" + image_food7_json;
                string urlimg8 = "https://appsite.example/apps/custompics/assets/" + image_food8_json;

                // Only slot 1 has a mobile variant. On mobile or Switch, slot 1 shows the _mobile
                // picture in both view sets, while slots 2 to 8 stay the same on every platform.
                if (Mobile == "yes" || SwitchConsole == "yes")
                {
                    urlimg1 = "https://appsite.example/apps/custompics/assets/" + image_food1_json_mobile;
                }
                else
                {
                    urlimg1 = "https://appsite.example/apps/custompics/assets/" + image_food1_json;
                }

                // One options object is shared by all sixteen loads. DontAnimate stops Glide from
                // fading the pictures in.
                RequestOptions requestOptions = new RequestOptions();
                requestOptions.DontAnimate();

                Glide.With(this).Load(urlimg1).Apply(requestOptions).Into(img1);
                Glide.With(this).Load(urlimg2).Apply(requestOptions).Into(img2);
                Glide.With(this).Load(urlimg3).Apply(requestOptions).Into(img3);
                Glide.With(this).Load(urlimg4).Apply(requestOptions).Into(img4);
                Glide.With(this).Load(urlimg5).Apply(requestOptions).Into(img5);
                Glide.With(this).Load(urlimg6).Apply(requestOptions).Into(img6);
                Glide.With(this).Load(urlimg7).Apply(requestOptions).Into(img7);
                Glide.With(this).Load(urlimg8).Apply(requestOptions).Into(img8);

                // Repeats the same eight URLs for the second set of views, so slot n in both sets
                // always shows the same picture.
                Glide.With(this).Load(urlimg1).Apply(requestOptions).Into(img1_1);
                Glide.With(this).Load(urlimg2).Apply(requestOptions).Into(img2_1);
                Glide.With(this).Load(urlimg3).Apply(requestOptions).Into(img3_1);
                Glide.With(this).Load(urlimg4).Apply(requestOptions).Into(img4_1);
                Glide.With(this).Load(urlimg5).Apply(requestOptions).Into(img5_1);
                Glide.With(this).Load(urlimg6).Apply(requestOptions).Into(img6_1);
                Glide.With(this).Load(urlimg7).Apply(requestOptions).Into(img7_1);
                Glide.With(this).Load(urlimg8).Apply(requestOptions).Into(img8_1);
                //end Foodpic
            }
            catch (Exception)
            {

            }
            //end foodpic in dinostats


        }


        //Carry
        private void CarryBoolAuslesen()
        {
            // Sets five check-mark icons from the carry flags. Only a true flag shows
            // icon_check_true, and a false flag shows icon_check_false.
            ImageView imageViewCarryPtera = FindViewById<ImageView>(Resource.Id.imageViewCarryPtera);
            ImageView imageViewCarryTapa = FindViewById<ImageView>(Resource.Id.imageViewCarryTapa);
            ImageView imageViewCarryArgent = FindViewById<ImageView>(Resource.Id.imageViewCarryArgent);
            ImageView imageViewCarryQuetzal = FindViewById<ImageView>(Resource.Id.imageViewCarryQuetzal);
            ImageView imageViewCarryWyvern = FindViewById<ImageView>(Resource.Id.imageViewCarryWyvern);

            if (imageViewCarryPteraX_json == true)
            {
                imageViewCarryPtera.SetImageResource(Resource.Drawable.icon_check_true);
            }
            else
            {
                imageViewCarryPtera.SetImageResource(Resource.Drawable.icon_check_false);
            }

            if (imageViewCarryTapaX_json == true)
            {
                imageViewCarryTapa.SetImageResource(Resource.Drawable.icon_check_true);
            }
            else
            {
                imageViewCarryTapa.SetImageResource(Resource.Drawable.icon_check_false);
            }

            if (imageViewCarryArgentX_json == true)
            {
                imageViewCarryArgent.SetImageResource(Resource.Drawable.icon_check_true);
            }
            else
            {
                imageViewCarryArgent.SetImageResource(Resource.Drawable.icon_check_false);
            }

            if (imageViewCarryQuetzalX_json == true)
            {
                imageViewCarryQuetzal.SetImageResource(Resource.Drawable.icon_check_true);
            }
            else
            {
                imageViewCarryQuetzal.SetImageResource(Resource.Drawable.icon_check_false);
            }

            if (imageViewCarryWyvernX_json == true)
            {
                imageViewCarryWyvern.SetImageResource(Resource.Drawable.icon_check_true);
            }
            else
            {
                imageViewCarryWyvern.SetImageResource(Resource.Drawable.icon_check_false);
            }
        }
        //CarryEnde

        public void Foodnamen()
        {
            // All eight labels are cleared first, so names from a previously shown creature do not
            // remain in slots that the new data marks as "x".
            TextView perstatFoodText1 = FindViewById<TextView>(Resource.Id.perstatFoodText1);
            TextView perstatFoodText2 = FindViewById<TextView>(Resource.Id.perstatFoodText2);
            TextView perstatFoodText3 = FindViewById<TextView>(Resource.Id.perstatFoodText3);
            TextView perstatFoodText4 = FindViewById<TextView>(Resource.Id.perstatFoodText4);
            TextView perstatFoodText5 = FindViewById<TextView>(Resource.Id.perstatFoodText5);
            TextView perstatFoodText6 = FindViewById<TextView>(Resource.Id.perstatFoodText6);
            TextView perstatFoodText7 = FindViewById<TextView>(Resource.Id.perstatFoodText7);
            TextView perstatFoodText8 = FindViewById<TextView>(Resource.Id.perstatFoodText8);
            perstatFoodText1.Text = "";
            perstatFoodText4.Text = "";
            perstatFoodText6.Text = "";
            perstatFoodText5.Text = "";
            perstatFoodText7.Text = "";
            perstatFoodText8.Text = "";
            perstatFoodText2.Text = "";
            perstatFoodText3.Text = "";


            // On mobile or Switch, slot 1 shows Food1name_json_mobile. The "x" test still checks
            // Food1name_json, so the mobile name appears only when the standard slot-1 name is not
            // "x".
            if (Mobile == "yes" || SwitchConsole == "yes")
            {
                if (Food1name_json != "x")
                {
                    perstatFoodText1.Text = Food1name_json_mobile;
                }

            }
            else if (Food1name_json != "x")
            {
                perstatFoodText1.Text = Food1name_json;
            }
            // Slots 2 to 8 have no mobile variant and show the same name on every platform.
            if (Food2name_json != "x")
            {
                perstatFoodText2.Text = Food2name_json;
            }
            if (Food3name_json != "x")
            {
                perstatFoodText3.Text = Food3name_json;
            }
            if (Food4name_json != "x")
            {
                perstatFoodText4.Text = Food4name_json;
            }
            if (Food5name_json != "x")
            {
                perstatFoodText5.Text = Food5name_json;
            }
            if (Food6name_json != "x")
            {
                perstatFoodText6.Text = Food6name_json;
            }
            if (Food7name_json != "x")
            {
                perstatFoodText7.Text = Food7name_json;
            }
            if (Food8name_json != "x")
            {
                perstatFoodText8.Text = Food8name_json;
            }
        }

        /// <summary>
        /// Copies seven values from jsondinostatsdata into fields. Each value has its own try
        /// block, so one bad entry falls back to its default without stopping the others, and each
        /// failure is reported with a property naming that value.
        /// </summary>
        public void jsonBonusLevel(){


            try
            {
                // BonusLevel sits inside the nested "dinoxp" object. If either the object or the
                // key is missing, the read throws and the catch sets 88.
                JObject dinoxpjson = (JObject)jsondinostatsdata["dinoxp"];

                BonusLevel = (int)dinoxpjson["BonusLevel"];
            }
            catch (Exception ex)
            {
                BonusLevel = 88;
                var properties = new Dictionary<string, string>
                {
                    {"Bonus LvL", "Error"}
                };
                Crashes.TrackError(ex, properties);
            }

            try
            {
                // The multipliers are stored as JSON arrays and only element 0 is used. For
                // example, "mobiletamingmulti": [0.9] gives 0.9. An empty array or a non-array
                // value throws and selects the default.
                MobileTamingMultiVaule = (JArray)jsondinostatsdata["mobiletamingmulti"];

                MobileTamingMulti = (double)MobileTamingMultiVaule[0];
            }
            catch (Exception ex)
            {
                MobileTamingMulti = 0.875;
                var properties = new Dictionary<string, string>
                {
                    {"Mobile Taming Multi", "Error"}
                };
                Crashes.TrackError(ex, properties);
            }

            //------------------------------
            try
            {
                SwitchTamingMultiVaule = (JArray)jsondinostatsdata["switchtamingmulti"];

                SwitchTamingMulti = (double)SwitchTamingMultiVaule[0];
            }
            catch (Exception ex)
            {
                SwitchTamingMulti = 0.500;
                var properties = new Dictionary<string, string>
                {
                    {"Switch Taming Multi", "Error"}
                };
                Crashes.TrackError(ex, properties);
            }

            //------------------------------
            try
            {
                EvoTamingMultiVaule = (JArray)jsondinostatsdata["evotamingmulti"];

                EvoTamingMulti = (double)EvoTamingMultiVaule[0];
            }
            catch (Exception ex)
            {
                EvoTamingMulti = 4;
                var properties = new Dictionary<string, string>
                {
                    {"Evo Taming Multi", "Error"}
                };
                Crashes.TrackError(ex, properties);
            }
            //------------------------------
            try
            {
                torporxVaule = (JArray)jsondinostatsdata["torporx"];

                torporx = (double)torporxVaule[0];
            }
            catch (Exception ex)
            {
                torporx = 2.5;
                var properties = new Dictionary<string, string>
                {
                    {"Torpor X", "Error"}
                };
                Crashes.TrackError(ex, properties);
            }


            try
            {
                SingleplayerMultiVaule = (JArray)jsondinostatsdata["singleplayermulti"];

                // The value goes into SingleplayerMultiJson, not SingleplayerMulti, so the
                // multiplier in use does not change here.
                SingleplayerMultiJson = (double)SingleplayerMultiVaule[0];
            }
            catch (Exception ex)
            {
                SingleplayerMultiJson = 2.5;

                var properties = new Dictionary<string, string>
                {
                    {"singleplayermulti", "Error"}
                };
                Crashes.TrackError(ex, properties);
            }

            try
            {
                AffinityboostValue = (JArray)jsondinostatsdata["affinityboost"];

                // Like the singleplayer value, this fills only the Json copy and leaves
                // Affinityboost unchanged.
                AffinityboostJson = (double)AffinityboostValue[0];
            }
            catch (Exception ex)
            {
                AffinityboostJson = 30;

                var properties = new Dictionary<string, string>
                {
                    {"Affinityboost", "Error"}
                };
                Crashes.TrackError(ex, properties);
            }
            
        }

        /// <summary>
        /// Sets up the layout's localinapp WebView with JavaScript and DOM storage enabled, and
        /// loads the in-app page through InAppWebViewClient. Any exception is swallowed, so a setup
        /// failure leaves the view as it was.
        /// </summary>
        public void inapp_imp()
        {
            try
            {
                localinapp = null;
                localinapp = new WebView(this);
                localinapp = FindViewById<WebView>(Resource.Id.localinapp);
                localinapp.Settings.JavaScriptEnabled = true;
                localinapp.Settings.DomStorageEnabled = true;
                // NoCache makes the page load from the network each time, not from the WebView
                // cache.
                localinapp.Settings.CacheMode = CacheModes.NoCache;
                localinapp.SetWebViewClient(new InAppWebViewClient());
                localinapp.LoadUrl("https://android.appsite.example/inappark.html");
            }
            catch (Exception)
            {

            }
        }

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, Android.Content.PM.Permission[] grantResults)
        {
            // Forwards the result to Xamarin.Essentials first, so permission requests made through
            // that library can complete, and then to the base activity.
            Xamarin.Essentials.Platform.OnRequestPermissionsResult(requestCode, permissions, grantResults);
            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
        }


        /// <summary>
        /// Keeps every link inside the WebView and handles main-page errors. While online it
        /// retries a failed page once, then falls back to a bundled error page.
        /// </summary>
        public class MyWebViewClient : WebViewClient
        {
            // Online, a failed page is loaded once more; a second failure shows the error page.
            private bool reloaded;

            [System.Obsolete]
            public override bool ShouldOverrideUrlLoading(WebView view, string url)
            {
                // Loading the URL into the same view and returning true stops the system from
                // handing the link to an external browser. This overload serves older Android
                // versions, and the request-based one below serves newer ones.
                view.LoadUrl(url);
                return true;
            }

            public override bool ShouldOverrideUrlLoading(WebView view, IWebResourceRequest request)
            {
                view.LoadUrl(request.Url.ToString());
                return true;
            }

            public override void OnPageStarted(WebView view, string url, Android.Graphics.Bitmap favicon)
            {
                base.OnPageStarted(view, url, favicon);


            }

            public override void OnPageFinished(WebView view, string url)
            {
                base.OnPageFinished(view, url);
            }

            [Obsolete]
            public override void OnReceivedError(WebView view, ClientError errorCode, string description, string failingUrl)
            {
                var currentNetworkAccess = Connectivity.NetworkAccess;

                // Errors reported as Unknown are ignored, so the current page stays.
                if (errorCode != Android.Webkit.ClientError.Unknown)
                {
                    // The reloaded flag is never cleared. After one retry, every later error on
                    // this client instance goes straight to the error page.
                    if (currentNetworkAccess == NetworkAccess.None || reloaded)
                    {
                        view.LoadUrl("file:///android_asset/Content/error.html");
                    }
                    else
                    {
                        reloaded = true;
                        view.Reload();
                    }
                }
            }

            public override void OnReceivedError(WebView view, IWebResourceRequest request, WebResourceError error)
            {

                var currentNetworkAccess = Connectivity.NetworkAccess;

                // Only main-frame failures count here, so a failed image or script inside an
                // otherwise loaded page does not replace it.
                if (request.IsForMainFrame && error.ErrorCode != Android.Webkit.ClientError.Unknown)
                {
                    if (currentNetworkAccess == NetworkAccess.None || reloaded)
                    {
                        view.LoadUrl("file:///android_asset/Content/error.html");
                    }
                    else
                    {
                        reloaded = true;
                        view.Reload();
                    }
                }
            }
        }

        /// <summary>
        /// Same link handling as MyWebViewClient, but without a retry: any error other than Unknown
        /// loads the bundled error page at once.
        /// </summary>
        public class InAppWebViewClient : WebViewClient
        {
            [System.Obsolete]
            public override bool ShouldOverrideUrlLoading(WebView view, string url)
            {
                view.LoadUrl(url);
                return true;
            }

            public override bool ShouldOverrideUrlLoading(WebView view, IWebResourceRequest request)
            {
                view.LoadUrl(request.Url.ToString());
                return true;
            }

            public override void OnPageStarted(WebView view, string url, Android.Graphics.Bitmap favicon)
            {
                base.OnPageStarted(view, url, favicon);


            }

            public override void OnPageFinished(WebView view, string url)
            {
                base.OnPageFinished(view, url);
            }

            [Obsolete]
            public override void OnReceivedError(WebView view, ClientError errorCode, string description, string failingUrl)
            {
                // This older overload has no request object, so it cannot tell main-frame errors
                // from sub-resource errors and reacts to both.
                if (errorCode != Android.Webkit.ClientError.Unknown)
                {
                    view.LoadUrl("file:///android_asset/Content/errorr.html");
                }
            }

            public override void OnReceivedError(WebView view, IWebResourceRequest request, WebResourceError error)
            {
                if (request.IsForMainFrame && error.ErrorCode != Android.Webkit.ClientError.Unknown)
                {
                    view.LoadUrl("file:///android_asset/Content/errorr.html");
                }
            }
        }

        //Helpers

        public async void PurchaseItem()
        {
            // The result is shown only through side effects. rightPlace true, the ad-free menu
            // entry hidden and the ad container gone mean the item is bought; every failure path
            // sets the opposite state.
            var billing = CrossInAppBilling.Current;
            string productId = "pro_adfree_final_ar";

            // The ad-free entry is found by its position in the navigation menu. Reordering the
            // menu changes which item gets shown or hidden.
            IMenuItem menuadfree = this.navigationView.Menu.GetItem(10);
            adContainerView = FindViewById<FrameLayout>(Resource.Id.ad_view_container);

            try
            {
                var connected = await billing.ConnectAsync();
                // If the store cannot be reached, the app treats the item as not bought and keeps
                // the ads visible.
                if (!connected)
                {
                    rightPlace = false;
                    menuadfree.SetVisible(true);
                    adContainerView.Visibility = ViewStates.Visible;
                }
                else
                {
                    //try to purchase item          
                    var purchase = await CrossInAppBilling.Current.PurchaseAsync(productId, ItemType.InAppPurchase);

                    // A null result, such as a cancelled purchase dialog, is handled like a failed
                    // connection.
                    if (purchase == null)
                    {
                        rightPlace = false;
                        menuadfree.SetVisible(true);
                        adContainerView.Visibility = ViewStates.Visible;
                    }
                    else if (purchase.State == PurchaseState.Purchased)
                    {
                        rightPlace = true;
                        menuadfree.SetVisible(false);
                        adContainerView.Visibility = ViewStates.Gone;

                        // The transaction id is kept so that WasItemPurchased can finalize it
                        // later if acknowledgement does not happen here.
                        acknowledge = purchase.TransactionIdentifier;

                        try
                        {

                            // Finalizing acknowledges the purchase with the store. It runs only
                            // when the store reports the purchase as not yet acknowledged.
                            if ((bool)!purchase.IsAcknowledged)
                            {
                                var purchase4 = await CrossInAppBilling.Current.FinalizePurchaseAsync(purchase.TransactionIdentifier);

                                // A successful acknowledgement is reported through
                                // Crashes.TrackError with a marker exception, so it appears among
                                // the error reports.
                                Exception abc = new Exception("IsAcknowledged works fine");
                                var nice3 = new Dictionary<string, string>
                                {
                                    { "IsAcknowledged works fine", "works fine" }
                                };
                                Crashes.TrackError(abc, nice3);
                            }
                        }
                        catch (Exception ex)
                        {
                            var nice = new Dictionary<string, string>
                            {
                                {"IsAcknowledged on Buy", "Error"}
                            };
                            Crashes.TrackError(ex, nice);
                        }
                        // Settings are saved only when otherSide is false. The same check appears
                        // in OnConsentFormClosed.
                        if (otherSide == false)
                        {
                            saveset();
                        }
                    }
                }
            }
            catch (InAppBillingPurchaseException)
            {
                rightPlace = false;
                menuadfree.SetVisible(true);
                adContainerView.Visibility = ViewStates.Visible;
            }
            catch (Exception)
            {
                rightPlace = false;
                menuadfree.SetVisible(true);
                adContainerView.Visibility = ViewStates.Visible;
            }
            finally
            {
                //Disconnect, it is okay if we never connected
                await billing.DisconnectAsync();
            }


            // Runs after the finally block has disconnected, so rightPlace already holds its final
            // value for this purchase attempt, whatever the outcome.
            adsinit();
        }



        /// <summary>
        /// Verify that the item was purchased.
        /// </summary>
        /// <param name="productId"></param>
        /// <returns>true if the user has purchased this item.</returns>
        public async Task<bool> WasItemPurchased(String productId)
        {
            // Returns true only when the store's in-app purchase list contains productId. Every
            // false path also shows the ad-free menu entry and the ad container.
            var billing = CrossInAppBilling.Current;
            IMenuItem menuadfree = this.navigationView.Menu.GetItem(10);
            adContainerView = FindViewById<FrameLayout>(Resource.Id.ad_view_container);

            try
            {
                var connected = await billing.ConnectAsync();

                if (!connected)
                {
                    rightPlace = false;

                    menuadfree.SetVisible(true);
                    adContainerView.Visibility = ViewStates.Visible;
                    //we are offline or can't connect, exit gracefully
                    return false;
                }

                //check purchases
                var purchases = await billing.GetPurchasesAsync(ItemType.InAppPurchase);

                //check for null just in case, then for existing purchase
                if (purchases != null && purchases.Any(p => (p.ProductId == productId)))
                {
                    rightPlace = true;
                    menuadfree.SetVisible(false);
                    adContainerView.Visibility = ViewStates.Gone;

                    // Finalizing needs a stored transaction id. With the "xxx" default this step
                    // is skipped and true is still returned.
                    if (acknowledge != "xxx")
                    {
                        try
                        {
                            // The test looks at all returned purchases, not only the matching
                            // product. If any one is unacknowledged, the stored acknowledge id is
                            // finalized.
                            if (purchases.Any(p => (p.IsAcknowledged == false)))
                            {
                                var purchase4 = await CrossInAppBilling.Current.FinalizePurchaseAsync(acknowledge);
                            }
                        }
                        catch (Exception ex)
                        {
                            var nice = new Dictionary<string, string>
                            {
                                {"IsAcknowledged on Restore", "Error"}
                            };
                            Crashes.TrackError(ex, nice);
                        }
                    }
                    // Returning inside try still runs the finally block, so the store is
                    // disconnected before the caller receives true.
                    return true;
                }
                else
                {
                    rightPlace = false;
                    menuadfree.SetVisible(true);
                    adContainerView.Visibility = ViewStates.Visible;
                }
            }
            catch (InAppBillingPurchaseException)
            {
                rightPlace = false;
                menuadfree.SetVisible(true);
                adContainerView.Visibility = ViewStates.Visible;
            }
            catch (Exception)
            {
                rightPlace = false;
                menuadfree.SetVisible(true);
                adContainerView.Visibility = ViewStates.Visible;
            }
            finally
            {
                //disconnect from the store
                await billing.DisconnectAsync();
            }

            // Reached when the product is not in the list or an exception was caught. Both cases
            // have already switched the ad views back on.
            return false;
        }

        //Helpers

        //consent Pop Up

        private async void InitConsent()
        {

            // Requests a consent-status update and loads the form from the success callback.
            // Errors from the request are dropped, and so is the message passed to the error
            // callback.
            try
            {
                ConsentInformation consentInformation = ConsentInformation.GetInstance(ApplicationContext);
                string[] publisherIds = { "pub-0000000000000000" };
                await consentInformation.RequestConsentInfoUpdate(publisherIds,
                          new Action<ConsentStatus>((ConsentStatus consentStatus) =>
                          {
                          // The form is loaded for every returned status, so the choice is offered
                          // again whenever InitConsent runs and the update succeeds.
                          LoadConsentForm();
                          }
                          ), new Action<string>((string msg) => {
                          }
                          ));
            }
            catch (Exception)
            {

            }
        }

        private void LoadConsentForm()
        {
            try
            {
                // The page URL is passed to the form builder. OnConsentFormError opens the same
                // URL itself when no browser can handle it.
                string Url = "https://appsite.example/impressum.html";

                // constuct consent form
                form = new ConsentLibrary.ConsentForm.Builder(this, Url)
                      .WithListener(this)
                      .WithAdFreeOption()
                      .WithPersonalizedAdsOption()
                      .WithNonPersonalizedAdsOption()
                      .Build();


                // load consent form
                form.Load();
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Called by the consent library through the listener set in LoadConsentForm. Exceptions
        /// from Show are swallowed, so a failed show leaves no form on screen and no error is
        /// raised.
        /// </summary>
        public void OnConsentFormLoaded()
        {
            try
            {
                // consent form loaded successfully, show it
                form.Show();
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// The comparison below matches one exact reason string. Any other wording only resets
        /// HasShowedConsent.
        /// </summary>
        public void OnConsentFormError(string reason)
        {
            // due to slow connection the form may error initially -- allow a re-attempt here
            HasShowedConsent = false;

            if (reason == "No Activity found to handle browser intent.")
            {
                // Opens the page with a plain view intent. If no app can handle it,
                // ActivityNotFoundException is swallowed and nothing is shown.
                try
                {
                    Intent openBrowserIntent = new Intent(Intent.ActionView, Android.Net.Uri.Parse("https://appsite.example/impressum.html"));
                    StartActivity(openBrowserIntent);
                }
                catch (Android.Content.ActivityNotFoundException)
                {

                }
            }
        }

        public void OnConsentFormOpened()
        {
        }

        /// <summary>
        /// Maps the consent result to isNPA: only NonPersonalized sets true, and every other status
        /// sets false.
        /// </summary>
        public void OnConsentFormClosed(ConsentStatus consentStatus, bool userPrefersAdFree)
        {
            if (consentStatus == ConsentStatus.NonPersonalized)
            {
                isNPA = true;
            }
            else if (consentStatus == ConsentStatus.Personalized)
            {
                isNPA = false;
            }
            else if (consentStatus == ConsentStatus.Unknown)
            {
                isNPA = false;
                // An Unknown status also starts the purchase flow. PurchaseItem is async void and
                // is not awaited, so HasShowedConsent and saveset below run before the purchase
                // finishes.
                PurchaseItem();
            }
            else
            {
                isNPA = false;
            }

            // form closed - update state
            HasShowedConsent = true;

            // Saves the consent result only when otherSide is false, the same condition
            // PurchaseItem uses before calling saveset.
            if (otherSide == false)
            {
                saveset();
            }
        }

    }
}

/*
 * Builds several screens and side features of the main activity: creature rating rows and wiki
 * pages from parsed JSON, banner and interstitial ads, a rate-the-app prompt, a downloaded
 * scrolling message, and creature pictures loaded with Glide. Most methods take a creature key by
 * stripping the first 17 characters of dinoname (or dinonameDinoStat) and use it to index JSON or
 * build image file names. The ad methods share adView, adContainerView, isNPA, rightPlace,
 * AdisLoaded and onead: adsinit preloads the interstitial, its Loaded event sets AdisLoaded, and
 * Ads_neuladen or Native_Ads_laden show it at most once. Most steps sit in try/catch blocks that
 * swallow failures, leaving the views in their last state.
 */
using Android.App;
using Android.OS;
using AndroidX.AppCompat.App;
using System.Text;
using Android.Widget;
using System;
using Android.Views;
using Android.Gms.Ads;
using Android.Content;
using System.Threading;
using Bumptech.Glide.Request;
using Xamarin.Essentials;
using Android.Webkit;
using System.Threading.Tasks;
using System.Net;
using System.Collections.Generic;
using Bumptech.Glide;
using Google.Ads.Mediation.Admob;
using Newtonsoft.Json.Linq;

namespace aguide
{
    public partial class MainActivity : AppCompatActivity, ConsentLibrary.ConsentFormListener
    {

        /// <summary>
        /// Fills the three image-plus-rating rows and the auto-gather text for the current creature
        /// from jsondinodata, showing only the rows whose image name is non-empty.
        /// </summary>
        public void gathering()
        {

            ImageView img_pic1 = FindViewById<ImageView>(Resource.Id.img_ratingBar1);
            ImageView img_pic2 = FindViewById<ImageView>(Resource.Id.img_ratingBar2);
            ImageView img_pic3 = FindViewById<ImageView>(Resource.Id.img_ratingBar3);
            RatingBar ratingbar1 = FindViewById<RatingBar>(Resource.Id.ratingBar1);
            RatingBar ratingbar2 = FindViewById<RatingBar>(Resource.Id.ratingBar2);
            RatingBar ratingbar3 = FindViewById<RatingBar>(Resource.Id.ratingBar3);
            TextView ratingbartext = FindViewById<TextView>(Resource.Id.ratingBarAuto);





            // Everything starts hidden, so a creature with fewer entries, or a failed lookup, does
            // not leave the previous creature's rows on screen.
            img_pic1.Visibility = ViewStates.Gone;
            ratingbar1.Visibility = ViewStates.Gone;
            img_pic2.Visibility = ViewStates.Gone;
            ratingbar2.Visibility = ViewStates.Gone;
            img_pic3.Visibility = ViewStates.Gone;
            ratingbar3.Visibility = ViewStates.Gone;
            ratingbartext.Visibility = ViewStates.Gone;



            img_pic1.Visibility = ViewStates.Gone;
            ratingbar1.Visibility = ViewStates.Gone;
            img_pic2.Visibility = ViewStates.Gone;
            ratingbar2.Visibility = ViewStates.Gone;
            img_pic3.Visibility = ViewStates.Gone;
            ratingbar3.Visibility = ViewStates.Gone;
            ratingbartext.Visibility = ViewStates.Gone;


            // Any failure (short dinoname, missing key, bad cast, index out of range) jumps to the
            // empty catch; rows already made visible before the failure stay visible.
            try
            {


                // Remove throws when dinoname has fewer than 17 characters, which ends the whole
                // method through the catch.
                string DinonameToGetJson = dinoname.Remove(0, 17);

                // The stripped name must match a top-level key of jsondinodata whose value is an
                // object; otherwise dhandle is null or the cast throws.
                var dhandle = (JObject)jsondinodata[DinonameToGetJson];

                // Each URL is a fixed asset folder plus the file name stored in the JSON; an empty
                // name gives just the folder path.
                string img_string1 = "https://app-content.example/apps/custompics/assets/" + (string)dhandle["imageratingBar1"];
                string img_string2 = "https://app-content.example/apps/custompics/assets/" + (string)dhandle["imageratingBar2"];
                string img_string3 = "https://app-content.example/apps/custompics/assets/" + (string)dhandle["imageratingBar3"];




                // DontAnimate makes Glide swap the image in without a fade; all three images are
                // requested before their visibility is decided.
                RequestOptions requestOptions = new RequestOptions();
                requestOptions.DontAnimate();
                Glide.With(this).Load(img_string1).Apply(requestOptions).Into(img_pic1);
                Glide.With(this).Load(img_string2).Apply(requestOptions).Into(img_pic2);
                Glide.With(this).Load(img_string3).Apply(requestOptions).Into(img_pic3);

                // Only an empty string hides the row; a missing key gives null, which is not equal
                // to "", so the row is shown and the int cast on the next line then throws.
                if ((string)dhandle["imageratingBar1"] != "")
                {
                    img_pic1.Visibility = ViewStates.Visible;
                    ratingbar1.Visibility = ViewStates.Visible;

                    // The JSON value is cast to int before it is assigned to the float Rating, so
                    // the bar shows whole stars.
                    ratingbar1.Rating = (int)dhandle["ratingBar1"];

                }

                if ((string)dhandle["imageratingBar2"] != "")
                {

                    img_pic2.Visibility = ViewStates.Visible;
                    ratingbar2.Visibility = ViewStates.Visible;
                    ratingbar2.Rating = (int)dhandle["ratingBar2"];
                }

                if ((string)dhandle["imageratingBar3"] != "")
                {

                    img_pic3.Visibility = ViewStates.Visible;
                    ratingbar3.Visibility = ViewStates.Visible;

                    ratingbar3.Rating = (int)dhandle["ratingBar3"];
                }

                // ratingBarAutoGather is an array indexed by Foodnamelang, so its order must match
                // that language index; an index past the end throws and the text stays hidden.
                var autogather = (JArray)dhandle["ratingBarAutoGather"];
                ratingbartext.Text = autogather[Foodnamelang].ToString();

                if (ratingbartext.Text != "")
                {
                    ratingbartext.Visibility = ViewStates.Visible;
                }
            }
            catch (Exception) { }
        }


        /// <summary>
        /// Handler bound by name from the layout; it switches to the wiki screen and loads the page
        /// for the current creature in a WebView.
        /// </summary>
        [Java.Interop.Export("btnWiki")]
        public void btnWiki(View v)
        {



            // Both timers are stopped and their flags cleared before the layout is replaced, so
            // they do not keep running against views that are gone.
            if (Timerstarted == true)
            {
                timer1.Stop();
                Timerstarted = false;
            }

            if (Timerstarted2 == true)
            {
                timer2.Stop();
                Timerstarted2 = false;
            }
            // As on every other way out of home, the inputs are saved before its views go.
            if (nav_id == 1 && otherSide == false)
            {
                saveset();
            }





            // The German link list must be filled before the dialog below can search it.
            WikiArrayFuellen();

            // After SetContentView every view reference is new, so the menu and ads are rebuilt
            // against the new layout.
            SetContentView(Resource.Layout.tamingpower);
            Menu_laden();
            Ads_neuladen();

            try
            {
                // Wrapped in its own try so a failing cookie manager does not stop the WebView
                // setup.
                CookieManager.Instance.SetAcceptCookie(false);
            }
            catch (Exception) { }

            localWebView = null;
            localWebView = new WebView(this);


            // The WebView comes from the wiki layout; it is cleared and set to NoCache, so each
            // visit reloads the page from the network.
            localWebView = FindViewById<WebView>(Resource.Id.webView1);
            localWebView.ClearCache(true);
            localWebView.Settings.SetSupportZoom(true);
            localWebView.Settings.BuiltInZoomControls = true;
            localWebView.Settings.DomStorageEnabled = true;
            localWebView.Settings.CacheMode = Android.Webkit.CacheModes.NoCache;
            localWebView.Settings.LoadWithOverviewMode = true;
            localWebView.Settings.UseWideViewPort = true;
            localWebView.Settings.JavaScriptEnabled = true;
            localWebView.SetWebViewClient(new MyWebViewClient());
            localWebView.SetBackgroundColor(Android.Graphics.Color.ParseColor("#061D21"));




            try
            {
                // For every language but German the English wiki is loaded at once; for German the
                // user picks between the two wikis in a dialog.
                if (messageofthedaylang != "de")
                {

                    try
                    {
                        // If Remove throws, Wikilink keeps its previous value and the URL below is
                        // built from that.
                        Wikilink = dinoname.Remove(0, 17);
                    }
                    catch (Exception) { }


                    try
                    {
                        var wikidatahandle = (JObject)jsondinostatsdata["Wiki"];
                        var wikiArrayEN = wikidatahandle["WikiArrayEN"];


                        // English page names use underscores; each segment gets an upper-case
                        // first letter and a trailing underscore, e.g. "dire wolf" becomes
                        // "dire_wolf" and then "Dire_Wolf_".
                        if (Wikilink.Contains(" "))
                        {
                            Wikilink = Wikilink.Replace(" ", "_");
                        }

                        StringBuilder sb = new StringBuilder();

                        foreach (string wikispot1 in Wikilink.Split("_"))
                        {

                            if (wikispot1.Length > 0)
                                sb.Append(wikispot1.Substring(0, 1).ToUpper() + wikispot1.Substring(1) + "_");
                        }


                        Wikilink = sb.ToString();

                        // The base address is read from Wiki.WikiArrayEN.WikiLinkEN in
                        // jsondinostatsdata and the built name is appended as is, trailing
                        // underscore included.
                        localWebView.LoadUrl((string)wikiArrayEN["WikiLinkEN"] + Wikilink);
                    }

                    catch (Exception)
                    {

                    }
                }

                else
                {

                    // Show returns without waiting, so the code after this builder runs before the
                    // user has chosen; each button lambda loads its page later.
                    new Android.App.AlertDialog.Builder(this)
          .SetPositiveButton("Deutsch", (sender, args) =>
          {

              try
              {
                  // The German wiki is matched on a lower-case name with hyphens instead of
                  // spaces, against the full links in wikidelinks.
                  Wikilink = dinoname.Remove(0, 17);
                  Wikilink = Wikilink.ToLower();
              }
              catch (Exception) { }


              try
              {

                  if (Wikilink.Contains(" "))
                  {
                      Wikilink = Wikilink.Replace(" ", "-");

                  }


                  // Every link that contains the name as a substring is passed to LoadUrl in array
                  // order, so one short name can match several entries.
                  foreach (string wikidelink in wikidelinks)
                  {
                      if (wikidelink.Contains(Wikilink))
                      {
                          localWebView.LoadUrl(wikidelink);
                      }

                      // Two names are mapped by hand to other search words; these inner searches
                      // run once per entry of the outer loop.
                      if (Wikilink == "onyc")
                      {
                          foreach (string wikidelin in wikidelinks)
                          {
                              if (wikidelin.Contains("bat"))
                              {
                                  localWebView.LoadUrl(wikidelin);
                              }
                          }
                      }

                      if (Wikilink == "pachy")
                      {
                          foreach (string wikidelin in wikidelinks)
                          {
                              if (wikidelin.Contains("pachycephalosaurus"))
                              {
                                  localWebView.LoadUrl(wikidelin);
                              }
                          }
                      }




                  }





              }
              catch (Exception) { }


          })
            .SetNegativeButton("Englisch", (sender, args) =>
            {
                // The English choice builds the same capitalised underscore name as the non-German
                // branch above.
                try
                {
                    Wikilink = dinoname.Remove(0, 17);
                }
                catch (Exception) { }


                try
                {

                    var wikidatahandle = (JObject)jsondinostatsdata["Wiki"];
                    var wikiArrayEN = wikidatahandle["WikiArrayEN"];




                    if (Wikilink.Contains(" "))
                    {
                        Wikilink = Wikilink.Replace(" ", "_");
                    }

                    StringBuilder sb = new StringBuilder();

                    foreach (string spot in Wikilink.Split("_"))
                    {

                        if (spot.Length > 0)
                            sb.Append(spot.Substring(0, 1).ToUpper() + spot.Substring(1) + "_");
                    }


                    Wikilink = sb.ToString();

                    localWebView.LoadUrl((string)wikiArrayEN["WikiLinkEN"] + Wikilink);
                }
                catch (Exception) { }


            })
        .SetMessage("Wahl zwischen EN und DE Wiki")
        .SetTitle("Wiki Auswahl")
        .Show();


                }








                // Marks the wiki as the current screen (nav_id 9, away from home) and refreshes
                // the language menu; this is set right after the dialog opens, not after a choice.
                otherSide = true;
                nav_id = 9;
                Menu_Sprache();
            }
            catch (Exception) { }


        }







        /// <summary>
        /// Copies the string array Wiki.WikiArrayDE from jsondinostatsdata into wikidelinks for the
        /// German wiki search.
        /// </summary>
        public void WikiArrayFuellen()
        {



            int i = 0;




            try
            {
                // If the lookup or cast fails here, wikidelinks keeps its previous array; a
                // failure while copying leaves the new array partly filled with nulls at the end.
                var wikilinks = (JArray)((JObject)jsondinostatsdata["Wiki"])["WikiArrayDE"];
                this.wikidelinks = new string[wikilinks.Count];

                foreach (var spot in wikilinks)
                {
                    this.wikidelinks[i] = (string)spot;

                    i++;
                }
            }

            catch (Exception) { }


        }


        /// <summary>
        /// Runs the purchase check first, then sets up ads; as an async void method it cannot be
        /// awaited, so callers continue before ads are set up.
        /// </summary>
        public async void Check_IPA()
        {


            // The purchase check is awaited so that its result, presumably reflected in
            // rightPlace, is in place before adsinit reads it.
            await WasItemPurchased("pro_adfree_final_ar");


            //Local Ads laden starten

            if (HasShowedConsent == false && rightPlace == false)
            {
                // The consent form is only started when it has not been shown and rightPlace is
                // false; adsinit is called in both branches.
                InitConsent();
                adsinit();

            }
            else
            {
                adsinit();
            }
        }


        private void Current_OnInterstitialClosed(object sender, System.EventArgs e)
        {

        }

        private void Current_OnInterstitialOpened(object sender, System.EventArgs e)
        {

        }


        /// <summary>
        /// The plugin raises this when the interstitial has finished loading; Ads_neuladen and
        /// Native_Ads_laden show it only after this flag is set.
        /// </summary>
        private void Current_OnInterstitialLoaded(object sender, System.EventArgs e)
        {
            AdisLoaded = true;

        }



        /// <summary>
        /// Returns an anchored adaptive banner size for the width of the ad container, converted
        /// from pixels to density-independent units.
        /// </summary>
        private global::Android.Gms.Ads.AdSize getAdSize()
        {
            // Get the ad size with screen width.
            DisplayInfo displayInfo = DeviceDisplay.MainDisplayInfo;
            double widthPixels = displayInfo.Width;
            double density = displayInfo.Density;

            // Before layout the container width is still 0, so the full display width is used.
            // Example: 1080 px at density 2.625 gives 411.4, truncated to 411 dp.
            double adWidthPixels = adContainerView.Width;
            if (adWidthPixels == 0)
            {
                adWidthPixels = widthPixels;
            }

            int adWidth = (int)(adWidthPixels / density);

            return AdSize.GetCurrentOrientationAnchoredAdaptiveBannerAdSize(this, adWidth);
        }




        /// <summary>
        /// Creates a banner in the ad container and preloads the interstitial, or hides the ad area
        /// and the menu entry at index 10 when rightPlace is true.
        /// </summary>
        public void adsinit()
        {

            // Menu item 10 is fetched first, so a menu with fewer items throws and sends the whole
            // method to the catch, which reports it rather than crashing.
            try
            {
                //removeads


                var removeads = navigationView.Menu.GetItem(10);




                // The container is looked up each time because SetContentView replaces the views.
                adContainerView = FindViewById<FrameLayout>(Resource.Id.ad_view_container);


                // When rightPlace is false, a fresh AdView replaces anything in the container on
                // every call.
                if (rightPlace == false)
                {
                    // The "npa" = "1" extra, passed through the AdMob adapter, asks for
                    // non-personalised ads; the bundle is only attached when isNPA is true.
                    var extras = new Bundle();
                    extras.PutString("npa", "1");

                    if (isNPA)
                    {
                        adView = new AdView(this);

                        adView.AdUnitId = "YOUR_BANNER_AD_UNIT_ID";
                        adContainerView.RemoveAllViews();
                        adContainerView.AddView(adView);

                        AdSize adSize = getAdSize();
                        adView.AdSize = adSize;

                        AdRequest adRequest = new AdRequest.Builder().AddNetworkExtrasBundle(Java.Lang.Class.FromType(typeof(AdMobAdapter)), extras).Build();



                        adView.LoadAd(adRequest);





                    }

                    else
                    {
                        adView = new AdView(this);

                        adView.AdUnitId = "YOUR_BANNER_AD_UNIT_ID";
                        adContainerView.RemoveAllViews();
                        adContainerView.AddView(adView);



                        AdSize adSize = getAdSize();
                        adView.AdSize = adSize;

                        AdRequest adRequest = new AdRequest.Builder().Build();

                        adView.LoadAd(adRequest);


                    }

                    //Local Ads laden




                    if (isNPA)
                    {
                        // The interstitial preload follows the same choice: personalised ads off
                        // and restricted data processing on when isNPA is true, the reverse
                        // otherwise.
                        MarcTron.Plugin.CrossMTAdmob.Current.UserPersonalizedAds = false;
                        MarcTron.Plugin.CrossMTAdmob.Current.UseRestrictedDataProcessing = true;
                        MarcTron.Plugin.CrossMTAdmob.Current.LoadInterstitial("YOUR_INTERSTITIAL_AD_UNIT_ID");
                    }
                    else
                    {
                        MarcTron.Plugin.CrossMTAdmob.Current.UserPersonalizedAds = true;
                        MarcTron.Plugin.CrossMTAdmob.Current.UseRestrictedDataProcessing = false;
                        MarcTron.Plugin.CrossMTAdmob.Current.LoadInterstitial("YOUR_INTERSTITIAL_AD_UNIT_ID");
                    }
                }
                else
                {
                    // With rightPlace true no ad is requested; the menu entry and the container
                    // are hidden instead.
                    removeads.SetVisible(false);
                    adContainerView.Visibility = ViewStates.Gone;
                }




            }
            catch (Exception ex)
            {
                // Errors are reported to App Center Crashes with the method name as an attribute
                // key, so the three ad methods can be told apart in reports.
                Dictionary<string, string> attributes = new Dictionary<string, string>()
                            {
                                 { "adsinit", "Error" }
                             };
                Microsoft.AppCenter.Crashes.Crashes.TrackError(ex, attributes);
            }
        }



        /// <summary>
        /// Rebuilds the banner like adsinit, but does not preload an interstitial; it only shows
        /// one already loaded.
        /// </summary>
        public void Native_Ads_laden()
        {


            try
            {

                //removeads
                var removeads = navigationView.Menu.GetItem(10);

                adContainerView = FindViewById<FrameLayout>(Resource.Id.ad_view_container);


                if (rightPlace == false)
                {
                    //Local Ads laden


                    var extras = new Bundle();
                    extras.PutString("npa", "1");


                    if (isNPA)
                    {
                        adView = new AdView(this);

                        adView.AdUnitId = "YOUR_BANNER_AD_UNIT_ID";
                        adContainerView.RemoveAllViews();
                        adContainerView.AddView(adView);

                        AdSize adSize = getAdSize();
                        adView.AdSize = adSize;

                        AdRequest adRequest = new AdRequest.Builder().AddNetworkExtrasBundle(Java.Lang.Class.FromType(typeof(AdMobAdapter)), extras).Build();



                        adView.LoadAd(adRequest);





                    }

                    else
                    {
                        adView = new AdView(this);

                        adView.AdUnitId = "YOUR_BANNER_AD_UNIT_ID";
                        adContainerView.RemoveAllViews();
                        adContainerView.AddView(adView);



                        AdSize adSize = getAdSize();
                        adView.AdSize = adSize;

                        AdRequest adRequest = new AdRequest.Builder().Build();

                        adView.LoadAd(adRequest);

                    }

                    // onead is set after the first showing and is not cleared in this code, so the
                    // interstitial appears at most once.
                    if (AdisLoaded && onead == false)
                    {
                        MarcTron.Plugin.CrossMTAdmob.Current.ShowInterstitial();
                        onead = true;
                    }
                }
                else
                {
                    removeads.SetVisible(false);
                    adContainerView.Visibility = ViewStates.Gone;
                }





            }
            catch (Exception ex)
            {
                Dictionary<string, string> attributes = new Dictionary<string, string>()
                            {
                                 { "Native_Ads_laden", "Error" }
                             };
                Microsoft.AppCenter.Crashes.Crashes.TrackError(ex, attributes);
            }
        }


        /// <summary>
        /// Same steps as Native_Ads_laden, differing only in the attribute key it reports errors
        /// under; it is called after each layout switch, such as the wiki screen.
        /// </summary>
        public void Ads_neuladen()
        {




            try
            {

                //removeads
                var removeads = navigationView.Menu.GetItem(10);

                adContainerView = FindViewById<FrameLayout>(Resource.Id.ad_view_container);


                if (rightPlace == false)
                {
                    //Local Ads laden


                    var extras = new Bundle();
                    extras.PutString("npa", "1");


                    if (isNPA)
                    {
                        adView = new AdView(this);

                        adView.AdUnitId = "YOUR_BANNER_AD_UNIT_ID";
                        adContainerView.RemoveAllViews();
                        adContainerView.AddView(adView);

                        AdSize adSize = getAdSize();
                        adView.AdSize = adSize;

                        AdRequest adRequest = new AdRequest.Builder().AddNetworkExtrasBundle(Java.Lang.Class.FromType(typeof(AdMobAdapter)), extras).Build();



                        adView.LoadAd(adRequest);





                    }

                    else
                    {
                        adView = new AdView(this);

                        adView.AdUnitId = "YOUR_BANNER_AD_UNIT_ID";
                        adContainerView.RemoveAllViews();
                        adContainerView.AddView(adView);



                        AdSize adSize = getAdSize();
                        adView.AdSize = adSize;

                        AdRequest adRequest = new AdRequest.Builder().Build();

                        adView.LoadAd(adRequest);

                    }

                    // The shared AdisLoaded and onead flags mean whichever of the two rebuild
                    // methods runs first after the load is the one that shows the interstitial.
                    if (AdisLoaded && onead == false)
                    {
                        MarcTron.Plugin.CrossMTAdmob.Current.ShowInterstitial();
                        onead = true;
                    }
                }
                else
                {
                    removeads.SetVisible(false);
                    adContainerView.Visibility = ViewStates.Gone;
                }

            }

            catch (Exception ex)
            {
                Dictionary<string, string> attributes = new Dictionary<string, string>()
                            {
                                 { "Ads_neuladen", "Error" }
                             };
                Microsoft.AppCenter.Crashes.Crashes.TrackError(ex, attributes);
            }


        }


        public void Ads_neuladen2()
        {

        }


        /// <summary>
        /// Wraps a two-button dialog in a Task: the positive button completes it with true, the
        /// negative with false.
        /// </summary>
        public Task<bool> AlertAsyncRateCount(Context context, string title, string message, string positiveButton, string negativeButton)
        {
            // TrySetResult is used so a second completion does not throw; closing the dialog
            // without a button leaves the task incomplete, so an awaiting caller does not
            // continue.
            TaskCompletionSource<bool> tcs = new TaskCompletionSource<bool>();

            using (var builder = new AndroidX.AppCompat.App.AlertDialog.Builder(context))
            {
                builder.SetTitle(title);
                builder.SetMessage(message);
                builder.SetPositiveButton(positiveButton, (sender, args) =>
                {
                    tcs.TrySetResult(true);
                });
                builder.SetNegativeButton(negativeButton, (sender, args) =>
                {
                    tcs.TrySetResult(false);
                });

                // Show runs on the calling thread, so this has to be called from the UI thread.
                builder.Show();
            };

            return tcs.Task;
        }




        // shows the rate popup
        public async void RateCounter()
        {

            // A count of 0 is never increased here, so once the dialog has been answered it is not
            // shown again from this method unless RateCount is changed elsewhere.
            if (RateCount != 0)
            {
                RateCount++;
            }


            // Checks if the conditions are fufilled.
            if (RateCount > 15)
            {


                // Reset to 1 before awaiting, so if no answer comes the count starts over.
                // Example: 15 becomes 16, passes the test, is set to 1 and the dialog opens.
                RateCount = 1;

                if (isAma == true)
                {
                    // Both answers set RateCount to 0 and save it, which stops further prompts;
                    // only a positive answer opens the store.
                    bool result = await AlertAsyncRateCount(this, bewerten + " A-Calc", bewerten + " A-Calc", "Amazon", reminder);

                    if (result)
                    {

                        RateCount = 0;
                        saveset();


                        // The store app link is tried first; if no app handles it,
                        // ActivityNotFoundException is caught and the store web page is opened
                        // instead.
                        try
                        {
                            // Reviews
                            StartActivity(new Intent(Intent.ActionView, global::Android.Net.Uri.Parse("amzn://apps/android?p=com.wellera.acalcguide")));
                        }
                        catch (Android.Content.ActivityNotFoundException)
                        {
                            // Meh, fallback to Amazon webstore
                            // Reviews
                            StartActivity(new Intent(Intent.ActionView, global::Android.Net.Uri.Parse("https://amazon.com/gp/mas/dl/android?p=com.wellera.acalcguide")));
                        }



                    }
                    else
                    {
                        RateCount = 0;
                        saveset();
                    }
                }
                else
                {

                    bool result = await AlertAsyncRateCount(this, bewerten + " A-Calc", bewerten + " A-Calc", "Google", reminder);
                    if (result)
                    {

                        RateCount = 0;
                        // In this branch the count is only saved while on the home screen;
                        // elsewhere the zero is held in memory until a later saveset.
                        if (otherSide == false)
                        {
                            saveset();
                        }



                        try
                        {
                            // Reviews
                            StartActivity(new Intent(Intent.ActionView, global::Android.Net.Uri.Parse("market://details?id=com.wellera.acalcguide")));
                        }
                        catch (Android.Content.ActivityNotFoundException)
                        {
                            // Meh, fallback to Google Play's webpage
                            // Reviews
                            StartActivity(new Intent(Intent.ActionView, global::Android.Net.Uri.Parse("https://play.google.com/store/apps/details?id=com.wellera.acalcguide")));
                        }
                    }
                    else
                    {
                        RateCount = 0;
                        if (otherSide == false)
                        {
                            saveset();
                        }
                    }
                }
            }
        }






        /// <summary>
        /// Hidden handler: it does nothing unless the top text equals exactly "1337".
        /// </summary>
        [Java.Interop.Export("btnVersion")]
        public void btnVersion(View v)
        {
            // When the top text matches, the menu entry at index 10 is shown and the spinner is
            // stepped to the next entry.
            if (FindViewById<TextView>(Resource.Id.toppertxt).Text == "1337")
            {

                try
                {
                    navigationView.Menu.GetItem(10).SetVisible(true);
                    // Steps through the spinner and wraps to 0. Example with length 3: 0 goes to
                    // 1, 1 to 2, 2 to 3, which is then reset to 0.
                    if (testwert < dinospinner.Length)
                    {
                        testwert++;
                    }

                    if (testwert == dinospinner.Length)
                    {
                        testwert = 0;
                    }
                    searchableSpinner = FindViewById<SearchableSpinner.Droid.Controls.SpinnerSearch>(Resource.Id.searchableSpinner);
                    searchableSpinner.SetSelected(testwert);
                }
                catch (Exception) { }
            }

        }





        /// <summary>
        /// Shows two scrolling messages: built-in defaults first, then the text downloaded for the
        /// current language.
        /// </summary>
        public async void ShowTV()
        {



            // Setting Selected starts the marquee scroll on these TextViews; each default sits in
            // its own try so a missing view does not block the other.
            try
            {
                var scrollText = FindViewById<TextView>(Resource.Id.scrolltv);
                scrollText.Text = "Good luck and have fun with the dino taming";
                scrollText.Selected = true;
            }
            catch (Exception) { }



            try
            {
                var scrollText2 = FindViewById<TextView>(Resource.Id.scrolltv2);
                scrollText2.Text = "Official taming multi x2 hardcoded is now active --> Use taming multi x1 without active Evolution Events. Happy taming :)";
                scrollText2.Selected = true;
            }
            catch (Exception) { }





            // url stays empty for any language not listed in the switch below, and that empty
            // string is passed on to Server.
            var scrollTextstr1 = "";
            var scrollTextstr2 = "";
            var url = "";


            try
            {


                var client = new WebClient();



                switch (messageofthedaylang)
                {
                    case "en":
                        {
                            url = "https://app-content.example/apps/update/new/message_en.html"; break;
                        }
                    case "de":
                        {
                            url = "https://app-content.example/apps/update/new/message_de.html"; break;
                        }
                    case "ru":
                        {
                            url = "https://app-content.example/apps/update/new/message_ru.html"; break;
                        }
                    case "es":
                        {
                            url = "https://app-content.example/apps/update/new/message_es.html"; break;
                        }
                    case "fr":
                        {
                            url = "https://app-content.example/apps/update/new/message_fr.html"; break;
                        }
                    case "it":
                        {
                            url = "https://app-content.example/apps/update/new/message_it.html"; break;
                        }
                    case "pl":
                        {
                            url = "https://app-content.example/apps/update/new/message_pl.html"; break;
                        }
                    case "pt-br":
                        {
                            url = "https://app-content.example/apps/update/new/message_ptbr.html"; break;
                        }
                    case "tr":
                        {
                            url = "https://app-content.example/apps/update/new/message_tr.html"; break;
                        }

                }

                // The downloaded text is two messages separated by "++"; part 0 goes to the first
                // view and part 1 to the second.
                string[] messageParts = (await client.DownloadStringTaskAsync(Server(url))).Split("++");



                scrollTextstr1 = messageParts[0];
                var scrollText = FindViewById<TextView>(Resource.Id.scrolltv);
                scrollText.Text = scrollTextstr1;
                scrollText.Selected = true;

                // A first message that equals that exact text or contains "0000" triggers
                // ForceUpdate.
                if (scrollTextstr1 == "new important App release!" || scrollTextstr1.Contains("0000"))
                {
                    ForceUpdate();
                }


                // With fewer than two parts this throws into the empty catch, after the first
                // message has already been shown.
                scrollTextstr2 = messageParts[1];
                var scrollText2 = FindViewById<TextView>(Resource.Id.scrolltv2);
                scrollText2.Text = scrollTextstr2;
                scrollText2.Selected = true;


                // A second message containing "***" sets NewDinostats; nothing else here reads it.
                if (scrollTextstr2.Contains("***") == true)
                {
                    NewDinostats = true;
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Loads the current creature's icon and custom dossier picture, and resets the picture
        /// toggle used by btnPicChange_Click.
        /// </summary>
        public void Custom_Pic_Auswahl()
        {
            // false means the next tap on the change button loads the .jpg dossier.
            PicChange = false;
            ImageView imagedossier = FindViewById<ImageView>(Resource.Id.img_dino);
            ImageView iconview = FindViewById<ImageView>(Resource.Id.imgview2);

            string RenameDossierPic = "";



            try
            {
                RenameDossierPic = dinoname;
                // File names use the stripped name with underscores for spaces; if Remove throws
                // the name stays empty and the URLs end in just the suffix.
                RenameDossierPic = RenameDossierPic.Remove(0, 17);
            }
            catch (Exception) { }


            if (RenameDossierPic.Contains(" "))
            {
                RenameDossierPic = RenameDossierPic.Replace(" ", "_");
            }


            // When Pic_URL_Version equals "0000", Glide's caches are cleared before loading.
            if (Pic_URL_Version == "0000")
            {
                try
                {
                    Clear_Glide_Cache();
                }
                catch (Exception) { }
            }

            try
            {
                RequestOptions requestOptions = new RequestOptions();
                requestOptions.DontAnimate();
                // Icon and dossier come from different folders: icons from the assets subfolder,
                // dossiers from the parent folder with a "_Dossier_Custom.png" suffix.
                Glide.With(this).Load("https://app-content.example/apps/custompics/assets/" + RenameDossierPic + "_Icon.png").Apply(requestOptions).Into(iconview);
                Glide.With(this).Load("https://app-content.example/apps/custompics/" + RenameDossierPic + "_Dossier_Custom.png").Apply(requestOptions).Into(imagedossier);
            }
            catch (Exception) { }



        }


        /// <summary>
        /// Clears Glide's disk cache on a new background thread and its memory cache on the main
        /// thread.
        /// </summary>
        void Clear_Glide_Cache()
        {
            // ClearDiskCache does file I/O and Glide does not allow it on the main thread, so it
            // runs on a separate thread.
            new Thread(() =>
            {
                try
                {
                    Glide.Get(this).ClearDiskCache();
                }
                catch (Exception) { }
            }).Start();

            // ClearMemory has to run on the main thread, so it is posted there; the two clears may
            // finish in either order.
            MainThread.BeginInvokeOnMainThread(() =>
            {
                try
                {
                    Glide.Get(this).ClearMemory();
                }
                catch (Exception) { }
            });
        }


        /// <summary>
        /// Switches the dossier picture between the .jpg and the custom .png on each tap, using
        /// PicChange as the switch.
        /// </summary>
        [Java.Interop.Export("btnPicChange_Click")]
        public void btnPicChange_Click(View v)
        {

            ImageView imagedossier = FindViewById<ImageView>(Resource.Id.img_dino);

            string RenameDossierPic = "";
            try
            {
                RenameDossierPic = dinoname;
                RenameDossierPic = RenameDossierPic.Remove(0, 17);
            }
            catch (Exception) { }

            if (RenameDossierPic.Contains(" "))
            {
                RenameDossierPic = RenameDossierPic.Replace(" ", "_");
            }

            try
            {
                // PicChange false loads the .jpg and sets it to true; true loads the custom .png
                // and sets it back to false.
                if (PicChange == false)
                {
                    RequestOptions requestOptions = new RequestOptions();
                    requestOptions.DontAnimate();
                    Glide.With(this).Load("https://app-content.example/apps/custompics/" + RenameDossierPic + "_Dossier.jpg").Apply(requestOptions).Into(imagedossier);
                    PicChange = true;
                }
                else
                {


                    RequestOptions requestOptions = new RequestOptions();
                    requestOptions.DontAnimate();
                    Glide.With(this).Load("https://app-content.example/apps/custompics/" + RenameDossierPic + "_Dossier_Custom.png").Apply(requestOptions).Into(imagedossier);
                    PicChange = false;
                }
            }
            catch (Exception) { }

            // Both caches are cleared after each switch; the load already started is not undone.
            try
            {
                Clear_Glide_Cache();
            }
            catch (Exception) { }
        }




        /// <summary>
        /// Loads the creature icon into the stats screen image, using dinonameDinoStat instead of
        /// dinoname.
        /// </summary>
        public void Custom_Pic_Auswahl_DinoStats()
        {
            ImageView imagedossier = FindViewById<ImageView>(Resource.Id.img_dinoStats);


            string RenameDossierPic = "";
            try
            {
                // Same naming as Custom_Pic_Auswahl: drop the first 17 characters and replace
                // spaces with underscores, leaving an empty name if dinonameDinoStat is shorter.
                RenameDossierPic = dinonameDinoStat;
                RenameDossierPic = RenameDossierPic.Remove(0, 17);
            }
            catch (Exception) { }

            if (RenameDossierPic.Contains(" "))
            {
                RenameDossierPic = RenameDossierPic.Replace(" ", "_");
            }

            try
            {
                RequestOptions requestOptions = new RequestOptions();
                requestOptions.DontAnimate();
                Glide.With(this).Load("https://app-content.example/apps/custompics/assets/" + RenameDossierPic + "_Icon.png").Apply(requestOptions).Into(imagedossier);
            }
            catch (Exception) { }
        }
    }
}

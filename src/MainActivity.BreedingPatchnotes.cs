/*
 * Part of the main activity that drives the breeding screen, the breeding figures for one creature
 * and the patch-notes web pages. buttonBreedingCrump stops both timers, saves settings when
 * leaving the nav_id 1 screen, swaps in the breeding layout and loads a fixed page into a web
 * view. breeding() reads the hatch and mature multipliers from their text fields, falls back to 1
 * on bad input, divides the stored stage times of the current creature by them and writes the
 * texts, colours and totals. The patch-notes handlers look up a link by key in the "Patchnotes"
 * object of jsondinostatsdata, load it into the acalcwebview view and report failures to App
 * Center Crashes. Spinner_Maps binds the Maps list to a spinner and restores MapsPosition.
 */
using Android;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Graphics;
using Android.Media;
using Android.Net;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Views;
using Android.Views.InputMethods;
using Android.Webkit;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.DrawerLayout.Widget;
using Plugin.InAppBilling;
using Java.Interop;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using static System.Net.Mime.MediaTypeNames;
using Microsoft.AppCenter.Crashes;
using System.Collections.Generic;
using System.Globalization;
using TimersTimer = System.Timers.Timer;
namespace aguide
{
    public partial class MainActivity : AppCompatActivity, ConsentLibrary.ConsentFormListener
    {
        /// <summary>
        /// Export exposes the method to Java under this name, so a layout onClick attribute can
        /// call it directly.
        /// </summary>
        [Export("buttonBreedingCrump")]
        public void buttonBreedingCrump(View v)
        {
            // Both timers are stopped and their flags cleared before the layout is replaced, so
            // neither keeps running once this screen takes over.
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
            // Settings are saved only when leaving the nav_id 1 screen while its main side is
            // showing (otherSide false).
            if (nav_id == 1 && otherSide == false)
            {
                saveset();
            }
            Ads_neuladen2();
            SetContentView(Resource.Layout.breedingCrump);
            Menu_laden();
            // The WebView created on the next line is replaced at once by FindViewById, so the
            // field ends up as the breedingcalc2 view of the layout just set; this lookup has to
            // follow SetContentView to find it.
            this.localWebView4 = null;
            this.localWebView4 = new WebView(this);
            this.localWebView4 = FindViewById<WebView>(Resource.Id.breedingcalc2);
            // Clearing the cache and using NoCache makes the page load fresh from the network on
            // every visit.
            this.localWebView4.ClearCache(true);
            this.localWebView4.Settings.JavaScriptEnabled = true;
            this.localWebView4.Settings.DomStorageEnabled = true;
            this.localWebView4.Settings.CacheMode = CacheModes.NoCache;
            // These settings open the page zoomed out to fit its full width, with pinch and
            // built-in zoom controls enabled.
            this.localWebView4.Settings.DefaultZoom = WebSettings.ZoomDensity.Far;
            this.localWebView4.Settings.SetSupportZoom(true);
            this.localWebView4.Settings.BuiltInZoomControls = true;
            this.localWebView4.Settings.LoadWithOverviewMode = true;
            this.localWebView4.Settings.UseWideViewPort = true;
            this.localWebView4.SetWebViewClient(new MyWebViewClient());
            this.localWebView4.LoadUrl("https://breedingtool.example/apps/breeding/start.html");
            // nav_id 10 and otherSide true record that the breeding page is showing; the guard at
            // the top of this method reads these same fields on later navigation.
            otherSide = true;
            nav_id = 10;
            Menu_Sprache();

            Ads_neuladen();
            // Any failure here, such as textdummy being absent from the layout, is swallowed, so
            // the page still shows without the credit line.
            try
            {
                var textdummy = FindViewById<TextView>(Resource.Id.textdummy);
                textdummy.Text = "Breeding Calculator - updated by A-Calc - Copyright (c) 2016 Sample Developer - MIT License - https://licenses.example/breeding-calculator/LICENSE.txt";
                textdummy.Selected = true;
            }
            catch (Exception) { }
        }
        /// <summary>
        /// Computes and displays the breeding times for the creature in dinoname, using the
        /// multipliers typed into the hatch and mature fields.
        /// </summary>
        public void breeding()
        {
            var breedingtotaltimegrowup = FindViewById<TextView>(Resource.Id.breedingtotaltimegrowup);
            var breedingtotaltimeincubation = FindViewById<TextView>(Resource.Id.breedingtotaltimeincubation);
            var textView6 = FindViewById<TextView>(Resource.Id.textView6);
            var textView7 = FindViewById<TextView>(Resource.Id.textView7);
            var maturemultiEdit = FindViewById<TextView>(Resource.Id.maturemultiEdit);
            var hatchmultiEdit = FindViewById<TextView>(Resource.Id.hatchmultiEdit);
            var breedingbabytimetext = FindViewById<TextView>(Resource.Id.breedingbabytimetext);
            var breedingjuvenilstimetext = FindViewById<TextView>(Resource.Id.breedingjuvenilstimetext);
            var breedingadoleszenttimetext = FindViewById<TextView>(Resource.Id.breedingadoleszenttimetext);
            var breedingbabytimecolor = FindViewById<View>(Resource.Id.breedingbabytimecolor);
            var breedingjuvenilstimecolor = FindViewById<View>(Resource.Id.breedingjuvenilstimecolor);
            var breedingadoleszenttimecolor = FindViewById<View>(Resource.Id.breedingadoleszenttimecolor);
            var breedingbabytimecolor2 = FindViewById<View>(Resource.Id.breedingbabytimecolor2);
            var breedingjuvenilstimecolor2 = FindViewById<View>(Resource.Id.breedingjuvenilstimecolor2);
            var breedingadoleszenttimecolor2 = FindViewById<View>(Resource.Id.breedingadoleszenttimecolor2);

            try
            {
                // A value that starts with a separator is reset to 1 rather than parsed, so ",5"
                // becomes 1, not 0.5; the check below then parses the "1".
                if (hatchmultiEdit.Text.StartsWith(",") || hatchmultiEdit.Text.StartsWith("."))
                {
                    hatchmulti = 1;
                    hatchmultiEdit.Text = "1";
                }

                // Commas become dots and parsing uses the invariant culture, so "1,5" and "1.5"
                // both give 1.5; an empty field or a value of zero falls back to 1, and the save
                // field is then left as it was.
                if ((hatchmultiEdit.Text != "") && (Convert.ToDouble(hatchmultiEdit.Text.Replace(',', '.'), CultureInfo.InvariantCulture) != 0))
                {
                    hatchmulti = Convert.ToDouble(hatchmultiEdit.Text.Replace(',', '.'), CultureInfo.InvariantCulture);
                    hatchmultisave = hatchmulti;
                }
                else
                {
                    hatchmulti = 1;
                    hatchmultiEdit.Text = "1";
                }
                // The mature field follows the same rules as the hatch field above.
                if (maturemultiEdit.Text.StartsWith(",") || maturemultiEdit.Text.StartsWith("."))
                {
                    maturemulti = 1;
                    maturemultiEdit.Text = "1";
                }
                if ((maturemultiEdit.Text != "") && (Convert.ToDouble(maturemultiEdit.Text.Replace(',', '.'), CultureInfo.InvariantCulture) != 0))
                {

                    maturemulti = Convert.ToDouble(maturemultiEdit.Text.Replace(',', '.'), CultureInfo.InvariantCulture);
                    maturemultisave = maturemulti;
                }
                else
                {
                    maturemulti = 1;
                    maturemultiEdit.Text = "1";
                }
            }
            catch (Exception)
            {
                // Non-numeric text makes Convert throw, and both multipliers are reset here even
                // if only one field was bad: hatch "2" with mature "abc" ends with hatchmulti 1,
                // not 2.
                hatchmulti = 1;
                hatchmultiEdit.Text = "1";
                hatchmultisave = hatchmulti;
                maturemulti = 1;
                maturemultiEdit.Text = "1";
                maturemultisave = maturemulti;
            }
            // Everything in this try stops at the first failure, and the empty catch at the end
            // leaves any views not yet written unchanged.
            try
            {
                // The first 17 characters of dinoname are dropped to form the lookup key; a
                // shorter name throws and nothing below runs.
                string name = dinoname.Remove(0, 17);
                // An unknown key gives null here, so the first index into jsondino throws and is
                // swallowed by the catch.
                JObject jsondino = (JObject)jsondinodata[name];
                hideBreeding2 = (bool)jsondino["hideBreeding2"];
                var breedingTextView = FindViewById<TextView>(Resource.Id.breedingTextView);
                var linearLayout1 = FindViewById<LinearLayout>(Resource.Id.linearLayout1);
                breedingTextView.Text = lang.textViewtimesofbreeding;
                if (!hideBreeding2)
                {

                    linearLayout1.Visibility = ViewStates.Visible;
                    // An int from the data divided by a double multiplier gives a double; a stored
                    // 3000 with multiplier 2 yields 1500.
                    baby_time3 = ((int)jsondino["baby_time3"]) / maturemulti;
                    juvenile_time3 = ((int)jsondino["juvenile_time3"]) / maturemulti;
                    adolescent_time3 = ((int)jsondino["adolescent_time3"]) / maturemulti;
                    // Incubation uses hatchmulti from the hatch field (looked up as hatchmultiEdit),
                    // the growth stages maturemulti from the mature field (looked up as maturemultiEdit).
                    incubation_time = ((int)jsondino["incubation_time"]) / hatchmulti;
                    incubation = (bool)jsondino["incubation"];
                    temprangeValueMin = (string)jsondino["temprangeValueMin"];
                    // Every "Â" character is stripped from the stored range strings before they
                    // are shown.
                    temprangeValueMin = temprangeValueMin.Replace("Â", "");
                    temprangeValueMax = (string)jsondino["temprangeValueMax"];
                    temprangeValueMax = temprangeValueMax.Replace("Â", "");
                    // Each stage value is formatted with zeitdifferenzMaturation, while the sums
                    // below go through zeitdifferenzBreeding.
                    baby_time2 = zeitdifferenzMaturation(baby_time3);
                    juvenile_time2 = zeitdifferenzMaturation(juvenile_time3);
                    adolescent2 = zeitdifferenzMaturation(adolescent_time3);
                    totaltimematuration = zeitdifferenzBreeding(baby_time3 + juvenile_time3 + adolescent_time3);
                    // The breeding total is the maturation total plus incubation_time, each summed
                    // from the raw divided values before formatting.
                    totaltimebreeding = zeitdifferenzBreeding(baby_time3 + juvenile_time3 + adolescent_time3 + incubation_time);
                    hideBreeding2 = false;
                    // The temperature lines are shown only for creatures whose data marks them as
                    // incubated.
                    if (incubation == true)
                    {
                        textView6.Visibility = ViewStates.Visible;
                        textView7.Visibility = ViewStates.Visible;
                    }
                    else
                    {
                        textView6.Visibility = ViewStates.Gone;
                        textView7.Visibility = ViewStates.Gone;
                    }
                }
                else
                {
                    // With hideBreeding2 true, none of the time fields are recomputed, so the
                    // texts written below use whatever values those fields already held.
                    linearLayout1.Visibility = ViewStates.Gone;
                }
                // Index 0, 1 and 2 are baby, juvenile and adolescent in both arrays, so each stage
                // gets the same colour on both of its colour views.
                string[] stageTexts = new string[] { lang.baby_time + " " + baby_time2, lang.juvenile_time + " " + juvenile_time2, lang.adolescent + " " + adolescent2 };
                string[] stageColors = new string[] { "#01DF01", "#04B404", "#21610B" };

                breedingbabytimetext.Text = stageTexts[0];
                breedingjuvenilstimetext.Text = stageTexts[1];
                breedingadoleszenttimetext.Text = stageTexts[2];
                breedingbabytimecolor.SetBackgroundColor(Color.ParseColor(stageColors[0]));
                breedingjuvenilstimecolor.SetBackgroundColor(Color.ParseColor(stageColors[1]));
                breedingadoleszenttimecolor.SetBackgroundColor(Color.ParseColor(stageColors[2]));
                breedingbabytimecolor2.SetBackgroundColor(Color.ParseColor(stageColors[0]));
                breedingjuvenilstimecolor2.SetBackgroundColor(Color.ParseColor(stageColors[1]));
                breedingadoleszenttimecolor2.SetBackgroundColor(Color.ParseColor(stageColors[2]));
                // The incubation flag also picks the label: total_incubation with the temperature
                // range, or total_pregnancy without it.
                if (incubation == true)
                {
                    textView6.Text = lang.temprange + temprangeValueMin;
                    textView7.Text = lang.temprange + temprangeValueMax;
                    breedingtotaltimeincubation.Text = lang.total_incubation + zeitdifferenzBreeding(incubation_time);
                }
                else
                {
                    breedingtotaltimeincubation.Text = lang.total_pregnancy + zeitdifferenzBreeding(incubation_time);
                }
                // This total includes incubation_time, unlike totaltimematuration.
                breedingtotaltimegrowup.Text = lang.total_breeding + totaltimebreeding;
            }
            catch (Exception) { }
        }
        /// <summary>
        /// Loads the link stored under "ACALC" into acalcwebview; unlike the platform handlers
        /// below, it leaves cookie acceptance as it is.
        /// </summary>
        [Export("btnACALCWEB")]
        public void btnACALCWEB(View v)
        {
            try
            {
                // A missing "Patchnotes" object gives null, which throws when it is indexed below
                // and is reported to Crashes.
                JObject jsonpatchnotes = (JObject)jsondinostatsdata["Patchnotes"];
                this.localWebView2 = null;
                this.localWebView2 = new WebView(this);
                // No SetContentView happens here, so acalcwebview must be in the layout already
                // shown; otherwise the lookup returns null, the next call throws, and the error is
                // reported.
                this.localWebView2 = FindViewById<WebView>(Resource.Id.acalcwebview);
                this.localWebView2.ClearCache(true);
                this.localWebView2.Settings.JavaScriptEnabled = true;
                this.localWebView2.Settings.DomStorageEnabled = true;
                this.localWebView2.Settings.CacheMode = CacheModes.NoCache;
                this.localWebView2.SetWebViewClient(new MyWebViewClient());
                // patchnoteslink keeps the last link loaded by any of these handlers.
                patchnoteslink = (string)jsonpatchnotes["ACALC"];
                this.localWebView2.LoadUrl(patchnoteslink);
                otherSide = true;
            }
            catch (Exception ex)
            {
                // The property key names which button failed, so reports from the five handlers
                // can be told apart.
                Dictionary<string, string> properties = new Dictionary<string, string> { { "Patchnotes A-Calc", "Error" } };
                Crashes.TrackError(ex, properties);
            }

        }
        /// <summary>
        /// Loads the link stored under "PC" into acalcwebview after turning off cookie acceptance.
        /// </summary>
        [Export("btnPatchnotesPC")]
        public void btnPatchnotesPC(View v)
        {
            try
            {
                JObject jsonpatchnotes = (JObject)jsondinostatsdata["Patchnotes"];
                try
                {
                    // SetAcceptCookie changes the shared CookieManager, so the setting applies to
                    // the app's other web views too; a failure here is ignored and the page still
                    // loads.
                    CookieManager.Instance.SetAcceptCookie(false);
                }
                catch (Exception) { }
                this.localWebView2 = null;
                this.localWebView2 = new WebView(this);
                this.localWebView2 = FindViewById<WebView>(Resource.Id.acalcwebview);
                this.localWebView2.ClearCache(true);
                this.localWebView2.Settings.JavaScriptEnabled = true;
                this.localWebView2.Settings.DomStorageEnabled = true;
                this.localWebView2.Settings.CacheMode = CacheModes.NoCache;
                this.localWebView2.SetWebViewClient(new MyWebViewClient());
                patchnoteslink = (string)jsonpatchnotes["PC"];
                this.localWebView2.LoadUrl(patchnoteslink);
                otherSide = true;
            }
            catch (Exception ex)
            {
                Dictionary<string, string> properties = new Dictionary<string, string> { { "Patchnotes PC", "Error" } };
                Crashes.TrackError(ex, properties);
            }
        }
        /// <summary>
        /// Same steps as the PC handler, using the "XBOX" link and its own error property.
        /// </summary>
        [Export("btnPatchnotesXBOX")]
        public void btnPatchnotesXBOX(View v)
        {
            try
            {
                JObject jsonpatchnotes = (JObject)jsondinostatsdata["Patchnotes"];
                try
                {
                    CookieManager.Instance.SetAcceptCookie(false);
                }
                catch (Exception) { }
                this.localWebView2 = null;
                this.localWebView2 = new WebView(this);
                this.localWebView2 = FindViewById<WebView>(Resource.Id.acalcwebview);
                this.localWebView2.ClearCache(true);
                this.localWebView2.Settings.JavaScriptEnabled = true;
                this.localWebView2.Settings.DomStorageEnabled = true;
                this.localWebView2.Settings.CacheMode = CacheModes.NoCache;
                this.localWebView2.SetWebViewClient(new MyWebViewClient());
                patchnoteslink = (string)jsonpatchnotes["XBOX"];
                this.localWebView2.LoadUrl(patchnoteslink);
                otherSide = true;
            }
            catch (Exception ex)
            {
                Dictionary<string, string> properties = new Dictionary<string, string> { { "Patchnotes XBOX", "Error" } };
                Crashes.TrackError(ex, properties);
            }
        }
        /// <summary>
        /// Same steps as the PC handler, using the "PS4" link and its own error property.
        /// </summary>
        [Export("btnPatchnotesPS4")]
        public void btnPatchnotesPS4(View v)
        {
            try
            {
                JObject jsonpatchnotes = (JObject)jsondinostatsdata["Patchnotes"];
                try
                {
                    CookieManager.Instance.SetAcceptCookie(false);
                }
                catch (Exception) { }
                this.localWebView2 = null;
                this.localWebView2 = new WebView(this);
                this.localWebView2 = FindViewById<WebView>(Resource.Id.acalcwebview);
                this.localWebView2.ClearCache(true);
                this.localWebView2.Settings.JavaScriptEnabled = true;
                this.localWebView2.Settings.DomStorageEnabled = true;
                this.localWebView2.Settings.CacheMode = CacheModes.NoCache;
                this.localWebView2.SetWebViewClient(new MyWebViewClient());
                patchnoteslink = (string)jsonpatchnotes["PS4"];
                this.localWebView2.LoadUrl(patchnoteslink);
                otherSide = true;
            }
            catch (Exception ex)
            {
                Dictionary<string, string> properties = new Dictionary<string, string> { { "Patchnotes PS4", "Error" } };
                Crashes.TrackError(ex, properties);
            }
        }
        /// <summary>
        /// Same steps as the PC handler, using the "SOTF" link and its own error property.
        /// </summary>
        [Export("btnPatchnotesSOTF")]
        public void btnPatchnotesSOTF(View v)
        {
            try
            {
                JObject jsonpatchnotes = (JObject)jsondinostatsdata["Patchnotes"];
                try
                {
                    CookieManager.Instance.SetAcceptCookie(false);
                }
                catch (Exception) { }
                this.localWebView2 = null;
                this.localWebView2 = new WebView(this);
                this.localWebView2 = FindViewById<WebView>(Resource.Id.acalcwebview);
                this.localWebView2.ClearCache(true);
                this.localWebView2.Settings.JavaScriptEnabled = true;
                this.localWebView2.Settings.DomStorageEnabled = true;
                this.localWebView2.Settings.CacheMode = CacheModes.NoCache;
                this.localWebView2.SetWebViewClient(new MyWebViewClient());
                patchnoteslink = (string)jsonpatchnotes["SOTF"];
                this.localWebView2.LoadUrl(patchnoteslink);
                otherSide = true;
            }
            catch (Exception ex)
            {
                Dictionary<string, string> properties = new Dictionary<string, string> { { "Patchnotes SOTF", "Error" } };
                Crashes.TrackError(ex, properties);
            }
        }
        /// <summary>
        /// Fills spinner1 from Maps and selects the entry at MapsPosition; any failure, such as the
        /// spinner being absent from the current layout, is swallowed.
        /// </summary>
        private void Spinner_Maps()
        {
            try
            {
                #region Maps Spinner
                var Spinner1 = FindViewById<Spinner>(Resource.Id.spinner1);
                // The handler is added with +=, so calling this twice on the same spinner instance
                // makes spinner_Maps_ItemSelected run twice per selection.
                Spinner1.ItemSelected += spinner_Maps_ItemSelected;
                var adapter = new ArrayAdapter(this, Android.Resource.Layout.SimpleSpinnerItem, Maps);
                adapter.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
                Spinner1.Adapter = adapter;
                // The selection is set after the adapter is attached, because the spinner can only
                // select an index of the items it already holds, so MapsPosition must index into
                // Maps.
                Spinner1.SetSelection(MapsPosition);
                #endregion
            }
            catch (Exception) { }
        }
    }
}

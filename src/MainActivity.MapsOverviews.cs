/*
 * Loads map images, spawn-map pages and overview pages into WebViews when the user picks an entry
 * in one of three spinners, and builds those spinners and a searchable creature spinner from the
 * parsed JSON held in jsondinostatsdata. The spinner lists come from the "mapsArray" and
 * "overviewsArray" arrays, and each picked label is then looked up as a key in the same "maps" or
 * "overviews" object to find its settings and links. The map handler chooses between a fixed
 * built-in table of labels and the JSON entry through the mapsnew and isamap flags that
 * jsonmapCheck sets, so jsonmapCheck must run after toggleString holds the new label. The map and
 * overview handlers share toggleString, arkmaplink, otherSide and localWebView3, and localWebView3
 * ends up pointing at whichever layout WebView the most recent handler used. Most failures are
 * caught and ignored, while the map list loader and the creature spinner code report theirs to App
 * Center Crashes.
 */
using System;
using System.Collections.Generic;
using Android.Views.InputMethods;
using Android.Webkit;
using Android.Widget;
using AndroidX.AppCompat.App;
using Newtonsoft.Json.Linq;
using ConsentLibrary;
using SearchableSpinner.Droid.Controls;
using Microsoft.AppCenter.Crashes;

namespace aguide
{
    public partial class MainActivity : AppCompatActivity, ConsentFormListener
    {
        #region Maps

        /// <summary>
        /// Runs each time the map spinner reports a selection. It resolves the picked label either
        /// to a fixed link or to a JSON entry, shows the result in one of the two map views
        /// (webView1 or webView2) and hides the other.
        /// </summary>
        private void spinner_Maps_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e) //Dino Spawn Maps
        {
            Spinner spinner = (Spinner)sender;
            // Formatting through "{0}" turns the Java list item into its text; a null item gives
            // an empty label, which matches no case in the switch below.
            toggleString = string.Format("{0}", spinner.GetItemAtPosition(e.Position));
            // Both flags are cleared before jsonmapCheck so that a label with no JSON entry, or
            // one whose lookup throws, falls through to the fixed switch instead of keeping the
            // previous selection's flags.
            mapsnew = false;
            isamap = false;
            // Must run before the branch below, since in this method it is the only step that can
            // set mapsnew and isamap to true from the label's JSON entry.
            jsonmapCheck();
            #region cookie manager off
            //Cookie manager aus
            try //Cookie management off
            {
                // CookieManager.Instance is shared by every WebView in the process, so this turns
                // cookies off for the map and overview views alike; a failure here is ignored and
                // the map still loads.
                Android.Webkit.CookieManager.Instance.SetAcceptCookie(false); //CookieManager für Webview-Operation auf false setzen
            }
            catch (Exception ex)
            {
            }
            #endregion
            #region old jsonmap dane  
            // Labels without a JSON entry, or whose entry has mapsnew false, use the built-in
            // table of ten labels: the five plain labels load an image into webView2, and the five
            // labels ending in " - Spawn" load a web page into webView1.
            if (mapsnew == false)  //alte jsonmap Dateien
            {
                // There is no default case, so an unknown label leaves both WebViews showing what
                // they showed before and leaves arkmaplink and otherSide unchanged.
                switch (toggleString)
                {
                    case "The Island":
                        {
                            // The new WebView objects are replaced by the layout's views from
                            // FindViewById, so after these four lines localWebViewArkMaps refers
                            // to webView2 and localWebView3 to webView1; every case repeats this
                            // lookup.
                            localWebView3 = null;
                            localWebView3 = new Android.Webkit.WebView(this);
                            localWebViewArkMaps = null;
                            localWebViewArkMaps = new Android.Webkit.WebView(this);
                            localWebViewArkMaps = FindViewById<Android.Webkit.WebView>(Resource.Id.webView2);
                            localWebView3 = FindViewById<Android.Webkit.WebView>(Resource.Id.webView1);
                            // Image cases show webView2 and set webView1 to Gone so the two map
                            // views never appear together; the spawn cases further down do the
                            // reverse.
                            localWebViewArkMaps.Visibility = Android.Views.ViewStates.Visible;
                            localWebView3.Visibility = Android.Views.ViewStates.Gone;
                            // ClearCache(true) also deletes the disk cache, and together with
                            // NoCache below each selection fetches the image again instead of
                            // showing a stored copy.
                            localWebViewArkMaps.ClearCache(true);
                            localWebViewArkMaps.Settings.SetSupportZoom(true);
                            localWebViewArkMaps.Settings.DefaultZoom = Android.Webkit.WebSettings.ZoomDensity.Close;//Start ZOOM
                            localWebViewArkMaps.Settings.BuiltInZoomControls = true;//Zoom erlauben
                            // Overview mode with a wide viewport lays the content out at full
                            // width and zooms out to fit the screen, so a large map image first
                            // appears whole before the user zooms in with the built-in controls.
                            localWebViewArkMaps.Settings.LoadWithOverviewMode = true;
                            localWebViewArkMaps.Settings.UseWideViewPort = true;
                            localWebViewArkMaps.Settings.JavaScriptEnabled = true;
                            localWebViewArkMaps.Settings.DomStorageEnabled = true;
                            // NoCache stays set on the view, so it also applies to any later load
                            // in this WebView, not only to this one.
                            localWebViewArkMaps.Settings.CacheMode = CacheModes.NoCache;
                            // The client is attached before LoadUrl so it is already in place for
                            // this load.
                            localWebViewArkMaps.SetWebViewClient(new MyWebViewClient());
                            localWebViewArkMaps.SetBackgroundColor(Android.Graphics.Color.ParseColor("#061D21"));
                            // arkmaplink keeps the last link loaded by any map or overview
                            // handler.
                            arkmaplink = "https://assets.example/apps/custompics/assets/TheIsland.jpg";
                            localWebViewArkMaps.LoadUrl(arkmaplink);
                            // otherSide is set only once a load has been started; for unknown
                            // labels the switch leaves it untouched.
                            otherSide = true;
                            break;
                        }
                    case "The Center":
                        {
                            localWebView3 = null;
                            localWebView3 = new Android.Webkit.WebView(this);
                            localWebViewArkMaps = null;
                            localWebViewArkMaps = new Android.Webkit.WebView(this);
                            localWebViewArkMaps = FindViewById<Android.Webkit.WebView>(Resource.Id.webView2);
                            localWebView3 = FindViewById<Android.Webkit.WebView>(Resource.Id.webView1);
                            localWebViewArkMaps.Visibility = Android.Views.ViewStates.Visible;
                            localWebView3.Visibility = Android.Views.ViewStates.Gone;
                            localWebViewArkMaps.ClearCache(true);
                            localWebViewArkMaps.Settings.SetSupportZoom(true);
                            localWebViewArkMaps.Settings.DefaultZoom = Android.Webkit.WebSettings.ZoomDensity.Close;//Start ZOOM
                            localWebViewArkMaps.Settings.BuiltInZoomControls = true;//Zoom erlauben
                            localWebViewArkMaps.Settings.LoadWithOverviewMode = true;
                            localWebViewArkMaps.Settings.UseWideViewPort = true;
                            localWebViewArkMaps.Settings.JavaScriptEnabled = true;
                            localWebViewArkMaps.Settings.DomStorageEnabled = true;
                            localWebViewArkMaps.Settings.CacheMode = CacheModes.NoCache;
                            localWebViewArkMaps.SetWebViewClient(new MyWebViewClient());
                            localWebViewArkMaps.SetBackgroundColor(Android.Graphics.Color.ParseColor("#061D21"));
                            arkmaplink = "https://assets.example/apps/custompics/assets/TheCenter.jpg";
                            localWebViewArkMaps.LoadUrl(arkmaplink);
                            otherSide = true;
                            break;
                        }
                    case "Scorched Earth":
                        {
                            localWebView3 = null;
                            localWebView3 = new Android.Webkit.WebView(this);
                            localWebViewArkMaps = null;
                            localWebViewArkMaps = new Android.Webkit.WebView(this);
                            localWebViewArkMaps = FindViewById<Android.Webkit.WebView>(Resource.Id.webView2);
                            localWebView3 = FindViewById<Android.Webkit.WebView>(Resource.Id.webView1);
                            localWebViewArkMaps.Visibility = Android.Views.ViewStates.Visible;
                            localWebView3.Visibility = Android.Views.ViewStates.Gone;
                            localWebViewArkMaps.ClearCache(true);
                            localWebViewArkMaps.Settings.SetSupportZoom(true);
                            localWebViewArkMaps.Settings.DefaultZoom = Android.Webkit.WebSettings.ZoomDensity.Close;//Start ZOOM
                            localWebViewArkMaps.Settings.BuiltInZoomControls = true;//Zoom erlauben
                            localWebViewArkMaps.Settings.LoadWithOverviewMode = true;
                            localWebViewArkMaps.Settings.UseWideViewPort = true;
                            localWebViewArkMaps.Settings.JavaScriptEnabled = true;
                            localWebViewArkMaps.Settings.DomStorageEnabled = true;
                            localWebViewArkMaps.Settings.CacheMode = CacheModes.NoCache;
                            localWebViewArkMaps.SetWebViewClient(new MyWebViewClient());
                            localWebViewArkMaps.SetBackgroundColor(Android.Graphics.Color.ParseColor("#061D21"));
                            arkmaplink = "https://assets.example/apps/custompics/assets/ScorchedEarth.jpg";
                            localWebViewArkMaps.LoadUrl(arkmaplink);
                            otherSide = true;
                            break;
                        }
                    case "Ragnarok":
                        {
                            localWebView3 = null;
                            localWebView3 = new Android.Webkit.WebView(this);
                            localWebViewArkMaps = null;
                            localWebViewArkMaps = new Android.Webkit.WebView(this);
                            localWebViewArkMaps = FindViewById<Android.Webkit.WebView>(Resource.Id.webView2);
                            localWebView3 = FindViewById<Android.Webkit.WebView>(Resource.Id.webView1);
                            localWebViewArkMaps.Visibility = Android.Views.ViewStates.Visible;
                            localWebView3.Visibility = Android.Views.ViewStates.Gone;
                            localWebViewArkMaps.ClearCache(true);
                            localWebViewArkMaps.Settings.SetSupportZoom(true);
                            localWebViewArkMaps.Settings.DefaultZoom = Android.Webkit.WebSettings.ZoomDensity.Close;//Start ZOOM
                            localWebViewArkMaps.Settings.BuiltInZoomControls = true;//Zoom erlauben
                            localWebViewArkMaps.Settings.LoadWithOverviewMode = true;
                            localWebViewArkMaps.Settings.UseWideViewPort = true;
                            localWebViewArkMaps.Settings.JavaScriptEnabled = true;
                            localWebViewArkMaps.Settings.DomStorageEnabled = true;
                            localWebViewArkMaps.Settings.CacheMode = CacheModes.NoCache;
                            localWebViewArkMaps.SetWebViewClient(new MyWebViewClient());
                            localWebViewArkMaps.SetBackgroundColor(Android.Graphics.Color.ParseColor("#061D21"));
                            arkmaplink = "https://assets.example/apps/custompics/assets/Ragnarok.jpg";
                            localWebViewArkMaps.LoadUrl(arkmaplink);
                            otherSide = true;
                            break;
                        }
                    case "Aberation":
                        {
                            localWebView3 = null;
                            localWebView3 = new Android.Webkit.WebView(this);
                            localWebViewArkMaps = null;
                            localWebViewArkMaps = new Android.Webkit.WebView(this);
                            localWebViewArkMaps = FindViewById<Android.Webkit.WebView>(Resource.Id.webView2);
                            localWebView3 = FindViewById<Android.Webkit.WebView>(Resource.Id.webView1);
                            localWebViewArkMaps.Visibility = Android.Views.ViewStates.Visible;
                            localWebView3.Visibility = Android.Views.ViewStates.Gone;
                            localWebViewArkMaps.ClearCache(true);
                            localWebViewArkMaps.Settings.SetSupportZoom(true);
                            localWebViewArkMaps.Settings.DefaultZoom = Android.Webkit.WebSettings.ZoomDensity.Close;//Start ZOOM
                            localWebViewArkMaps.Settings.BuiltInZoomControls = true;//Zoom erlauben
                            localWebViewArkMaps.Settings.LoadWithOverviewMode = true;
                            localWebViewArkMaps.Settings.UseWideViewPort = true;
                            localWebViewArkMaps.Settings.JavaScriptEnabled = true;
                            localWebViewArkMaps.Settings.DomStorageEnabled = true;
                            localWebViewArkMaps.Settings.CacheMode = CacheModes.NoCache;
                            localWebViewArkMaps.SetWebViewClient(new MyWebViewClient());
                            localWebViewArkMaps.SetBackgroundColor(Android.Graphics.Color.ParseColor("#061D21"));
                            arkmaplink = "https://assets.example/apps/custompics/assets/Abberation.jpg";
                            localWebViewArkMaps.LoadUrl(arkmaplink);
                            otherSide = true;
                            break;
                        }
                    // Spawn cases swap the roles of the two views: webView1 is shown and
                    // configured, webView2 is hidden, and a web page is loaded instead of an image
                    // file.
                    case "The Island - Spawn":
                        {
                            localWebView3 = null;
                            localWebView3 = new Android.Webkit.WebView(this);
                            localWebViewArkMaps = null;
                            localWebViewArkMaps = new Android.Webkit.WebView(this);
                            localWebViewArkMaps = FindViewById<Android.Webkit.WebView>(Resource.Id.webView2);
                            localWebView3 = FindViewById<Android.Webkit.WebView>(Resource.Id.webView1);
                            localWebViewArkMaps.Visibility = Android.Views.ViewStates.Gone;
                            localWebView3.Visibility = Android.Views.ViewStates.Visible;
                            // Settings are applied to localWebView3 only, so webView2 keeps the
                            // settings from any earlier image selection.
                            localWebView3.ClearCache(true);
                            localWebView3.Settings.SetSupportZoom(true);
                            localWebView3.Settings.DefaultZoom = Android.Webkit.WebSettings.ZoomDensity.Close;//Start ZOOM
                            localWebView3.Settings.BuiltInZoomControls = true;//Zoom erlauben
                            localWebView3.Settings.LoadWithOverviewMode = true;
                            localWebView3.Settings.UseWideViewPort = true;
                            localWebView3.Settings.JavaScriptEnabled = true;
                            localWebView3.Settings.DomStorageEnabled = true;
                            localWebView3.Settings.CacheMode = CacheModes.NoCache;
                            localWebView3.SetWebViewClient(new MyWebViewClient());
                            localWebView3.SetBackgroundColor(Android.Graphics.Color.ParseColor("#061D21"));
                            arkmaplink = "https://ark.gamepedia.com/Spawn_Map_(The_Island)";
                            localWebView3.LoadUrl(arkmaplink);
                            otherSide = true;
                            break;
                        }
                    case "The Center - Spawn":
                        {
                            localWebView3 = null;
                            localWebView3 = new Android.Webkit.WebView(this);
                            localWebViewArkMaps = null;
                            localWebViewArkMaps = new Android.Webkit.WebView(this);
                            localWebViewArkMaps = FindViewById<Android.Webkit.WebView>(Resource.Id.webView2);
                            localWebView3 = FindViewById<Android.Webkit.WebView>(Resource.Id.webView1);
                            localWebViewArkMaps.Visibility = Android.Views.ViewStates.Gone;
                            localWebView3.Visibility = Android.Views.ViewStates.Visible;
                            localWebView3.ClearCache(true);
                            localWebView3.Settings.SetSupportZoom(true);
                            localWebView3.Settings.DefaultZoom = Android.Webkit.WebSettings.ZoomDensity.Close;//Start ZOOM
                            localWebView3.Settings.BuiltInZoomControls = true;//Zoom erlauben
                            localWebView3.Settings.LoadWithOverviewMode = true;
                            localWebView3.Settings.UseWideViewPort = true;
                            localWebView3.Settings.JavaScriptEnabled = true;
                            localWebView3.Settings.DomStorageEnabled = true;
                            localWebView3.Settings.CacheMode = CacheModes.NoCache;
                            localWebView3.SetWebViewClient(new MyWebViewClient());
                            localWebView3.SetBackgroundColor(Android.Graphics.Color.ParseColor("#061D21"));
                            arkmaplink = "https://ark.gamepedia.com/Spawn_Map_(The_Center)";
                            localWebView3.LoadUrl(arkmaplink);
                            otherSide = true;
                            break;
                        }
                    case "Scorched Earth - Spawn":
                        {
                            localWebView3 = null;
                            localWebView3 = new Android.Webkit.WebView(this);
                            localWebViewArkMaps = null;
                            localWebViewArkMaps = new Android.Webkit.WebView(this);
                            localWebViewArkMaps = FindViewById<Android.Webkit.WebView>(Resource.Id.webView2);
                            localWebView3 = FindViewById<Android.Webkit.WebView>(Resource.Id.webView1);
                            localWebViewArkMaps.Visibility = Android.Views.ViewStates.Gone;
                            localWebView3.Visibility = Android.Views.ViewStates.Visible;
                            localWebView3.ClearCache(true);
                            localWebView3.Settings.SetSupportZoom(true);
                            localWebView3.Settings.DefaultZoom = Android.Webkit.WebSettings.ZoomDensity.Close;//Start ZOOM
                            localWebView3.Settings.BuiltInZoomControls = true;//Zoom erlauben
                            localWebView3.Settings.LoadWithOverviewMode = true;
                            localWebView3.Settings.UseWideViewPort = true;
                            localWebView3.Settings.JavaScriptEnabled = true;
                            localWebView3.Settings.DomStorageEnabled = true;
                            localWebView3.Settings.CacheMode = CacheModes.NoCache;
                            localWebView3.SetWebViewClient(new MyWebViewClient());
                            localWebView3.SetBackgroundColor(Android.Graphics.Color.ParseColor("#061D21"));
                            arkmaplink = "https://ark.gamepedia.com/Spawn_Map_(Scorched_Earth)";
                            localWebView3.LoadUrl(arkmaplink);
                            otherSide = true;
                            break;
                        }
                    case "Ragnarok - Spawn":
                        {
                            localWebView3 = null;
                            localWebView3 = new Android.Webkit.WebView(this);
                            localWebViewArkMaps = null;
                            localWebViewArkMaps = new Android.Webkit.WebView(this);
                            localWebViewArkMaps = FindViewById<Android.Webkit.WebView>(Resource.Id.webView2);
                            localWebView3 = FindViewById<Android.Webkit.WebView>(Resource.Id.webView1);
                            localWebViewArkMaps.Visibility = Android.Views.ViewStates.Gone;
                            localWebView3.Visibility = Android.Views.ViewStates.Visible;
                            localWebView3.ClearCache(true);
                            localWebView3.Settings.SetSupportZoom(true);
                            localWebView3.Settings.DefaultZoom = Android.Webkit.WebSettings.ZoomDensity.Close;//Start ZOOM
                            localWebView3.Settings.BuiltInZoomControls = true;//Zoom erlauben
                            localWebView3.Settings.LoadWithOverviewMode = true;
                            localWebView3.Settings.UseWideViewPort = true;
                            localWebView3.Settings.JavaScriptEnabled = true;
                            localWebView3.Settings.DomStorageEnabled = true;
                            localWebView3.Settings.CacheMode = CacheModes.NoCache;
                            localWebView3.SetWebViewClient(new MyWebViewClient());
                            localWebView3.SetBackgroundColor(Android.Graphics.Color.ParseColor("#061D21"));
                            arkmaplink = "https://ark.gamepedia.com/Spawn_Map_(Ragnarok)";
                            localWebView3.LoadUrl(arkmaplink);
                            otherSide = true;
                            break;
                        }
                    case "Aberation - Spawn":
                        {
                            localWebView3 = null;
                            localWebView3 = new Android.Webkit.WebView(this);
                            localWebViewArkMaps = null;
                            localWebViewArkMaps = new Android.Webkit.WebView(this);
                            localWebViewArkMaps = FindViewById<Android.Webkit.WebView>(Resource.Id.webView2);
                            localWebView3 = FindViewById<Android.Webkit.WebView>(Resource.Id.webView1);
                            localWebViewArkMaps.Visibility = Android.Views.ViewStates.Gone;
                            localWebView3.Visibility = Android.Views.ViewStates.Visible;
                            localWebView3.ClearCache(true);
                            localWebView3.Settings.SetSupportZoom(true);
                            localWebView3.Settings.DefaultZoom = Android.Webkit.WebSettings.ZoomDensity.Close;//Start ZOOM
                            localWebView3.Settings.BuiltInZoomControls = true;//Zoom erlauben
                            localWebView3.Settings.LoadWithOverviewMode = true;
                            localWebView3.Settings.UseWideViewPort = true;
                            localWebView3.Settings.JavaScriptEnabled = true;
                            localWebView3.Settings.DomStorageEnabled = true;
                            localWebView3.Settings.CacheMode = CacheModes.NoCache;
                            localWebView3.SetWebViewClient(new MyWebViewClient());
                            localWebView3.SetBackgroundColor(Android.Graphics.Color.ParseColor("#061D21"));
                            arkmaplink = "https://ark.gamepedia.com/Spawn_Map_(Aberration)";
                            localWebView3.LoadUrl(arkmaplink);
                            otherSide = true;
                            break;
                        }
                }
            }
            #endregion
            #region Maps - jsonmap
            else
            {
                // Reached only when jsonmapCheck found mapsnew true, which means the key was found
                // a moment earlier; the entry is looked up again by the same key.
                try
                {
                    // If a cast or lookup throws, the catch below swallows it and no new page
                    // loads, although settings applied before the failing line stay in effect.
                    var selectedMap = ((JObject)jsondinostatsdata["maps"])[toggleString];
                    // isamap false means the entry describes a web page: its WebsiteWebView value
                    // is loaded into webView1. isamap true means an image file name under
                    // BilderWebView, shown in webView2.
                    if (isamap == false)
                    {
                        localWebView3 = null;
                        localWebView3 = new Android.Webkit.WebView(this);
                        localWebViewArkMaps = null;
                        localWebViewArkMaps = new Android.Webkit.WebView(this);
                        localWebViewArkMaps = FindViewById<Android.Webkit.WebView>(Resource.Id.webView2);
                        localWebView3 = FindViewById<Android.Webkit.WebView>(Resource.Id.webView1);
                        localWebViewArkMaps.Visibility = Android.Views.ViewStates.Gone;
                        localWebView3.Visibility = Android.Views.ViewStates.Visible;
                        localWebView3.ClearCache(true);
                        localWebView3.Settings.SetSupportZoom(true);
                        localWebView3.Settings.DefaultZoom = Android.Webkit.WebSettings.ZoomDensity.Close;//Start ZOOM
                        localWebView3.Settings.BuiltInZoomControls = true;//Zoom erlauben
                        localWebView3.Settings.LoadWithOverviewMode = true;
                        localWebView3.Settings.UseWideViewPort = true;
                        localWebView3.Settings.JavaScriptEnabled = true;
                        localWebView3.Settings.DomStorageEnabled = true;
                        localWebView3.Settings.CacheMode = CacheModes.NoCache;
                        localWebView3.SetWebViewClient(new MyWebViewClient());
                        localWebView3.SetBackgroundColor(Android.Graphics.Color.ParseColor("#061D21"));
                        // The page link is taken whole from the JSON entry.
                        arkmaplink = (string)selectedMap["WebsiteWebView"];
                        localWebView3.LoadUrl(arkmaplink);
                        otherSide = true;
                    }
                    else
                    {
                        localWebView3 = null;
                        localWebView3 = new Android.Webkit.WebView(this);
                        localWebViewArkMaps = null;
                        localWebViewArkMaps = new Android.Webkit.WebView(this);
                        localWebViewArkMaps = FindViewById<Android.Webkit.WebView>(Resource.Id.webView2);
                        localWebView3 = FindViewById<Android.Webkit.WebView>(Resource.Id.webView1);
                        localWebViewArkMaps.Visibility = Android.Views.ViewStates.Visible;
                        localWebView3.Visibility = Android.Views.ViewStates.Gone;
                        localWebViewArkMaps.ClearCache(true);
                        localWebViewArkMaps.Settings.SetSupportZoom(true);
                        localWebViewArkMaps.Settings.DefaultZoom = Android.Webkit.WebSettings.ZoomDensity.Close;//Start ZOOM
                        localWebViewArkMaps.Settings.BuiltInZoomControls = true;//Zoom erlauben
                        localWebViewArkMaps.Settings.LoadWithOverviewMode = true;
                        localWebViewArkMaps.Settings.UseWideViewPort = true;
                        localWebViewArkMaps.Settings.JavaScriptEnabled = true;
                        localWebViewArkMaps.Settings.DomStorageEnabled = true;
                        localWebViewArkMaps.Settings.CacheMode = CacheModes.NoCache;
                        localWebViewArkMaps.SetWebViewClient(new MyWebViewClient());
                        localWebViewArkMaps.SetBackgroundColor(Android.Graphics.Color.ParseColor("#061D21"));
                        // Only the file name comes from JSON and is appended to the fixed asset
                        // folder prefix, so an entry with BilderWebView "X.jpg" loads that prefix
                        // followed by "X.jpg".
                        arkmaplink = "https://assets.example/apps/custompics/assets/" + (string)selectedMap["BilderWebView"];
                        localWebViewArkMaps.LoadUrl(arkmaplink);
                        otherSide = true;
                    }
                }
                catch (Exception)
                {
                }
            }
            #endregion
            // Flags are cleared again after use, so they no longer hold this label's values once
            // the handler returns.
            mapsnew = false;
            isamap = false;
        }

        /// <summary>
        /// Copies the "mapsArray" list from the "maps" object into the Maps array and then builds
        /// the map spinner; the array is sized to the list's count, so index i runs from 0 to Count
        /// - 1.
        /// </summary>
        public void MapsDatenEinlesen()
        {
            int i = 0;
            try
            {
                // Expects jsondinostatsdata["maps"] to be an object holding the name list under
                // "mapsArray" beside the per-label entries read by jsonmapCheck; a missing or
                // wrongly typed node throws and ends up in the catch.
                JArray mapsArray = (JArray)((JObject)jsondinostatsdata["maps"])["mapsArray"];
                Maps = new string[mapsArray.Count];

                // Each token is converted to string as it leaves the array; if a conversion
                // throws, Maps is left partly filled with trailing nulls and the spinner is not
                // built.
                foreach (string mapName in mapsArray)
                {
                    Maps[i] = mapName;
                    i++;
                }

                // Called only after every name has been copied, so this method never builds the
                // spinner from a half-filled array.
                Spinner_Maps();
            }
            catch (Exception e)
            {
                // The error is sent to App Center Crashes tagged "Maps": "Error", and the map
                // spinner is not built on this call.
                Dictionary<string, string> parameters = new Dictionary<string, string>();
                parameters.Add("Maps", "Error");
                Crashes.TrackError(e, parameters);
            }
        }
        /// <summary>
        /// Looks up the current toggleString under "maps" and copies that entry's "mapsnew" and
        /// "isamap" booleans into the fields of the same names. A missing entry leaves both flags
        /// as they were. Because mapsnew is assigned first, an entry whose isamap cannot be read
        /// still sets mapsnew, which sends the map handler down the web-page path in webView1.
        /// </summary>
        public void jsonmapCheck()
        {
            try
            {
                var selectedMap = ((JObject)jsondinostatsdata["maps"])[toggleString];

                if (selectedMap != null)
                {
                    mapsnew = (bool)selectedMap["mapsnew"];
                    isamap = (bool)selectedMap["isamap"];
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion
        #region Overview
        /// <summary>
        /// Builds the overview spinner from overviewNEW and preselects MapsPosition. The handler is
        /// attached before the adapter and selection are set, so the selection Android reports once
        /// the spinner is laid out already reaches spinner_Carry_ItemSelected and loads that
        /// overview.
        /// </summary>
        void Spinner_Carry() //ARK Maps-, Overview Spinner
        {
            try
            {
                Spinner spinner_Carry = FindViewById<Spinner>(Resource.Id.Carryspinner);
                spinner_Carry.ItemSelected += new EventHandler<AdapterView.ItemSelectedEventArgs>(spinner_Carry_ItemSelected);
                // overviewNEW must be filled before this call; CarryDatenEinlesen does that just
                // before calling here.
                var adapter_Carry = new ArrayAdapter(this, Android.Resource.Layout.SimpleSpinnerItem, overviewNEW);
                adapter_Carry.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
                spinner_Carry.Adapter = adapter_Carry;
                // MapsPosition is used as the starting index into overviewNEW.
                spinner_Carry.SetSelection(MapsPosition);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Loads the web page of the picked overview into webView3, a view separate from the two
        /// map views, and points localWebView3 at it.
        /// </summary>
        private void spinner_Carry_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e) //Spinner - Selektion für Maps, Overview
        {
            Spinner spinner = (Spinner)sender;
            toggleString = string.Format("{0}", spinner.GetItemAtPosition(e.Position));

            try //overviews in jsonmap
            {
                // Labels are looked up as keys of the "overviews" object. If the key is missing,
                // selectedMap is null, so the view is still reconfigured and its cache cleared,
                // but the read of WebsiteWebView throws and nothing new loads.
                var selectedMap = ((JObject)jsondinostatsdata["overviews"])[toggleString];
                localWebView3 = null;
                localWebView3 = new Android.Webkit.WebView(this);
                localWebView3 = FindViewById<Android.Webkit.WebView>(Resource.Id.webView3);
                localWebView3.ClearCache(true);
                localWebView3.Settings.SetSupportZoom(true);
                // An initial scale of 1 percent, together with overview mode and a wide viewport,
                // makes the page open as far zoomed out as WebView allows; unlike the map views,
                // no built-in zoom controls are turned on here.
                localWebView3.SetInitialScale(1);
                localWebView3.Settings.LoadWithOverviewMode = true;
                localWebView3.Settings.UseWideViewPort = true;
                localWebView3.Settings.JavaScriptEnabled = true;
                localWebView3.Settings.DomStorageEnabled = true;
                localWebView3.Settings.CacheMode = CacheModes.NoCache;
                localWebView3.SetWebViewClient(new MyWebViewClient());
                // As in the JSON map path, the link is taken whole from the entry.
                arkmaplink = (string)selectedMap["WebsiteWebView"];
                localWebView3.LoadUrl(arkmaplink);
                otherSide = true;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Copies "overviewsArray" from the "overviews" object into overviewNEW and then builds the
        /// overview spinner. A failure before the spinner call, including a missing node, is
        /// ignored without a report, and the spinner is then not built.
        /// </summary>
        public void CarryDatenEinlesen()
        {
            int i = 0;
            try
            {
                JArray overviewArray = (JArray)((JObject)jsondinostatsdata["overviews"])["overviewsArray"];
                overviewNEW = new string[overviewArray.Count];

                // Uses the same string conversion and indexing as the map list: for a list of
                // three names, i goes 0, 1, 2 and overviewNEW holds them in list order.
                foreach (string overviewName in overviewArray)
                {
                    overviewNEW[i] = overviewName;
                    i++;
                }

                Spinner_Carry();
            }

            catch (Exception)
            {
            }
        }

        #endregion
        #region DinoData

        /// <summary>
        /// Fills the searchable creature spinner from dinospinner and preselects DinoPosition;
        /// nothing happens when dinospinner is null.
        /// </summary>
        private void SpinnerDinoStat() //Spinner mit gefilterten Dino-Namen, nach Speichern erstellen wenn Inet da ist => Spinner_ItemSelected[dino]
        {
            if (dinospinner != null)
            {
                try
                {
                    List<SpinnerItem> spinnerItems = new();
                    // Each item's Id is its position in dinospinner, so Id can later index
                    // dinolisteid by the same position. For example, names A, B, C give the items
                    // (0, A), (1, B), (2, C).
                    int i = 0;
                    foreach (string dinoName in dinospinner)
                    {
                        spinnerItems.Add(new SpinnerItem { Id = i, Name = dinospinner[i] });
                        i++;
                    }
                    searchableSpinnerDinoStats = FindViewById<SpinnerSearch>(Resource.Id.DinostatsSpinner);
                    searchableSpinnerDinoStats.SetItems(spinnerItems, DinoPosition, null);
                    // Each call of this method adds another subscription to ItemSelected on the
                    // same view.
                    searchableSpinnerDinoStats.ItemSelected += new EventHandler<AdapterView.ItemSelectedEventArgs>(spinnerDinoStat_ItemSelected);

                    // Builds the label for the preselected item directly, without waiting for a
                    // selection event. With DinoPosition 1 in the example above it reads
                    // dinolisteid[1]. A DinoPosition past the end of either list throws and is
                    // reported below.
                    dinonameDinoStat = "Selected Dino is " + dinolisteid[searchableSpinnerDinoStats.Items[DinoPosition].Id];
                    // Reached only when everything above succeeded, so after a failure the spinner
                    // keeps its previous enabled state.
                    searchableSpinnerDinoStats.Enabled = true; //Ja; wichtig bei Versten starten
                }
                catch (Exception ex)
                {
                    // Failures are reported to App Center Crashes tagged "SpinnerDinoStats":
                    // "Spinner Error".
                    Dictionary<string, string> parameters = new Dictionary<string, string>();
                    parameters.Add("SpinnerDinoStats", "Spinner Error");
                    Crashes.TrackError(ex, parameters);
                }
            }
        }

        /// <summary>
        /// Handles a pick in the creature spinner: it refreshes dinonameDinoStat from the chosen
        /// item's Id, sets ValueNotChange, calls Stats and then Trainee_Berechnungen, and finally
        /// hides the keyboard.
        /// </summary>
        private void spinnerDinoStat_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e) //Dino Spinner, soll Dinoname: dinonameDinoStat ändern
        {
            try
            {
                // GetSelectedItem().Id is the item's position in dinospinner, so it indexes
                // dinolisteid the same way as in SpinnerDinoStat.
                dinonameDinoStat = "Selected Dino is " + dinolisteid[searchableSpinnerDinoStats.GetSelectedItem().Id];
                // ValueNotChange is set to true before Stats and Trainee_Berechnungen are called,
                // in that order. If any of these steps throws, the later ones are skipped and the
                // error is reported as "Item Select Error".
                ValueNotChange = true;
                Stats();
                Trainee_Berechnungen();

            }
            catch (Exception ex)
            {
                Dictionary<string, string> parameters = new Dictionary<string, string>();
                parameters.Add("SpinnerDinoStats", "Item Select Error");
                Crashes.TrackError(ex, parameters);
            }
            // Runs in its own try so the keyboard is still hidden when the stat update above
            // failed.
            try
            {
                // Focus moves to the layout before the keyboard is hidden using that layout's
                // window token; failures, such as a missing layout, are ignored.
                var myView = FindViewById<RelativeLayout>(Resource.Id.RelativeLayoutDinoSTAT);
                myView.RequestFocus();
                InputMethodManager imm = (InputMethodManager)GetSystemService(Android.Content.Context.InputMethodService);
                imm.HideSoftInputFromWindow(myView.WindowToken, 0);
            }
            catch (Exception)
            {
            }
        }
        #endregion
    }
}

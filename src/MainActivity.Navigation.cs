/*
 * Swaps the activity's screens from a navigation drawer and wires up the taming-skill and
 * singleplayer spinners. Each drawer entry that changes pages checks nav_id, stops timer1 and
 * timer2, calls saveset when leaving the home page, loads a new layout, then calls Menu_laden
 * again so the new toolbar and drawer get a selection handler. Pages then load local data or a
 * WebView before nav_id and otherSide are updated. The spinner setup copies JSON arrays from
 * jsondinostatsdata into label arrays and value arrays indexed by spinner position. Their
 * selection handlers set multipliers and, once firststartskills is false, rerun Berechnungen and
 * call food_verstecken.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Webkit;
using AndroidX.AppCompat.App;

using System.Timers;
using AndroidX.AppCompat.Widget;
using AndroidX.DrawerLayout.Widget;
using System.Globalization;
using Android.Runtime;
using System.Collections.Generic;
using System;
using Android.Media;
using Android.Widget;
using AndroidX.Core.View;
using Google.Android.Material.Navigation;
using Xamarin.Essentials;
using Android.Graphics;
using Android.Content.PM;
using Plugin.InAppBilling;
using Android.Gms.Ads;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SearchableSpinner.Droid.Controls;
using IComparer = System.Collections.IComparer;

namespace aguide
{
    public partial class MainActivity : AppCompatActivity, ConsentLibrary.ConsentFormListener
    {
        /// <summary>
        /// Sets every food-result view to Gone, so it takes no space in the layout. The two spinner
        /// handlers call it after Berechnungen runs again. It looks up the views on each call
        /// because SetContentView replaces them. If the current layout lacks any of these ids,
        /// FindViewById returns null and the first assignment to that view throws. No try block is
        /// here, so the caller's catch must handle it.
        /// </summary>
        public void food_verstecken()
        {
            TextView foodlocalwebview = FindViewById<TextView>(Resource.Id.foodlocalwebview);
            TextView max_food = FindViewById<TextView>(Resource.Id.max_food);
            TextView food_eaten = FindViewById<TextView>(Resource.Id.food_eaten);
            TextView food_remaining = FindViewById<TextView>(Resource.Id.food_remaining);
            TextView affinity = FindViewById<TextView>(Resource.Id.affinity);
            TextView hours_remaining = FindViewById<TextView>(Resource.Id.hours_remaining);
            TextView days_remaining = FindViewById<TextView>(Resource.Id.days_remaining);
            TextView food_consumed = FindViewById<TextView>(Resource.Id.food_consumed);
            TextView food_consumption = FindViewById<TextView>(Resource.Id.food_consumption);
            TextView foodinfotext = FindViewById<TextView>(Resource.Id.foodinfotext);

            ImageView maxfoodtrenner = FindViewById<ImageView>(Resource.Id.maxfoodtrenner);
            ImageView foodeatentrenner = FindViewById<ImageView>(Resource.Id.foodeatentrenner);
            ImageView foodremainingtrenner = FindViewById<ImageView>(Resource.Id.foodremainingtrenner);
            ImageView foodaffinitytrenner = FindViewById<ImageView>(Resource.Id.foodaffinitytrenner);
            ImageView hoursremainingtrenner = FindViewById<ImageView>(Resource.Id.hoursremainingtrenner);
            ImageView daysremainingtrenner = FindViewById<ImageView>(Resource.Id.daysremainingtrenner);
            ImageView foodconsumedtrenner = FindViewById<ImageView>(Resource.Id.foodconsumedtrenner);
            ImageView foodconsumptiontrenner = FindViewById<ImageView>(Resource.Id.foodconsumptiontrenner);

            TextView FoodTitel = FindViewById<TextView>(Resource.Id.FoodTitel);

            // Hides 19 views, the ten TextViews, the eight ImageViews and the title. food_anzeigen
            // sets the same set back to Visible, so any view added to one list must also go in the
            // other.
            foodlocalwebview.Visibility = ViewStates.Gone;
            max_food.Visibility = ViewStates.Gone;
            maxfoodtrenner.Visibility = ViewStates.Gone;
            food_eaten.Visibility = ViewStates.Gone;
            foodeatentrenner.Visibility = ViewStates.Gone;
            food_remaining.Visibility = ViewStates.Gone;
            foodremainingtrenner.Visibility = ViewStates.Gone;
            affinity.Visibility = ViewStates.Gone;
            foodaffinitytrenner.Visibility = ViewStates.Gone;
            hours_remaining.Visibility = ViewStates.Gone;
            hoursremainingtrenner.Visibility = ViewStates.Gone;
            days_remaining.Visibility = ViewStates.Gone;
            daysremainingtrenner.Visibility = ViewStates.Gone;
            food_consumed.Visibility = ViewStates.Gone;
            foodconsumedtrenner.Visibility = ViewStates.Gone;
            food_consumption.Visibility = ViewStates.Gone;
            foodconsumptiontrenner.Visibility = ViewStates.Gone;
            FoodTitel.Visibility = ViewStates.Gone;
            foodinfotext.Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// Mirror of food_verstecken: it finds the same food views by id and makes them Visible
        /// again. The same null rule applies if the current layout lacks an id.
        /// </summary>
        public void food_anzeigen()
        {
            TextView foodlocalwebview = FindViewById<TextView>(Resource.Id.foodlocalwebview);
            TextView max_food = FindViewById<TextView>(Resource.Id.max_food);
            TextView food_eaten = FindViewById<TextView>(Resource.Id.food_eaten);
            TextView food_remaining = FindViewById<TextView>(Resource.Id.food_remaining);
            TextView affinity = FindViewById<TextView>(Resource.Id.affinity);
            TextView hours_remaining = FindViewById<TextView>(Resource.Id.hours_remaining);
            TextView days_remaining = FindViewById<TextView>(Resource.Id.days_remaining);
            TextView food_consumed = FindViewById<TextView>(Resource.Id.food_consumed);
            TextView food_consumption = FindViewById<TextView>(Resource.Id.food_consumption);
            TextView foodinfotext = FindViewById<TextView>(Resource.Id.foodinfotext);

            ImageView maxfoodtrenner = FindViewById<ImageView>(Resource.Id.maxfoodtrenner);
            ImageView foodeatentrenner = FindViewById<ImageView>(Resource.Id.foodeatentrenner);
            ImageView foodremainingtrenner = FindViewById<ImageView>(Resource.Id.foodremainingtrenner);
            ImageView foodaffinitytrenner = FindViewById<ImageView>(Resource.Id.foodaffinitytrenner);
            ImageView hoursremainingtrenner = FindViewById<ImageView>(Resource.Id.hoursremainingtrenner);
            ImageView daysremainingtrenner = FindViewById<ImageView>(Resource.Id.daysremainingtrenner);
            ImageView foodconsumedtrenner = FindViewById<ImageView>(Resource.Id.foodconsumedtrenner);
            ImageView foodconsumptiontrenner = FindViewById<ImageView>(Resource.Id.foodconsumptiontrenner);

            TextView FoodTitel = FindViewById<TextView>(Resource.Id.FoodTitel);

            // Same 19 views in the same order as food_verstecken, here set to Visible.
            foodlocalwebview.Visibility = ViewStates.Visible;
            max_food.Visibility = ViewStates.Visible;
            maxfoodtrenner.Visibility = ViewStates.Visible;
            food_eaten.Visibility = ViewStates.Visible;
            foodeatentrenner.Visibility = ViewStates.Visible;
            food_remaining.Visibility = ViewStates.Visible;
            foodremainingtrenner.Visibility = ViewStates.Visible;
            affinity.Visibility = ViewStates.Visible;
            foodaffinitytrenner.Visibility = ViewStates.Visible;
            hours_remaining.Visibility = ViewStates.Visible;
            hoursremainingtrenner.Visibility = ViewStates.Visible;
            days_remaining.Visibility = ViewStates.Visible;
            daysremainingtrenner.Visibility = ViewStates.Visible;
            food_consumed.Visibility = ViewStates.Visible;
            foodconsumedtrenner.Visibility = ViewStates.Visible;
            food_consumption.Visibility = ViewStates.Visible;
            foodconsumptiontrenner.Visibility = ViewStates.Visible;
            FoodTitel.Visibility = ViewStates.Visible;
            foodinfotext.Visibility = ViewStates.Visible;
        }

        /// <summary>
        /// Binds the toolbar and drawer of whatever layout is current. It must run after every
        /// SetContentView, because that call replaces the views and the previous toolbar, drawer
        /// and NavigationView are no longer on screen. Each call adds
        /// NavigationView_NavigationItemSelected once more. Calling it once per freshly set layout
        /// keeps one subscription on each NavigationView. Any failure is swallowed, which can leave
        /// the drawerLayout and navigationView fields pointing at older views.
        /// </summary>
        public void Menu_laden()
        {
            try
            {
                AndroidX.AppCompat.Widget.Toolbar toolbar = FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.toolbar);
                // Makes the layout's toolbar the support action bar, which SupportActionBar needs
                // on the next lines. Without this, SupportActionBar would be null there and the
                // catch would skip the drawer wiring.
                SetSupportActionBar(toolbar);
                SupportActionBar.SetDisplayHomeAsUpEnabled(true);
                SupportActionBar.SetDisplayShowTitleEnabled(false);
                SupportActionBar.SetHomeButtonEnabled(true);
                // The up indicator is replaced with the drawer icon and the title is hidden, so
                // the home button shows as a menu button.
                SupportActionBar.SetHomeAsUpIndicator(Resource.Drawable.ic_drawer);

                // Stored in the drawerLayout field, and the NavigationView is searched inside it
                // rather than on the whole activity.
                drawerLayout = (DrawerLayout)FindViewById(Resource.Id.drawerlayout);

                navigationView = (NavigationView)drawerLayout.FindViewById(Resource.Id.navView);
                // The handler is attached to this layout's NavigationView, which is why every page
                // switch below calls Menu_laden after SetContentView.
                navigationView.NavigationItemSelected += NavigationView_NavigationItemSelected;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Central page router for the drawer. nav_id holds the page on screen: 1 home, 2, 3, 4, 5,
        /// 6, 7, 8, 10 and 11 for the other pages, with no page 9 set here. Page cases do nothing
        /// when their page is already showing. The store, premium, imprint and consent entries run
        /// each time and leave nav_id and the layout unchanged. Every exception in the handler is
        /// swallowed, so a failing step can leave a page half built.
        /// </summary>
        private void NavigationView_NavigationItemSelected(object sender, NavigationView.NavigationItemSelectedEventArgs e)
        {
            try
            {
                IMenuItem menuItem = e.MenuItem;
                // Toggles the checked state of the tapped entry rather than setting it. Tapping
                // the same entry twice unchecks it again.
                menuItem.SetChecked(!menuItem.IsChecked);

                switch (menuItem.ItemId)
                {
                    case Resource.Id.nav_home:
                        // The home case does not stop the timers and does not call saveset. It
                        // rebuilds the main layout through Site_Switch and the two ChangeLooker
                        // calls after Menu_laden.
                        if (nav_id != 1)
                        {
                            Ads_neuladen2();

                            // After this call every earlier view reference is gone. That is why
                            // Menu_laden and the look-up methods must come after it and not
                            // before.
                            SetContentView(Resource.Layout.main);

                            Menu_laden();
                            Site_Switch();
                            ChangeLooker();
                            ChangeLookerEditText();

                            // otherSide false together with nav_id 1 marks the home page as fully
                            // shown. The other cases test both before calling saveset.
                            otherSide = false;
                            nav_id = 1;

                            // Runs last, once the main layout and its menu are in place.
                            Native_Ads_laden();
                        }
                        break;
                    case Resource.Id.nav_dinostats:
                        // Every other page case follows the same order: stop timers, saveset only
                        // when leaving the home page, Ads_neuladen2, SetContentView, Menu_laden,
                        // page setup, otherSide = true, nav_id, then Menu_Sprache and
                        // Ads_neuladen. nav_id is set only after the setup, so a page whose setup
                        // throws can be chosen again.
                        if (nav_id != 2)
                        {
                            // Each timer is stopped only when its flag says it is running, and the
                            // flag is cleared. A later check then sees it as stopped.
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
                            // saveset runs only when leaving the home page (nav_id 1 with
                            // otherSide false). It runs before SetContentView, while the home
                            // layout is still the content.
                            if (nav_id == 1 && otherSide == false)
                            {
                                saveset();
                            }

                            Ads_neuladen2();
                            SetContentView(Resource.Layout.caryweb);
                            otherSide = true;
                            // In this case otherSide is set before Menu_laden and the data load,
                            // unlike most others. Only the order differs; the final state is the
                            // same.
                            Menu_laden();
                            CarryDatenEinlesen();
                            nav_id = 2;

                            Menu_Sprache();
                            Ads_neuladen();
                        }
                        break;
                    case Resource.Id.nav_dinotrainee:
                        // Page 3 has two forms chosen by NewDinostats. When it is true, a WebView
                        // loads a link from the JSON data. When it is false, a native layout is
                        // built with spinners.
                        if (nav_id != 3)
                        {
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
                            if (nav_id == 1 && otherSide == false)
                            {
                                saveset();
                            }

                            Ads_neuladen2();

                            if(NewDinostats == true)
                            {
                                // Read before SetContentView, so a missing "Dinostats" object
                                // throws before the layout changes. A null entry makes the later
                                // read of "First" throw instead.
                                var dinostatsEntry = (JObject)jsondinostatsdata["Dinostats"];

                                SetContentView(Resource.Layout.NewDinostats);

                                // The field ends up holding the WebView found in the new layout.
                                // The WebView built just before it is replaced at once.
                                localnewdinostats = null;
                                localnewdinostats = new WebView(this);
                                localnewdinostats = FindViewById<WebView>(Resource.Id.newdinostats);
                                localnewdinostats.ClearCache(true);
                                // DOM storage and JavaScript are on, and the cache is cleared and
                                // disabled, so each visit fetches the page fresh. Overview mode
                                // with a wide viewport fits a wide page to the screen width.
                                localnewdinostats.Settings.DomStorageEnabled = true;
                                localnewdinostats.Settings.CacheMode = CacheModes.NoCache;
                                localnewdinostats.Settings.LoadWithOverviewMode = true;
                                localnewdinostats.Settings.UseWideViewPort = true;
                                localnewdinostats.Settings.JavaScriptEnabled = true;
                                localnewdinostats.SetWebViewClient(new MyWebViewClient());
                                localnewdinostats.SetBackgroundColor(Color.ParseColor("#061D21"));
                                // The URL comes from the "First" field of the "Dinostats" object
                                // in jsondinostatsdata. It is kept in the dinostatslink field.
                                dinostatslink = (string)dinostatsEntry["First"];
                                localnewdinostats.LoadUrl(dinostatslink);

                            }
                            else
                            {
                                // Native form of the page. The searchable spinner is disabled
                                // before it is filled, and the ChangerLooker calls run last, once
                                // the spinner and array are set up.
                                SetContentView(Resource.Layout.NoAms_Dinostats);

                                searchableSpinnerDinoStats = FindViewById<SpinnerSearch>(Resource.Id.DinostatsSpinner);
                                searchableSpinnerDinoStats.Enabled = false;

                                SpinnerDinoStat();

                                dinoxpArrayFuellen();

                                ChangerLookerDinoStat();
                                ChangerLookerDinoTrainee();
                            }
                            

                            // Shared tail for both forms: Menu_laden runs after whichever layout
                            // was set.
                            Menu_laden();
                            otherSide = true;
                            nav_id = 3;

                            Menu_Sprache();
                            Ads_neuladen();
                        }
                        break;
                    case Resource.Id.nav_engramm:
                        // Page 4 is a native layout filled by RecipesDatenEinlesen after
                        // Menu_laden.
                        if (nav_id != 4)
                        {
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
                            if (nav_id == 1 && otherSide == false)
                            {
                                saveset();
                            }

                            Ads_neuladen2();

                            SetContentView(Resource.Layout.Recipes);
                            Menu_laden();

                            otherSide = true;
                            // otherSide is set before the data load here too. If
                            // RecipesDatenEinlesen throws, otherSide is already true but nav_id is
                            // not yet 4.
                            RecipesDatenEinlesen();

                            nav_id = 4;
                            

                            Menu_Sprache();
                            Ads_neuladen();
                        }
                        break;
                    case Resource.Id.nav_engramm_new:
                        // Page 5 shows a fixed remote page in the shared localWebView4 field.
                        // Pages 7, 10 and 11 reuse the same field, each time with the WebView of
                        // their own new layout.
                        if (nav_id != 5)
                        {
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
                            if (nav_id == 1 && otherSide == false)
                            {
                                saveset();
                            }

                            Ads_neuladen2();
                            SetContentView(Resource.Layout.Recipes_New);
                            Menu_laden();

                            // The new WebView built here is replaced at once by the one from the
                            // Recipes_New layout, which is what gets configured and loaded.
                            localWebView4 = null;
                            localWebView4 = new WebView(this);
                            localWebView4 = FindViewById<WebView>(Resource.Id.EngramsNew_view);
                            localWebView4.ClearCache(true);
                            localWebView4.Settings.JavaScriptEnabled = true;
                            localWebView4.Settings.DomStorageEnabled = true;
                            localWebView4.Settings.CacheMode = CacheModes.NoCache;
                            localWebView4.SetWebViewClient(new MyWebViewClient());
                            // JavaScript and DOM storage are on, and caching is off, so the page
                            // is fetched fresh on each visit to this entry.
                            localWebView4.LoadUrl("https://toolsite.example/apps/engrams/index.html");

                            otherSide = true;
                            nav_id = 5;

                            Menu_Sprache();
                            Ads_neuladen();
                        }
                        break;
                    case Resource.Id.nav_maps:
                        // Page 6 is a native layout filled by MapsDatenEinlesen, with a credits
                        // line added afterwards.
                        if (nav_id != 6)
                        {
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
                            if (nav_id == 1 && otherSide == false)
                            {
                                saveset();
                            }

                            Ads_neuladen2();

                            SetContentView(Resource.Layout.Maps);
                            Menu_laden();

                            MapsDatenEinlesen();

                            // Kept in its own try, so a layout without the credits view still
                            // finishes the switch to page 6.
                            try
                            {
                                TextView Maps_Credits = FindViewById<TextView>(Resource.Id.Maps_Credits);
                                Maps_Credits.Text = "Credits: MapArtist (Steam) - https://mapartist.example | Spawnmap feature are copyright by Curse, Inc. (Official Ark Wiki) and is available under CC BY-NC-SA 3.0 https://bit.ly/CC-BY-NC-SA-30";
                                // Setting Selected lets a TextView with marquee ellipsizing scroll
                                // its text. Without it, a marquee line stays still.
                                Maps_Credits.Selected = true;

                            }
                            catch (Exception)
                            {
                            }

                            otherSide = true;
                            nav_id = 6;

                            Menu_Sprache();
                            Ads_neuladen();
                        }
                        break;
                    case Resource.Id.nav_commands:
                        // Page 7 follows page 5 in full: a remote page in localWebView4 with
                        // JavaScript and DOM storage on and no caching.
                        if (nav_id != 7)
                        {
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
                            if (nav_id == 1 && otherSide == false)
                            {
                                saveset();
                            }

                            Ads_neuladen2();
                            SetContentView(Resource.Layout.commands);
                            Menu_laden();

                            localWebView4 = null;
                            localWebView4 = new WebView(this);
                            localWebView4 = FindViewById<WebView>(Resource.Id.commands_view);
                            localWebView4.ClearCache(true);
                            localWebView4.Settings.JavaScriptEnabled = true;
                            localWebView4.Settings.DomStorageEnabled = true;
                            localWebView4.Settings.CacheMode = CacheModes.NoCache;
                            localWebView4.SetWebViewClient(new MyWebViewClient());
                            localWebView4.LoadUrl("https://toolsite.example/apps/commands/index.html");

                            otherSide = true;
                            nav_id = 7;

                            Menu_Sprache();
                            Ads_neuladen();
                        }
                        break;
                    case Resource.Id.nav_upcomming:
                        // Page 8 uses the separate localWebView2 field and keeps its URL in
                        // patchnoteslink, where other code can read it.
                        if (nav_id != 8)
                        {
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
                            if (nav_id == 1 && otherSide == false)
                            {
                                saveset();
                            }

                            Ads_neuladen2();
                            SetContentView(Resource.Layout.upcomming);
                            Menu_laden();

                            localWebView2 = null;
                            localWebView2 = new WebView(this);
                            localWebView2 = FindViewById<WebView>(Resource.Id.upcommingcontent);
                            localWebView2.ClearCache(true);
                            localWebView2.Settings.JavaScriptEnabled = true;
                            localWebView2.Settings.DomStorageEnabled = true;
                            localWebView2.Settings.CacheMode = CacheModes.NoCache;
                            localWebView2.SetWebViewClient(new MyWebViewClient());
                            // A fixed address, unlike page 3, whose link comes from the JSON data.
                            patchnoteslink = "https://toolsite.example/showcase.html";
                            localWebView2.LoadUrl(patchnoteslink);

                            otherSide = true;
                            nav_id = 8;

                            Menu_Sprache();
                            Ads_neuladen();
                        }
                        break;
                    case Resource.Id.nav_brokedcalculator:
                        // Page 10 adds zoom to the usual WebView setup and shows a credits line at
                        // the end.
                        if (nav_id != 10)
                        {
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
                            if (nav_id == 1 && otherSide == false)
                            {
                                saveset();
                            }

                            Ads_neuladen2();
                            SetContentView(Resource.Layout.brokedcalculator);
                            Menu_laden();

                            localWebView4 = null;
                            localWebView4 = new WebView(this);
                            localWebView4 = FindViewById<WebView>(Resource.Id.brokedcalculator_view);
                            localWebView4.ClearCache(true);
                            localWebView4.Settings.JavaScriptEnabled = true;
                            localWebView4.Settings.DomStorageEnabled = true;
                            localWebView4.Settings.CacheMode = CacheModes.NoCache;
                            // Starts zoomed far out, with pinch and built-in zoom controls
                            // enabled, and fits a wide page to the screen width.
                            localWebView4.Settings.DefaultZoom = WebSettings.ZoomDensity.Far;
                            localWebView4.Settings.SetSupportZoom(true);
                            localWebView4.Settings.BuiltInZoomControls = true;
                            localWebView4.Settings.LoadWithOverviewMode = true;
                            localWebView4.Settings.UseWideViewPort = true;
                            localWebView4.SetWebViewClient(new MyWebViewClient());
                            localWebView4.LoadUrl("https://toolsite.example/apps/breeding/start.html");

                            otherSide = true;
                            nav_id = 10;

                            Menu_Sprache();
                            Ads_neuladen();

                            // Placed after nav_id, Menu_Sprache and Ads_neuladen. A missing
                            // credits view therefore still leaves page 10 fully registered.
                            try
                            {
                                TextView BreedingCredits = FindViewById<TextView>(Resource.Id.BreedingCredits);
                                BreedingCredits.Text = "Breeding Calculator - updated by A-Calc - Copyright(c) 2016 Breedmaker - MIT License - https://code.example/breedmaker/ARK-Breeding-Calculator/blob/master/LICENSE.txt";
                                BreedingCredits.Selected = true;
                            }
                            catch (Exception)
                            {
                            }
                        }
                        break;
                    case Resource.Id.nav_tools:
                        // Page 11 turns off cookies before loading its remote page in
                        // localWebView4.
                        if (nav_id != 11)
                        {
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
                            if (nav_id == 1 && otherSide == false)
                            {
                                saveset();
                            }

                            Ads_neuladen2();
                            SetContentView(Resource.Layout.Tools);
                            Menu_laden();

                            // CookieManager is one instance for the whole app. This setting stays
                            // in force for every WebView created later, including other pages,
                            // until something turns cookies back on.
                            Android.Webkit.CookieManager.Instance.SetAcceptCookie(false);

                            localWebView4 = null;
                            localWebView4 = new WebView(this);
                            localWebView4 = FindViewById<WebView>(Resource.Id.tools_view);
                            localWebView4.ClearCache(true);
                            localWebView4.Settings.JavaScriptEnabled = true;
                            localWebView4.Settings.DomStorageEnabled = true;
                            localWebView4.Settings.CacheMode = CacheModes.NoCache;
                            localWebView4.SetWebViewClient(new MyWebViewClient());
                            localWebView4.LoadUrl("https://toolsite.example/apps/moretools/tools.html");

                            otherSide = true;
                            nav_id = 11;

                            Menu_Sprache();
                            Ads_neuladen();
                        }
                        break;
                    // Opens a store page for another app and stays on the current page. This case
                    // has no nav_id check or SetContentView, so it runs on every tap.
                    case Resource.Id.nav_pro:
                        {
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


                            try
                            {
                                // isAma picks the Amazon store; otherwise the Play store is used.
                                // In both branches an app-scheme link is tried first, with a web
                                // link as the fallback.
                                if (isAma == true)
                                {
                                    try
                                    {
                                        // If no installed app handles the amzn scheme,
                                        // StartActivity throws ActivityNotFoundException. The
                                        // inner catch then opens the same listing as a web page.
                                        StartActivity(new Intent(Intent.ActionView, global::Android.Net.Uri.Parse("amzn://apps/android?p=com.wellera.acalcguide")));
                                    }
                                    catch (ActivityNotFoundException ex)
                                    {
                                        StartActivity(new Intent(Intent.ActionView, global::Android.Net.Uri.Parse("https://amazon.com/gp/mas/dl/android?p=com.wellera.acalcguide")));
                                    }
                                }
                                else
                                {
                                    // The market scheme opens the Play store app. If no app
                                    // handles it, the outer catch falls back to the store web
                                    // page.
                                    StartActivity(new Intent(Intent.ActionView, global::Android.Net.Uri.Parse("market://details?id=" + "com.wellera.acalcguide" + "")));
                                }
                            }
                            catch (ActivityNotFoundException ex)
                            {
                                // Reached mainly from the failed market link. The branch on isAma
                                // opens the matching web store page.
                                if (isAma == true)
                                {
                                    StartActivity(new Intent(Intent.ActionView, global::Android.Net.Uri.Parse("https://amazon.com/gp/mas/dl/android?p=com.wellera.acalcguide")));
                                }
                                else
                                {
                                    StartActivity(new Intent(Intent.ActionView, global::Android.Net.Uri.Parse("https://play.google.com/store/apps/details?id=" + "com.wellera.acalcguide" + "")));
                                }
                            }
                        }
                        break;
                    case Resource.Id.nav_premium:
                        {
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

                            try
                            {
                                if (isAma == true)
                                {
                                    try
                                    {
                                        StartActivity(new Intent(Intent.ActionView, global::Android.Net.Uri.Parse("amzn://apps/android?p=com.wellera.acalcpro")));
                                    }
                                    catch (ActivityNotFoundException ex)
                                    {
                                        StartActivity(new Intent(Intent.ActionView, global::Android.Net.Uri.Parse("https://amazon.com/gp/mas/dl/android?p=com.wellera.acalcpro")));
                                    }
                                }
                                else
                                {
                                    // Only ActivityNotFoundException is caught right here. Any
                                    // other exception from PurchaseItem reaches the handler's
                                    // outer catch and is swallowed there.
                                    PurchaseItem();
                                }
                            }
                            catch (ActivityNotFoundException ex)
                            {
                            }
                        }
                        break;
                    case Resource.Id.nav_impressum:
                        {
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

                            try
                            {
                                StartActivity(new Intent(Intent.ActionView, global::Android.Net.Uri.Parse("https://toolsite.example/impressum.html")));
                            }
                            catch (ActivityNotFoundException ex)
                            {
                            }
                        }
                        break;
                    // Stops both timers like the other cases, then calls InitConsent. nav_id and
                    // the layout are left as they are.
                    case Resource.Id.nav_for_inf:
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

                        InitConsent();
                        break;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Fills the taming-skill spinner from the TamingSkill labels and sets up the mobile and
        /// switch checkboxes from the Mobile and SwitchConsole strings. Values other than "yes" and
        /// "no" leave those controls as the layout set them. Any failure sets TamingSkillMulti to 1
        /// as a neutral multiplier.
        /// </summary>
        private void Spinner_TamingSkill()
        {
            try
            {
                Spinner TamingSkillspinner = FindViewById<Spinner>(Resource.Id.TamingSkillspinner);
                CheckBox MobileChecker = FindViewById<CheckBox>(Resource.Id.cbMobilecheck);
                CheckBox cbswitch = FindViewById<CheckBox>(Resource.Id.checkBoxSwitch);

                EditText MobileMulti = FindViewById<EditText>(Resource.Id.tamingenter);
                TextView MobileMultiText = FindViewById<TextView>(Resource.Id.MobileMultiText);
                Spinner skillSpinner = FindViewById<Spinner>(Resource.Id.TamingSkillspinner);

                // The handler is attached before the adapter is set. The selection Android reports
                // after the adapter is set reaches TamingSkillSpinnerItemSelected, where
                // firststartskills decides whether it recalculates.
                TamingSkillspinner.ItemSelected += TamingSkillSpinnerItemSelected;
                // Item i of TamingSkill lines up with item i of TamingSkillVaules. The handler
                // reads the value at the chosen position.
                var adapter = new ArrayAdapter(this, Android.Resource.Layout.SimpleSpinnerItem, TamingSkill);
                adapter.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
                TamingSkillspinner.Adapter = adapter;
                TamingSkillspinner.SetSelection(0);
                // Matches SetSelection(0) right away, so TamingSkillMulti is valid before any
                // selection event arrives.
                TamingSkillMulti = (int)TamingSkillVaules[0];

                // "no" unchecks mobile and hides both the multiplier label and the spinner. "yes"
                // checks it, shows both and writes MobileTamingMulti into the taming field.
                if (Mobile == "no")
                {
                    MobileChecker.Checked = false;
                    MobileMultiText.Visibility = ViewStates.Gone;
                    // skillSpinner is the TamingSkillspinner itself, found by the same id. The
                    // taming-skill choice is only visible when Mobile is "yes".
                    skillSpinner.Visibility = ViewStates.Gone;
                }
                else if (Mobile == "yes")
                {
                    MobileChecker.Checked = true;

                    // Invariant culture writes a dot as the decimal separator. For example, 1.5
                    // becomes "1.5" and not "1,5" under a comma locale, so parsing it back in
                    // invariant culture gives the same number.
                    MobileMulti.Text = MobileTamingMulti.ToString(System.Globalization.CultureInfo.InvariantCulture);

                    MobileMultiText.Visibility = ViewStates.Visible;
                    skillSpinner.Visibility = ViewStates.Visible;
                }

                // Only sets the checkbox. Any effect of SwitchConsole on the numbers happens
                // elsewhere.
                if(SwitchConsole == "no")
                {
                    cbswitch.Checked = false;
                }
                else if (SwitchConsole == "yes")
                {
                    cbswitch.Checked = true;
                }
            }
            catch (Exception)
            {
                // A missing view, empty TamingSkillVaules or any other failure leaves the
                // multiplier at 1, so calculations still run.
                TamingSkillMulti = 1;
            }
        }

        /// <summary>
        /// Stores the chosen position and its multiplier, then reruns Berechnungen unless this is
        /// the first selection event. Two separate try blocks let the recalculation run even when
        /// the value lookup fails; TamingSkillMulti then keeps its old value.
        /// </summary>
        private void TamingSkillSpinnerItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            try
            {
                Spinner spinner = (Spinner)sender;
                TamingSkillPosition = e.Position;
                // A position past the end of TamingSkillVaules throws here and is swallowed,
                // leaving TamingSkillPosition updated while TamingSkillMulti keeps its old value.
                TamingSkillMulti = (int)TamingSkillVaules[TamingSkillPosition];
            }
            catch (Exception)
            {
            }
            try
            {
                // firststartskills is shared with Spinner_Singleplayer_ItemSelected. The first
                // selection event from either spinner, while the flag is true, skips the
                // calculation and clears the flag. Every later selection from either spinner
                // recalculates.
                if (firststartskills == false)
                {
                    customcalc = true;
                    Berechnungen();
                    food_verstecken();
                }
                // Cleared in both paths, so only one event is skipped however many spinners report
                // one.
                firststartskills = false;
            }
            catch (Exception)
            {
                // Failures from Berechnungen or food_verstecken also land here and reset the
                // multiplier to 1.
                TamingSkillMulti = 1;
            }
        }

        /// <summary>
        /// Copies the "tamingskill" labels into TamingSkill and keeps "tamingskillvalues" as a
        /// JArray, then builds the spinner. The spinner is built only after both arrays are set,
        /// because its setup reads TamingSkillVaules[0].
        /// </summary>
        public void TamingSkillDatenEinlesen()
        {
            int i = 0;
            try
            {
                // The label array is sized to the JSON array, and i walks it in the same order, so
                // label i matches value i of tamingskillvalues.
                var tamingSkill = (JArray)jsondinostatsdata["tamingskill"];
                TamingSkill = new string[tamingSkill.Count];
                // Each item is converted to string by its JToken conversion. A missing key makes
                // tamingSkill null, and Count throws before any array is replaced.
                foreach (string value in tamingSkill)
                {
                    TamingSkill[i] = value;
                    i++;
                }
                TamingSkillVaules = (JArray)jsondinostatsdata["tamingskillvalues"];
                // Skipped if any step above throws, so the spinner then keeps its layout defaults.
                Spinner_TamingSkill();
            }
            catch (Exception err)
            {
                // The failure is sent to App Center Crashes with a property naming the
                // taming-skill load, which tells it apart from the singleplayer load below.
                Dictionary<string, string> properties = new Dictionary<string, string>
                {
                {"TamingSkill","Error"},
                };

                Microsoft.AppCenter.Crashes.Crashes.TrackError(err, properties);
            }
        }

        /// <summary>
        /// Fills the singleplayer preset spinner from singleplayermultiVaules and restores the
        /// saved position singleplayerspinnerposi. Single decides whether it is shown. When Single
        /// is "yes", the mobile checkbox is cleared and the mobile controls are hidden. If this
        /// runs after Spinner_TamingSkill, the singleplayer state replaces the mobile state set
        /// there.
        /// </summary>
        private void Spinner_Singleplayer()
        {
            try
            {
                Spinner Singleplayerspinner = FindViewById<Spinner>(Resource.Id.spinnerexmaps);
                CheckBox MobileChecker = FindViewById<CheckBox>(Resource.Id.cbMobilecheck);

                TextView MobileMultiText = FindViewById<TextView>(Resource.Id.MobileMultiText);
                Spinner skillSpinner = FindViewById<Spinner>(Resource.Id.TamingSkillspinner);

                // Attached before the adapter and SetSelection, so the initial selection reaches
                // the handler and is filtered by firststartskills like the taming spinner.
                Singleplayerspinner.ItemSelected += Spinner_Singleplayer_ItemSelected;
                var adapter = new ArrayAdapter(this, Android.Resource.Layout.SimpleSpinnerItem, singleplayermultiVaules);
                adapter.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
                Singleplayerspinner.Adapter = adapter;
                // The position must be inside the label array. Values past the end make
                // SetSelection fail and the catch sets singleplayerdmgmulti to 1.
                Singleplayerspinner.SetSelection(singleplayerspinnerposi);

                // With singleplayer off, the spinner is hidden and the damage multiplier is reset
                // to 1. The taming and food fields keep whatever they hold.
                if (Single == "no")
                {
                    Singleplayerspinner.Visibility = ViewStates.Gone;
                    singleplayerdmgmulti = 1;
                }
                else if (Single == "yes")
                {
                    // Singleplayer and mobile are treated as exclusive here: the mobile checkbox
                    // is cleared and its label and skill spinner are hidden.
                    Singleplayerspinner.Visibility = ViewStates.Visible;
                    MobileChecker.Checked = false;
                    MobileMultiText.Visibility = ViewStates.Gone;
                    skillSpinner.Visibility = ViewStates.Gone;
                }
            }
            catch (Exception)
            {
                // On any failure the damage multiplier falls back to 1.
                singleplayerdmgmulti = 1;
            }
        }

        /// <summary>
        /// Writes the chosen preset's taming and food multipliers into the two input fields and
        /// stores its damage multiplier. Then, after the first event, it reruns Berechnungen and
        /// hides the food results.
        /// </summary>
        private void Spinner_Singleplayer_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            try
            {
                Spinner spinner = (Spinner)sender;

                EditText extra = FindViewById<EditText>(Resource.Id.tamingenter);
                EditText food = FindViewById<EditText>(Resource.Id.foodrateenter);

                // The three value arrays are read at the spinner's position, so they must match
                // the label array in order and length. A shorter array throws here and all three
                // updates are skipped.
                double extraMulti = (double)singleplayerextramultiVaules[e.Position];
                double foodMulti = (double)singleplayerfoodmultiVaules[e.Position];
                double dmgMulti = (double)singleplayerdmgmultiVaules[e.Position];

                // The chosen singleplayer values go into the taming and food rate fields in
                // invariant culture. Berechnungen then reads them like values the user typed.
                extra.Text = extraMulti.ToString(System.Globalization.CultureInfo.InvariantCulture);
                food.Text = foodMulti.ToString(System.Globalization.CultureInfo.InvariantCulture);

                // The cast drops the fraction; for example, 2.5 becomes 2 and 0.5 becomes 0.
                singleplayerdmgmulti = (int)dmgMulti;
            }
            catch (Exception)
            {
            }
            try
            {
                // Shares firststartskills with the taming-skill handler, so only the first
                // selection event from either spinner skips the calculation.
                if (firststartskills == false)
                {
                    customcalc = true;
                    Berechnungen();
                    food_verstecken();
                }
                firststartskills = false;
            }
            catch (Exception)
            {
                singleplayerdmgmulti = 1;
            }
        }

        /// <summary>
        /// Reads the singleplayer label array and its three parallel value arrays from
        /// jsondinostatsdata, copies the labels into singleplayermultiVaules and builds the
        /// spinner. All four arrays are assigned before Spinner_Singleplayer runs, because the
        /// selection handler reads the value arrays.
        /// </summary>
        public void SingleplayerDatenEinlesen()
        {
            try
            {
                int i = 0;

                // The value arrays are stored as JArray and read by position later. The labels are
                // copied to a string array for the ArrayAdapter.
                var singleplayerspinner = (JArray)jsondinostatsdata["singleplayermultispinner"];
                singleplayerextramultiVaules = (JArray)jsondinostatsdata["singleplayerextramulti"];
                singleplayerfoodmultiVaules = (JArray)jsondinostatsdata["singleplayerfoodmulti"];
                singleplayerdmgmultiVaules = (JArray)jsondinostatsdata["singleplayerdmgmulti"];

                // Sized from the label array, so a value array with fewer items than labels fails
                // only when such a position is chosen.
                singleplayermultiVaules = new string[singleplayerspinner.Count];
                foreach (string value in singleplayerspinner)
                {
                    singleplayermultiVaules[i] = value;
                    i++;
                }
                // Not reached if any key is missing or a label fails to convert, so the spinner is
                // then left unfilled.
                Spinner_Singleplayer();
            }
            catch (Exception err)
            {
                // Reported to App Center Crashes with its own property key, so it can be told
                // apart from the taming-skill load failure.
                Dictionary<string, string> properties = new Dictionary<string, string>
                {
                {"Singleplayer einlesen","Error"},
                };

                Microsoft.AppCenter.Crashes.Crashes.TrackError(err, properties);
            }
        }
    }
}

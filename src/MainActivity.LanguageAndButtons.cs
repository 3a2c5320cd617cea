/*
 * Relabels the main screen and its navigation drawer for the language picked in a spinner, and
 * handles the taps exported to the layout by name. Spinner_Languages fills the picker from
 * lang_array, and each pick runs spinner_languages_ItemSelected. That method sets lang.Language,
 * calls lang.Languages_switch, rewrites every label through sprachen_switch, then chooses the flag
 * image and the two language index fields, Foodnamelang and DinoArrayLangPosition. The torpor and
 * starve handlers each start and stop their own one-second System.Timers.Timer, and
 * btnGiveNacroClick adds doses into shared supplied-torpor sums that btnTimerStopClick zeroes
 * again. The food and section buttons set one field each and call Berechnungen to recompute and
 * redraw.
 */
using System;
using System.Net.Http;
using Android.App;
using Android.Content;
using Android.Net;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.DrawerLayout.Widget;
using AndroidX.Core.View;
using Google.Android.Material.Navigation;
using Android.Text;
using Android.Text.Style;
using Android.Graphics;
using Newtonsoft.Json;
using ProgressBars;
using System.Timers;
using System.Threading;
using System.IO;
using Plugin.InAppBilling;
using Microsoft.AppCenter;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using Java.Lang;
using Exception = System.Exception;
using File = System.IO.File;
using String = System.String;
using Xamarin.Essentials;
using ConsentLibrary;
using Polly.Caching;

namespace aguide
{
    public partial class MainActivity : AppCompatActivity, ConsentFormListener
    {
        /// <summary>
        /// Copies the strings of the current lang into the taming screen's views, so it must run
        /// after lang.Languages_switch or the old language stays on screen. The five narcotic,
        /// biotoxin and ascerbic icons get the same drawables on every call, whatever the language.
        /// </summary>
        void sprachen_switch()
        {
            TextView txtknock = FindViewById<TextView>(Resource.Id.textView2knock);
            TextView txtweapon = FindViewById<TextView>(Resource.Id.textView3knock);
            TextView txtmelee = FindViewById<TextView>(Resource.Id.textView4knock);
            TextView txttwofoodrate = FindViewById<TextView>(Resource.Id.tvfoodrate2);
            TextView txttwomultitame = FindViewById<TextView>(Resource.Id.tvtamingmulti2);
            TextView dinochoice = FindViewById<TextView>(Resource.Id.textView5);
            TextView lvl = FindViewById<TextView>(Resource.Id.levelofdino);
            TextView torp = FindViewById<TextView>(Resource.Id.textview6);
            Button btngivenarco = FindViewById<Button>(Resource.Id.btngivenacro);
            TextView giveamounttv = FindViewById<TextView>(Resource.Id.tvgivennarco);
            TextView targetfoodtv = FindViewById<TextView>(Resource.Id.bcdtv);
            TextView starvedintv = FindViewById<TextView>(Resource.Id.editText7);
            TextView currentfoodtv = FindViewById<TextView>(Resource.Id.tvcurrentfood);
            TextView maxfoodtv = FindViewById<TextView>(Resource.Id.tvmaxfood);
            CheckBox narco3cb = FindViewById<CheckBox>(Resource.Id.checkBoxNarcotic);
            CheckBox bio3cb = FindViewById<CheckBox>(Resource.Id.checkBoxBioToxin);
            CheckBox asc3cb = FindViewById<CheckBox>(Resource.Id.checkBoxAscerbic);
            TextView textViewFavKibble = FindViewById<TextView>(Resource.Id.textview);
            TextView textViewproduces = FindViewById<TextView>(Resource.Id.textview_);
            TextView txtdinogive = FindViewById<TextView>(Resource.Id.textView7);
            TextView hatchmultitv = FindViewById<TextView>(Resource.Id.hatchmulti);
            TextView maturemultitv = FindViewById<TextView>(Resource.Id.maturemulti);
            ImageView narco1 = FindViewById<ImageView>(Resource.Id.tpstne);
            ImageView bio1 = FindViewById<ImageView>(Resource.Id.tpsbne);
            ImageView asc1 = FindViewById<ImageView>(Resource.Id.tpsane);
            ImageView bio3 = FindViewById<ImageView>(Resource.Id.tbne);
            ImageView asc3 = FindViewById<ImageView>(Resource.Id.iasc3ne);
            narco1.SetImageResource(Resource.Drawable.n_2);
            bio1.SetImageResource(Resource.Drawable.bio_2);
            asc1.SetImageResource(Resource.Drawable.asc_2);
            bio3.SetImageResource(Resource.Drawable.bio_3);
            asc3.SetImageResource(Resource.Drawable.asc_3);
            TextView textViewcarryable = FindViewById<TextView>(Resource.Id.textView13);
            Button buttonwiki = FindViewById<Button>(Resource.Id.buttonwiki);
            TextView textviewgathering = FindViewById<TextView>(Resource.Id.tvgathering);
            TextView textViewalarm1 = FindViewById<TextView>(Resource.Id.textView14);
            TextView textViewalarm2 = FindViewById<TextView>(Resource.Id.textView15);
            Button btnAlarmSet = FindViewById<Button>(Resource.Id.btnAlarmNarco);
            TextView textViewalarm3 = FindViewById<TextView>(Resource.Id.textView4163);
            TextView textViewalarm4 = FindViewById<TextView>(Resource.Id.textView4165);
            Button btnAlarmSet2 = FindViewById<Button>(Resource.Id.btnAlarmStarve);
            Button btnTorporStart = FindViewById<Button>(Resource.Id.btnTimerStart1);
            Button btnTorporStop = FindViewById<Button>(Resource.Id.btnTimerStop1);
            Button btnStarveStart = FindViewById<Button>(Resource.Id.btnStarveTimerStart1);
            Button btnStarveStop = FindViewById<Button>(Resource.Id.btnStarveTimerStop1);
            Button button3rdparty = FindViewById<Button>(Resource.Id.button3rdparty);
            CheckBox cbsingleplayer = FindViewById<CheckBox>(Resource.Id.checkBoxSingleplayer);
            CheckBox cbmobile = FindViewById<CheckBox>(Resource.Id.cbMobilecheck);
            CheckBox cbswitchconsole = FindViewById<CheckBox>(Resource.Id.checkBoxSwitch);
            TextView textViewTameBoost = FindViewById<TextView>(Resource.Id.textView20);
            CheckBox cbtorpx = FindViewById<CheckBox>(Resource.Id.checkboxtorporx);
            CheckBox toggleeng = FindViewById<CheckBox>(Resource.Id.cbeng);
            // Every label reads a lang property directly, so a view whose id is missing from the
            // loaded layout makes FindViewById return null and the assignment throws; this method
            // has no try block of its own.
            lvl.Text = lang.LevelText;
            dinochoice.Text = lang.DinoChoice;
            txttwofoodrate.Text = lang.textViewfoodrate;
            txttwomultitame.Text = lang.textViewtamingmulti;
            txtknock.Text = lang.textViewKnock;
            txtweapon.Text = lang.textViewWeapon;
            txtmelee.Text = lang.textViewMelee;
            torp.Text = lang.textViewCurrentTorpor;
            btngivenarco.Text = lang.buttonGiveNacro;
            giveamounttv.Text = lang.textViewNarcoGive;
            targetfoodtv.Text = lang.textViewTargetFood;
            starvedintv.Text = lang.textViewStarvedIn;
            currentfoodtv.Text = lang.textViewCurrentFood;
            maxfoodtv.Text = lang.textViewMaxFood;
            narco3cb.Text = lang.checkBoxNarcotic;
            bio3cb.Text = lang.checkBoxBioToxin;
            asc3cb.Text = lang.checkBoxAscerbic;
            textViewFavKibble.Text = lang.textViewFavoriteKibble;
            textViewproduces.Text = lang.textViewproducesKibble;
            txtdinogive.Text = lang.textViewAddRemoveFood;
            hatchmultitv.Text = lang.hatchmultitext;
            maturemultitv.Text = lang.maturemultitext;
            textViewcarryable.Text = lang.textViewCarryable;
            textviewgathering.Text = lang.textViewGathering;
            toggleeng.Text = lang.dinonametranslate;

            // The narcotic alarm and the starve alarm share the same three strings, so one lang
            // value labels both rows.
            textViewalarm1.Text = lang.Alarm;
            textViewalarm2.Text = lang.AlarmMin;
            btnAlarmSet.Text = lang.AlarmSet;

            textViewalarm3.Text = lang.Alarm;
            textViewalarm4.Text = lang.AlarmMin;
            btnAlarmSet2.Text = lang.AlarmSet;

            btnTorporStart.Text = lang.Start;
            btnTorporStop.Text = lang.Stop;
            btnStarveStart.Text = lang.Start;
            btnStarveStop.Text = lang.Stop;

            buttonwiki.Text = lang.buttonWiki;
            // Only the word for breeding is translated; the words around it stay English in every
            // language.
            button3rdparty.Text = "3rd party " + lang.Breeding + " Tool";

            cbsingleplayer.Text = lang.Singleplayer;
            cbmobile.Text = lang.Mobile;
            cbswitchconsole.Text = lang.SwitchConsole;

            cbtorpx.Text = lang.torporx;
            textViewTameBoost.Text = lang.TamingBoost;
            // Drawer items are fetched by position 0 to 13, so the order of items in the
            // navigation menu must match these names; inserting or moving a menu item shifts every
            // title below it. Menu_Sprache repeats the same mapping and has to be kept in step.
            IMenuItem taming = navigationView.Menu.GetItem(0);
            IMenuItem carryable = navigationView.Menu.GetItem(1);
            IMenuItem SummarizedStats = navigationView.Menu.GetItem(2);
            IMenuItem breeding = navigationView.Menu.GetItem(3);
            IMenuItem kibblerecipes = navigationView.Menu.GetItem(4);
            IMenuItem engrams = navigationView.Menu.GetItem(5);
            IMenuItem arkmap = navigationView.Menu.GetItem(6);
            IMenuItem commands = navigationView.Menu.GetItem(7);
            IMenuItem patchnotes = navigationView.Menu.GetItem(8);
            IMenuItem moretools = navigationView.Menu.GetItem(9);
            IMenuItem getpro = navigationView.Menu.GetItem(10);
            IMenuItem Rate = navigationView.Menu.GetItem(11);
            IMenuItem policy = navigationView.Menu.GetItem(12);
            IMenuItem gdpr = navigationView.Menu.GetItem(13);
            taming.SetTitle(lang.Taming);
            carryable.SetTitle(lang.buttonCarryable);
            SummarizedStats.SetTitle(lang.DinoStatsButton);
            // The drawer entry gets the same untranslated " (3rd party)" suffix as the button
            // label above.
            breeding.SetTitle(lang.Breeding + " (3rd party)");
            kibblerecipes.SetTitle(lang.buttonKibble);
            engrams.SetTitle(lang.Engrams);
            arkmap.SetTitle(lang.ArkMap);
            commands.SetTitle(lang.Commands);
            patchnotes.SetTitle(lang.PatchNotes);
            moretools.SetTitle(lang.MoreTools);
            // Each of the last four drawer items gets a ForegroundColorSpan covering the whole
            // title, from 0 to Length(), with flags 0. Two of these titles and the Pro title are
            // fixed English text, and only the rate title comes from lang.
            SpannableString s = new SpannableString("GO Pro - AdFree");
            s.SetSpan(new ForegroundColorSpan(Color.Green), 0, s.Length(), 0);
            getpro.SetTitle(s);
            SpannableString s2 = new SpannableString(lang.buttonRate);
            s2.SetSpan(new ForegroundColorSpan(Color.Green), 0, s2.Length(), 0);
            Rate.SetTitle(s2);
            SpannableString s3 = new SpannableString("Privacy & Terms");
            s3.SetSpan(new ForegroundColorSpan(Color.Green), 0, s3.Length(), 0);
            policy.SetTitle(s3);
            SpannableString s4 = new SpannableString("Update consent");
            s4.SetSpan(new ForegroundColorSpan(Color.Green), 0, s4.Length(), 0);
            gdpr.SetTitle(s4);
        }
        /// <summary>
        /// Fills the language picker and restores the saved choice. The ItemSelected handler is
        /// attached before SetSelection(LangPosition), so the selection made here also reaches
        /// spinner_languages_ItemSelected, and firststart keeps that call from reloading the dino
        /// data. Any exception, such as a missing spinner or a LangPosition outside lang_array, is
        /// swallowed and leaves the picker as it was.
        /// </summary>
        private void Spinner_Languages()
        {
            try
            {
                var spinner = FindViewById<Spinner>(Resource.Id.languagepicker);
                spinner.ItemSelected += new EventHandler<AdapterView.ItemSelectedEventArgs>(spinner_languages_ItemSelected);
                // The spinner items are the strings of lang_array, and the selection handler
                // matches this item text against the case labels "en", "de", "ru" and so on. An
                // entry that matches no case still switches lang but leaves the flag and both
                // index fields unchanged.
                var adapter = new ArrayAdapter<String>(this, Android.Resource.Layout.SimpleSpinnerItem, lang_array);
                adapter.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
                spinner.Adapter = adapter;
                spinner.SetSelection(LangPosition);
            }
            catch (Exception)
            {

            }
        }
        /// <summary>
        /// Runs for every pick in the language spinner. The order matters: lang.Language is set
        /// first, Languages_switch loads the strings, and only then does sprachen_switch copy them
        /// into the views; reversing the last two calls would show the previous language.
        /// </summary>
        private void spinner_languages_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            CheckBox toggleeng = FindViewById<CheckBox>(Resource.Id.cbeng);
            ImageView flaggeimg = FindViewById<ImageView>(Resource.Id.imgFlag);
            Spinner spinner = (Spinner)sender;
            // string.Format turns the selected item into its text; a null item gives an empty
            // string, which matches no case below.
            toggleString = string.Format("{0}", spinner.GetItemAtPosition(e.Position));
            lang.Language = toggleString;
            lang.Languages_switch();
            sprachen_switch();
            LangPosition = e.Position;
            // Each language code sets the flag, Foodnamelang (index for food names) and
            // DinoArrayLangPosition (index for dino names). When the cbeng box is checked,
            // DinoArrayLangPosition is forced to 1, the English slot, while Foodnamelang keeps the
            // language's own index. For example "ru" with cbeng unchecked gives 6 and 6; with
            // cbeng checked it gives 6 and 1. For "en" both branches give 1.
            switch (toggleString)
            {
                case "en":
                    flaggeimg.SetImageResource(Resource.Drawable.en);
                    Foodnamelang = 1; // english 1       //deutsch = 0
                    if (toggleeng.Checked == false)
                    {
                        DinoArrayLangPosition = 1;
                    }
                    else
                    {
                        DinoArrayLangPosition = 1;
                    }
                    break;
                case "de":
                    flaggeimg.SetImageResource(Resource.Drawable.de);
                    Foodnamelang = 0; // deutsch 0
                    if (toggleeng.Checked == false)
                    {
                        DinoArrayLangPosition = 0;
                    }
                    else
                    {
                        DinoArrayLangPosition = 1;
                    }
                    break;
                case "ru":
                    flaggeimg.SetImageResource(Resource.Drawable.ru);
                    Foodnamelang = 6; // russian 6
                    if (toggleeng.Checked == false)
                    {
                        DinoArrayLangPosition = 6;
                    }
                    else
                    {
                        DinoArrayLangPosition = 1;
                    }
                    break;
                case "es":
                    flaggeimg.SetImageResource(Resource.Drawable.es);
                    Foodnamelang = 2; // spanisch 2
                    if (toggleeng.Checked == false)
                    {
                        DinoArrayLangPosition = 2;
                    }
                    else
                    {
                        DinoArrayLangPosition = 1;
                    }
                    break;
                case "fr":
                    flaggeimg.SetImageResource(Resource.Drawable.fr);
                    Foodnamelang = 3; // franzosich 3
                    if (toggleeng.Checked == false)
                    {
                        DinoArrayLangPosition = 3;
                    }
                    else
                    {
                        DinoArrayLangPosition = 1;
                    }
                    break;
                case "it":
                    flaggeimg.SetImageResource(Resource.Drawable.it);
                    Foodnamelang = 4; // italienisch 4
                    if (toggleeng.Checked == false)
                    {
                        DinoArrayLangPosition = 4;
                    }
                    else
                    {
                        DinoArrayLangPosition = 1;
                    }
                    break;
                case "pl":
                    flaggeimg.SetImageResource(Resource.Drawable.pl);
                    Foodnamelang = 5; //polnisch 5
                    if (toggleeng.Checked == false)
                    {
                        DinoArrayLangPosition = 5;
                    }
                    else
                    {
                        DinoArrayLangPosition = 1;
                    }
                    break;
                case "pt-br":
                    flaggeimg.SetImageResource(Resource.Drawable.pt);
                    Foodnamelang = 7; //brasilianisches portugiesich 7
                    if (toggleeng.Checked == false)
                    {
                        DinoArrayLangPosition = 7;
                    }
                    else
                    {
                        DinoArrayLangPosition = 1;
                    }
                    break;
                case "tr":
                    flaggeimg.SetImageResource(Resource.Drawable.tr);
                    Foodnamelang = 8; //turkisch 8
                    if (toggleeng.Checked == false)
                    {
                        DinoArrayLangPosition = 8;
                    }
                    else
                    {
                        DinoArrayLangPosition = 1;
                    }
                    break;
            }

            // messageofthedaylang stores the raw code and langwaschange is raised on every pick,
            // including the first one.
            messageofthedaylang = toggleString;
            langwaschange = true;
            // The dino data is reloaded with DinoArray_NeuEinlesen only when firststart is already
            // false, so the first selection event skips the reload. Clearing the flag afterwards
            // makes every later pick reload the data in the new name language.
            if (firststart == false)
                DinoArray_NeuEinlesen();

            firststart = false;
        }
        /// <summary>
        /// Sets the drawer titles by position, the same way as the tail of sprachen_switch, but on
        /// its own and inside a try. If the menu has fewer than 14 items, GetItem throws and the
        /// catch hides it; any items retitled before the failure keep their new titles.
        /// </summary>
        public void Menu_Sprache()
        {
            try
            {
                IMenuItem taming = navigationView.Menu.GetItem(0);
                IMenuItem carryable = navigationView.Menu.GetItem(1);
                IMenuItem SummarizedStats = navigationView.Menu.GetItem(2);
                IMenuItem breeding = navigationView.Menu.GetItem(3);
                IMenuItem kibblerecipes = navigationView.Menu.GetItem(4);
                IMenuItem engrams = navigationView.Menu.GetItem(5);
                IMenuItem arkmap = navigationView.Menu.GetItem(6);
                IMenuItem commands = navigationView.Menu.GetItem(7);
                IMenuItem patchnotes = navigationView.Menu.GetItem(8);
                IMenuItem moretools = navigationView.Menu.GetItem(9);
                IMenuItem getpro = navigationView.Menu.GetItem(10);
                IMenuItem Rate = navigationView.Menu.GetItem(11);
                IMenuItem policy = navigationView.Menu.GetItem(12);
                IMenuItem gdpr = navigationView.Menu.GetItem(13);
                taming.SetTitle(lang.Taming);
                carryable.SetTitle(lang.buttonCarryable);
                SummarizedStats.SetTitle(lang.DinoStatsButton);
                breeding.SetTitle(lang.Breeding + " (3rd party)");
                kibblerecipes.SetTitle(lang.buttonKibble);
                engrams.SetTitle(lang.Engrams);
                arkmap.SetTitle(lang.ArkMap);
                commands.SetTitle(lang.Commands);
                patchnotes.SetTitle(lang.PatchNotes);
                moretools.SetTitle(lang.MoreTools);
                // The Pro, privacy and consent titles are fixed English text, and all four of
                // these entries are drawn green over their full length.
                SpannableString s = new SpannableString("GO Pro - AdFree");
                s.SetSpan(new ForegroundColorSpan(Color.Green), 0, s.Length(), 0);
                getpro.SetTitle(s);
                SpannableString s2 = new SpannableString(lang.buttonRate);
                s2.SetSpan(new ForegroundColorSpan(Color.Green), 0, s2.Length(), 0);
                Rate.SetTitle(s2);
                SpannableString s3 = new SpannableString("Privacy & Terms");
                s3.SetSpan(new ForegroundColorSpan(Color.Green), 0, s3.Length(), 0);
                policy.SetTitle(s3);
                SpannableString s4 = new SpannableString("Update consent");
                s4.SetSpan(new ForegroundColorSpan(Color.Green), 0, s4.Length(), 0);
                gdpr.SetTitle(s4);
            }
            catch (Exception)
            {

            }

        }

        /// <summary>
        /// Exported so the layout's onClick can find it by name. Starts the one-second starve timer
        /// from the current and maximum food fields, and only when no starve timer is running, so a
        /// second tap while it runs does nothing.
        /// </summary>
        [Java.Interop.Export("btnStarveTimerStartClick")]
        public void btnStarveTimerStartClick(View v)
        {
            EditText txtfood = FindViewById<EditText>(Resource.Id.editTextfood);
            EditText txtMaxfood = FindViewById<EditText>(Resource.Id.editTextMaxFood);
            NumberProgressBar fooddeadstatus = FindViewById<NumberProgressBar>(Resource.Id.numberProgressBarStarve);
            EditText untangam = FindViewById<EditText>(Resource.Id.Untangam);

            // Text that is no number starts nothing, as an empty field does.
            if (txtfood.Text != "" && txtMaxfood.Text != "" && Timerstarted2 == false
                && double.TryParse(txtMaxfood.Text, out double maxFood) && double.TryParse(txtfood.Text, out double currentFood))
            {
                // The parsed values are stored in fields so OnTimeEvent2 can work on them once the
                // timer starts; the text fields are not read again here.
                newMaxFood = maxFood;
                newCurrentFood = currentFood;
                // A new Timer is created on every start, and the stop handler only stops it, so
                // timer2 always refers to the most recent one. Its Elapsed event runs on a
                // thread-pool thread, not the UI thread.
                timer2 = new System.Timers.Timer();
                timer2.Interval = 1000;
                timer2.Elapsed += OnTimeEvent2;
                timer2.Enabled = true;
                timer2.Start();
                Timerstarted2 = true;
                // newFoodTarget is the room left between max food and newTotalFood as it stands
                // when the timer starts. For example, max 3000 and total 1200 give a target of
                // 1800 and a bar maximum of 3000 - 1800 = 1200. If the total exceeds the max, say
                // 3500, the target is -500 and the bar maximum falls back to the full 3000. Both
                // branches set FeedTime.
                newFoodTarget = newMaxFood - newTotalFood;
                if (newFoodTarget < 0)
                {
                    // Convert.ToInt32 on a double rounds to the nearest integer, with halves going
                    // to the even one, so 2999.5 becomes 3000.
                    fooddeadstatus.Max = Convert.ToInt32(newMaxFood);
                    FeedTime = true;
                }
                else
                {
                    fooddeadstatus.Max = Convert.ToInt32(newMaxFood) - Convert.ToInt32(newFoodTarget);
                    FeedTime = true;
                }


                // Moves focus to the Untangam field so the edited food fields lose focus. A
                // failure here is ignored, so the keyboard is still hidden below.
                try
                {
                    untangam.RequestFocus();
                }
                catch (Exception)
                {

                }
                //close keyboard
                Button btnStarveStart = FindViewById<Button>(Resource.Id.btnStarveTimerStart1);
                // The keyboard is hidden through the window token of the start button. The button
                // is looked up again here because the handler's View parameter is not used.
                InputMethodManager inputManager = (InputMethodManager)GetSystemService(Context.InputMethodService);
                inputManager.HideSoftInputFromWindow(btnStarveStart.WindowToken, HideSoftInputFlags.None);
            }

        }

        /// <summary>
        /// Only stops a running starve timer and clears Timerstarted2 and AlarmStarveStart. The
        /// food fields and the progress bar are left as they are, so the next start reads whatever
        /// the fields then hold.
        /// </summary>
        [Java.Interop.Export("btnStarveTimerStopClick")]
        public void btnStarveTimerStopClick(View v)
        {
            EditText txtfood = FindViewById<EditText>(Resource.Id.editTextfood);
            EditText txtMaxfood = FindViewById<EditText>(Resource.Id.editTextMaxFood);
            TextView removefood = FindViewById<TextView>(Resource.Id.textViewRemoveFood1);
            TextView addfooda = FindViewById<TextView>(Resource.Id.textViewaddFood1);
            NumberProgressBar fooddeadstatus = FindViewById<NumberProgressBar>(Resource.Id.numberProgressBarStarve);

            if (Timerstarted2 == true)
            {
                timer2.Stop();
                Timerstarted2 = false;
                AlarmStarveStart = false;
            }
        }

        /// <summary>
        /// Starts the torpor timer only when the supply field holds a number, no torpor timer is
        /// running and TimerNotAllow is false. GiveNacrosBool is cleared so no dose counts as
        /// pending at the start.
        /// </summary>
        [Java.Interop.Export("btnTimerStartClick")]
        public void btnTimerStartClick(View v)
        {
            EditText txtGestN = FindViewById<EditText>(Resource.Id.editTextSupply);
            EditText txtGivenN = FindViewById<EditText>(Resource.Id.editTextRemoveNarco);

            if (txtGestN.Text != "" && Timerstarted == false && TimerNotAllow == false && double.TryParse(txtGestN.Text, out double supply))
            {
                // The supply value is kept in newtoporges for OnTimeEvent; the field is not read
                // again while the timer runs.
                newtoporges = supply;
                // As with the starve timer, a new one-second timer is built on each start, and
                // Timerstarted blocks a second start until the stop handler clears it.
                timer1 = new System.Timers.Timer();
                timer1.Interval = 1000;
                timer1.Elapsed += OnTimeEvent;
                timer1.Enabled = true;
                timer1.Start();
                Timerstarted = true;
                GiveNacrosBool = false;
                try
                {
                    // Focus moves to the dose field, which is where btnGiveNacroClick reads the
                    // amount given. Errors are ignored so the keyboard still closes.
                    txtGivenN.RequestFocus();
                }
                catch (Exception)
                {
                }
                //close keyboard
                Button btnTimerStart = FindViewById<Button>(Resource.Id.btnTimerStart1);
                InputMethodManager inputManager = (InputMethodManager)GetSystemService(Context.InputMethodService);
                inputManager.HideSoftInputFromWindow(btnTimerStart.WindowToken, HideSoftInputFlags.None);
            }

        }
        /// <summary>
        /// Exported for the layout. When the torpor timer runs, it stops it and puts the torpor
        /// screen back to its starting state: the supply field and bar are refilled from
        /// newtoporgesvergleich, the buffer text from newbuffervergleich, and every dose counter,
        /// supplied sum and flag used by the timer is reset. When no timer runs, nothing changes.
        /// </summary>
        [Java.Interop.Export("btnTimerStopClick")]
        public void btnTimerStopClick(View v)
        {
            TextView bufferin = FindViewById<TextView>(Resource.Id.bufferTimertextview);
            TextView naccrostake = FindViewById<TextView>(Resource.Id.textViewSupply);
            EditText txtGestN = FindViewById<EditText>(Resource.Id.editTextSupply);
            EditText txtGivenN = FindViewById<EditText>(Resource.Id.editTextRemoveNarco);
            NumberProgressBar barmaxtor = FindViewById<NumberProgressBar>(Resource.Id.numberProgressBarMaxTorpor);

            if (Timerstarted == true)
            {
                timer1.Stop();
                naccrostake.Text = MaxNacros + "0";
                txtGivenN.Text = "0";
                // newtoporgesvergleich and newbuffervergleich are not set here; the reset shows
                // whatever values they last held.
                txtGestN.Text = newtoporgesvergleich.ToString();
                bufferin.Text = lang.BufferText + newbuffervergleich;
                // Max and Progress are set to the same rounded value, so the torpor bar reads full
                // again after a stop.
                barmaxtor.Max = Convert.ToInt32(newtoporgesvergleich);
                barmaxtor.Progress = Convert.ToInt32(newtoporgesvergleich);
                // All eight dose fields return to 0. The odd-numbered ones hold the last amount
                // entered and the even-numbered ones the running totals filled in by
                // btnGiveNacroClick.
                GiveNacro = 0;
                GiveNacro2 = 0;
                GiveNacro3 = 0;
                GiveNacro4 = 0;
                GiveNacro5 = 0;
                GiveNacro6 = 0;
                GiveNacro7 = 0;
                GiveNacro8 = 0;
                // The four count fields reset to 1, not 0, while the four supplied-torpor sums
                // below reset to 0.
                count = 1;
                count2 = 1;
                count3 = 1;
                count4 = 1;
                suppliedtorpor = 0;
                suppliedtorpor2 = 0;
                suppliedtorpor3 = 0;
                suppliedtorpor4 = 0;
                suppliedmaxtorpor = 0;
                Timerstarted = false;
                // GiveNacrosBool and the wait, overmax and mix flags for the four dose kinds are
                // all cleared, so the next run starts with no dose marked as given.
                GiveNacrosBool = false;
                wait1 = false;
                wait2 = false;
                wait3 = false;
                wait4 = false;
                overmax = false;
                overmax2 = false;
                overmax3 = false;
                overmax4 = false;
                mix1 = false;
                mix2 = false;
                mix3 = false;
                mix4 = false;
                AlarmNarcoStart = false;
            }
        }
        /// <summary>
        /// Adds a dose only while the torpor timer runs. Torpor per unit depends on which box alone
        /// is checked: none gives 8, checkBoxNarcotic only gives 3, checkBoxBioToxin only gives 16,
        /// checkBoxAscerbic only gives 2. For example, 5 units with only checkBoxBioToxin add 80 to
        /// suppliedtorpor3. With two or more boxes checked nothing is added.
        /// </summary>
        [Java.Interop.Export("btnGiveNacroClick")]
        public void btnGiveNacroClick(View v)
        {
            // Reads the amount from the dose field, and only while the torpor timer runs; an empty
            // field or a stopped timer adds nothing.
            EditText txtGivenN = FindViewById<EditText>(Resource.Id.editTextRemoveNarco);
            CheckBox narco = FindViewById<CheckBox>(Resource.Id.checkBoxNarcotic);
            CheckBox bio = FindViewById<CheckBox>(Resource.Id.checkBoxBioToxin);
            CheckBox asc = FindViewById<CheckBox>(Resource.Id.checkBoxAscerbic);
            if (txtGivenN.Text != "" && Timerstarted == true)
            {
                // Convert.ToInt32 throws on text that is not a whole number, such as "2.5", or on
                // one too large for an int. The catch drops the whole tap, so the counters stay
                // unchanged.
                try
                {

                    // Each branch follows the same pattern: the amount goes into an odd GiveNacro
                    // field, its running total into the next even one, the torpor into one
                    // suppliedtorpor sum, and one mix flag is raised. For example, 4 units with
                    // only the narcotic box checked store 4 in GiveNacro3, add 4 to GiveNacro4 and
                    // add 12 to suppliedtorpor2.
                    if (narco.Checked == true && bio.Checked == false && asc.Checked == false)
                    {
                        GiveNacro3 = Convert.ToInt32(txtGivenN.Text);
                        GiveNacro4 += GiveNacro3;
                        double givoutnacro = GiveNacro3 * 3;
                        suppliedtorpor2 = suppliedtorpor2 + givoutnacro;
                        // GiveNacrosBool is raised by each accepted dose and cleared only by the
                        // start and stop handlers.
                        GiveNacrosBool = true;
                        mix2 = true;
                    }
                    else if (narco.Checked == false && bio.Checked == false && asc.Checked == false)
                    {
                        GiveNacro = Convert.ToInt32(txtGivenN.Text);
                        GiveNacro2 += GiveNacro;
                        double givoutnacro = GiveNacro * 8;
                        suppliedtorpor = suppliedtorpor + givoutnacro;
                        GiveNacrosBool = true;
                        mix1 = true;
                    }
                    else if (narco.Checked == false && bio.Checked == true && asc.Checked == false)
                    {
                        GiveNacro5 = Convert.ToInt32(txtGivenN.Text);
                        GiveNacro6 += GiveNacro5;
                        double givoutnacro = GiveNacro5 * 16;
                        suppliedtorpor3 = suppliedtorpor3 + givoutnacro;
                        GiveNacrosBool = true;
                        mix3 = true;
                    }
                    else if (narco.Checked == false && bio.Checked == false && asc.Checked == true)
                    {
                        GiveNacro7 = Convert.ToInt32(txtGivenN.Text);
                        GiveNacro8 += GiveNacro7;
                        double givoutnacro = GiveNacro7 * 2;
                        suppliedtorpor4 = suppliedtorpor4 + givoutnacro;
                        GiveNacrosBool = true;
                        mix4 = true;
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Exported as btnFood1 for the layout. foodtop picks food 1 of 8, customcalc marks the
        /// choice as user-made, Berechnungen recomputes with it, and food_verstecken then runs.
        /// </summary>
        [Java.Interop.Export("btnFood1")]
        public void btnKibble(View v)
        {
            foodtop = 1;
            customcalc = true;
            Berechnungen();
            food_verstecken();
        }
        /// <summary>
        /// Same as btnFood1 with foodtop 2; each of the eight food handlers differs only in the
        /// number it stores.
        /// </summary>
        [Java.Interop.Export("btnFood2")]
        public void btnMejo(View v)
        {
            foodtop = 2;
            customcalc = true;
            Berechnungen();
            food_verstecken();
        }
        /// <summary>
        /// Selects food 3, then recomputes and calls food_verstecken in the same order as the other
        /// food handlers.
        /// </summary>
        [Java.Interop.Export("btnFood3")]
        public void btnFleisch(View v)
        {
            foodtop = 3;
            customcalc = true;
            Berechnungen();
            food_verstecken();
        }
        /// <summary>
        /// Selects food 4 in the same way.
        /// </summary>
        [Java.Interop.Export("btnFood4")]
        public void btnberries(View v)
        {
            foodtop = 4;
            customcalc = true;
            Berechnungen();
            food_verstecken();
        }
        /// <summary>
        /// Selects food 5 in the same way.
        /// </summary>
        [Java.Interop.Export("btnFood5")]
        public void btnprimefish(View v)
        {
            foodtop = 5;
            customcalc = true;
            Berechnungen();
            food_verstecken();
        }
        /// <summary>
        /// Selects food 6 in the same way.
        /// </summary>
        [Java.Interop.Export("btnFood6")]
        public void btnrawfish(View v)
        {
            foodtop = 6;
            customcalc = true;
            Berechnungen();
            food_verstecken();
        }
        /// <summary>
        /// Selects food 7 in the same way.
        /// </summary>
        [Java.Interop.Export("btnFood7")]
        public void btnrawmutton(View v)
        {
            foodtop = 7;
            customcalc = true;
            Berechnungen();
            food_verstecken();
        }
        /// <summary>
        /// Selects food 8, the highest foodtop value set by these handlers.
        /// </summary>
        [Java.Interop.Export("btnFood8")]
        public void btncookedlamb(View v)
        {
            foodtop = 8;
            customcalc = true;
            Berechnungen();
            food_verstecken();
        }
        /// <summary>
        /// Flips hideSummary and calls Berechnungen in both branches, so the summary section is
        /// redrawn in its new state. The TextView looked up first is not used.
        /// </summary>
        [Java.Interop.Export("btnSummary")]
        public void btnSummary(View v)
        {
            TextView textViewHide = FindViewById<TextView>(Resource.Id.textView44);
            if (hideSummary == false)
            {
                hideSummary = true;
                Berechnungen();
            }
            else
            {
                hideSummary = false;
                Berechnungen();
            }
        }

        /// <summary>
        /// Flips hideNarco and recomputes. Berechnungen is what applies the flag, so the section
        /// changes only through that call.
        /// </summary>
        [Java.Interop.Export("btnNarcoticsTimer")]
        public void btnNarcoticsTimer(View v)
        {
            TextView textViewHide = FindViewById<TextView>(Resource.Id.textView4162);
            if (hideNarco == true)
            {
                hideNarco = false;
                Berechnungen();
            }
            else
            {
                hideNarco = true;
                Berechnungen();
            }
        }
        /// <summary>
        /// Flips hideStarve and recomputes the same way. The starve timer keeps running while its
        /// section is hidden.
        /// </summary>
        [Java.Interop.Export("btnStarveTimer")]
        public void btnStarveTimer(View v)
        {
            TextView textViewHide = FindViewById<TextView>(Resource.Id.textView288);
            if (hideStarve == true)
            {
                hideStarve = false;
                Berechnungen();
            }
            else
            {
                hideStarve = true;
                Berechnungen();
            }
        }
        /// <summary>
        /// Flips hideKibble and recomputes, which shows or hides the kibble recipe section.
        /// </summary>
        [Java.Interop.Export("btnKibbleRezepte")]
        public void btnKibbleRezepte(View v)
        {
            TextView textViewHide = FindViewById<TextView>(Resource.Id.textView49);
            if (hideKibble == false)
            {
                hideKibble = true;
                Berechnungen();
            }
            else
            {
                hideKibble = false;
                Berechnungen();
            }
        }
        /// <summary>
        /// Flips hideSaddle and recomputes.
        /// </summary>
        [Java.Interop.Export("btnSaddle")]
        public void btnSaddle(View v)
        {
            TextView textViewHide = FindViewById<TextView>(Resource.Id.textView46098);
            if (hideSaddle == true)
            {
                hideSaddle = false;
                Berechnungen();
            }
            else
            {
                hideSaddle = true;
                Berechnungen();
            }
        }
        /// <summary>
        /// Flips hideBreeding and recomputes.
        /// </summary>
        [Java.Interop.Export("btnBreeding")]
        public void btnBreeding(View v)
        {
            TextView textViewHide = FindViewById<TextView>(Resource.Id.textView4166);
            if (hideBreeding == true)
            {
                hideBreeding = false;
                Berechnungen();
            }
            else
            {
                hideBreeding = true;
                Berechnungen();
            }
        }
        /// <summary>
        /// Flips TamingSettings and recomputes. This flag shows the settings section when true, the
        /// opposite sense of the hide flags above.
        /// </summary>
        [Java.Interop.Export("btnTamingSettings")]
        public void btnTamingSettings(View v)
        {
            TextView textViewHide = FindViewById<TextView>(Resource.Id.textView453);
            if (TamingSettings == true)
            {
                TamingSettings = false;
                Berechnungen();
            }
            else
            {
                TamingSettings = true;
                Berechnungen();
            }
        }

    }
}

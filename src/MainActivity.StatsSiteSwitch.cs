using System;
using System.Collections.Generic;
using Android.Widget;
using AndroidX.AppCompat.App;
using ConsentLibrary;
using Microsoft.AppCenter.Crashes;

namespace aguide
{
    public partial class MainActivity : AppCompatActivity, ConsentFormListener
    {
        // StatsBerechnen writes into the stat fields. While one of them has the focus, that write
        // raises its TextChanged, which calls Stats() again; this flag ends that loop.
        private bool StatsLaeuft;
        // The status label as the data loaders last wrote it, for Site_Switch to put back.
        private string VersionStatus;

        /// <summary>
        /// Loads the base and per-level stats of the creature picked on the stats page into dbs
        /// and lets StatsBerechnen fill the page from the level and stats typed. A creature
        /// without an entry in the stats data leaves the page as it is.
        /// </summary>
        void Stats()
        {
            if (StatsLaeuft == true)
            {
                return;
            }
            StatsLaeuft = true;
            try
            {
                // ValueNotChange is only set by a new pick, so the picture is not loaded again on
                // every key press.
                if (ValueNotChange == true)
                {
                    Custom_Pic_Auswahl_DinoStats();
                }
                jsondinoCheckDinoStats();

                // Same key as jsondinoCheckDinoStats: the name without "Selected Dino is ".
                string DinoStatName = dinonameDinoStat.Remove(0, 17);
                dbs = jsondinostatsdata[DinoStatName].ToObject<Dinobasestats_get_set>();

                StatsBerechnen(dbs.Health, dbs.Stamina, dbs.Oxygen, dbs.Food, dbs.Weight, dbs.Melee, dbs.HealthPerLVL, dbs.StaminaPerLVL, dbs.OxygenPerLVL, dbs.FoodPerLVL, dbs.WeightPerLVL, dbs.MeleePerLVL);
            }
            catch (Exception ex)
            {
                Dictionary<string, string> parameters = new Dictionary<string, string>();
                parameters.Add("Stats", "Dino Stats Error");
                Crashes.TrackError(ex, parameters);
            }
            finally
            {
                StatsLaeuft = false;
            }
        }

        /// <summary>
        /// Refills a freshly set home layout from what the activity already holds, without reading
        /// the data again. It runs before ChangeLooker, so the restored inputs start no
        /// calculation; the pick that Spinner() raises recalculates the page.
        /// </summary>
        void Site_Switch()
        {
            try
            {
                // The inputs that saveset stored when the home page was left, into the same views
                // and with the same keys and defaults as retrieveset. retrieveset itself is not
                // called, because it would also put back older copies of fields that changed since
                // (data version, consent, purchase, rate counter, positions).
                var prefs = Android.App.Application.Context.GetSharedPreferences("acalcsettings", Android.Content.FileCreationMode.Private);
                FindViewById<TextView>(Resource.Id.levelEdit).Text = prefs.GetString("lvl", "1");
                FindViewById<TextView>(Resource.Id.foodrateenter).Text = prefs.GetString("multi1", "1");
                FindViewById<TextView>(Resource.Id.tamingenter).Text = prefs.GetString("multi2", "1");
                FindViewById<TextView>(Resource.Id.wilddmgEdit).Text = prefs.GetString("wdmg", "100");
                FindViewById<TextView>(Resource.Id.tamedmgEdit).Text = prefs.GetString("mdmg", "100");
                FindViewById<TextView>(Resource.Id.hatchmultiEdit).Text = prefs.GetString("multihatch", "1");
                FindViewById<TextView>(Resource.Id.maturemultiEdit).Text = prefs.GetString("multimature", "1");
                FindViewById<CheckBox>(Resource.Id.cbeng).Checked = prefs.GetBoolean("TranslateDinoname", false);
                singleplayerspinnerposi = prefs.GetInt("singleplayerspinnerchoice", 0);
                // The box shows whether the torpor multiplier is still applied.
                FindViewById<CheckBox>(Resource.Id.checkboxtorporx).Checked = torporxbackup != 1;
                FindViewById<TextView>(Resource.Id.text1_2).Text = VersionStatus;
            }
            catch (Exception ex)
            {
                Dictionary<string, string> parameters = new Dictionary<string, string>();
                parameters.Add("Site_Switch", "Restore Inputs Error");
                Crashes.TrackError(ex, parameters);
            }

            // The UI part of DinoarrayLocal, from the arrays already built.
            Spinner_TamingSkill();
            try
            {
                // Spinner_TamingSkill starts at entry 0; the handler then takes the earlier choice.
                FindViewById<Spinner>(Resource.Id.TamingSkillspinner).SetSelection(TamingSkillPosition);
            }
            catch (Exception)
            {
            }
            Spinner_Singleplayer();

            // The pick raised by Spinner() refreshes the scrolling texts as on the first start.
            langwaschange = true;
            // Spinner() builds the language spinner only on a normal load and not at all without a
            // creature list; it is built once, below, so its handler is not added twice.
            bool LangReloadAlt = DinoArrayLangReload;
            DinoArrayLangReload = true;
            Spinner();
            DinoArrayLangReload = LangReloadAlt;
            // The first selection of the new language spinner sets the texts via sprachen_switch;
            // with firststart it skips DinoArray_NeuEinlesen, so nothing is read again.
            firststart = true;
            Spinner_Languages();

            inapp_imp();
        }
    }
}

/*
 * Computes the taming figures for one creature and writes them straight into the activity's views.
 * These figures are food counts and feeding times for up to eight foods, torpor and its decay,
 * narcotic ranges, hits per weapon, effectiveness and bonus levels. Dinoberechnung takes the
 * creature's stats as arguments and reads settings from views and from fields of MainActivity such
 * as Single, Affinity, foodtop and dinoname. The level and multipliers are parsed first, then
 * kibble counts give the food times. The level is then made 0-based for torpor, which feeds the
 * narcotic and weapon figures. Several results go into fields, and the intermediate values end in
 * foodchangercalc.
 */
using System;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using Newtonsoft.Json.Linq;

namespace aguide
{
    public partial class MainActivity : AppCompatActivity, ConsentLibrary.ConsentFormListener
    {
        /// <summary>
        /// Recomputes and redraws the whole taming screen for the creature whose stats are passed
        /// in. Callers bind the food arguments by position, and the order is not 1 to 8: food1,
        /// food4 and food6 with their affinities come first, then food5, food7, food8, food2 and
        /// food3. Each foodN is the food value used for feeding time and for the tribute total.
        /// Each foodNAff is the affinity per item; a value of 0 or less hides that food, because
        /// its count is shown as "0".
        /// </summary>
        private void Dinoberechnung(
double foodrate,
double baseaffinity,
double affinityperlevel,
double basetopor,
double basetoporrate,
double toporperlevel,
string Kibblename,
double ineffectbyaff,
double projectiledamage,
double food1,
double food4,
double food6,
double food1Aff,
double food4Aff,
double food6Aff,
double nonviolenttamemulti,
double nonviolentfoodmulti,
string Art,
double food5,
double food5Aff,
double food7,
double food7Aff,
double food8,
double food8Aff,
double food2,
double food2Aff,
double food3,
double food3Aff)

        {
            //--------------------------------------
            //-------START---UI-Elemente laden-------
            //--------------------------------------

            ImageView food1ImageView = FindViewById<ImageView>(Resource.Id.food1PictureView);
            ImageView food2ImageView = FindViewById<ImageView>(Resource.Id.food2PictureView);
            ImageView food3ImageView = FindViewById<ImageView>(Resource.Id.food3PictureView);
            ImageView food4ImageView = FindViewById<ImageView>(Resource.Id.food4PictureView);
            ImageView food5ImageView = FindViewById<ImageView>(Resource.Id.food5PictureView);
            ImageView food6ImageView = FindViewById<ImageView>(Resource.Id.food6PictureView);
            ImageView food7ImageView = FindViewById<ImageView>(Resource.Id.food7PictureView);
            ImageView food8ImageView = FindViewById<ImageView>(Resource.Id.food8PictureView);
            TextView textView10 = FindViewById<TextView>(Resource.Id.textView10);
            CheckBox checkBoxSingleplayer = FindViewById<CheckBox>(Resource.Id.checkBoxSingleplayer);
            CheckBox checkBoxAffinityboost = FindViewById<CheckBox>(Resource.Id.checkBoxAffinityboost);
            TextView tatsacheAffinity = FindViewById<TextView>(Resource.Id.tatsacheAffinity);


            // lang.Art is assigned before Languages_switch runs, so the text that switch produces,
            // such as lang.textViewArt, can reflect the creature passed in.
            lang.Art = Art;

            // reminder and bewerten are copied from lang before RateCounter is called, so that
            // call sees the current language's values.
            reminder = lang.Reminder;
            bewerten = lang.Bewerten;

            // RateCounter runs on the first call while loadonce is true, and the flag is then
            // cleared, so later recalculations skip it until something sets loadonce again.
            if (loadonce == true)
            {
                RateCounter();
                loadonce = false;
            }

            // This first language switch fills the labels read right below. A second call near the
            // end repeats it after the hide flags are copied into lang.
            lang.Languages_switch();

            textView10.Text = lang.textViewArt;

            // Single holds "yes" or "no". Any other value leaves the checkbox and
            // SingleplayerMulti as they were, and that multiplier then flows into tamingmulti
            // below.
            if (Single == "no")
            {
                checkBoxSingleplayer.Checked = false;
                SingleplayerMulti = 1;
            }
            else if (Single == "yes")
            {
                checkBoxSingleplayer.Checked = true;
                SingleplayerMulti = SingleplayerMultiJson;
            }

            // Affinityboost acts as a percentage taken off the needed affinity: with
            // AffinityboostJson at 30, the affinity formula multiplies by (100 - 30) / 100. As
            // with Single, a value other than "yes" or "no" keeps the previous boost and label.
            if (Affinity == "no")
            {
                checkBoxAffinityboost.Checked = false;
                Affinityboost = 0;
                tatsacheAffinity.SetTextColor(Color.ParseColor("red"));
                tatsacheAffinity.Text = "Without - Desmodus Sanguine Elixir (+30% taming) - Check Settings";
            }
            else if (Affinity == "yes")
            {
                checkBoxAffinityboost.Checked = true;
                Affinityboost = AffinityboostJson;
                tatsacheAffinity.SetTextColor(Color.ParseColor("green"));
                tatsacheAffinity.Text = "With - Desmodus Sanguine Elixir (+30% taming) - Check Settings";
            }

            // When startfoodswitcher is set, Dinofood_json_pic is called before any result views
            // are looked up or filled.
            if (startfoodswitcher == true)
            {
                Dinofood_json_pic();
            }

            EditText foodTotal1amount = FindViewById<EditText>(Resource.Id.editTextFood1);
            EditText foodTotal2amount = FindViewById<EditText>(Resource.Id.editTextFood2);
            EditText foodTotal3amount = FindViewById<EditText>(Resource.Id.editTextFood3);
            EditText WaitTimeNar = FindViewById<EditText>(Resource.Id.WaitTimeNar);
            TextView totalfoodText1 = FindViewById<TextView>(Resource.Id.totalfoodText1);
            TextView totalfoodText2 = FindViewById<TextView>(Resource.Id.totalfoodText2);
            TextView totalfoodText3 = FindViewById<TextView>(Resource.Id.totalfoodText3);
            TextView levelEdit = FindViewById<TextView>(Resource.Id.levelEdit);
            TextView WaitTimeBero = FindViewById<TextView>(Resource.Id.WaitTimeBero);
            TextView WaitTimePsilo = FindViewById<TextView>(Resource.Id.WaitTimePsilo);
            TextView wateztimeMetha = FindViewById<TextView>(Resource.Id.wateztimeMetha);
            EditText FoodTotal4amount = FindViewById<EditText>(Resource.Id.editTextFood4);
            TextView totalfoodText4 = FindViewById<TextView>(Resource.Id.totalfoodText4);
            EditText foodTotal5amount = FindViewById<EditText>(Resource.Id.editTextFood5);
            TextView totalfoodText5 = FindViewById<TextView>(Resource.Id.totalfoodText5);
            EditText foodTotal6amount = FindViewById<EditText>(Resource.Id.editTextFood6);
            TextView totalfoodText6 = FindViewById<TextView>(Resource.Id.totalfoodText6);
            TextView totalfoodText7 = FindViewById<TextView>(Resource.Id.totalfoodText7);
            TextView totalfoodText8 = FindViewById<TextView>(Resource.Id.totalfoodText8);
            TextView foodTotal7amount = FindViewById<TextView>(Resource.Id.editTextFood7);
            TextView foodTotal8amount = FindViewById<TextView>(Resource.Id.editTextFood8);
            TextView ArtName = FindViewById<TextView>(Resource.Id.dinonamenachfrage);
            TextView breedingtimes = FindViewById<TextView>(Resource.Id.breedingtimes);
            TextView breedingname2 = FindViewById<TextView>(Resource.Id.breedingname2);
            TextView breedingName = FindViewById<TextView>(Resource.Id.breedingName);
            EditText TorporGesamtangezeigt = FindViewById<EditText>(Resource.Id.editTextSupply);
            TextView torporrestzeit = FindViewById<TextView>(Resource.Id.bufferTimertextview);
            TextView textViewNarcoGiveMax = FindViewById<TextView>(Resource.Id.textViewSupply);
            EditText editTextGiveNacro = FindViewById<EditText>(Resource.Id.editTextRemoveNarco);
            ProgressBars.NumberProgressBar torporrestzeitbalken = FindViewById<ProgressBars.NumberProgressBar>(Resource.Id.numberProgressBarMaxTorpor);
            ProgressBars.NumberProgressBar progressBarStarve = FindViewById<ProgressBars.NumberProgressBar>(Resource.Id.numberProgressBarStarve);
            TextView foodtotalText = FindViewById<TextView>(Resource.Id.foodtotalText);
            // The summary texts and the torpor field are cleared first, so nothing from the
            // previous creature stays visible. The narcotics removal field restarts at "0".
            ArtName.Text = "";
            breedingtimes.Text = "";
            breedingName.Text = "";
            breedingname2.Text = "";
            TorporGesamtangezeigt.Text = "";
            torporrestzeit.Text = "";
            editTextGiveNacro.Text = "0";
            textViewNarcoGiveMax.Text = MaxNacros + "0";


            //--------------------------------------
            //--------START---BERECHNEN-------------
            //--------------------------------------
            //CHECK IF EMPTY
            int LvL = 0;
            // Any non-numeric level makes Convert.ToInt32 throw, and the catch treats it like an
            // empty field or "0": the level becomes 1 and the field is rewritten to "1". lvlsave
            // keeps the 1-based level for the texts built near the end.
            try
            {
                if (levelEdit.Text != "" && Convert.ToInt32(levelEdit.Text) != 0)
                {
                    LvL = Convert.ToInt32(levelEdit.Text);
                    lvlsave = LvL;
                }
                else
                {
                    LvL = 1;
                    levelEdit.Text = "1";
                    lvlsave = 1;
                }
            }
            catch (Exception ex)
            {
                LvL = 1;
                levelEdit.Text = "1";
                lvlsave = 1;
            }

            // Each count stays 0 for a food whose affinity is 0 or less. The effectiveness loop,
            // the tribute total and foodchangercalc all read these variables.
            double neededKibbles1 = 0;
            double neededKibbles2 = 0;
            double neededKibbles3 = 0;
            double neededKibbles4 = 0;
            double neededKibbles5 = 0;
            double neededKibbles6 = 0;
            double neededKibbles7 = 0;
            double neededKibbles8 = 0;

            double affinitytemp = 0;
            double bonuslevels = 0;
            double foodtotal1 = 0;
            double foodtotal2 = 0;
            double foodtotal3 = 0;
            double foodtotal4 = 0;
            double foodtotal5 = 0;
            double foodtotal6 = 0;
            double foodtotal7 = 0;
            double foodtotal8 = 0;
            double foodtotalfortribute = 0;
            double torpor = 0;
            double toporrate = 0;
            double narscale = 0;
            double narweg = 0;
            double berryscale = 0;
            double berryweg = 0;
            double narcobscale = 0;
            double narcobweg = 0;
            double ascerbicscale = 0;
            double ascerbicweg = 0;
            double threeascerbic = 0;
            double threenarco = 0;
            double threebeere = 0;
            double threedrug = 0;

            string timetor = "";
            string timenarco = "";
            string timebeere = "";
            string timedrug = "";
            string timeascerbic = "";

            // effectiveness starts at 100 and stays there unless a food in the range 1 to 8 is
            // selected in foodtop and at least one kibble is needed.
            double effectiveness = 100;
            double bufferseconds = 0;

            TextView tributewert = FindViewById<TextView>(Resource.Id.foodrateenter);
            TextView tamingenter = FindViewById<TextView>(Resource.Id.tamingenter);
            double tamingmulti = 1;
            double foodratemulti = 1;

            // A value that starts with a separator, such as ",5" or ".5", is replaced with "1"
            // before parsing, so it ends up as 1 and not 0.5.
            if (tamingenter.Text.StartsWith(",") || tamingenter.Text.StartsWith("."))
            {
                tamingenter.Text = "1";
            }

            // tamingmulti is the effective taming speed: the user value times
            // SingleplayerMulti and EvoTamingMulti. An empty field or 0 falls back to 1 before the
            // same two multipliers are applied.
            try
            {
                if (tamingenter.Text != "" && Convert.ToDouble(tamingenter.Text.Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture) != 0)
                {
                    tamingmulti = Convert.ToDouble(tamingenter.Text.Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture) * SingleplayerMulti * EvoTamingMulti;
                }
                else
                {
                    tamingmulti = 1 * SingleplayerMulti * EvoTamingMulti;
                    tamingenter.Text = "1";
                }
            }
            catch (Exception ex)
            {
                // On a parse failure the fallback is the same as in the empty or zero case just
                // above.
                tamingmulti = 1 * SingleplayerMulti * EvoTamingMulti;
                tamingenter.Text = "1";
            }

            // The same leading-separator rule applies to the food-rate field: ".5" becomes "1".
            if (tributewert.Text.StartsWith(",") || tributewert.Text.StartsWith("."))
            {
                tributewert.Text = "1";
            }

            // A comma is swapped for a dot before parsing with the invariant culture, so "0,5" and
            // "0.5" both give 0.5. "1.000,5" becomes "1.000.5", which fails and falls back to 1.
            // foodratemultisave changes only when a valid non-zero value is parsed; the fallbacks
            // leave it at its last value.
            try
            {
                if (tributewert.Text != "" && Convert.ToDouble(tributewert.Text.Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture) != 0)
                {
                    foodratemulti = Convert.ToDouble(tributewert.Text.Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture);

                    foodratemultisave = foodratemulti;
                }
                else
                {
                    foodratemulti = 1;
                    tributewert.Text = "1";
                }
            }
            catch (Exception ex)
            {
                foodratemulti = 1;
                tributewert.Text = "1";
            }
            //Affinity
            affinitytemp = (LvL * affinityperlevel + baseaffinity) / 100 * (100 - Affinityboost) / tamingmulti;
            //Kibbleberechnung 1
            try
            {
                // Each food's count is the needed affinity divided by that food's affinity and by
                // nonviolenttamemulti, then rounded up. Example: level 10, affinityperlevel 150
                // and baseaffinity 1500 give 3000. Affinityboost 30 leaves 2100, and tamingmulti 2
                // halves it to 1050. With food1Aff 400 and a multiplier of 1, 1050 / 400 = 2.625,
                // so the field shows 3.
                if (food1Aff > 0)
                {
                    neededKibbles1 = affinitytemp / (food1Aff * nonviolenttamemulti);
                    // If the rounded value does not fit in an int, Convert.ToInt32 throws. The
                    // catch then writes "0" to the field, while neededKibbles1 keeps the unrounded
                    // quotient assigned on the line before. The same holds for every food block
                    // below.
                    neededKibbles1 = Convert.ToInt32(Math.Ceiling(neededKibbles1));
                    foodTotal1amount.Text = Convert.ToString(neededKibbles1);
                }
                else
                {
                    foodTotal1amount.Text = "0";
                }
            }
            catch (Exception ex)
            {
                foodTotal1amount.Text = "0";
            }
            //Kibbleberechnung 2
            try
            {
                if (food2Aff > 0)
                {
                    neededKibbles2 = affinitytemp / (food2Aff * nonviolenttamemulti);
                    neededKibbles2 = Convert.ToInt32(Math.Ceiling(neededKibbles2));
                    foodTotal2amount.Text = Convert.ToString(neededKibbles2);
                }
                else
                {
                    foodTotal2amount.Text = "0";
                }
            }
            catch (Exception ex)
            {
                foodTotal2amount.Text = "0";
            }
            //Kibbleberechnung 3
            try
            {
                if (food3Aff > 0)
                {
                    neededKibbles3 = affinitytemp / (food3Aff * nonviolenttamemulti);
                    neededKibbles3 = Convert.ToInt32(Math.Ceiling(neededKibbles3));
                    foodTotal3amount.Text = Convert.ToString(neededKibbles3);
                }
                else
                {
                    foodTotal3amount.Text = "0";
                }
            }
            catch (Exception ex)
            {
                foodTotal3amount.Text = "0";
            }
            //Kibbleberechnung 4
            try
            {
                if (food4Aff > 0)
                {
                    neededKibbles4 = affinitytemp / (food4Aff * nonviolenttamemulti);
                    neededKibbles4 = Convert.ToInt32(Math.Ceiling(neededKibbles4));
                    FoodTotal4amount.Text = Convert.ToString(neededKibbles4);
                }
                else
                {
                    FoodTotal4amount.Text = "0";
                }
            }
            catch (Exception ex)
            {
                FoodTotal4amount.Text = "0";
            }
            //Kibbleberechnung 5
            try
            {
                if (food5Aff > 0)
                {
                    neededKibbles5 = affinitytemp / (food5Aff * nonviolenttamemulti);
                    neededKibbles5 = Convert.ToInt32(Math.Ceiling(neededKibbles5));
                    foodTotal5amount.Text = Convert.ToString(neededKibbles5);
                }
                else
                {
                    foodTotal5amount.Text = "0";
                }
            }

            catch (Exception ex)
            {
                foodTotal5amount.Text = "0";
            }
            //Kibbleberechnung 6
            try
            {
                if (food6Aff > 0)
                {
                    neededKibbles6 = affinitytemp / (food6Aff * nonviolenttamemulti);
                    neededKibbles6 = Convert.ToInt32(Math.Ceiling(neededKibbles6));
                    foodTotal6amount.Text = Convert.ToString(neededKibbles6);
                }
                else
                {
                    foodTotal6amount.Text = "0";
                }
            }
            catch (Exception ex)
            {
                foodTotal6amount.Text = "0";
            }
            //Kibbleberechnung 7
            try
            {
                // The seventh and eighth amount fields are handled as TextView rather than
                // EditText, but only their Text property is used, so the logic is the same as for
                // the first six.
                if (food7Aff > 0)
                {
                    neededKibbles7 = affinitytemp / (food7Aff * nonviolenttamemulti);
                    neededKibbles7 = Convert.ToInt32(Math.Ceiling(neededKibbles7));
                    foodTotal7amount.Text = Convert.ToString(neededKibbles7);
                }
                else
                {
                    foodTotal7amount.Text = "0";
                }
            }
            catch (Exception ex)
            {
                foodTotal7amount.Text = "0";
            }
            //Kibbleberechnung 8
            try
            {
                if (food8Aff > 0)
                {
                    neededKibbles8 = affinitytemp / (food8Aff * nonviolenttamemulti);
                    neededKibbles8 = Convert.ToInt32(Math.Ceiling(neededKibbles8));
                    foodTotal8amount.Text = Convert.ToString(neededKibbles8);
                }
                else
                {
                    foodTotal8amount.Text = "0";
                }
            }
            catch (Exception ex)
            {
                foodTotal8amount.Text = "0";
            }
            //Foodberechnung 1
            try
            {
                // The text just written to the amount field works as the flag here: "0" means the
                // food has no usable affinity or its count failed, and its feeding time is 0.
                // Otherwise the time is kibbles times food value, divided by nonviolentfoodmulti,
                // over the effective food rate. Example: 3 kibbles, food1 80, multiplier 1,
                // foodrate 0.5 and foodratemulti 1 give 3 × 80 / 0.5 = 480.
                if (foodTotal1amount.Text != "0")
                {
                    foodtotal1 = neededKibbles1 * (food1 / nonviolentfoodmulti) / (foodrate * foodratemulti);
                }
                else
                {
                    foodtotal1 = 0;
                }
            }
            catch (Exception ex)
            {
                foodtotal1 = 0;
            }
            //Foodberechnung 2
            try
            {
                if (foodTotal2amount.Text != "0")
                {
                    foodtotal2 = neededKibbles2 * (food2 / nonviolentfoodmulti) / (foodrate * foodratemulti);
                }
                else
                {
                    foodtotal2 = 0;
                }
            }
            catch (Exception ex)
            {
                foodtotal2 = 0;
            }
            //Foodberechnung 3
            try
            {
                if (foodTotal3amount.Text != "0")
                {
                    foodtotal3 = neededKibbles3 * (food3 / nonviolentfoodmulti) / (foodrate * foodratemulti);
                }
                else
                {
                    foodtotal3 = 0;
                }
            }
            catch (Exception ex)
            {
                foodtotal3 = 0;
            }
            //Foodberechnung 4
            try
            {
                if (FoodTotal4amount.Text != "0")
                {
                    foodtotal4 = neededKibbles4 * (food4 / nonviolentfoodmulti) / (foodrate * foodratemulti);
                }
                else
                {
                    foodtotal4 = 0;
                }
            }
            catch (Exception ex)
            {
                foodtotal4 = 0;
            }
            //Foodberechnung 5
            try
            {
                if (foodTotal5amount.Text != "0")
                {
                    foodtotal5 = neededKibbles5 * (food5 / nonviolentfoodmulti) / (foodrate * foodratemulti);
                }
                else
                {
                    foodtotal5 = 0;
                }
            }
            catch (Exception ex)
            {
                foodtotal5 = 0;
            }


            //Foodberechnung 6
            try
            {
                if (foodTotal6amount.Text != "0")
                {
                    foodtotal6 = neededKibbles6 * (food6 / nonviolentfoodmulti) / (foodrate * foodratemulti);
                }
                else
                {
                    foodtotal6 = 0;
                }
            }
            catch (Exception ex)
            {
                foodtotal6 = 0;
            }
            //Foodberechnung 7
            try
            {
                if (foodTotal7amount.Text != "0")
                {
                    foodtotal7 = neededKibbles7 * (food7 / nonviolentfoodmulti) / (foodrate * foodratemulti);
                }
                else
                {
                    foodtotal7 = 0;
                }
            }
            catch (Exception ex)
            {
                foodtotal7 = 0;
            }
            //Foodberechnung 8
            try
            {
                if (foodTotal8amount.Text != "0")
                {
                    foodtotal8 = neededKibbles8 * (food8 / nonviolentfoodmulti) / (foodrate * foodratemulti);
                }
                else
                {
                    foodtotal8 = 0;
                }
            }
            catch (Exception ex)
            {
                foodtotal8 = 0;
            }
            // newfoodrate keeps the creature's raw food rate, without foodratemulti, in a field so
            // it outlives this call.
            newfoodrate = foodrate;

            //Torpor
            try
            {
                // From here on LvL is 0-based, so a level-1 creature adds no torpor per level. The
                // bonus-level formula below adds 1 back to recover the entered level.
                LvL--;
            }
            catch (Exception ex)
            {
                LvL = 1;
            }
            // A creature with basetopor of 0 or less gets no torpor figures at all. TimerNotAllow
            // is then set, and every torpor, time and item count is 0 or "0".
            if (basetopor > 0)
            {
                try
                {
                    TimerNotAllow = false;
                    // Torpor grows linearly with the 0-based level and is rounded up. Example:
                    // basetopor 100, toporperlevel 0.06 and level 11 (LvL 10) give 100 + 100 ×
                    // 0.06 × 10 = 160.
                    torpor = Math.Ceiling(basetopor + basetopor * toporperlevel * LvL);
                    TorporGesamtangezeigt.Text = torpor.ToString();
                    // The decay rate grows as a power of the level on top of the base rate. At
                    // level 1 (LvL 0) it equals basetoporrate. bufferseconds is torpor divided by the negated
                    // rate, so the rate is expected to be negative for bufferseconds to be a positive time.
                    toporrate = basetoporrate + (Math.Pow(LvL, 0.800403041) / (22.39671632 / basetoporrate));
                    // The total torpor, the decay rate and the formatted buffer time are copied
                    // into fields, so they stay available after this method returns.
                    newtoporgesvergleich = torpor;
                    newtoporrate = toporrate;
                    bufferseconds = torpor / -toporrate;
                    timetor = zeitdifferenz(bufferseconds);
                    torporrestzeit.Text = lang.BufferText + timetor;
                    newbuffervergleich = timetor;

                    //Progressbalken
                    try
                    {
                        // Max and Progress are both set to the total torpor, so the bar starts
                        // full. A conversion overflow here is ignored, and the bar keeps its
                        // previous values.
                        torporrestzeitbalken.Max = Convert.ToInt32(newtoporgesvergleich);
                        torporrestzeitbalken.Progress = Convert.ToInt32(newtoporgesvergleich);
                    }
                    catch (Exception ex)
                    {

                    }

                    // Each count is how many of that item, rounded up, reach the full torpor value
                    // by itself, using the divisors 40, 7.5, 80 and 25. Example with torpor 160:
                    // 4, 22, 2 and 7.
                    threenarco = Math.Ceiling(torpor / 40);
                    threebeere = Math.Ceiling(torpor / 7.5);
                    threedrug = Math.Ceiling(torpor / 80);
                    threeascerbic = Math.Ceiling(torpor / 25);

                    // Each count is multiplied by a fixed factor (8, 3, 16 and 2) and formatted by
                    // zeitdifferenz. With torpor 160 the values passed are 32, 66, 32 and 14. The
                    // same divisor and factor pairs appear in the narcotic range formulas further
                    // down.
                    timenarco = zeitdifferenz(8 * threenarco);
                    timebeere = zeitdifferenz(3 * threebeere);
                    timedrug = zeitdifferenz(16 * threedrug);
                    timeascerbic = zeitdifferenz(2 * threeascerbic);
                }
                catch (Exception ex)
                {
                    // If anything in the torpor block throws, all torpor outputs are reset exactly
                    // as in the no-torpor branch below, and TimerNotAllow is set.
                    TimerNotAllow = true;
                    torpor = 0;
                    toporrate = 0;
                    bufferseconds = 0;
                    timetor = "0";
                    threenarco = 0;
                    threebeere = 0;
                    threedrug = 0;
                    threeascerbic = 0;
                    timenarco = "0";
                    timebeere = "0";
                    timedrug = "0";
                    timeascerbic = "0";
                }
            }
            else
            {
                // Same reset as the failure case above, for creatures without base torpor.
                TimerNotAllow = true;
                torpor = 0;
                toporrate = 0;
                bufferseconds = 0;
                timetor = "0";
                threenarco = 0;
                threebeere = 0;
                threedrug = 0;
                threeascerbic = 0;
                timenarco = "0";
                timebeere = "0";
                timedrug = "0";
                timeascerbic = "0";
            }
            
            //Timeberechnung Food/KPH+
            totalfoodText1.Text = zeitdifferenz(foodtotal1);
            // Every food row gets its feeding time formatted by zeitdifferenz, including foods
            // whose time is 0. Those rows are hidden a few steps below.
            totalfoodText2.Text = zeitdifferenz(foodtotal2);
            totalfoodText3.Text = zeitdifferenz(foodtotal3);
            totalfoodText4.Text = zeitdifferenz(foodtotal4);
            totalfoodText5.Text = zeitdifferenz(foodtotal5);
            totalfoodText6.Text = zeitdifferenz(foodtotal6);
            totalfoodText7.Text = zeitdifferenz(foodtotal7);
            totalfoodText8.Text = zeitdifferenz(foodtotal8);

            // For a creature matched by this exact dinoname text, the first six feeding times are
            // overwritten with a fixed "00:00:01". Rows 7 and 8 keep their computed values.
            if (dinoname == "Selected Dino is Phoenix")
            {
                totalfoodText1.Text = "00:00:01";
                totalfoodText2.Text = "00:00:01";
                totalfoodText3.Text = "00:00:01";
                totalfoodText4.Text = "00:00:01";
                totalfoodText5.Text = "00:00:01";
                totalfoodText6.Text = "00:00:01";
            }

            LinearLayout noShowingShit1 = FindViewById<LinearLayout>(Resource.Id.noShowingShit1);
            LinearLayout noShowingShit2 = FindViewById<LinearLayout>(Resource.Id.noShowingShit2);
            LinearLayout noShowingShit3 = FindViewById<LinearLayout>(Resource.Id.noShowingShit3);
            LinearLayout noShowingShit4 = FindViewById<LinearLayout>(Resource.Id.noShowingShit4);
            LinearLayout noShowingShit5 = FindViewById<LinearLayout>(Resource.Id.noShowingShit5);
            LinearLayout noShowingShit6 = FindViewById<LinearLayout>(Resource.Id.noShowingShit6);
            LinearLayout noShowingShit7 = FindViewById<LinearLayout>(Resource.Id.noShowingShit7);
            LinearLayout noShowingShit8 = FindViewById<LinearLayout>(Resource.Id.noShowingShit8);

            // A row is hidden when its formatted time reads exactly "00:00:00". This is how foods
            // with no affinity, or with a failed count, disappear. The Phoenix override above
            // keeps the first six rows visible.
            if (totalfoodText1.Text == "00:00:00") noShowingShit1.Visibility = ViewStates.Gone;
            else noShowingShit1.Visibility = ViewStates.Visible;

            if (totalfoodText2.Text == "00:00:00") noShowingShit2.Visibility = ViewStates.Gone;
            else noShowingShit2.Visibility = ViewStates.Visible;

            if (totalfoodText3.Text == "00:00:00") noShowingShit3.Visibility = ViewStates.Gone;
            else noShowingShit3.Visibility = ViewStates.Visible;

            if (totalfoodText4.Text == "00:00:00") noShowingShit4.Visibility = ViewStates.Gone;
            else noShowingShit4.Visibility = ViewStates.Visible;

            if (totalfoodText5.Text == "00:00:00") noShowingShit5.Visibility = ViewStates.Gone;
            else noShowingShit5.Visibility = ViewStates.Visible;

            if (totalfoodText6.Text == "00:00:00") noShowingShit6.Visibility = ViewStates.Gone;
            else noShowingShit6.Visibility = ViewStates.Visible;

            if (totalfoodText7.Text == "00:00:00") noShowingShit7.Visibility = ViewStates.Gone;
            else noShowingShit7.Visibility = ViewStates.Visible;

            if (totalfoodText8.Text == "00:00:00") noShowingShit8.Visibility = ViewStates.Gone;
            else noShowingShit8.Visibility = ViewStates.Visible;

            //Ausgewaehltes Futter
            double selectedKibbles = 0;
            double selectedFoodtotal = 0;
            double selectedFoodAff = 0;
            ImageView[] foodImageViews = { food1ImageView, food2ImageView, food3ImageView, food4ImageView, food5ImageView, food6ImageView, food7ImageView, food8ImageView };

            // foodtop selects which food drives effectiveness, narcotics and the tribute total.
            // For any value outside 1 to 8, the selected values stay 0, and the highlight,
            // effectiveness and narcotic steps are skipped.
            switch (foodtop)
            {
                case 1:
                    selectedKibbles = neededKibbles1;
                    selectedFoodtotal = foodtotal1;
                    selectedFoodAff = food1Aff;
                    break;
                case 2:
                    selectedKibbles = neededKibbles2;
                    selectedFoodtotal = foodtotal2;
                    selectedFoodAff = food2Aff;
                    break;
                case 3:
                    selectedKibbles = neededKibbles3;
                    selectedFoodtotal = foodtotal3;
                    selectedFoodAff = food3Aff;
                    break;
                case 4:
                    selectedKibbles = neededKibbles4;
                    selectedFoodtotal = foodtotal4;
                    selectedFoodAff = food4Aff;
                    break;
                case 5:
                    selectedKibbles = neededKibbles5;
                    selectedFoodtotal = foodtotal5;
                    selectedFoodAff = food5Aff;
                    break;
                case 6:
                    selectedKibbles = neededKibbles6;
                    selectedFoodtotal = foodtotal6;
                    selectedFoodAff = food6Aff;
                    break;
                case 7:
                    selectedKibbles = neededKibbles7;
                    selectedFoodtotal = foodtotal7;
                    selectedFoodAff = food7Aff;
                    break;
                case 8:
                    selectedKibbles = neededKibbles8;
                    selectedFoodtotal = foodtotal8;
                    selectedFoodAff = food8Aff;
                    break;
            }

            // Exactly one image gets the selected background, the one at index foodtop - 1. The
            // other seven are reset to unselected, so an earlier selection does not linger.
            if (foodtop >= 1 && foodtop <= 8)
            {
                for (int i = 0; i < foodImageViews.Length; i++)
                {
                    if (i == foodtop - 1)
                    {
                        foodImageViews[i].SetBackgroundResource(Resource.Drawable.foodselected);
                    }
                    else
                    {
                        foodImageViews[i].SetBackgroundResource(Resource.Drawable.foodunselected);
                    }
                }

                //Effectiveness
                for (int i = 0; i < selectedKibbles; i++)
                {
                    // Each kibble eaten lowers effectiveness by the square of the current value,
                    // times ineffectbyaff, divided by the food's affinity, nonviolenttamemulti,
                    // tamingmulti and 100. Example: ineffectbyaff 4, affinity 400, both
                    // multipliers 1. The first kibble gives 100 - 10000 × 4 / 400 / 100 = 99, the
                    // second 98.0199, the third about 97.06.
                    effectiveness -= Math.Pow(effectiveness, 2) * ineffectbyaff / (selectedFoodAff * nonviolenttamemulti) / tamingmulti / 100;
                }
                effectiveness = Math.Round(effectiveness, 2);
                // Bonus levels are half the entered level, scaled by effectiveness and rounded
                // down. LvL + 1 is used because LvL is already 0-based. Example: level 11 at
                // 97.06% gives floor(11 × 0.5 × 0.9706) = floor(5.34) = 5.
                bonuslevels = Math.Floor((LvL + 1) * 0.5 * effectiveness / 100);

                // For each narcotic: the upper value is the count that offsets all decay over the
                // food time. The lower value subtracts the torpor already stored and is clamped at
                // 0. The divisor is the item's torpor plus the decay during its feed time; toporrate is
                // negative, which makes the divisor larger.
                narscale = Math.Ceiling(selectedFoodtotal * -toporrate / (40 - toporrate * 8));
                // Worked example: a food time of 480 and toporrate -0.5 give 480 × 0.5 = 240 of
                // decay, and the divisor is 40 + 0.5 × 8 = 44. The upper value is ceil(240 / 44) =
                // 6. With torpor 160 the lower value is ceil(80 / 44) = 2. If the stored torpor
                // exceeds the decay, the lower value is clamped to 0.
                narweg = Math.Max(Math.Ceiling((selectedFoodtotal * -toporrate - torpor) / (40 - toporrate * 8)), 0);

                berryscale = Math.Ceiling(selectedFoodtotal * -toporrate / (7.5 - toporrate * 3));
                berryweg = Math.Max(Math.Ceiling((selectedFoodtotal * -toporrate - torpor) / (7.5 - toporrate * 3)), 0);

                narcobscale = Math.Ceiling(selectedFoodtotal * -toporrate / (80 - toporrate * 16));
                narcobweg = Math.Max(Math.Ceiling((selectedFoodtotal * -toporrate - torpor) / (80 - toporrate * 16)), 0);

                ascerbicscale = Math.Ceiling(selectedFoodtotal * -toporrate / (25 - toporrate * 2));
                ascerbicweg = Math.Max(Math.Ceiling((selectedFoodtotal * -toporrate - torpor) / (25 - toporrate * 2)), 0);
            }

            try
            {
                narweg = Math.Ceiling(narweg);
                narscale = Math.Ceiling(narscale);
                berryweg = Math.Ceiling(berryweg);
                berryscale = Math.Ceiling(berryscale);
                narcobweg = Math.Ceiling(narcobweg);
                narcobscale = Math.Ceiling(narcobscale);
                ascerbicweg = Math.Ceiling(ascerbicweg);
                ascerbicscale = Math.Ceiling(ascerbicscale);
            }
            catch (Exception ex)
            {
                narweg = 0;
                narscale = 0;
                berryweg = 0;
                berryscale = 0;
                narcobweg = 0;
                narcobscale = 0;
                ascerbicweg = 0;
                ascerbicscale = 0;
            }

            // Shown as "lower-upper", for example "2-6". When the lower value is 0 but the
            // creature has torpor, it reads "0-6". Without torpor it is just "0". The same
            // three-way choice follows for berries, the second narcotic and ascerbic mushrooms.
            if (narweg > 0)
            {
                try
                {
                   WaitTimeNar.Text = System.Convert.ToString(narweg) + "-" + System.Convert.ToString(narscale);
                }   
                catch (Exception ex)
                {
                    WaitTimeNar.Text = "Err";
                }   
            }   
            else if (basetopor > 0)
            {
                try
                {
                    WaitTimeNar.Text = "0" + "-" + System.Convert.ToString(narscale); 
                }   
                catch (Exception ex)
                {
                    WaitTimeNar.Text = "Err";
                }   
            }   
            else
            {
                WaitTimeNar.Text = "0";
            }   

            if (berryweg > 0)
            {   
                try
                {   
                    WaitTimeBero.Text = System.Convert.ToString(berryweg) + "-" + System.Convert.ToString(berryscale);
                }   
                catch (Exception ex)
                {
                    WaitTimeBero.Text = "Err";
                }
            }
            else if (basetopor > 0)
            {
                try
                {
                    WaitTimeBero.Text = "0" + "-" + System.Convert.ToString(berryscale);
                }
                catch (Exception ex)
                {
                    WaitTimeBero.Text = "Err";
                }
            }
            else
            {
                WaitTimeBero.Text = "0";
            }

            // The values computed with divisor 80 are shown in WaitTimePsilo, and the ascerbic
            // values go to wateztimeMetha. Each view pairs with the divisor set used above.
            if (narcobweg > 0)
            {
                try
                {
                    WaitTimePsilo.Text = System.Convert.ToString(narcobweg) + "-" + System.Convert.ToString(narcobscale);
                }
                catch (Exception ex)
                {
                    WaitTimePsilo.Text = "Err";
                }
            }
            else if (basetopor > 0)
            {
                try
                {
                    WaitTimePsilo.Text = "0" + "-" + System.Convert.ToString(narcobscale);
                }
                catch (Exception ex)
                {
                    WaitTimePsilo.Text = "Err";
                }
            }   
            else    
            {   
                WaitTimePsilo.Text = "0";   
            }   

            if (ascerbicweg > 0)
            {
                try
                {
                    wateztimeMetha.Text = System.Convert.ToString(ascerbicweg) + "-" + System.Convert.ToString(ascerbicscale);
                }
                catch (Exception ex)
                {
                    wateztimeMetha.Text = "Err";
                }
            }
            else if (basetopor > 0)
            {
                try
                {
                    wateztimeMetha.Text = "0" + "-" + System.Convert.ToString(ascerbicscale);
                }
                catch (Exception ex)
                {
                    wateztimeMetha.Text = "Err";
                }
            }
            else
            {
                wateztimeMetha.Text = "0";
            }

            EditText slingamount = FindViewById<EditText>(Resource.Id.slingamount);
            EditText stickyamount = FindViewById<EditText>(Resource.Id.stickyamount);
            EditText dartamount = FindViewById<EditText>(Resource.Id.dartamount);
            EditText sirinxyamount = FindViewById<EditText>(Resource.Id.sirinxyamount);
            EditText maceamount = FindViewById<EditText>(Resource.Id.maceamount);
            EditText fistsamount = FindViewById<EditText>(Resource.Id.fistsamount);
            EditText compamount = FindViewById<EditText>(Resource.Id.compamount);
            EditText spearamount = FindViewById<EditText>(Resource.Id.spearamount);
            EditText boomeramount = FindViewById<EditText>(Resource.Id.boomeramount);
            EditText dartuberamount = FindViewById<EditText>(Resource.Id.dartuberamount);
            EditText longbowamount = FindViewById<EditText>(Resource.Id.longbowamount);
            EditText hammeramount = FindViewById<EditText>(Resource.Id.hammeramount);
            EditText harpoonamount = FindViewById<EditText>(Resource.Id.harpoonamount);
            EditText arthroamount = FindViewById<EditText>(Resource.Id.arthroamount);
            EditText pachyleftamount = FindViewById<EditText>(Resource.Id.pachyleftamount);
            EditText pachyrightamount = FindViewById<EditText>(Resource.Id.pachyrightamount);
            EditText pulmoamount = FindViewById<EditText>(Resource.Id.pulmoamount);
            EditText frogleftamount = FindViewById<EditText>(Resource.Id.frogleftamount);
            EditText frogrightamount = FindViewById<EditText>(Resource.Id.frogrightamount);
            EditText equusamount = FindViewById<EditText>(Resource.Id.equusamount);
            EditText thornyamount = FindViewById<EditText>(Resource.Id.thornyamount);
            EditText basiliskamount = FindViewById<EditText>(Resource.Id.basiliskamount);
            EditText bowtoxictamount = FindViewById<EditText>(Resource.Id.bowtoxictamount);
            EditText compoundamount = FindViewById<EditText>(Resource.Id.compoundamount);
            EditText crossbowtoxictamount = FindViewById<EditText>(Resource.Id.crossbowtoxictamount);
            EditText tusotime = FindViewById<EditText>(Resource.Id.tusotime);
            EditText recurveamount = FindViewById<EditText>(Resource.Id.recurveamount);
            EditText tripwireamount = FindViewById<EditText>(Resource.Id.tripwireamount);
            EditText teksamount = FindViewById<EditText>(Resource.Id.teksamount);

            // All weapon outputs are reset before the torpor check, so a creature without torpor,
            // or a failure partway through the attack block, shows zeros rather than the previous
            // creature's hits.
            longbowamount.Text = "0";
            hammeramount.Text = "0";
            spearamount.Text = "0";
            compamount.Text = "0";
            dartamount.Text = "0";
            dartuberamount.Text = "0";
            slingamount.Text = "0";
            stickyamount.Text = "0";
            sirinxyamount.Text = "0";
            maceamount.Text = "";
            fistsamount.Text = "0";
            boomeramount.Text = "0";
            harpoonamount.Text = "0";
            arthroamount.Text = "0";
            pachyleftamount.Text = "0";
            pachyrightamount.Text = "0";
            pulmoamount.Text = "0";
            frogleftamount.Text = "0";
            frogrightamount.Text = "0";
            equusamount.Text = "0";
            thornyamount.Text = "0";
            basiliskamount.Text = "0";
            bowtoxictamount.Text = "0";
            compoundamount.Text = "0";
            crossbowtoxictamount.Text = "0";
            tusotime.Text = "0";
            recurveamount.Text = "0";
            tripwireamount.Text = "0";
            teksamount.Text = "0";

            double bowHits = 0;
            double compHits = 0;
            double crossbowHits = 0;
            double dartHits = 0;
            double dartSuperHits = 0;
            double slingHits = 0;
            double woodClubHits = 0;
            double fistsHits = 0;
            double prodHits = 0;
            double boomerHits = 0;
            double longbowHits = 0;
            double hammerHits = 0;
            double harpoonHits = 0;
            double arthHits = 0;
            double pachyLeftHits = 0;
            double pachyRightHits = 0;
            double pulmoHits = 0;
            double frogLeftHits = 0;
            double frogRightHits = 0;
            double equusHits = 0;
            double thornyHits = 0;
            double basiliskHits = 0;
            double bowToxicantHits = 0;
            double compoundToxicantHits = 0;
            double crossbowToxicantHits = 0;
            double recurveHits = 0;
            double tripwireHits = 0;
            double tekBowHits = 0;

            // These built-in torpor values per hit are used when the TorporValues object cannot be
            // read. The catch below restores the same numbers.
            double bow = 90;
            double comp = 121.5;
            double crossbow = 157.5;
            double dart = 221;
            double dart_super = 442;
            double sling = 18.9;
            double wood_Club = 18.75;
            double fists = 14;
            double prod = 266;
            double boomer = 70.5;
            double longbow = 135;
            double hammer = 18;
            double harpoon = 306;
            double Arth = 54;
            double Pachy_left = 10;
            double Pachy_right = 59.5;
            double Pulmo = 45;
            double Frog_left = 36;
            double Frog_right = 60;
            double Equus = 38.5;
            double Thorny = 5.5;
            double Basilisk = 165;
            double bowAltern = 180;
            double crbowAltern = 240;
            double xbowAltern = 180;
            double Tuso = 10;
            double recurveboew = 180;
            double tripwire = 120;
            double teksbow = 364;

            try
            {
                // Get the values from the JSON object
                JObject jsonObj = (JObject)jsondinostatsdata["TorporValues"];
                // Player weapons are scaled by singleplayerdmgmulti. The creature attacks
                // (Arthropluera through Basilisk) and Tuso are read unscaled. A missing key or
                // non-numeric value makes the cast throw, which jumps to the catch.
                bow = (double)jsonObj["bow"] * singleplayerdmgmulti;
                comp = (double)jsonObj["comp"] * singleplayerdmgmulti;
                crossbow = (double)jsonObj["crossbow"] * singleplayerdmgmulti;
                dart = (double)jsonObj["dart"] * singleplayerdmgmulti;
                dart_super = (double)jsonObj["dartS"] * singleplayerdmgmulti;
                sling = (double)jsonObj["slingshot"] * singleplayerdmgmulti;
                wood_Club = (double)jsonObj["Wooden_Club"] * singleplayerdmgmulti;
                fists = (double)jsonObj["Fists"] * singleplayerdmgmulti;
                prod = (double)jsonObj["Prod"] * singleplayerdmgmulti;
                boomer = (double)jsonObj["Boomer"] * singleplayerdmgmulti;
                longbow = (double)jsonObj["longbow"] * singleplayerdmgmulti;
                hammer = (double)jsonObj["hammer"] * singleplayerdmgmulti;
                harpoon = (double)jsonObj["harpoon"] * singleplayerdmgmulti;
                Arth = (double)jsonObj["Arthropluera"];
                Pachy_left = (double)jsonObj["Pachy_left"];
                Pachy_right = (double)jsonObj["Pachy_right"];
                Pulmo = (double)jsonObj["Pulmono"];
                Frog_left = (double)jsonObj["Frog_left"];
                Frog_right = (double)jsonObj["Frog_right"];
                Equus = (double)jsonObj["Equus"];
                Thorny = (double)jsonObj["Thorny"];
                Basilisk = (double)jsonObj["Basilisk"];
                bowAltern = (double)jsonObj["BowToxicant"] * singleplayerdmgmulti;
                crbowAltern = (double)jsonObj["CompoundToxicant"] * singleplayerdmgmulti;
                xbowAltern = (double)jsonObj["CrossbowToxicant"] * singleplayerdmgmulti;
                Tuso = (double)jsonObj["Tuso"];
                recurveboew = (double)jsonObj["RecurveBow"] * singleplayerdmgmulti;
                tripwire = (double)jsonObj["Tripwire"] * singleplayerdmgmulti;
                teksbow = (double)jsonObj["TekBow"] * singleplayerdmgmulti;
            }

            catch (Exception ex)
            {
                // On any failure every value is reset to its default, including values already
                // read from JSON before the failing key. These defaults carry no
                // singleplayerdmgmulti scaling.
                bow = 90;
                comp = 121.5;
                crossbow = 157.5;
                dart = 221;
                dart_super = 442;
                sling = 18.9;
                wood_Club = 18.75;
                fists = 14;
                prod = 266;
                boomer = 70.5;
                longbow = 135;
                hammer = 18;
                harpoon = 306;
                Arth = 54;
                Pachy_left = 10;
                Pachy_right = 59.5;
                Pulmo = 45;
                Frog_left = 36;
                Frog_right = 60;
                Equus = 38.5;
                Thorny = 5.5;
                Basilisk = 165;
                bowAltern = 180;
                crbowAltern = 240;
                xbowAltern = 180;
                Tuso = 10;
                recurveboew = 180;
                tripwire = 120;
                teksbow = 364;
            }

            // attackx is 1 and never changes in this method, so dividing by it leaves every hit
            // count as it is.
            double attackx = 1;
            TextView ark_editTextZahl = FindViewById<TextView>(Resource.Id.wilddmgEdit);
            TextView melee_editTextZahl = FindViewById<TextView>(Resource.Id.tamedmgEdit);
            //Weapondmg
            double weapondmgpercent = 100.0;
            double weapondmgpercentmelee = 100.0;
            try
            {
                // Only whole numbers are accepted for the weapon damage percentage. "150" works,
                // while "150.5" or text throws, and the field falls back to "100". An empty field
                // or 0 also becomes 100. dmgsave follows whatever value is used.
                if (ark_editTextZahl.Text != "" && Convert.ToInt32(ark_editTextZahl.Text) != 0)
                {
                    weapondmgpercent = (Convert.ToInt32(ark_editTextZahl.Text));
                    dmgsave = weapondmgpercent;
                }
                else
                {
                    weapondmgpercent = 100;
                    ark_editTextZahl.Text = "100";
                    dmgsave = weapondmgpercent;
                }
            }
            catch (Exception ex)
            {
                weapondmgpercent = 100;
                ark_editTextZahl.Text = "100";
                dmgsave = weapondmgpercent;
            }
            try
            {
                // Melee damage is parsed under the same rules as weapon damage: integers only,
                // with empty, 0 or unparsable text reset to 100. meleedmgsave records the result.
                if (melee_editTextZahl.Text != "" && Convert.ToInt32(melee_editTextZahl.Text) != 0)
                {
                    weapondmgpercentmelee = (Convert.ToInt32(melee_editTextZahl.Text));
                    meleedmgsave = weapondmgpercentmelee;
                }
                else
                {
                    weapondmgpercentmelee = 100;
                    melee_editTextZahl.Text = "100";
                    meleedmgsave = weapondmgpercentmelee;
                }
            }
            catch (Exception ex)
            {
                weapondmgpercentmelee = 100;
                melee_editTextZahl.Text = "100";
                meleedmgsave = weapondmgpercentmelee;
            }

            // Hits are computed only when the creature has base torpor, because every count
            // divides the torpor value found earlier.
            if (basetopor > 0)
            {
                //AttackCalc
                try
                {
                    //Projectiles
                    //Slingshot
                    bowHits = Math.Ceiling(torpor / bow / projectiledamage / (weapondmgpercent / 100) / attackx * torporxbackup);
                    // A projectile count is torpor divided by the torpor per hit, by
                    // projectiledamage and by the weapon damage fraction, times torporxbackup,
                    // rounded up. Example: torpor 160, bow 90, projectiledamage 1, 100% damage and
                    // torporxbackup 1 give ceil(1.78) = 2. The bow-based count is written into
                    // slingamount.
                    slingamount.Text = Convert.ToString(bowHits);
                    //Lancebow
                    compHits = Math.Ceiling(torpor / comp / projectiledamage / (weapondmgpercent / 100) / attackx * torporxbackup);
                    compamount.Text = Convert.ToString(compHits);
                    //Crossbow
                    crossbowHits = Math.Ceiling(torpor / crossbow / projectiledamage / (weapondmgpercent / 100) / attackx * torporxbackup);
                    stickyamount.Text = Convert.ToString(crossbowHits);
                    //Dart
                    dartHits = Math.Ceiling(torpor / dart / projectiledamage / (weapondmgpercent / 100) / attackx * torporxbackup);
                    dartamount.Text = Convert.ToString(dartHits);
                    //Sling
                    slingHits = Math.Ceiling(torpor / sling / projectiledamage / (weapondmgpercent / 100) / attackx * torporxbackup);
                    sirinxyamount.Text = Convert.ToString(slingHits);
                    //WoodenClub
                    woodClubHits = Math.Ceiling(torpor / wood_Club / (weapondmgpercent * 0.66 / 100) / (weapondmgpercentmelee * 0.8 / 100) / attackx * torporxbackup);
                    // Clubbed hits divide by two factors: 66% of the weapon damage and 80% of the
                    // melee damage. At 100% for both, torpor 160 over 18.75 gives 160 / 18.75 /
                    // 0.66 / 0.8 ≈ 16.2, so 17 hits.
                    maceamount.Text = Convert.ToString(woodClubHits);
                    //Fists
                    fistsHits = Math.Ceiling(torpor / fists / (weapondmgpercentmelee * 0.8 / 100) / attackx * torporxbackup);
                    // Fists use only 80% of the melee damage and ignore weapon damage and
                    // projectiledamage.
                    fistsamount.Text = Convert.ToString(fistsHits);
                    //Prod
                    prodHits = Math.Ceiling(torpor / prod / (weapondmgpercent * 0.8 / 100) / attackx * torporxbackup);
                    // The prod divides by 80% of the weapon damage and, unlike the other ranged
                    // weapons here, not by projectiledamage.
                    spearamount.Text = Convert.ToString(prodHits);
                    //Boomeranf
                    boomerHits = Math.Ceiling(torpor / boomer / attackx * torporxbackup);
                    // The boomerang count depends only on torpor and its per-hit value; no damage
                    // setting enters it.
                    boomeramount.Text = Convert.ToString(boomerHits);
                    //DartSpecal
                    dartSuperHits = Math.Ceiling(torpor / dart_super / projectiledamage / (weapondmgpercent / 100) / attackx * torporxbackup);
                    dartuberamount.Text = Convert.ToString(dartSuperHits);
                    //Longbow
                    longbowHits = Math.Ceiling(torpor / longbow / projectiledamage / (weapondmgpercent / 100) / attackx * torporxbackup);
                    longbowamount.Text = Convert.ToString(longbowHits);
                    //Hammer
                    hammerHits = Math.Ceiling(torpor / hammer / (weapondmgpercent * 0.66 / 100) / (weapondmgpercentmelee * 0.8 / 100) / attackx * torporxbackup);
                    hammeramount.Text = Convert.ToString(hammerHits);
                    //Harpoon
                    harpoonHits = Math.Ceiling(torpor / harpoon / projectiledamage / (weapondmgpercent / 100) / attackx * torporxbackup);
                    harpoonamount.Text = Convert.ToString(harpoonHits);
                    //Arthro
                    arthHits = Math.Ceiling(torpor / Arth / (weapondmgpercentmelee / 100) / attackx * torporxbackup);
                    // The creature attacks from here to Basilisk scale only with melee damage,
                    // some at 60% (Pachy and Equus), and never with projectiledamage.
                    arthroamount.Text = Convert.ToString(arthHits);
                    //Pachy1
                    pachyLeftHits = Math.Ceiling(torpor / Pachy_left / (weapondmgpercentmelee * 0.6 / 100) / attackx * torporxbackup);
                    pachyleftamount.Text = Convert.ToString(pachyLeftHits);
                    //Pachy2
                    pachyRightHits = Math.Ceiling(torpor / Pachy_right / (weapondmgpercentmelee * 0.6 / 100) / attackx * torporxbackup);
                    pachyrightamount.Text = Convert.ToString(pachyRightHits);
                    //Pulmo
                    pulmoHits = Math.Ceiling(torpor / Pulmo / (weapondmgpercentmelee / 100) / attackx * torporxbackup);
                    pulmoamount.Text = Convert.ToString(pulmoHits);
                    //Frog1
                    frogLeftHits = Math.Ceiling(torpor / Frog_left / (weapondmgpercentmelee / 100) / attackx * torporxbackup);
                    frogleftamount.Text = Convert.ToString(frogLeftHits);
                    //Frog2
                    frogRightHits = Math.Ceiling(torpor / Frog_right / (weapondmgpercentmelee / 100) / attackx * torporxbackup);
                    frogrightamount.Text = Convert.ToString(frogRightHits);

                    //Equus
                    equusHits = Math.Ceiling(torpor / Equus / (weapondmgpercentmelee * 0.6 / 100) / attackx * torporxbackup);
                    equusamount.Text = Convert.ToString(equusHits);
                    //Thorny
                    thornyHits = Math.Ceiling(torpor / Thorny / (weapondmgpercentmelee / 100) / attackx * torporxbackup);
                    thornyamount.Text = Convert.ToString(thornyHits);
                    //Basilisk
                    basiliskHits = Math.Ceiling(torpor / Basilisk / (weapondmgpercentmelee / 100) / attackx * torporxbackup);
                    basiliskamount.Text = Convert.ToString(basiliskHits);
                    //BowToxicant
                    bowToxicantHits = Math.Ceiling(torpor / bowAltern / projectiledamage / (weapondmgpercent / 100) / attackx * torporxbackup);
                    bowtoxictamount.Text = Convert.ToString(bowToxicantHits);
                    //Compound
                    compoundToxicantHits = Math.Ceiling(torpor / crbowAltern / projectiledamage / (weapondmgpercent / 100) / attackx * torporxbackup);
                    compoundamount.Text = Convert.ToString(compoundToxicantHits);
                    //Crossbow
                    crossbowToxicantHits = Math.Ceiling(torpor / xbowAltern / projectiledamage / (weapondmgpercent / 100) / attackx * torporxbackup);
                    crossbowtoxictamount.Text = Convert.ToString(crossbowToxicantHits);
                    //Tuso
                    TimeSpan timeFromSeconds = TimeSpan.FromSeconds(Math.Ceiling(torpor / Tuso / attackx * torporxbackup));
                    // Tuso gives a duration rather than a hit count: torpor divided by its rate is
                    // rounded up and shown as a TimeSpan in "hh:mm:ss". The hh part shows hours
                    // within a day, so whole days do not appear. Example: 160 / 10 = 16 gives
                    // "00:00:16".
                    tusotime.Text = timeFromSeconds.ToString("hh\\:mm\\:ss");
                    //Recurve
                    recurveHits = Math.Ceiling(torpor / recurveboew / projectiledamage / (weapondmgpercent / 100) / attackx * torporxbackup);
                    recurveamount.Text = Convert.ToString(recurveHits);
                    //Tripwire
                    tripwireHits = Math.Ceiling(torpor / tripwire / projectiledamage / (weapondmgpercent / 100) / attackx * torporxbackup);
                    // The tripwire count is always shown as even: 3 becomes 4, while 4 stays 4.
                    if (tripwireHits % 2 == 0)
                    {
                        tripwireamount.Text = Convert.ToString(tripwireHits);
                    }
                    else
                    {
                        // tripwireHits is an odd natural number
                        tripwireamount.Text = Convert.ToString(tripwireHits + 1);
                    }
                    //Teks
                    tekBowHits = Math.Ceiling(torpor / teksbow / projectiledamage / (weapondmgpercent / 100) / attackx * torporxbackup);
                    teksamount.Text = Convert.ToString(tekBowHits);


                }
                catch (Exception ex)
                {

                }
                // For this creature every computed hit count is replaced with "0" after the
                // calculation, so no weapon count is shown for it.
                if (dinoname == "Selected Dino is Rock Elemental")
                {
                    slingamount.Text = "0";
                    stickyamount.Text = "0";
                    compamount.Text = "0";
                    dartamount.Text = "0";
                    dartuberamount.Text = "0";
                    sirinxyamount.Text = "0";
                    maceamount.Text = "0";
                    boomeramount.Text = "0";
                    fistsamount.Text = "0";
                    spearamount.Text = "0";
                    longbowamount.Text = "0";
                    hammeramount.Text = "0";
                    harpoonamount.Text = "0";
                    arthroamount.Text = "0";
                    pachyleftamount.Text = "0";
                    pachyrightamount.Text = "0";
                    pulmoamount.Text = "0";
                    frogleftamount.Text = "0";
                    frogrightamount.Text = "0";
                    equusamount.Text = "0";
                    thornyamount.Text = "0";
                    basiliskamount.Text = "0";
                    bowtoxictamount.Text = "0";
                    compoundamount.Text = "0";
                    crossbowtoxictamount.Text = "0";
                    tusotime.Text = "0";
                    recurveamount.Text = "0";
                    tripwireamount.Text = "0";
                    teksamount.Text = "0";
                }
            }
            else
            {
                // Without base torpor every weapon output is set to "0". The mace field, which the
                // earlier reset left empty, becomes "0" here.
                slingamount.Text = "0";
                stickyamount.Text = "0";
                compamount.Text = "0";
                dartamount.Text = "0";
                dartuberamount.Text = "0";
                sirinxyamount.Text = "0";
                maceamount.Text = "0";
                boomeramount.Text = "0";
                fistsamount.Text = "0";
                spearamount.Text = "0";
                longbowamount.Text = "0";
                hammeramount.Text = "0";
                harpoonamount.Text = "0";
                arthroamount.Text = "0";
                pachyleftamount.Text = "0";
                pachyrightamount.Text = "0";
                pulmoamount.Text = "0";
                frogleftamount.Text = "0";
                frogrightamount.Text = "0";
                equusamount.Text = "0";
                thornyamount.Text = "0";
                basiliskamount.Text = "0";
                bowtoxictamount.Text = "0";
                compoundamount.Text = "0";
                crossbowtoxictamount.Text = "0";
                tusotime.Text = "0";
                recurveamount.Text = "0";
                tripwireamount.Text = "0";
                teksamount.Text = "0";
            }

            //HideSection
            TextView textViewSaddle = FindViewById<TextView>(Resource.Id.textViewSaddle);
            TableLayout tabletextViewSaddle1 = FindViewById<TableLayout>(Resource.Id.tabletextViewSaddle1);
            TableLayout tabletextViewSaddle2 = FindViewById<TableLayout>(Resource.Id.tabletextViewSaddle2);
            TableLayout tabletextViewSaddle3 = FindViewById<TableLayout>(Resource.Id.tabletextViewSaddle3);
            TableLayout tabletextViewSaddle4 = FindViewById<TableLayout>(Resource.Id.tabletextViewSaddle4);

            // The hide flags are copied into lang before the second language switch, so that call
            // can use them when building section titles.
            lang.hideSaddle = hideSaddle;
            lang.hideKibble = hideKibble;
            lang.hideStarve = hideStarve;
            lang.hideNarco = hideNarco;
            lang.hideSummary = hideSummary;
            lang.hideBreeding = hideBreeding;

            lang.Languages_switch(); //Sprachswitcher erneut aufrufen wegen neuem attribut show/hide

            // Both branches set the same title text; only the visibility of the four saddle tables
            // depends on hideSaddle.
            if (hideSaddle)
            {
                textViewSaddle.Text = lang.textViewSaddle;
                tabletextViewSaddle1.Visibility = ViewStates.Gone;
                tabletextViewSaddle2.Visibility = ViewStates.Gone;
                tabletextViewSaddle3.Visibility = ViewStates.Gone;
                tabletextViewSaddle4.Visibility = ViewStates.Gone;
            }
            else
            {
                textViewSaddle.Text = lang.textViewSaddle;
                tabletextViewSaddle1.Visibility = ViewStates.Visible;
                tabletextViewSaddle2.Visibility = ViewStates.Visible;
                tabletextViewSaddle3.Visibility = ViewStates.Visible;
                tabletextViewSaddle4.Visibility = ViewStates.Visible;
            }
            //HideSection2
            TextView textViewKibbelRezepte = FindViewById<TextView>(Resource.Id.textViewKibbelRezepte);
            TableLayout tabletextViewKibbleTop = FindViewById<TableLayout>(Resource.Id.tabletextViewKibbleTop);
            TableLayout tabletextViewKibbleBottom = FindViewById<TableLayout>(Resource.Id.tabletextViewKibbleBottom);
            TextView jsonLabTamingSettings = FindViewById<TextView>(Resource.Id.jsonLabTamingSettings);
            LinearLayout jsonLabTamingSettingsVisible = FindViewById<LinearLayout>(Resource.Id.jsonLabTamingSettingsVisible);

            if (hideKibble)
            {
                textViewKibbelRezepte.Text = lang.textViewKibbleRezepte;
                tabletextViewKibbleTop.Visibility = ViewStates.Gone;
                tabletextViewKibbleBottom.Visibility = ViewStates.Gone;
            }
            else
            {
                textViewKibbelRezepte.Text = lang.textViewKibbleRezepte;
                tabletextViewKibbleTop.Visibility = ViewStates.Visible;
                tabletextViewKibbleBottom.Visibility = ViewStates.Visible;
            }

            // A true TamingSettings hides the settings panel and a false one shows it; the label
            // text is the same either way.
            if (TamingSettings == true)
            {
                jsonLabTamingSettings.Text = lang.TamingSettings;
                jsonLabTamingSettingsVisible.Visibility = ViewStates.Gone;
            }
            else
            {
                jsonLabTamingSettings.Text = lang.TamingSettings;
                jsonLabTamingSettingsVisible.Visibility = ViewStates.Visible;
            }

            //HideSectionStarve
            TextView textViewStarveTimer = FindViewById<TextView>(Resource.Id.textViewStarveTimer);
            TextView TotalfoodTime = FindViewById<TextView>(Resource.Id.TotalfoodTime);
            TableLayout tabletextViewStarveTimerMiddle = FindViewById<TableLayout>(Resource.Id.tabletextViewStarveTimerMiddle);
            TableLayout tabletextViewStarveTimerBottom = FindViewById<TableLayout>(Resource.Id.tabletextViewStarveTimerBottom);
            TableLayout tabletextViewStarveTimerTop = FindViewById<TableLayout>(Resource.Id.tabletextViewStarveTimerTop);

            // Hiding the starve section also hides the starve progress bar found at the top, not
            // only its tables.
            if (hideStarve)
            {
                textViewStarveTimer.Text = lang.textViewStarveTimer;
                tabletextViewStarveTimerMiddle.Visibility = ViewStates.Gone;
                progressBarStarve.Visibility = ViewStates.Gone;
                tabletextViewStarveTimerBottom.Visibility = ViewStates.Gone;
                tabletextViewStarveTimerTop.Visibility = ViewStates.Gone;
            }
            else
            {
                textViewStarveTimer.Text = lang.textViewStarveTimer;
                tabletextViewStarveTimerMiddle.Visibility = ViewStates.Visible;
                progressBarStarve.Visibility = ViewStates.Visible;
                tabletextViewStarveTimerBottom.Visibility = ViewStates.Visible;
                tabletextViewStarveTimerTop.Visibility = ViewStates.Visible;
            }

            //HideSectionNarco
            TextView textViewNarcoticsTimer = FindViewById<TextView>(Resource.Id.textViewNarcoticsTimer);
            TableLayout tabletextViewNarcoticsTimerMiddle = FindViewById<TableLayout>(Resource.Id.tabletextViewNarcoticsTimerMiddle);
            TableLayout tabletextViewNarcoticsTimerBottom = FindViewById<TableLayout>(Resource.Id.tabletextViewNarcoticsTimerBottom);
            CheckBox NarcoBerrieboostsaddold = FindViewById<CheckBox>(Resource.Id.NarcoBerrieboostsaddold);
            CheckBox NarcoBerrieboostaddnormal = FindViewById<CheckBox>(Resource.Id.NarcoBerrieboostaddnormal);
            CheckBox NarcoBerrieboostsaddnon = FindViewById<CheckBox>(Resource.Id.NarcoBerrieboostsaddnon);
            TableLayout tabletextViewNarcoticsTimerBottomremove = FindViewById<TableLayout>(Resource.Id.tabletextViewNarcoticsTimerBottomremove);

            // Hiding narcotics also hides the torpor progress bar and the three boost checkboxes,
            // along with the removal table.
            if (hideNarco)
            {

                textViewNarcoticsTimer.Text = lang.textViewNarcoticTimer;
                tabletextViewNarcoticsTimerMiddle.Visibility = ViewStates.Gone;
                torporrestzeitbalken.Visibility = ViewStates.Gone;
                tabletextViewNarcoticsTimerBottom.Visibility = ViewStates.Gone;
                NarcoBerrieboostsaddold.Visibility = ViewStates.Gone;
                NarcoBerrieboostaddnormal.Visibility = ViewStates.Gone;
                NarcoBerrieboostsaddnon.Visibility = ViewStates.Gone;
                tabletextViewNarcoticsTimerBottomremove.Visibility = ViewStates.Gone;
            }
            else
            {
                textViewNarcoticsTimer.Text = lang.textViewNarcoticTimer;
                tabletextViewNarcoticsTimerMiddle.Visibility = ViewStates.Visible;
                torporrestzeitbalken.Visibility = ViewStates.Visible;
                tabletextViewNarcoticsTimerBottom.Visibility = ViewStates.Visible;
                NarcoBerrieboostsaddold.Visibility = ViewStates.Visible;
                NarcoBerrieboostaddnormal.Visibility = ViewStates.Visible;
                NarcoBerrieboostsaddnon.Visibility = ViewStates.Visible;
                tabletextViewNarcoticsTimerBottomremove.Visibility = ViewStates.Visible;
            }

            //HideSection dino attack
            TextView attackTextView = FindViewById<TextView>(Resource.Id.attackTextView);
            TextView tributetext = FindViewById<TextView>(Resource.Id.tributegesTextView);
            ImageView dinoattackpng = FindViewById<ImageView>(Resource.Id.dinoattackpng);
            TextView dinoarttextView = FindViewById<TextView>(Resource.Id.dinoarttextView);
            TableLayout tabletextViewDinoAttackMiddle = FindViewById<TableLayout>(Resource.Id.tabletextViewDinoAttackMiddle);
            TableLayout tabletextViewDinoAttackBottom = FindViewById<TableLayout>(Resource.Id.tabletextViewDinoAttackBottom);

            // hideSummary toggles only the two attack tables; the title text is set either way.
            if (hideSummary)
            {
                attackTextView.Text = lang.textViewsum;
                tabletextViewDinoAttackMiddle.Visibility = ViewStates.Gone;
                tabletextViewDinoAttackBottom.Visibility = ViewStates.Gone;
            }
            else
            {
                attackTextView.Text = lang.textViewsum;
                tabletextViewDinoAttackMiddle.Visibility = ViewStates.Visible;
                tabletextViewDinoAttackBottom.Visibility = ViewStates.Visible;
            }

            //HideSection breeding

            TextView breedingTextView = FindViewById<TextView>(Resource.Id.breedingTextView);
            LinearLayout breedtimesone = FindViewById<LinearLayout>(Resource.Id.breedtimesone);

            // The breeding block is shown only when neither hideBreeding nor hideBreeding2 is set;
            // either flag alone keeps breedtimesone hidden.
            if (hideBreeding)
            {
                breedingTextView.Text = lang.textViewtimesofbreeding;
                breedtimesone.Visibility = ViewStates.Gone;
            }
            else
            {
                breedingTextView.Text = lang.textViewtimesofbreeding;
                if (hideBreeding2)
                {
                    breedtimesone.Visibility = ViewStates.Gone;
                }
                else
                {
                    breedtimesone.Visibility = ViewStates.Visible;
                }
            }

            //Torporrestzeit 
            tributetext.Text = "";

            // The tribute total is the selected food's kibble count times its food value, without
            // nonviolentfoodmulti or the food rate. Example: 3 kibbles of value 80 show "-240".
            // newStarve is reset to 0 and the starve time is redrawn from it. A foodtop outside 1
            // to 8 leaves newTotalFood and the starve time as they were, while the total text
            // keeps its earlier value.
            if(foodtop == 1)
            {
                foodtotalfortribute = neededKibbles1 * food1;
                newTotalFood = foodtotalfortribute;
                foodtotalText.Text = "-" + Math.Round(foodtotalfortribute, 2).ToString();

                newStarve = 0;
                TotalfoodTime.Text = zeitdifferenz(newStarve);
            }
            else if(foodtop == 2)
            {
                foodtotalfortribute = neededKibbles2 * food2;
                newTotalFood = foodtotalfortribute;
                foodtotalText.Text = "-" + Math.Round(foodtotalfortribute, 2).ToString();

                newStarve = 0;
                TotalfoodTime.Text = zeitdifferenz(newStarve);
            }
            else if(foodtop == 3)
            {
                foodtotalfortribute = neededKibbles3 * food3;
                newTotalFood = foodtotalfortribute;
                foodtotalText.Text = "-" + Math.Round(foodtotalfortribute, 2).ToString();

                newStarve = 0;
                TotalfoodTime.Text = zeitdifferenz(newStarve);
            }
            else if (foodtop == 4)
            {
                foodtotalfortribute = neededKibbles4 * food4;
                newTotalFood = foodtotalfortribute;
                foodtotalText.Text = "-" + Math.Round(foodtotalfortribute, 2).ToString();

                newStarve = 0;
                TotalfoodTime.Text = zeitdifferenz(newStarve);
            }
            else if(foodtop == 5)
            {
                foodtotalfortribute = neededKibbles5 * food5;
                newTotalFood = foodtotalfortribute;
                foodtotalText.Text = "-" + Math.Round(foodtotalfortribute, 2).ToString();

                newStarve = 0;
                TotalfoodTime.Text = zeitdifferenz(newStarve);
            }
            else if(foodtop == 6)
            {
                foodtotalfortribute = neededKibbles6 * food6;
                newTotalFood = foodtotalfortribute;
                foodtotalText.Text = "-" + Math.Round(foodtotalfortribute, 2).ToString();

                newStarve = 0;
                TotalfoodTime.Text = zeitdifferenz(newStarve);
            }
            else if (foodtop == 7)
            {
                foodtotalfortribute = neededKibbles7 * food7;
                newTotalFood = foodtotalfortribute;
                foodtotalText.Text = "-" + Math.Round(foodtotalfortribute, 2).ToString();

                newStarve = 0;
                TotalfoodTime.Text = zeitdifferenz(newStarve);
            }
            else if (foodtop == 8)
            {
                foodtotalfortribute = neededKibbles8 * food8;
                newTotalFood = foodtotalfortribute;
                foodtotalText.Text = "-" + Math.Round(foodtotalfortribute, 2).ToString();

                newStarve = 0;
                TotalfoodTime.Text = zeitdifferenz(newStarve);
            }

            // These four views are made visible again before the creature-specific branches below,
            // which may hide them again. Without this step, a view hidden for one creature would
            // stay hidden for the next.
            breedingName.Visibility = ViewStates.Visible;
            breedingtimes.Visibility = ViewStates.Visible;
            breedingname2.Visibility = ViewStates.Visible;
            tributetext.Visibility = ViewStates.Visible;

            try
            {
                // Kibblename is appended to the localized prefix, so for a creature with no
                // favored kibble the line shows only the prefix followed by whatever the argument
                // holds.
                ArtName.Text = lang.FavorsFood + (Kibblename);
            }
            catch (Exception ed2)
            {
                ArtName.Text = "Format Error";
            }

            try
            {
                // The total is rounded to a whole number and the food rate to one decimal.
                // Math.Round defaults to rounding halves to even, so a rate of 0.25 prints as 0.2.
                tributetext.Text = lang.TotalFood + Math.Round(foodtotalfortribute, 0) + " / " + lang.FoodRate + "-" + Math.Round(foodrate, 1);
            }
            catch (Exception ed2)
            {
                tributetext.Text = "Format Error";
            }

            try
            {
                // With effectiveness 97.06, level 11, 5 bonus levels and BonusLevel 88, this reads
                // 97.06%, then 11 --> 16 (+5), then 16 --> 104 (+88). The second line starts from
                // the tamed level, not the entered one.
                breedingtimes.Text = lang.Effectiveness + effectiveness + "% \n" + lang.LvLAfter + lvlsave + " --> " + (lvlsave + bonuslevels) + " (+" + bonuslevels + " " + lang.BonusLvL + ")"
                    + " \n" + lang.MaxLvL + ((bonuslevels + lvlsave) + " --> " + (bonuslevels + lvlsave + BonusLevel) + " (+" + BonusLevel + " " + lang.XPLvL + ")");
            }
            catch (Exception ed3)
            {
                breedingtimes.Text = "Format Error";
            }

            try
            {
                // lang.Torpor is a format string that takes seven values: torpor, the rate rounded
                // to two places, the buffer time, and four time-plus-count pairs. If the string
                // references more placeholders than given, String.Format throws and the line
                // becomes "Format Error".
                breedingname2.Text = String.Format(lang.Torpor, torpor, Math.Round(toporrate, 2), timetor, timenarco + " (" + threenarco + " " + lang.narcos + ")", timebeere + " (" + threebeere + " " + lang.berrys + ")", timedrug + " (" + threedrug + " " + lang.biotoxin + ")", timeascerbic + " (" + threeascerbic + " Ascerbic " + lang.Name_Mushroom + ")");
            }
            catch (Exception ed3)
            {
                breedingname2.Text = "Format Error";
            }

            // For this creature all four summary lines are emptied and hidden, overriding the
            // texts just built.
            if (dinoname == "Selected Dino is Phoenix")
            {
                try
                {
                    breedingtimes.Text = "";
                    tributetext.Text = "";
                    breedingname2.Text = "";
                    breedingName.Text = "";
                    breedingtimes.Visibility = ViewStates.Gone;
                    tributetext.Visibility = ViewStates.Gone;
                    breedingname2.Visibility = ViewStates.Gone;
                    breedingName.Visibility = ViewStates.Gone;
                }
                catch (Exception ed3)
                {
                    breedingtimes.Text = "Format Error";
                    tributetext.Text = "Format Error";
                    breedingname2.Text = "Format Error";
                    breedingName.Text = "Format Error";
                    breedingtimes.Visibility = ViewStates.Gone;
                    tributetext.Visibility = ViewStates.Gone;
                    breedingname2.Visibility = ViewStates.Gone;
                    breedingName.Visibility = ViewStates.Gone;
                }
            }

            // For this creature the tribute, effectiveness and breeding-name lines are hidden, but
            // breedingname2 with the torpor summary stays visible.
            if (dinoname == "Selected Dino is Moschops")
            {
                try
                {
                    breedingtimes.Text = "";
                    tributetext.Text = "";
                    breedingName.Text = "";
                    breedingName.Visibility = ViewStates.Gone;
                    breedingtimes.Visibility = ViewStates.Gone;
                    tributetext.Visibility = ViewStates.Gone;
                }
                catch (Exception ed3)
                {
                    breedingtimes.Text = "Format Error";
                    tributetext.Text = "Format Error";
                    breedingName.Text = "Format Error";
                    breedingtimes.Visibility = ViewStates.Gone;
                    breedingName.Visibility = ViewStates.Gone;
                    tributetext.Visibility = ViewStates.Gone;
                }
            }


            // LvL is passed here already decremented, which makes it 0-based, while affinitytemp
            // used the 1-based level.
            foodchangercalc(food1Aff, food2Aff, food3Aff, food4Aff, food5Aff, food6Aff, food7Aff, food8Aff, affinitytemp, Art, food1, food2, food3, food4, food5, food6, food7, food8, foodrate, foodratemulti, ineffectbyaff, tamingmulti, LvL, toporrate, torpor, nonviolenttamemulti, nonviolentfoodmulti, basetopor);
        }
    }
}

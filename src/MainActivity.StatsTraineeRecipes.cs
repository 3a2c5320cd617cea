/*
 * Turns typed-in creature values into stat-point breakdowns, trainee level figures and a recipe
 * page viewer, all working through shared activity fields. StatsBerechnen reads the level field
 * and six stat fields, converts each stat into points spent from the base and per-level values it
 * is given, and colours icons by each stat's share of the points. ChangerLookerDinoStat hooks
 * those fields so that Enter, or an edit in a focused field, calls Stats. dinoxpArrayFuellen fills
 * trainee_array from jsondinostatsdata and must run before Trainee_Berechnungen, which
 * ChangerLookerDinoTrainee triggers from the level and XP fields. RecipesDatenEinlesen fills
 * overviewRecipes from the same JSON and then calls Spinner_Recipes, whose selection handler loads
 * the chosen entry's URL into a WebView.
 */
using System;
using Android.App;
using Android.Widget;
using Android.OS;
using Android.Views;
using Android.Content.PM;
using Android.Content;
using Android.Runtime;
using Android.Graphics;
using Android.Webkit;
using Android.Text;
using System.Globalization;
using Android.Views.InputMethods;
using Xamarin.Essentials;
using System.Collections.Generic;
using Android.Media;

using Plugin.InAppBilling;

using Android.Gms.Ads;
using Newtonsoft.Json;
using Polly;
using System.Net.Http;

using Newtonsoft.Json.Linq;
using AndroidX.AppCompat.App;
using AndroidX.DrawerLayout.Widget;
using AndroidX.Core.View;
using Google.Android.Material.Navigation;

using ConsentLibrary;

namespace aguide
{
    public partial class MainActivity : AndroidX.AppCompat.App.AppCompatActivity, ConsentFormListener
    {
        /// <summary>
        /// Sets jsondino2 from the "jsondino" flag of the jsondinostatsdata entry that matches
        /// dinonameDinoStat. Any failure along the way is swallowed, and jsondino2 then keeps its
        /// previous value.
        /// </summary>
        public void jsondinoCheckDinoStats()
        {
            try
            {
                // Both empty and null names are skipped, so Remove is only reached with real text.
                if (dinonameDinoStat != "" && dinonameDinoStat != null)
                {
                    // Drops the first 17 characters to form the lookup key. A name shorter than 17
                    // characters throws, and the catch below swallows it.
                    string cutPrefix = dinonameDinoStat.Remove(0, 17);
                    // A missing key gives null, and the check below skips it. An entry that is not
                    // a JSON object makes the cast throw, which ends the method silently.
                    var jsondinochecker = (JObject)jsondinostatsdata[cutPrefix];
                    if (jsondinochecker != null)
                    {
                        // The explicit bool conversion throws if the entry has no usable
                        // "jsondino" value. The empty catch absorbs that as well.
                        jsondino2 = (bool)jsondinochecker["jsondino"];
                    }
                    
                }
                
            }
            catch (Exception ex)
            {

            }
        }
        /// <summary>
        /// Each stat needs a base value and a per-level gain; a stat's points are (entered value -
        /// base) / per-level gain. Level L gives L - 1 points to spend in total. The first try
        /// block works out that total, and the second fills the per-stat labels, the leftover label
        /// and the colour filters.
        /// </summary>
        public void StatsBerechnen(double HealthBase, double StaminaBase, double OxygenBase, double FoodBase, double WeightBase, double MeleeBase, double HealthPerLVL, double StaminaPerLVL, double OxygenPerLVL, double FoodPerLVL, double WeightPerLVL, double MeleePerLVL)
        {
            EditText editTextHealthDinoStat = (EditText)FindViewById(Resource.Id.editTextHealthDinoStat);
            EditText editTextStaminaDinoStat = (EditText)FindViewById(Resource.Id.editTextStaminaDinoStat);
            EditText editTextOxygenDinoStat = (EditText)FindViewById(Resource.Id.editTextOxygenDinoStat);
            EditText editTextFoodDinoStat = (EditText)FindViewById(Resource.Id.editTextFoodDinoStat);
            EditText editTextWeightDinoStat = (EditText)FindViewById(Resource.Id.editTextWeightDinoStat);
            EditText editTextMeleeDinoStat = (EditText)FindViewById(Resource.Id.editTextMeleeDinoStat);
            EditText lvlDinoStat = (EditText)FindViewById(Resource.Id.editTextLevelDinoStat);


            // Despite its Health-based id, this label shows the leftover total for all stats. The
            // "...2" labels hold each stat's own points.
            TextView txtStatsLeftAll = (TextView)FindViewById(Resource.Id.textStatsLeftHealth);
            TextView txtstatsLeftHealthThisStat = (TextView)FindViewById(Resource.Id.textStatsLeftHealth2);

            TextView txtStatsLeftStamina = (TextView)FindViewById(Resource.Id.textStatsLeftStamina);
            TextView txtstatsLeftStaminaThisStat = (TextView)FindViewById(Resource.Id.textStatsLeftStamina2);

            TextView txtStatsLeftOxygen = (TextView)FindViewById(Resource.Id.textStatsLeftOxygen);
            TextView txtstatsLeftOxygenThisStat = (TextView)FindViewById(Resource.Id.textStatsLeftOxygen2);

            TextView txtStatsLeftFood = (TextView)FindViewById(Resource.Id.textStatsLeftFood);
            TextView txtstatsLeftFoodThisStat = (TextView)FindViewById(Resource.Id.textStatsLeftFood2);

            TextView txtStatsLeftWeight = (TextView)FindViewById(Resource.Id.textStatsLeftWeight);
            TextView txtstatsLeftWeightThisStat = (TextView)FindViewById(Resource.Id.textStatsLeftWeight2);

            TextView txtStatsLeftMelee = (TextView)FindViewById(Resource.Id.textStatsLeftMelee);
            TextView txtstatsLeftMeleeThisStat = (TextView)FindViewById(Resource.Id.textStatsLeftMelee2);

            // This row holds the oxygen field. It is hidden for creatures whose OxygenBase is 0.
            var tableRowNo02 = (TableRow)FindViewById(Resource.Id.tableRowNo02);

            var imgPunkteHealth = (ImageView)FindViewById(Resource.Id.imageView_Health);
            var imgPunkteStamina = (ImageView)FindViewById(Resource.Id.imageView_Stamina);
            var imgPunkteOxygen = (ImageView)FindViewById(Resource.Id.imageView_Oxygen);
            var imgPunkteFood = (ImageView)FindViewById(Resource.Id.imageView_Food);
            var imgPunkteWeight = (ImageView)FindViewById(Resource.Id.imageView_Weight);
            var imgPunkteDamage = (ImageView)FindViewById(Resource.Id.imageView_Damage);
            var imgPunkteAllLeft = (ImageView)FindViewById(Resource.Id.lvlUpDinoStat);

            // PointsWasLeft starts as the points the level grants and is later reduced by the
            // points found in each stat. ThisLeftStats is the percentage shown in the
            // ValueNotChange branch. ThisLeftStatsPro is the percentage of points that remain.
            var PointsWasLeft = 0.0D;
            var ThisLeftStats = 0.0D;
            var ThisLeftStatsPro = 0.0D;

            // Stays true unless the level is 2 or more. While true, the per-stat calculation in
            // the second try block is skipped.
            bool SetAgainTo0 = true;

            try
            {
                // If the level text is not an integer, Convert.ToInt32 throws, and the catch
                // leaves PointsWasLeft at 0 and SetAgainTo0 at true. Nothing in this block is then
                // reset.
                if (lvlDinoStat.Text != "" && Convert.ToInt32(lvlDinoStat.Text) != 0)
                {
                    // Level 1 grants no points to spend, so there is nothing to split among stats.
                    if (Convert.ToInt32(lvlDinoStat.Text) - 1 == 0)
                    {

                        PointsWasLeft = 0;
                        ThisLeftStats = 0;
                        SetAgainTo0 = true;
                    }
                    else
                    {
                        // Example: level 51 gives 50 points to spend.
                        PointsWasLeft = Convert.ToInt32(lvlDinoStat.Text) - 1;
                        // PointsWasLeft is non-zero here, so x / x is 1 and ThisLeftStats comes
                        // out as 100.
                        ThisLeftStats = (PointsWasLeft / PointsWasLeft) * 100;
                        SetAgainTo0 = false;
                    }


                }
                else
                {
                    // An empty level or level 0 puts every stat field back to its base and marks
                    // all icons OrangeRed.
                    txtStatsLeftAll.Text = "0 pts (0%)";
                    editTextHealthDinoStat.Text = HealthBase.ToString();
                    editTextStaminaDinoStat.Text = StaminaBase.ToString();
                    editTextOxygenDinoStat.Text = OxygenBase.ToString();
                    editTextFoodDinoStat.Text = FoodBase.ToString();
                    editTextWeightDinoStat.Text = WeightBase.ToString();
                    editTextMeleeDinoStat.Text = MeleeBase.ToString();
                    imgPunkteHealth.SetColorFilter(Color.OrangeRed);
                    imgPunkteStamina.SetColorFilter(Color.OrangeRed);
                    imgPunkteOxygen.SetColorFilter(Color.OrangeRed);
                    imgPunkteFood.SetColorFilter(Color.OrangeRed);
                    imgPunkteWeight.SetColorFilter(Color.OrangeRed);
                    imgPunkteDamage.SetColorFilter(Color.OrangeRed);
                    imgPunkteAllLeft.SetColorFilter(Color.OrangeRed);
                }
            }
            catch (Exception ex)
            {

            }

            // The second pass either resets everything, when ValueNotChange is set, or splits the
            // points among the stats. A parse failure partway through leaves the labels written
            // before it and skips the rest.
            try
            {

                // ValueNotChange asks for one full reset, and it is cleared at the end of this
                // branch. Writing Text here also raises TextChanged on the fields, and their
                // handlers only react while the field has focus.
                if (ValueNotChange == true)
                {
                    editTextHealthDinoStat.Text = HealthBase.ToString();
                    editTextStaminaDinoStat.Text = StaminaBase.ToString();
                    // A zero OxygenBase hides the oxygen row and writes "0", so the field is
                    // non-empty and the all-fields check below can still pass.
                    if (OxygenBase != 0)
                    {
                        editTextOxygenDinoStat.Text = OxygenBase.ToString();
                        tableRowNo02.Visibility = ViewStates.Visible;
                    }
                    else
                    {
                        editTextOxygenDinoStat.Text = "0";
                        tableRowNo02.Visibility = ViewStates.Gone;
                    }
                    editTextFoodDinoStat.Text = FoodBase.ToString();
                    editTextWeightDinoStat.Text = WeightBase.ToString();
                    editTextMeleeDinoStat.Text = MeleeBase.ToString();

                    // Shows the full point total; in this branch the percentage is 100 for level 2
                    // or more and 0 otherwise.
                    txtStatsLeftAll.Text = PointsWasLeft.ToString() + " pts (" + ThisLeftStats.ToString() + "%)";
                    txtstatsLeftHealthThisStat.Text = "0 pts (0%)";
                    txtstatsLeftStaminaThisStat.Text = "0 pts (0%)";
                    txtstatsLeftOxygenThisStat.Text = "0 pts (0%)";
                    txtstatsLeftFoodThisStat.Text = "0 pts (0%)";
                    txtstatsLeftWeightThisStat.Text = "0 pts (0%)";
                    txtstatsLeftMeleeThisStat.Text = "0 pts (0%)";

                    imgPunkteHealth.SetColorFilter(Color.OrangeRed);
                    imgPunkteStamina.SetColorFilter(Color.OrangeRed);
                    imgPunkteOxygen.SetColorFilter(Color.OrangeRed);
                    imgPunkteFood.SetColorFilter(Color.OrangeRed);
                    imgPunkteWeight.SetColorFilter(Color.OrangeRed);
                    imgPunkteDamage.SetColorFilter(Color.OrangeRed);
                    imgPunkteAllLeft.SetColorFilter(Color.OrangeRed);
                    // Cleared so that the next call computes the breakdown instead of resetting
                    // again.
                    ValueNotChange = false;


                }
                else if (SetAgainTo0 == false && editTextHealthDinoStat.Text != "" && editTextStaminaDinoStat.Text != "" && editTextOxygenDinoStat.Text != "" && editTextFoodDinoStat.Text != "" && editTextWeightDinoStat.Text != "" && editTextMeleeDinoStat.Text != "")
                {
                    // This branch needs a level of 2 or more and text in all six fields. A field
                    // that starts with ',' or '.' is put back to its base value, so a bare leading
                    // separator is never parsed.
                    if (editTextHealthDinoStat.Text.StartsWith(",") || editTextHealthDinoStat.Text.StartsWith("."))
                    {
                        editTextHealthDinoStat.Text = HealthBase.ToString();
                    }
                    if (editTextStaminaDinoStat.Text.StartsWith(",") || editTextStaminaDinoStat.Text.StartsWith("."))
                    {
                        editTextStaminaDinoStat.Text = StaminaBase.ToString();
                    }
                    if (editTextOxygenDinoStat.Text.StartsWith(",") || editTextOxygenDinoStat.Text.StartsWith("."))
                    {
                        editTextOxygenDinoStat.Text = OxygenBase.ToString();
                    }
                    if (editTextFoodDinoStat.Text.StartsWith(",") || editTextFoodDinoStat.Text.StartsWith("."))
                    {
                        editTextFoodDinoStat.Text = FoodBase.ToString();
                    }
                    if (editTextWeightDinoStat.Text.StartsWith(",") || editTextWeightDinoStat.Text.StartsWith("."))
                    {
                        editTextWeightDinoStat.Text = WeightBase.ToString();
                    }
                    if (editTextMeleeDinoStat.Text.StartsWith(",") || editTextMeleeDinoStat.Text.StartsWith("."))
                    {
                        editTextMeleeDinoStat.Text = MeleeBase.ToString();
                    }

                    // Points in a stat are the gain over the base divided by the per-level gain,
                    // rounded. Math.Round rounds halves to even, so 2.5 becomes 2 and 3.5 becomes
                    // 4. A comma is read as the decimal separator, as is '.', whatever the device
                    // locale.
                    var StatsDiffHealth = Math.Round((Convert.ToDouble(editTextHealthDinoStat.Text.Replace(',', '.'), CultureInfo.InvariantCulture) - HealthBase) / HealthPerLVL, 0);
                    // Dividing by level - 1 gives this stat's share of all points. Example: base
                    // 1000, per level 200, entered 3000 at level 51 gives 10 points, and 10 / 50 *
                    // 100 = 20%.
                    var StatsDiffProHealth = Math.Round((StatsDiffHealth / (Convert.ToInt32(lvlDinoStat.Text) - 1)) * 100, 0);
                    txtstatsLeftHealthThisStat.Text = StatsDiffHealth.ToString() + " pts (" + StatsDiffProHealth.ToString() + "%)";

                    // Rounded percentages are whole numbers, so these bands cover every value: up
                    // to 12 is OrangeRed, 13 to 16 is Orange and 17 or more is Green. A negative
                    // share, from a value below base, falls into OrangeRed. The 20% example above
                    // turns Green.
                    if (StatsDiffProHealth <= 12)
                    {
                        imgPunkteHealth.SetColorFilter(Color.OrangeRed);
                    }
                    else if (StatsDiffProHealth >= 13 && StatsDiffProHealth <= 16)
                    {
                        imgPunkteHealth.SetColorFilter(Color.Orange);
                    }
                    else if (StatsDiffProHealth >= 17)
                    {
                        imgPunkteHealth.SetColorFilter(Color.Green);
                    }

                    // Follows the same steps and colour bands as health, using the stamina base
                    // and per-level values.
                    var StatsDiffStamina = Math.Round((Convert.ToDouble(editTextStaminaDinoStat.Text.Replace(',', '.'), CultureInfo.InvariantCulture) - StaminaBase) / StaminaPerLVL, 0);
                    var StatsDiffProStamina = Math.Round((StatsDiffStamina / (Convert.ToInt32(lvlDinoStat.Text) - 1)) * 100, 0);
                    txtstatsLeftStaminaThisStat.Text = StatsDiffStamina.ToString() + " pts (" + StatsDiffProStamina.ToString() + "%)";

                    if (StatsDiffProStamina <= 12)
                    {
                        imgPunkteStamina.SetColorFilter(Color.OrangeRed);
                    }
                    else if (StatsDiffProStamina >= 13 && StatsDiffProStamina <= 16)
                    {
                        imgPunkteStamina.SetColorFilter(Color.Orange);
                    }
                    else if (StatsDiffProStamina >= 17)
                    {
                        imgPunkteStamina.SetColorFilter(Color.Green);
                    }
                    // Declared outside the if so that the leftover total further down can subtract
                    // it in both branches.
                    double StatsDiffOxy;
                    // Only creatures with a non-zero oxygen base get an oxygen calculation and a
                    // visible oxygen row.
                    if (OxygenBase != 0)
                    {
                        StatsDiffOxy = Math.Round((Convert.ToDouble(editTextOxygenDinoStat.Text.Replace(',', '.'), CultureInfo.InvariantCulture) - OxygenBase) / OxygenPerLVL, 0);
                        var StatsDiffProOxy = Math.Round((StatsDiffOxy / (Convert.ToInt32(lvlDinoStat.Text) - 1)) * 100, 0);
                        txtstatsLeftOxygenThisStat.Text = StatsDiffOxy.ToString() + " pts (" + StatsDiffProOxy.ToString() + "%)";
                        tableRowNo02.Visibility = ViewStates.Visible;

                        if (StatsDiffProOxy <= 12)
                        {
                            imgPunkteOxygen.SetColorFilter(Color.OrangeRed);
                        }
                        else if (StatsDiffProOxy >= 13 && StatsDiffProOxy <= 16)
                        {
                            imgPunkteOxygen.SetColorFilter(Color.Orange);
                        }
                        else if (StatsDiffProOxy >= 17)
                        {
                            imgPunkteOxygen.SetColorFilter(Color.Green);
                        }
                    }
                    else
                    {
                        // With no oxygen stat, oxygen counts as 0 points, so it takes nothing from
                        // the leftover total.
                        StatsDiffOxy = 0.0;
                        var StatsDiffProOxy = 0.0;
                        txtstatsLeftOxygenThisStat.Text = StatsDiffOxy.ToString() + " pts (" + StatsDiffProOxy.ToString() + "%)";
                        tableRowNo02.Visibility = ViewStates.Gone;
                    }
                    // Same steps and bands as health, for food.
                    var StatsDiffFood = Math.Round((Convert.ToDouble(editTextFoodDinoStat.Text.Replace(',', '.'), CultureInfo.InvariantCulture) - FoodBase) / FoodPerLVL, 0);
                    var StatsDiffProFood = Math.Round((StatsDiffFood / (Convert.ToInt32(lvlDinoStat.Text) - 1)) * 100, 0);
                    txtstatsLeftFoodThisStat.Text = StatsDiffFood.ToString() + " pts (" + StatsDiffProFood.ToString() + "%)";

                    if (StatsDiffProFood <= 12)
                    {
                        imgPunkteFood.SetColorFilter(Color.OrangeRed);
                    }
                    else if (StatsDiffProFood >= 13 && StatsDiffProFood <= 16)
                    {
                        imgPunkteFood.SetColorFilter(Color.Orange);
                    }
                    else if (StatsDiffProFood >= 17)
                    {
                        imgPunkteFood.SetColorFilter(Color.Green);
                    }

                    // Same steps and bands as health, for weight.
                    var StatsDiffWeight = Math.Round((Convert.ToDouble(editTextWeightDinoStat.Text.Replace(',', '.'), CultureInfo.InvariantCulture) - WeightBase) / WeightPerLVL, 0);
                    var StatsDiffProWeight = Math.Round((StatsDiffWeight / (Convert.ToInt32(lvlDinoStat.Text) - 1)) * 100, 0);
                    txtstatsLeftWeightThisStat.Text = StatsDiffWeight.ToString() + " pts (" + StatsDiffProWeight.ToString() + "%)";

                    if (StatsDiffProWeight <= 12)
                    {
                        imgPunkteWeight.SetColorFilter(Color.OrangeRed);
                    }
                    else if (StatsDiffProWeight >= 13 && StatsDiffProWeight <= 16)
                    {
                        imgPunkteWeight.SetColorFilter(Color.Orange);
                    }
                    else if (StatsDiffProWeight >= 17)
                    {
                        imgPunkteWeight.SetColorFilter(Color.Green);
                    }

                    // Same steps and bands as health, for melee. The result is shown on the
                    // imageView_Damage icon.
                    var StatsDiffMelee = Math.Round((Convert.ToDouble(editTextMeleeDinoStat.Text.Replace(',', '.'), CultureInfo.InvariantCulture) - MeleeBase) / MeleePerLVL, 0);
                    var StatsDiffProMelee = Math.Round((StatsDiffMelee / (Convert.ToInt32(lvlDinoStat.Text) - 1)) * 100, 0);
                    txtstatsLeftMeleeThisStat.Text = StatsDiffMelee.ToString() + " pts (" + StatsDiffProMelee.ToString() + "%)";

                    if (StatsDiffProMelee <= 12)
                    {
                        imgPunkteDamage.SetColorFilter(Color.OrangeRed);
                    }
                    else if (StatsDiffProMelee >= 13 && StatsDiffProMelee <= 16)
                    {
                        imgPunkteDamage.SetColorFilter(Color.Orange);
                    }
                    else if (StatsDiffProMelee >= 17)
                    {
                        imgPunkteDamage.SetColorFilter(Color.Green);
                    }

                    // The remaining points are the level's total minus the points found in all six
                    // stats. Example: 50 points with 46 found in the stats leaves 4.
                    PointsWasLeft = PointsWasLeft - StatsDiffHealth - StatsDiffStamina - StatsDiffOxy - StatsDiffFood - StatsDiffWeight - StatsDiffMelee;
                    // In the example, 4 / 50 * 100 = 8%.
                    ThisLeftStatsPro = Math.Round((PointsWasLeft / (Convert.ToInt32(lvlDinoStat.Text) - 1)) * 100, 0);
                    txtStatsLeftAll.Text = PointsWasLeft.ToString() + " pts (" + ThisLeftStatsPro.ToString() + "%)";
                    // These bands are reversed: fewer leftover points is better. Up to 8% is
                    // Green, 9 to 19 is Orange and 20 or more is OrangeRed, so the 8% example
                    // shows Green.
                    if (ThisLeftStatsPro <= 8)
                    {
                        imgPunkteAllLeft.SetColorFilter(Color.Green);
                    }
                    else if (ThisLeftStatsPro >= 9 && ThisLeftStatsPro <= 19)
                    {
                        imgPunkteAllLeft.SetColorFilter(Color.Orange);
                    }
                    else if (ThisLeftStatsPro >= 20)
                    {
                        imgPunkteAllLeft.SetColorFilter(Color.OrangeRed);
                    }
                }
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Wires the level field and the six stat fields so that edits recompute through Stats.
        /// Each call adds another set of handlers, so calling it twice makes every edit run Stats
        /// twice.
        /// </summary>
        public void ChangerLookerDinoStat()
        {
            EditText lvlDinoStat = (EditText)FindViewById(Resource.Id.editTextLevelDinoStat);

            // Key events pass through to the field unless Enter is pressed, so normal typing still
            // reaches the EditText.
            lvlDinoStat.KeyPress += (object sender, View.KeyEventArgs e) =>
            {
                e.Handled = false;

                // Only the key-down of Enter acts. The up event does nothing, so Stats runs once
                // per press.
                if (e.Event.Action == KeyEventActions.Down && e.KeyCode == Keycode.Enter)
                {
                    // Hides the soft keyboard before recalculating, so the results are not
                    // covered.
                    InputMethodManager imm = (InputMethodManager)GetSystemService(Android.Content.Context.InputMethodService);
                    imm.HideSoftInputFromWindow(lvlDinoStat.WindowToken, 0);
                    Stats();
                    e.Handled = true;
                }

            };
            // TextChanged also fires when code sets Text. The HasFocus test limits recalculation
            // to the user's own typing in this field.
            lvlDinoStat.TextChanged += delegate
            {
                // The level field also ignores empty text. The stat fields below only require
                // focus, so clearing one of them still calls Stats.
                if (lvlDinoStat.HasFocus && lvlDinoStat.Text != "")
                {
                    Stats();
                }

            };
            EditText HealthDinoStat = (EditText)FindViewById(Resource.Id.editTextHealthDinoStat);
            HealthDinoStat.KeyPress += (object sender, View.KeyEventArgs e) =>
            {
                e.Handled = false;

                if (e.Event.Action == KeyEventActions.Down && e.KeyCode == Keycode.Enter)
                {
                    InputMethodManager imm = (InputMethodManager)GetSystemService(Android.Content.Context.InputMethodService);
                    imm.HideSoftInputFromWindow(HealthDinoStat.WindowToken, 0);
                    Stats();
                    e.Handled = true;
                }

            };
            // Same focus rule as the level field, without the empty-text test.
            HealthDinoStat.TextChanged += delegate
            {
                if (HealthDinoStat.HasFocus)
                {
                    Stats();
                }

            };
            EditText StaminaDinoStat = (EditText)FindViewById(Resource.Id.editTextStaminaDinoStat);
            StaminaDinoStat.KeyPress += (object sender, View.KeyEventArgs e) =>
            {
                e.Handled = false;

                if (e.Event.Action == KeyEventActions.Down && e.KeyCode == Keycode.Enter)
                {
                    InputMethodManager imm = (InputMethodManager)GetSystemService(Android.Content.Context.InputMethodService);
                    imm.HideSoftInputFromWindow(StaminaDinoStat.WindowToken, 0);
                    Stats();
                    e.Handled = true;
                }

            };
            StaminaDinoStat.TextChanged += delegate
            {
                if (StaminaDinoStat.HasFocus)
                {
                    Stats();
                }

            };
            EditText OxygenDinoStat = (EditText)FindViewById(Resource.Id.editTextOxygenDinoStat);
            OxygenDinoStat.KeyPress += (object sender, View.KeyEventArgs e) =>
            {
                e.Handled = false;

                if (e.Event.Action == KeyEventActions.Down && e.KeyCode == Keycode.Enter)
                {
                    InputMethodManager imm = (InputMethodManager)GetSystemService(Android.Content.Context.InputMethodService);
                    imm.HideSoftInputFromWindow(OxygenDinoStat.WindowToken, 0);
                    Stats();
                    e.Handled = true;
                }

            };
            OxygenDinoStat.TextChanged += delegate
            {
                if (OxygenDinoStat.HasFocus)
                {
                    Stats();
                }

            };
            EditText FoodDinoStat = (EditText)FindViewById(Resource.Id.editTextFoodDinoStat);
            FoodDinoStat.KeyPress += (object sender, View.KeyEventArgs e) =>
            {
                e.Handled = false;

                if (e.Event.Action == KeyEventActions.Down && e.KeyCode == Keycode.Enter)
                {
                    InputMethodManager imm = (InputMethodManager)GetSystemService(Android.Content.Context.InputMethodService);
                    imm.HideSoftInputFromWindow(FoodDinoStat.WindowToken, 0);
                    Stats();
                    e.Handled = true;
                }

            };
            FoodDinoStat.TextChanged += delegate
            {
                if (FoodDinoStat.HasFocus)
                {
                    Stats();
                }

            };
            EditText WeightDinoStat = (EditText)FindViewById(Resource.Id.editTextWeightDinoStat);
            WeightDinoStat.KeyPress += (object sender, View.KeyEventArgs e) =>
            {
                e.Handled = false;

                if (e.Event.Action == KeyEventActions.Down && e.KeyCode == Keycode.Enter)
                {
                    InputMethodManager imm = (InputMethodManager)GetSystemService(Android.Content.Context.InputMethodService);
                    imm.HideSoftInputFromWindow(WeightDinoStat.WindowToken, 0);
                    Stats();
                    e.Handled = true;
                }

            };
            WeightDinoStat.TextChanged += delegate
            {
                if (WeightDinoStat.HasFocus)
                {
                    Stats();
                }

            };
            EditText MeleeDinoStat = (EditText)FindViewById(Resource.Id.editTextMeleeDinoStat);
            MeleeDinoStat.KeyPress += (object sender, View.KeyEventArgs e) =>
            {
                e.Handled = false;

                if (e.Event.Action == KeyEventActions.Down && e.KeyCode == Keycode.Enter)
                {
                    InputMethodManager imm = (InputMethodManager)GetSystemService(Android.Content.Context.InputMethodService);
                    imm.HideSoftInputFromWindow(MeleeDinoStat.WindowToken, 0);
                    Stats();
                    e.Handled = true;
                }

            };
            MeleeDinoStat.TextChanged += delegate
            {
                if (MeleeDinoStat.HasFocus)
                {
                    Stats();
                }

            };

        }
        /// <summary>
        /// Gives the trainee level and XP fields the same Enter and focused-edit wiring, calling
        /// Trainee_Berechnungen instead of Stats. Repeated calls also stack handlers here.
        /// </summary>
        public void ChangerLookerDinoTrainee()
        {
            EditText editTextCurrentLevel = (EditText)FindViewById(Resource.Id.editTextCurrentLevel);

            editTextCurrentLevel.KeyPress += (object sender, View.KeyEventArgs e) =>
            {
                e.Handled = false;

                if (e.Event.Action == KeyEventActions.Down && e.KeyCode == Keycode.Enter)
                {
                    InputMethodManager imm = (InputMethodManager)GetSystemService(Android.Content.Context.InputMethodService);
                    imm.HideSoftInputFromWindow(editTextCurrentLevel.WindowToken, 0);
                    Trainee_Berechnungen();
                    e.Handled = true;
                }

            };
            // Programmatic changes to Text are filtered out by the focus check, as in the stat
            // fields.
            editTextCurrentLevel.TextChanged += delegate
            {
                if (editTextCurrentLevel.HasFocus)
                {
                    Trainee_Berechnungen();
                }

            };
            EditText editTextNeededXP = (EditText)FindViewById(Resource.Id.editTextNeededXP);
            editTextNeededXP.KeyPress += (object sender, View.KeyEventArgs e) =>
            {
                e.Handled = false;

                if (e.Event.Action == KeyEventActions.Down && e.KeyCode == Keycode.Enter)
                {
                    InputMethodManager imm = (InputMethodManager)GetSystemService(Android.Content.Context.InputMethodService);
                    imm.HideSoftInputFromWindow(editTextNeededXP.WindowToken, 0);
                    Trainee_Berechnungen();
                    e.Handled = true;
                }

            };
            editTextNeededXP.TextChanged += delegate
            {
                if (editTextNeededXP.HasFocus)
                {
                    Trainee_Berechnungen();
                }

            };

        }
        /// <summary>
        /// Finds the trainee levels already done by looking up the entered XP as an exact entry in
        /// trainee_array, then works out the remaining, starting and final levels from BonusLevel.
        /// It needs dinoxpArrayFuellen to have filled trainee_array first.
        /// </summary>
        public void Trainee_Berechnungen()
        {
            EditText editTextCurrentLevel = (EditText)FindViewById(Resource.Id.editTextCurrentLevel);
            EditText editTextNeededXP = (EditText)FindViewById(Resource.Id.editTextNeededXP);


            TextView textDone = (TextView)FindViewById(Resource.Id.textViewDone);
            TextView textYouroChieve = (TextView)FindViewById(Resource.Id.textViewYouroChieve);
            TextView textLevelLeft = (TextView)FindViewById(Resource.Id.textViewLvlleft);
            TextView textStartLvl = (TextView)FindViewById(Resource.Id.textViewStartLvl);
            // If no array entry equals the XP, this stays 0 and no label is touched, so the labels
            // keep what they showed before.
            int TraineeLvlDone = 0;
            try
            {

                // Both fields must hold non-zero integers. Text that is not an integer, or that is
                // too large for Int32, throws into the catch, which sets every label to 0.
                if (editTextCurrentLevel.Text != "" && Convert.ToInt32(editTextCurrentLevel.Text) != 0 && editTextNeededXP.Text != "" && Convert.ToInt32(editTextNeededXP.Text) != 0)
                {
                    // A null trainee_array makes this loop throw, which also lands in the zeroing
                    // catch.
                    foreach (int value in trainee_array)
                    {
                        if (Convert.ToInt32(editTextNeededXP.Text) == value)
                        {
                            // IndexOf returns the first position of the value, so if an XP value
                            // appears twice the earlier index is used. The index is the number of
                            // trainee levels done. Example: with entries {0, 10, 25, 45}, XP 25
                            // gives 2.
                            TraineeLvlDone = Array.IndexOf(trainee_array, value);
                            textDone.Text = "Trainee LvL done: " + TraineeLvlDone.ToString();
                            // Example: BonusLevel 10 with 2 done leaves 8.
                            textLevelLeft.Text = "Trainee LvL left: " + (BonusLevel - TraineeLvlDone).ToString();
                            // Subtracts the levels gained so far from the current level. Current
                            // 150 with 2 done gives 148.
                            textStartLvl.Text = "Tamed Start LvL was: " + (Convert.ToInt32(editTextCurrentLevel.Text) - TraineeLvlDone).ToString();
                            // Start level plus the whole bonus; the example gives 148 + 10 = 158.
                            textYouroChieve.Text = "LvL after full training is: " + (Convert.ToInt32(editTextCurrentLevel.Text) - TraineeLvlDone + BonusLevel).ToString();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Every label goes back to 0 after any exception in the lookup.
                textDone.Text = "Trainee LvL done: 0";
                textLevelLeft.Text = "Trainee LvL left: 0";
                textStartLvl.Text = "Tamed Start LvL was: 0";
                textYouroChieve.Text = "LvL after full training is: 0";
            }




        }


        /// <summary>
        /// Copies jsondinostatsdata["dinoxp"]["dinoxpArray"] into trainee_array, which
        /// Trainee_Berechnungen searches. The counter i walks the new array alongside the JSON
        /// elements.
        /// </summary>
        public void dinoxpArrayFuellen()
        {
            int i = 0;

            try
            {

                // A missing key or a non-array value throws here, before trainee_array is
                // replaced.
                var json_array = (JArray)jsondinostatsdata["dinoxp"]["dinoxpArray"];
                // The array is sized to the JSON count before the copy. If the copy fails partway,
                // the entries not yet copied stay at 0.
                trainee_array = new int[json_array.Count];

                // Typing the loop variable as int converts each JSON element explicitly. An
                // element that cannot become an int throws into the catch.
                foreach (int element in json_array)
                {
                    trainee_array[i] = element;
                    i++;
                }
            }
            catch (Exception ex)
            {
                // Unlike the other catches here, this one reports the failure to App Center
                // Crashes and tags it with a property naming the array.
                var properties = new Dictionary<string, string>
                    {
                        { "DinoXP Array", "Error" },
                    };

                Microsoft.AppCenter.Crashes.Crashes.TrackError(ex, properties);
            }


        }

        /// <summary>
        /// Binds overviewRecipes to the recipes spinner and selects MapsPosition.
        /// RecipesDatenEinlesen must fill overviewRecipes before this runs. Each call attaches
        /// another ItemSelected handler.
        /// </summary>
        private void Spinner_Recipes()
        {

            try
            {


                //Get the spinner from the layout resource 
                Spinner spinnerRecipes = FindViewById<Spinner>(Resource.Id.spinnerRecipes);

                //Wire up the event handler for when an item is selected 
                spinnerRecipes.ItemSelected += new System.EventHandler<AdapterView.ItemSelectedEventArgs>(spinner_Recipes_ItemSelected);

                //Create an array adapter and assign to the spinner control 
                var adapter = new ArrayAdapter(this, Android.Resource.Layout.SimpleSpinnerItem, overviewRecipes);
                // Uses the platform's stock layouts for the closed spinner and its drop-down rows.
                adapter.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
                spinnerRecipes.Adapter = adapter;
                // The starting selection comes from MapsPosition, which this code shares with
                // other selections.
                spinnerRecipes.SetSelection(MapsPosition);


            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Loads the web page for the selected recipe entry. The item's text is the key into
        /// jsondinostatsdata["overviewsRecipes"], and the URL comes from that entry's
        /// "RecipesWebView" value.
        /// </summary>
        private void spinner_Recipes_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {

            Spinner spinnerRecipes = (Spinner)sender;

            // The selected item's display text, stored in toggleString, is the JSON lookup key, so
            // spinner labels must match the JSON keys exactly.
            toggleString = string.Format("{0}", spinnerRecipes.GetItemAtPosition(e.Position));
            try
            {

                // An unknown key gives null here, and the URL read below then throws. The catch
                // leaves the current page in place and otherSide unchanged.
                JToken overviewsRecipesValues = jsondinostatsdata["overviewsRecipes"][toggleString];

                //WebView
                localWebView4 = null;
                localWebView4 = new Android.Webkit.WebView(this);
                localWebView4 = FindViewById<WebView>(Resource.Id.RecipesView);
                // Clearing the cache, together with NoCache below, makes each selection fetch the
                // page again.
                localWebView4.ClearCache(true);
                localWebView4.Settings.SetSupportZoom(true);

                // Only these two entries get a close default zoom and the built-in zoom controls.
                if (toggleString == "KibbleChart-Old" || toggleString == "Taming-Kibble-Chart")
                {
                    localWebView4.Settings.DefaultZoom = WebSettings.ZoomDensity.Close;
                    localWebView4.Settings.BuiltInZoomControls = true;
                }

                // SetInitialScale takes a percentage, so 1 asks for the smallest scale. With
                // overview mode and a wide viewport, the page starts zoomed out.
                localWebView4.SetInitialScale(1);
                localWebView4.Settings.LoadWithOverviewMode = true;
                localWebView4.Settings.UseWideViewPort = true;
                localWebView4.Settings.JavaScriptEnabled = true;
                localWebView4.Settings.DomStorageEnabled = true;
                localWebView4.Settings.CacheMode = CacheModes.NoCache;
                localWebView4.SetWebViewClient(new MyWebViewClient());


                // The URL is also kept in arkmaplink, so other code can read the last page loaded.
                arkmaplink = (string)overviewsRecipesValues["RecipesWebView"];
                localWebView4.LoadUrl(arkmaplink);
                // Set only after LoadUrl has been called, so a failed lookup does not set it.
                otherSide = true;

            }
            catch (Exception ex)
            {
            }

        }

        /// <summary>
        /// Reads the recipe names from
        /// jsondinostatsdata["overviewsRecipes"]["overviewsRecipesArray"] into overviewRecipes,
        /// then builds the spinner from them.
        /// </summary>
        public void RecipesDatenEinlesen()
        {
            int i = 0;

            try
            {
                // A missing key or a non-array value throws into the empty catch, and then the
                // spinner is never set up.
                var json_array = (JArray)jsondinostatsdata["overviewsRecipes"]["overviewsRecipesArray"];
                overviewRecipes = new string[json_array.Count];


                // Each element is converted to string explicitly. These strings are the labels the
                // spinner shows and also the keys its handler looks up.
                foreach (string element in json_array)
                {
                    overviewRecipes[i] = element;
                    i++;
                }


                // Called only after the whole array is copied, so the adapter never sees a
                // half-filled list from this method.
                Spinner_Recipes();
            }
            catch (Exception ex)
            {
            }

        }
    }
}

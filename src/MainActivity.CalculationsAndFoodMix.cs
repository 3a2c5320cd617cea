using System;
using System.Collections.Generic;
using Android.Widget;
using AndroidX.AppCompat.App;
using Microsoft.AppCenter.Crashes;

namespace aguide
{
    public partial class MainActivity : AppCompatActivity, ConsentLibrary.ConsentFormListener
    {
        /// <summary>
        /// Runs the taming calculation for the selected creature. It passes the per-creature
        /// values that Dinodaten_Online loaded to Dinoberechnung, in Dinoberechnung's slot order.
        /// In mobile or Switch mode, food slot 1 and the kibble name use their _mobile values, as
        /// Foodnamen and Dinofood_json_pic do. It runs synchronously, because spinner_ItemSelected
        /// reads lvlsave right after this call.
        /// </summary>
        public void Berechnungen()
        {
            try
            {
                double food1 = Food1_json;
                double food1Aff = Food1Aff_json;
                string Kibblename = Kibblename_json;

                if (Mobile == "yes" || SwitchConsole == "yes")
                {
                    food1 = Food1_json_mobile;
                    food1Aff = Food1Aff_json_mobile;
                    Kibblename = Kibblename_json_mobile;
                }

                // The singleplayer spinner writes its multipliers into tamingenter and foodrateenter,
                // which Dinoberechnung reads itself. The taming skill, chosen on the spinner shown only
                // in mobile mode, multiplies the affinity each item gives.
                double nonviolenttamemulti = Mobile == "yes" ? TamingSkillMulti : 1;

                Dinoberechnung(
                    foodrate_json,
                    baseaffinity_json,
                    affinityperlevel_json,
                    basetopor_json,
                    basetoporrate_json,
                    toporperlevel_json,
                    Kibblename,
                    ineffectbyaff_json,
                    projectiledamage_json,
                    food1,
                    Food4_json,
                    Food6_json,
                    food1Aff,
                    Food4Aff_json,
                    Food6Aff_json,
                    nonviolenttamemulti,
                    1,
                    Art_json,
                    Food5_json,
                    Food5Aff_json,
                    Food7_json,
                    Food7Aff_json,
                    Food8_json,
                    Food8Aff_json,
                    Food2_json,
                    Food2Aff_json,
                    Food3_json,
                    Food3Aff_json);
            }
            catch (Exception ex)
            {
                Dictionary<string, string> properties = new Dictionary<string, string>
                {
                    {"Berechnungen", "Error"}
                };

                Crashes.TrackError(ex, properties);
            }
        }

        /// <summary>
        /// Formats a duration in seconds as "hh:mm:ss". Hours are not wrapped into days, so 100
        /// hours give "100:00:00". Fractions of a second are cut off. Zero, negative values, NaN
        /// and infinity all give "00:00:00", the text that hides a food row and that the reset
        /// code writes.
        /// </summary>
        string zeitdifferenz(double sekunden)
        {
            if (double.IsNaN(sekunden) || double.IsInfinity(sekunden) || sekunden <= 0)
            {
                return "00:00:00";
            }

            double gesamt = Math.Floor(sekunden);
            double stunden = Math.Floor(gesamt / 3600);
            double minuten = Math.Floor(gesamt % 3600 / 60);
            double restsekunden = gesamt % 60;

            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:00}:{1:00}:{2:00}", stunden, minuten, restsekunden);
        }

        /// <summary>
        /// The custom food mix. It writes the maximum for each of the eight custom count fields
        /// (the number of that food that tames alone) and the one-click amount customfood1 to 8
        /// (the number of that food still needed on top of the typed mix). For the counts in the
        /// fields and the current settings it also shows the time for each count (cutext1 to
        /// 8), the taming progress in percent (nummerbox1), the
        /// effectiveness (nummerbox2), the bonus levels (nummerbox3) and the total food eaten
        /// (cusfodEdit). The food slots here are in natural order 1 to 8. LvL arrives 0-based.
        /// </summary>
        private void foodchangercalc(double food1Aff, double food2Aff, double food3Aff, double food4Aff, double food5Aff, double food6Aff, double food7Aff, double food8Aff, double affinity, string Art, double food1, double food2, double food3, double food4, double food5, double food6, double food7, double food8, double foodrate, double foodratemulti, double ineffectbyaff, double tamingmulti, int LvL, double toporrate, double torpor, double nonviolenttamemulti, double nonviolentfoodmulti, double basetopor)
        {
            try
            {
                double[] foodAff = { food1Aff, food2Aff, food3Aff, food4Aff, food5Aff, food6Aff, food7Aff, food8Aff };
                double[] foodWert = { food1, food2, food3, food4, food5, food6, food7, food8 };

                EditText[] kategorien =
                {
                    FindViewById<EditText>(Resource.Id.Kategorie),
                    FindViewById<EditText>(Resource.Id.KategorieCount),
                    FindViewById<EditText>(Resource.Id.KategorieBase),
                    FindViewById<EditText>(Resource.Id.KategorieMeister),
                    FindViewById<EditText>(Resource.Id.KategorieAssistent),
                    FindViewById<EditText>(Resource.Id.KategorieMaster),
                    FindViewById<EditText>(Resource.Id.KategorieGroße),
                    FindViewById<EditText>(Resource.Id.KategorieAI)
                };
                EditText[] anzahlFelder =
                {
                    FindViewById<EditText>(Resource.Id.IPkat),
                    FindViewById<EditText>(Resource.Id.SPkat),
                    FindViewById<EditText>(Resource.Id.UPkat),
                    FindViewById<EditText>(Resource.Id.WndKat),
                    FindViewById<EditText>(Resource.Id.WnsKat),
                    FindViewById<EditText>(Resource.Id.PncKat),
                    FindViewById<EditText>(Resource.Id.UgsKat),
                    FindViewById<EditText>(Resource.Id.AIPkat)
                };

                int[] anzahl = new int[8];
                double erreichtGesamt = 0;

                for (int i = 0; i < 8; i++)
                {
                    // Maximum: the same count the single-food calculation shows, ceil(affinity /
                    // (affinity per item * nonviolent multiplier)). An unused slot or a failure
                    // gives "0".
                    try
                    {
                        if (foodAff[i] > 0)
                        {
                            kategorien[i].Text = Convert.ToString(Convert.ToInt32(Math.Ceiling(affinity / (foodAff[i] * nonviolenttamemulti))));
                        }
                        else
                        {
                            kategorien[i].Text = "0";
                        }
                    }
                    catch (Exception)
                    {
                        kategorien[i].Text = "0";
                    }

                    // A typed count that is empty, not a whole number or negative counts as 0, and
                    // so does any count for an unused slot.
                    try
                    {
                        anzahl[i] = Math.Max(Convert.ToInt32(anzahlFelder[i].Text), 0);
                    }
                    catch (Exception)
                    {
                        anzahl[i] = 0;
                    }
                    if (foodAff[i] <= 0)
                    {
                        anzahl[i] = 0;
                    }

                    erreichtGesamt += anzahl[i] * foodAff[i] * nonviolenttamemulti;
                }

                // One click adds what the mix still lacks: ceil(remaining affinity / affinity per
                // item). The add buttons convert it with Convert.ToInt32, so it must stay a whole
                // number in int range; a failure gives 0.
                double restAffinity = Math.Max(affinity - erreichtGesamt, 0);
                double[] customfood = new double[8];
                for (int i = 0; i < 8; i++)
                {
                    try
                    {
                        if (foodAff[i] > 0)
                        {
                            customfood[i] = Convert.ToInt32(Math.Ceiling(restAffinity / (foodAff[i] * nonviolenttamemulti)));
                        }
                        else
                        {
                            customfood[i] = 0;
                        }
                    }
                    catch (Exception)
                    {
                        customfood[i] = 0;
                    }
                }
                customfood1 = customfood[0];
                customfood2 = customfood[1];
                customfood3 = customfood[2];
                customfood4 = customfood[3];
                customfood5 = customfood[4];
                customfood6 = customfood[5];
                customfood7 = customfood[6];
                customfood8 = customfood[7];

                TextView[] cutexte =
                {
                    FindViewById<TextView>(Resource.Id.cutext1),
                    FindViewById<TextView>(Resource.Id.cutext2),
                    FindViewById<TextView>(Resource.Id.cutext3),
                    FindViewById<TextView>(Resource.Id.cutext4),
                    FindViewById<TextView>(Resource.Id.cutext5),
                    FindViewById<TextView>(Resource.Id.cutext6),
                    FindViewById<TextView>(Resource.Id.cutext7),
                    FindViewById<TextView>(Resource.Id.cutext8)
                };
                TextView nummerbox1 = FindViewById<TextView>(Resource.Id.nummerbox1);
                TextView nummerbox2 = FindViewById<TextView>(Resource.Id.nummerbox2);
                TextView nummerbox3 = FindViewById<TextView>(Resource.Id.nummerbox3);
                TextView cusfodEdit = FindViewById<TextView>(Resource.Id.cusfodEdit);

                // Time per food: count * (food per item / nonviolentfoodmulti) / (foodrate *
                // food drain multiplier), the same formula as the single-food rows.
                for (int i = 0; i < 8; i++)
                {
                    cutexte[i].Text = zeitdifferenz(anzahl[i] * (foodWert[i] / nonviolentfoodmulti) / (foodrate * foodratemulti));
                }

                // The items are eaten slot by slot until the affinity is reached; later items
                // are not eaten. Each item lowers the effectiveness as in the single-food
                // calculation.
                double effectiveness = 100;
                double erreicht = 0;
                double futterGesamt = 0;
                for (int i = 0; i < 8; i++)
                {
                    double proStueck = foodAff[i] * nonviolenttamemulti;
                    for (int k = 0; k < anzahl[i] && erreicht < affinity; k++)
                    {
                        effectiveness -= Math.Pow(effectiveness, 2) * ineffectbyaff / proStueck / tamingmulti / 100;
                        erreicht += proStueck;
                        futterGesamt += foodWert[i];
                    }
                }

                if (erreicht > 0)
                {
                    effectiveness = Math.Round(effectiveness, 2);
                    double fortschritt = affinity > 0 ? Math.Min(erreicht / affinity * 100, 100) : 100;
                    // Bonus levels as in the single-food summary: floor(level * 0.5 *
                    // effectiveness%), with LvL + 1 giving the 1-based level back.
                    double bonuslevels = Math.Floor((LvL + 1) * 0.5 * effectiveness / 100);

                    nummerbox1.Text = Math.Round(fortschritt, 2).ToString();
                    nummerbox2.Text = effectiveness.ToString();
                    nummerbox3.Text = bonuslevels.ToString();
                    cusfodEdit.Text = Math.Round(futterGesamt, 2).ToString();
                }
                else
                {
                    nummerbox1.Text = "0";
                    nummerbox2.Text = "0";
                    nummerbox3.Text = "0";
                    cusfodEdit.Text = "0";
                }
            }
            catch (Exception ex)
            {
                Dictionary<string, string> properties = new Dictionary<string, string>
                {
                    {"foodchangercalc", "Error"}
                };

                Crashes.TrackError(ex, properties);
            }
        }
    }
}

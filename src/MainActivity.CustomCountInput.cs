/*
 * Keeps eight numeric EditText fields in step with a limit for each field and with each other
 * while the user types. ChangeLookerEditText attaches one TextChanged handler per field. Each
 * handler acts only while its own field has focus, so writing "0" into the other fields from code
 * does not set off their handlers. A handler caps its field at the number in a matching limit
 * field. When the field then equals that limit and the limit is above zero, the other seven fields
 * become "0" and food_verstecken runs; the handler then clears customcalc and calls Berechnungen.
 */
using System;

using SearchableSpinner.Droid;

using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;

using AndroidX.AppCompat.App;
using AndroidX.DrawerLayout.Widget;



using Microsoft.AppCenter;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;

using Plugin.InAppBilling;

using Polly;

using AlertDialog = Android.App.AlertDialog;
using Android.Text;
using Android.Text.Style;
using AndroidX.AppCompat.Widget;
using ConsentLibrary;
using System.Linq.Expressions;

namespace aguide
{
	public partial class MainActivity : AppCompatActivity, ConsentLibrary.ConsentFormListener
	{
        #region TextChanged
        /// <summary>
        /// Needs the layout holding all eight fields to be inflated first, because a missing ID
        /// gives a null view and the += then throws. Each call adds another lambda to every field
        /// and nothing here removes them, so calling it twice makes each keystroke run its handler
        /// twice.
        /// </summary>
        public void ChangeLookerEditText()
        {
            // These local references are used only to subscribe. Each handler looks the views up
            // again on every event rather than capturing them.
            EditText ipkat = FindViewById<EditText>(Resource.Id.IPkat);
            EditText spkat = FindViewById<EditText>(Resource.Id.SPkat);
            EditText upkat = FindViewById<EditText>(Resource.Id.UPkat);
            EditText wndkat = FindViewById<EditText>(Resource.Id.WndKat);
            EditText wnskat = FindViewById<EditText>(Resource.Id.WnsKat);
            EditText pnckat = FindViewById<EditText>(Resource.Id.PncKat);
            EditText ugskat = FindViewById<EditText>(Resource.Id.UgsKat);
            EditText aipkat = FindViewById<EditText>(Resource.Id.AIPkat);

            // The lambdas ignore sender and e. Each handler reads the current text straight from
            // its view, so the event arguments are not needed.
            ipkat.TextChanged += (object sender, Android.Text.TextChangedEventArgs e) => { TextChange1(); };
            spkat.TextChanged += (object sender, Android.Text.TextChangedEventArgs e) => { TextChange2(); };
            upkat.TextChanged += (object sender, Android.Text.TextChangedEventArgs e) => { TextChange3(); };
            wndkat.TextChanged += (object sender, Android.Text.TextChangedEventArgs e) => { TextChange4(); };
            wnskat.TextChanged += (object sender, Android.Text.TextChangedEventArgs e) => { TextChange5(); };
            pnckat.TextChanged += (object sender, Android.Text.TextChangedEventArgs e) => { TextChange6(); };
            ugskat.TextChanged += (object sender, Android.Text.TextChangedEventArgs e) => { TextChange7(); };
            aipkat.TextChanged += (object sender, Android.Text.TextChangedEventArgs e) => { TextChange8(); };
        }

        /// <summary>
        /// Every TextChange method follows the same pattern for a different field and limit view,
        /// so a change to one usually needs the same change in all eight.
        /// </summary>
        private void TextChange1()
        {
            EditText ipkat = FindViewById<EditText>(Resource.Id.IPkat);
            EditText spkat = FindViewById<EditText>(Resource.Id.SPkat);
            EditText upkat = FindViewById<EditText>(Resource.Id.UPkat);
            EditText wndkat = FindViewById<EditText>(Resource.Id.WndKat);
            EditText wnskat = FindViewById<EditText>(Resource.Id.WnsKat);
            EditText pnckat = FindViewById<EditText>(Resource.Id.PncKat);
            EditText ugskat = FindViewById<EditText>(Resource.Id.UgsKat);
            EditText aipkat = FindViewById<EditText>(Resource.Id.AIPkat);
            // The limit for this field comes from a separate EditText. Its text is parsed on every
            // keystroke, so an empty or non-numeric limit stops this handler from doing anything.
            EditText maxCount = FindViewById<EditText>(Resource.Id.Kategorie);
            // Convert.ToInt32 throws FormatException on "" or non-digits and OverflowException
            // past int range, for example "99999999999". The empty catch swallows both, so that
            // keystroke gets no capping and no call to Berechnungen.
            try
            {
                // Assigning "0" to the other fields below raises their TextChanged events too.
                // Because those fields are not focused, their handlers return at this check
                // instead of zeroing fields and recalculating again.
                if (ipkat.HasFocus)
                {
                    // Compares numbers, not strings. With a limit of "10", typing "12" gives 12 >
                    // 10 and the field is reset to "10".
                    if (Convert.ToInt32(ipkat.Text) > Convert.ToInt32(maxCount.Text))
                    {
                        // Setting Text here raises TextChanged again on this focused field, so the
                        // handler re-enters. The new value equals the limit and is no longer
                        // greater, so the nesting stops after one level, but the zeroing and
                        // Berechnungen run in the nested call and again when this call continues.
                        ipkat.Text = maxCount.Text;
                    }
                    // The cap has to come first so that a value over the limit becomes equal and
                    // reaches this branch. The check uses string equality, so "010" against a
                    // limit of "10" parses to 10 and is not capped, yet the strings differ and the
                    // other fields stay untouched. The > 0 test keeps a limit of "0" with a field
                    // of "0" from clearing everything.
                    if (ipkat.Text == maxCount.Text && Convert.ToInt32(ipkat.Text) > 0)
                    {
                        // When one field takes the whole limit, the other seven are set to "0".
                        // Because the other fields are not focused, these assignments do not
                        // re-enter their handlers.
                        spkat.Text = "0";
                        upkat.Text = "0";
                        wndkat.Text = "0";
                        wnskat.Text = "0";
                        pnckat.Text = "0";
                        ugskat.Text = "0";
                        aipkat.Text = "0";
                        // food_verstecken runs only on this full-limit path, after the other
                        // fields are zeroed, and not on ordinary edits.
                        food_verstecken();
                    }
                    // customcalc is shared state on the activity. It is cleared before
                    // Berechnungen so that the calculation sees it false after any manual edit to
                    // these fields.
                    customcalc = false;
                    // Berechnungen runs on every successfully parsed keystroke in this field, not
                    // only when the limit is reached.
                    Berechnungen();
                }
            }
            catch { }
        }

        /// <summary>
        /// Same steps as TextChange1, but for the SPkat field.
        /// </summary>
        private void TextChange2()
        {
            EditText ipkat = FindViewById<EditText>(Resource.Id.IPkat);
            EditText spkat = FindViewById<EditText>(Resource.Id.SPkat);
            EditText upkat = FindViewById<EditText>(Resource.Id.UPkat);
            EditText wndkat = FindViewById<EditText>(Resource.Id.WndKat);
            EditText wnskat = FindViewById<EditText>(Resource.Id.WnsKat);
            EditText pnckat = FindViewById<EditText>(Resource.Id.PncKat);
            EditText ugskat = FindViewById<EditText>(Resource.Id.UgsKat);
            EditText aipkat = FindViewById<EditText>(Resource.Id.AIPkat);
            // This field is capped by the KategorieCount view rather than by Kategorie.
            EditText maxCount = FindViewById<EditText>(Resource.Id.KategorieCount);
            try
            {
                if (spkat.HasFocus)
                {
                    if (Convert.ToInt32(spkat.Text) > Convert.ToInt32(maxCount.Text))
                    {
                        spkat.Text = maxCount.Text;
                    }
                    if (spkat.Text == maxCount.Text && Convert.ToInt32(spkat.Text) > 0)
                    {
                        ipkat.Text = "0";
                        upkat.Text = "0";
                        wndkat.Text = "0";
                        wnskat.Text = "0";
                        pnckat.Text = "0";
                        ugskat.Text = "0";
                        aipkat.Text = "0";
                        food_verstecken();
                    }
                    customcalc = false;
                    Berechnungen();
                }
            }
            catch { }
        }

        /// <summary>
        /// Same steps for UPkat, zeroing the other seven fields when UPkat reaches its limit.
        /// </summary>
        private void TextChange3()
        {
            EditText ipkat = FindViewById<EditText>(Resource.Id.IPkat);
            EditText spkat = FindViewById<EditText>(Resource.Id.SPkat);
            EditText upkat = FindViewById<EditText>(Resource.Id.UPkat);
            EditText wndkat = FindViewById<EditText>(Resource.Id.WndKat);
            EditText wnskat = FindViewById<EditText>(Resource.Id.WnsKat);
            EditText pnckat = FindViewById<EditText>(Resource.Id.PncKat);
            EditText ugskat = FindViewById<EditText>(Resource.Id.UgsKat);
            EditText aipkat = FindViewById<EditText>(Resource.Id.AIPkat);
            // UPkat is capped by the KategorieBase view.
            EditText maxCount = FindViewById<EditText>(Resource.Id.KategorieBase);
            try
            {
                if (upkat.HasFocus)
                {
                    if (Convert.ToInt32(upkat.Text) > Convert.ToInt32(maxCount.Text))
                    {
                        upkat.Text = maxCount.Text;
                    }
                    if (upkat.Text == maxCount.Text && Convert.ToInt32(upkat.Text) > 0)
                    {
                        ipkat.Text = "0";
                        spkat.Text = "0";
                        wndkat.Text = "0";
                        wnskat.Text = "0";
                        pnckat.Text = "0";
                        ugskat.Text = "0";
                        aipkat.Text = "0";
                        food_verstecken();
                    }
                    customcalc = false;
                    Berechnungen();
                }
            }
            catch { }
        }

        /// <summary>
        /// Same steps for WndKat.
        /// </summary>
        private void TextChange4()
        {
            EditText ipkat = FindViewById<EditText>(Resource.Id.IPkat);
            EditText spkat = FindViewById<EditText>(Resource.Id.SPkat);
            EditText upkat = FindViewById<EditText>(Resource.Id.UPkat);
            EditText wndkat = FindViewById<EditText>(Resource.Id.WndKat);
            EditText wnskat = FindViewById<EditText>(Resource.Id.WnsKat);
            EditText pnckat = FindViewById<EditText>(Resource.Id.PncKat);
            EditText ugskat = FindViewById<EditText>(Resource.Id.UgsKat);
            EditText aipkat = FindViewById<EditText>(Resource.Id.AIPkat);
            // WndKat takes its limit from KategorieMeister.
            EditText maxCount = FindViewById<EditText>(Resource.Id.KategorieMeister);
            try
            {
                if (wndkat.HasFocus)
                {
                    if (Convert.ToInt32(wndkat.Text) > Convert.ToInt32(maxCount.Text))
                    {
                        wndkat.Text = maxCount.Text;
                    }
                    if (wndkat.Text == maxCount.Text && Convert.ToInt32(wndkat.Text) > 0)
                    {
                        ipkat.Text = "0";
                        spkat.Text = "0";
                        upkat.Text = "0";
                        wnskat.Text = "0";
                        pnckat.Text = "0";
                        ugskat.Text = "0";
                        aipkat.Text = "0";
                        food_verstecken();
                    }
                    customcalc = false;
                    Berechnungen();
                }
            }
            catch { }
        }

        /// <summary>
        /// Same steps for WnsKat.
        /// </summary>
        private void TextChange5()
        {
            EditText ipkat = FindViewById<EditText>(Resource.Id.IPkat);
            EditText spkat = FindViewById<EditText>(Resource.Id.SPkat);
            EditText upkat = FindViewById<EditText>(Resource.Id.UPkat);
            EditText wndkat = FindViewById<EditText>(Resource.Id.WndKat);
            EditText wnskat = FindViewById<EditText>(Resource.Id.WnsKat);
            EditText pnckat = FindViewById<EditText>(Resource.Id.PncKat);
            EditText ugskat = FindViewById<EditText>(Resource.Id.UgsKat);
            EditText aipkat = FindViewById<EditText>(Resource.Id.AIPkat);
            // WnsKat takes its limit from KategorieAssistent.
            EditText maxCount = FindViewById<EditText>(Resource.Id.KategorieAssistent);
            try
            {
                if (wnskat.HasFocus)
                {
                    if (Convert.ToInt32(wnskat.Text) > Convert.ToInt32(maxCount.Text))
                    {
                        wnskat.Text = maxCount.Text;
                    }
                    if (wnskat.Text == maxCount.Text && Convert.ToInt32(wnskat.Text) > 0)
                    {
                        ipkat.Text = "0";
                        spkat.Text = "0";
                        upkat.Text = "0";
                        wndkat.Text = "0";
                        pnckat.Text = "0";
                        ugskat.Text = "0";
                        aipkat.Text = "0";
                        food_verstecken();
                    }
                    customcalc = false;
                    Berechnungen();
                }
            }
            catch { }
        }

        /// <summary>
        /// Same steps for PncKat.
        /// </summary>
        private void TextChange6()
        {
            EditText ipkat = FindViewById<EditText>(Resource.Id.IPkat);
            EditText spkat = FindViewById<EditText>(Resource.Id.SPkat);
            EditText upkat = FindViewById<EditText>(Resource.Id.UPkat);
            EditText wndkat = FindViewById<EditText>(Resource.Id.WndKat);
            EditText wnskat = FindViewById<EditText>(Resource.Id.WnsKat);
            EditText pnckat = FindViewById<EditText>(Resource.Id.PncKat);
            EditText ugskat = FindViewById<EditText>(Resource.Id.UgsKat);
            EditText aipkat = FindViewById<EditText>(Resource.Id.AIPkat);
            // PncKat takes its limit from KategorieMaster.
            EditText maxCount = FindViewById<EditText>(Resource.Id.KategorieMaster);
            try
            {
                if (pnckat.HasFocus)
                {
                    if (Convert.ToInt32(pnckat.Text) > Convert.ToInt32(maxCount.Text))
                    {
                        pnckat.Text = maxCount.Text;
                    }
                    if (pnckat.Text == maxCount.Text && Convert.ToInt32(pnckat.Text) > 0)
                    {
                        ipkat.Text = "0";
                        spkat.Text = "0";
                        upkat.Text = "0";
                        wndkat.Text = "0";
                        wnskat.Text = "0";
                        ugskat.Text = "0";
                        aipkat.Text = "0";
                        food_verstecken();
                    }
                    customcalc = false;
                    Berechnungen();
                }
            }
            catch { }
        }

        /// <summary>
        /// Same steps for UgsKat.
        /// </summary>
        private void TextChange7()
        {
            EditText ipkat = FindViewById<EditText>(Resource.Id.IPkat);
            EditText spkat = FindViewById<EditText>(Resource.Id.SPkat);
            EditText upkat = FindViewById<EditText>(Resource.Id.UPkat);
            EditText wndkat = FindViewById<EditText>(Resource.Id.WndKat);
            EditText wnskat = FindViewById<EditText>(Resource.Id.WnsKat);
            EditText pnckat = FindViewById<EditText>(Resource.Id.PncKat);
            EditText ugskat = FindViewById<EditText>(Resource.Id.UgsKat);
            EditText aipkat = FindViewById<EditText>(Resource.Id.AIPkat);
            // UgsKat takes its limit from KategorieGroße. The identifier contains a non-ASCII
            // letter, which C# allows, and it must match the resource name exactly.
            EditText maxCount = FindViewById<EditText>(Resource.Id.KategorieGroße);
            try
            {
                if (ugskat.HasFocus)
                {
                    if (Convert.ToInt32(ugskat.Text) > Convert.ToInt32(maxCount.Text))
                    {
                        ugskat.Text = maxCount.Text;
                    }
                    if (ugskat.Text == maxCount.Text && Convert.ToInt32(ugskat.Text) > 0)
                    {
                        ipkat.Text = "0";
                        spkat.Text = "0";
                        upkat.Text = "0";
                        wndkat.Text = "0";
                        wnskat.Text = "0";
                        pnckat.Text = "0";
                        aipkat.Text = "0";
                        food_verstecken();
                    }
                    customcalc = false;
                    Berechnungen();
                }
            }
            catch { }
        }

        /// <summary>
        /// Same steps for AIPkat, the last of the eight fields wired in ChangeLookerEditText.
        /// </summary>
        private void TextChange8()
        {
            EditText ipkat = FindViewById<EditText>(Resource.Id.IPkat);
            EditText spkat = FindViewById<EditText>(Resource.Id.SPkat);
            EditText upkat = FindViewById<EditText>(Resource.Id.UPkat);
            EditText wndkat = FindViewById<EditText>(Resource.Id.WndKat);
            EditText wnskat = FindViewById<EditText>(Resource.Id.WnsKat);
            EditText pnckat = FindViewById<EditText>(Resource.Id.PncKat);
            EditText ugskat = FindViewById<EditText>(Resource.Id.UgsKat);
            EditText aipkat = FindViewById<EditText>(Resource.Id.AIPkat);
            // AIPkat takes its limit from KategorieAI.
            EditText maxCount = FindViewById<EditText>(Resource.Id.KategorieAI);
            try
            {
                if (aipkat.HasFocus)
                {
                    if (Convert.ToInt32(aipkat.Text) > Convert.ToInt32(maxCount.Text))
                    {
                        aipkat.Text = maxCount.Text;
                    }
                    // For example, with a limit of "4", typing "4" makes the strings equal and 4 >
                    // 0, so the seven other fields are cleared.
                    if (aipkat.Text == maxCount.Text && Convert.ToInt32(aipkat.Text) > 0)
                    {
                        ipkat.Text = "0";
                        spkat.Text = "0";
                        upkat.Text = "0";
                        wndkat.Text = "0";
                        wnskat.Text = "0";
                        pnckat.Text = "0";
                        ugskat.Text = "0";
                        // As in the other handlers, food_verstecken runs only after all seven
                        // other fields hold "0".
                        food_verstecken();
                    }
                    customcalc = false;
                    // As in every handler, the recalculation comes last, so it sees any capped
                    // value and zeroed fields set above.
                    Berechnungen();
                }
            }
            catch { }
        }
        #endregion

    }
}

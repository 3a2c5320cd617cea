/*
 * Handles taps on buttons that the Android layout reaches by their exported names. Eight one-tap
 * handlers each add a stored amount, customfood1 to customfood8, into their own EditText and then
 * run Berechnungen and food_verstecken. Two alarm handlers switch the AlarmNarco and AlarmStarve
 * countdown values and their started flags on and off. The back button either rebuilds
 * activity_main when otherSide is set, or asks for confirmation before closing the app. These
 * handlers share class state such as otherSide, nav_id and the alarm fields with the rest of
 * MainActivity.
 */
using AndroidX.AppCompat.App;
using AndroidX.DrawerLayout.Widget;
using System;
using Android.App;
using Android.Content;
using Android.Media;
using Android.OS;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using SearchableSpinner.Droid;
using System.Timers;
using Newtonsoft.Json;
using Android.Graphics;
using Android.Content.PM;
using System.Threading.Tasks;
using ConsentLibrary;

namespace aguide
{
    public partial class MainActivity : AppCompatActivity, ConsentFormListener
    {
        #region OneClickAdd
        /// <summary>
        /// Export makes the method callable from Java under this exact name, so a layout onClick
        /// attribute can reach it. Renaming the string breaks that link. The eight add handlers
        /// differ only in their EditText and their customfood amount.
        /// </summary>
        [Java.Interop.Export("btnAddFood1")]
        public void btnAddFood1(View v)
        {
            EditText foodAmountEdit = FindViewById<EditText>(Resource.Id.IPkat);

            double added = 0;
            // An empty field, or one that holds no whole number, counts as zero, and the field is
            // set to "0" first so the parse below has text to read.
            if (int.TryParse(foodAmountEdit.Text, out _))
            {
                // With "12" in the field and customfood1 at 5, the field becomes "17".
                added = Convert.ToInt32(foodAmountEdit.Text) + Convert.ToInt32(customfood1);
            }
            else
            {
                foodAmountEdit.Text = "0";
                added = Convert.ToInt32(foodAmountEdit.Text) + Convert.ToInt32(customfood1);
            }
            // added is a double but always holds a whole sum, so ToString writes plain digits such
            // as "17" and the next tap can parse the field again.
            foodAmountEdit.Text = added.ToString();

            // Both calls run only after the field already holds the new sum, Berechnungen first
            // and food_verstecken second.
            Berechnungen();
            food_verstecken();
        }

        /// <summary>
        /// Follows the same steps as btnAddFood1, using SPkat and customfood2.
        /// </summary>
        [Java.Interop.Export("btnAddFood2")]
        public void btnAddFood2(View v)
        {
            EditText foodAmountEdit = FindViewById<EditText>(Resource.Id.SPkat);

            double added = 0;
            // A value too large for int also fails TryParse, so the field then starts again from
            // zero instead of throwing.
            if (int.TryParse(foodAmountEdit.Text, out _))
            {
                added = Convert.ToInt32(foodAmountEdit.Text) + Convert.ToInt32(customfood2);
            }
            else
            {
                foodAmountEdit.Text = "0";
                added = Convert.ToInt32(foodAmountEdit.Text) + Convert.ToInt32(customfood2);
            }
            foodAmountEdit.Text = added.ToString();

            Berechnungen();
            food_verstecken();
        }

        /// <summary>
        /// Follows the same steps as btnAddFood1, using UPkat and customfood3.
        /// </summary>
        [Java.Interop.Export("btnAddFood3")]
        public void btnAddFood3(View v)
        {
            EditText foodAmountEdit = FindViewById<EditText>(Resource.Id.UPkat);

            double added = 0;
            if (int.TryParse(foodAmountEdit.Text, out _))
            {
                added = Convert.ToInt32(foodAmountEdit.Text) + Convert.ToInt32(customfood3);
            }
            else
            {
                foodAmountEdit.Text = "0";
                added = Convert.ToInt32(foodAmountEdit.Text) + Convert.ToInt32(customfood3);
            }
            foodAmountEdit.Text = added.ToString();

            Berechnungen();
            food_verstecken();
        }

        /// <summary>
        /// Follows the same steps as btnAddFood1, using WndKat and customfood4.
        /// </summary>
        [Java.Interop.Export("btnAddFood4")]
        public void btnAddFood4(View v)
        {
            EditText foodAmountEdit = FindViewById<EditText>(Resource.Id.WndKat);

            double added = 0;
            if (int.TryParse(foodAmountEdit.Text, out _))
            {
                added = Convert.ToInt32(foodAmountEdit.Text) + Convert.ToInt32(customfood4);
            }
            else
            {
                foodAmountEdit.Text = "0";
                added = Convert.ToInt32(foodAmountEdit.Text) + Convert.ToInt32(customfood4);
            }
            foodAmountEdit.Text = added.ToString();

            Berechnungen();
            food_verstecken();
        }

        /// <summary>
        /// Follows the same steps as btnAddFood1, using WnsKat and customfood5.
        /// </summary>
        [Java.Interop.Export("btnAddFood5")]
        public void btnAddFood5(View v)
        {
            EditText foodAmountEdit = FindViewById<EditText>(Resource.Id.WnsKat);

            double added = 0;
            if (int.TryParse(foodAmountEdit.Text, out _))
            {
                added = Convert.ToInt32(foodAmountEdit.Text) + Convert.ToInt32(customfood5);
            }
            else
            {
                foodAmountEdit.Text = "0";
                added = Convert.ToInt32(foodAmountEdit.Text) + Convert.ToInt32(customfood5);
            }
            foodAmountEdit.Text = added.ToString();

            Berechnungen();
            food_verstecken();
        }

        /// <summary>
        /// Follows the same steps as btnAddFood1, using PncKat and customfood6.
        /// </summary>
        [Java.Interop.Export("btnAddFood6")]
        public void btnAddFood6(View v)
        {
            EditText foodAmountEdit = FindViewById<EditText>(Resource.Id.PncKat);

            double added = 0;
            if (int.TryParse(foodAmountEdit.Text, out _))
            {
                added = Convert.ToInt32(foodAmountEdit.Text) + Convert.ToInt32(customfood6);
            }
            else
            {
                foodAmountEdit.Text = "0";
                added = Convert.ToInt32(foodAmountEdit.Text) + Convert.ToInt32(customfood6);
            }
            foodAmountEdit.Text = added.ToString();

            Berechnungen();
            food_verstecken();
        }

        /// <summary>
        /// Follows the same steps as btnAddFood1, using UgsKat and customfood7.
        /// </summary>
        [Java.Interop.Export("btnAddFood7")]
        public void btnAddFood7(View v)
        {
            EditText foodAmountEdit = FindViewById<EditText>(Resource.Id.UgsKat);

            double added = 0;
            if (int.TryParse(foodAmountEdit.Text, out _))
            {
                added = Convert.ToInt32(foodAmountEdit.Text) + Convert.ToInt32(customfood7);
            }
            else
            {
                foodAmountEdit.Text = "0";
                added = Convert.ToInt32(foodAmountEdit.Text) + Convert.ToInt32(customfood7);
            }
            foodAmountEdit.Text = added.ToString();

            Berechnungen();
            food_verstecken();
        }

        /// <summary>
        /// Follows the same steps as btnAddFood1, using AIPkat and customfood8.
        /// </summary>
        [Java.Interop.Export("btnAddFood8")]
        public void btnAddFood8(View v)
        {
            EditText foodAmountEdit = FindViewById<EditText>(Resource.Id.AIPkat);

            double added = 0;
            if (int.TryParse(foodAmountEdit.Text, out _))
            {
                added = Convert.ToInt32(foodAmountEdit.Text) + Convert.ToInt32(customfood8);
            }
            else
            {
                foodAmountEdit.Text = "0";
                added = Convert.ToInt32(foodAmountEdit.Text) + Convert.ToInt32(customfood8);
            }
            foodAmountEdit.Text = added.ToString();

            Berechnungen();
            food_verstecken();
        }
        #endregion

        #region Alarm
        /// <summary>
        /// Works as a toggle. A tap with text in the field and no running alarm starts the Narco
        /// countdown, and any other tap stops it and resets it to one minute.
        /// </summary>
        [Java.Interop.Export("btnAlarmNarco")]
        public void btnAlarmNarco(View v)
        {
            EditText alarmMinutesEdit = FindViewById<EditText>(Resource.Id.editTextAlarmNarco);
            Button btnNarcoStart = FindViewById<Button>(Resource.Id.btnAlarmNarco);

            // The soft keyboard is hidden first, through the button's window token, whatever the
            // branches below then do.
            InputMethodManager inputManager = (InputMethodManager)GetSystemService(Context.InputMethodService);
            inputManager.HideSoftInputFromWindow(btnNarcoStart.WindowToken, HideSoftInputFlags.None);

            try
            {
                // An empty field and an alarm that is already running both lead to the reset
                // branch, and that is what makes a second tap stop the alarm.
                if (alarmMinutesEdit.Text != "" && AlarmNarcoStart != true)
                {
                    AlarmNarco = Convert.ToInt32(alarmMinutesEdit.Text);
                    // The minutes are multiplied by 60, so typing "5" gives 300. The reset value
                    // of 60 therefore matches the "1" written into the field.
                    AlarmNarco = AlarmNarco * 60;
                    AlarmNarcoStart = true;
                    btnNarcoStart.SetTextColor(Color.Red);
                }
                else
                {
                    alarmMinutesEdit.Text = "1";
                    AlarmNarco = 60;
                    btnNarcoStart.SetTextColor(Color.White);
                    AlarmNarcoStart = false;
                }
            }
            catch (Exception)
            {
                // Convert.ToInt32 throws for text such as "abc" or for a number outside the int
                // range before AlarmNarcoStart changes. This condition then still holds, and the
                // alarm starts with one minute.
                if (alarmMinutesEdit.Text != "" && AlarmNarcoStart != true)
                {
                    alarmMinutesEdit.Text = "1";
                    AlarmNarco = 60;
                    AlarmNarcoStart = true;
                    btnNarcoStart.SetTextColor(Color.Red);
                }
                else
                {
                    alarmMinutesEdit.Text = "1";
                    AlarmNarco = 60;
                    btnNarcoStart.SetTextColor(Color.White);
                    AlarmNarcoStart = false;
                }
            }
        }

        /// <summary>
        /// Works the same way as btnAlarmNarco, but on AlarmStarve, AlarmStarveStart and their own
        /// EditText and button.
        /// </summary>
        [Java.Interop.Export("btnAlarmStarve")]
        public void btnAlarmStarve(View v)
        {
            EditText alarmMinutesEdit = FindViewById<EditText>(Resource.Id.editTextAlarmStarve);
            Button btnStarveStart = FindViewById<Button>(Resource.Id.btnAlarmStarve);

            InputMethodManager inputManager = (InputMethodManager)GetSystemService(Context.InputMethodService);
            inputManager.HideSoftInputFromWindow(btnStarveStart.WindowToken, HideSoftInputFlags.None);

            try
            {
                if (alarmMinutesEdit.Text != "" && AlarmStarveStart != true)
                {
                    AlarmStarve = Convert.ToInt32(alarmMinutesEdit.Text);
                    AlarmStarve = AlarmStarve * 60;
                    AlarmStarveStart = true;
                    btnStarveStart.SetTextColor(Color.Red);
                }
                else
                {
                    alarmMinutesEdit.Text = "1";
                    AlarmStarve = 60;
                    btnStarveStart.SetTextColor(Color.White);
                    AlarmStarveStart = false;
                }
            }
            catch (Exception)
            {
                // A failed parse leaves AlarmStarveStart unchanged, so this branch starts the
                // Starve alarm with the one-minute default.
                if (alarmMinutesEdit.Text != "" && AlarmStarveStart != true)
                {
                    alarmMinutesEdit.Text = "1";
                    AlarmStarve = 60;
                    AlarmStarveStart = true;
                    btnStarveStart.SetTextColor(Color.Red);
                }
                else
                {
                    alarmMinutesEdit.Text = "1";
                    AlarmStarve = 60;
                    btnStarveStart.SetTextColor(Color.White);
                    AlarmStarveStart = false;
                }
            }
        }
        #endregion

        #region Exit
        /// <summary>
        /// Shows a dialog with two buttons and returns a task that the caller awaits. The task
        /// completes with true for the positive button and false for the negative one.
        /// </summary>
        public Task<bool> AlertAsyncExit(Context context, string title, string message, string positiveButton, string negativeButton)
        {
            var tcs = new TaskCompletionSource<bool>();
            using (var builder = new AndroidX.AppCompat.App.AlertDialog.Builder(context))
            {
                builder.SetTitle(title);
                builder.SetMessage(message);
                // TrySetResult ignores any later completion attempt, so only the first button
                // result reaches the awaiting caller.
                builder.SetPositiveButton(positiveButton, (sender, args) => { tcs.TrySetResult(true); });
                builder.SetNegativeButton(negativeButton, (sender, args) => { tcs.TrySetResult(false); });
                builder.Show();
            }

            return tcs.Task;
        }
        /// <summary>
        /// The override has to keep its void signature, so it is async void and awaits the dialog
        /// without blocking the UI thread.
        /// </summary>
        public async override void OnBackPressed()
        {
            // When otherSide is set, back rebuilds the main screen instead of asking whether to
            // exit.
            if (otherSide == true)
            {
                try
                {
                    // The layout is set before the helper calls, so they run against the newly
                    // inflated activity_main views.
                    SetContentView(Resource.Layout.activity_main);
                    Menu_laden();
                    Site_Switch();
                    ChangeLooker();
                    ChangeLookerEditText();
                    // otherSide and nav_id are reset only after every helper returns. If one of
                    // them throws, the empty catch leaves otherSide true, and the next back press
                    // tries the rebuild again.
                    otherSide = false;
                    nav_id = 1;
                    Native_Ads_laden();
                }
                catch (Exception)
                {

                }
            }
            else if (await AlertAsyncExit(this, "A-Calc Taming Calculator", "Are you sure you want to exit?", "Yes", "No"))
            {
                try
                {
                    // FinishAffinity finishes this activity together with the activities below it
                    // in the same task.
                    this.FinishAffinity();
                }
                catch (Exception)
                {
                }
            }
        }
        #endregion
    }
}

/*
 * Drives two countdowns on timer ticks and checks a fetched number for a newer app release.
 * OnTimeEvent and OnTimeEvent2 handle elapsed timer events and post their work to the UI thread.
 * The first lowers newtoporges each tick or, while GiveNacrosBool is set, raises it through up to
 * four queued dose stages that run one at a time; the second lowers newCurrentFood. Both share
 * MainActivity fields with the rest of the class, show times through zeitdifferenz, and stop their
 * timer and reset once the value drops below zero. ForceUpdate fetches a flag and, when it reads
 * 2, calls UpdateRoutine, which compares a fetched number with its own.
 */
using System;
using System.Timers;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Media;

using AndroidX.AppCompat.Widget;
using AndroidX.AppCompat.App;
using AndroidX.DrawerLayout.Widget;

using Google.Android.Material.Navigation;
using ConsentLibrary;

using Android.Runtime;

using Android.Content.Res;

using Xamarin.Essentials;


using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using Android.Net;

namespace aguide
{
    public partial class MainActivity : AppCompatActivity, ConsentFormListener
    {
        /// <summary>
        /// Handles one elapsed timer event. In decay mode (GiveNacrosBool false) the value in
        /// editTextSupply falls by the rate each tick. In dose mode it rises by a stage's fixed
        /// step per tick, while counters track how many ticks remain. After either mode, a negative
        /// value stops timer1 and resets everything, the progress bar follows newtoporges, and an
        /// armed alarm may ring.
        /// </summary>
        void OnTimeEvent(object source, ElapsedEventArgs e)
        {
            // The views are looked up on every tick, outside the posted action; only the action
            // below reads or writes them.
            TextView textViewBufferTimer = FindViewById<TextView>(Resource.Id.bufferTimertextview);
            TextView textViewNarcoGiveMax = FindViewById<TextView>(Resource.Id.textViewSupply);

            EditText editTextCurrentTorpor = FindViewById<EditText>(Resource.Id.editTextSupply);
            EditText editTextGiveNacro = FindViewById<EditText>(Resource.Id.editTextRemoveNarco);
            ProgressBars.NumberProgressBar progressBarNarco = FindViewById<ProgressBars.NumberProgressBar>(Resource.Id.numberProgressBarMaxTorpor);

            CheckBox checkBoxNarcotic = FindViewById<CheckBox>(Resource.Id.checkBoxNarcotic);
            CheckBox checkBoxBioToxin = FindViewById<CheckBox>(Resource.Id.checkBoxBioToxin);
            CheckBox checkBoxAscerbic = FindViewById<CheckBox>(Resource.Id.checkBoxAscerbic);

            global::Android.Widget.Button btnAlarmNarco = FindViewById<global::Android.Widget.Button>(Resource.Id.btnAlarmNarco);
            global::Android.Widget.EditText editTextAlarmNarco = FindViewById<global::Android.Widget.EditText>(Resource.Id.editTextAlarmNarco);
            // Everything that touches views and the shared dose fields runs inside this action, so
            // all state changes of one tick are made together on the UI thread.
            RunOnUiThread(() =>
            {
                // Decay mode reads the text box each tick, so a value the user typed is picked up
                // on the next tick.
                if (GiveNacrosBool == false)
                {
                    try
                    {
                        if (Convert.ToDouble(editTextCurrentTorpor.Text) > newtoporgesvergleich)
                        {
                            editTextCurrentTorpor.Text = newtoporgesvergleich.ToString();
                        }
                        newtoporges = Convert.ToDouble(editTextCurrentTorpor.Text);
                        // Subtracting -1 × rate adds newtoporrate, so with a negative rate the
                        // value falls by the rate's magnitude each tick. TimeBuffer is then the
                        // number of ticks left until zero: a value of 100 with a rate of -0.5
                        // gives 200.
                        newtoporges = newtoporges - (-1 * newtoporrate);
                        TimeBuffer = newtoporges / (-1 * newtoporrate);
                        // Only four checkbox states are handled: none checked, or exactly one.
                        // With two or more checked, textViewSupply keeps its previous text. Each
                        // divisor equals what one unit of a dose stage adds below: 8×5=40,
                        // 3×2.5=7.5, 16×5=80 and 2×12.5=25. These match no box, checkBoxNarcotic,
                        // checkBoxBioToxin and checkBoxAscerbic, in that order.
                        if (checkBoxNarcotic.Checked == false && checkBoxBioToxin.Checked == false && checkBoxAscerbic.Checked == false)
                        {
                            // This counts the units that still fit below the cap, rounded up. With
                            // a cap of 1000 and a value of 930, 70 remains, and 70 / 40 = 1.75
                            // shows as 2.
                            suppliedmaxtorpor = Math.Ceiling((newtoporgesvergleich - newtoporges) / 40);
                            textViewNarcoGiveMax.Text = MaxNacros + (suppliedmaxtorpor).ToString();
                        }
                        else if (checkBoxNarcotic.Checked == true && checkBoxBioToxin.Checked == false && checkBoxAscerbic.Checked == false)
                        {
                            suppliedmaxtorpor = Math.Ceiling((newtoporgesvergleich - newtoporges) / 7.5);
                            textViewNarcoGiveMax.Text = MaxNacros + (suppliedmaxtorpor).ToString();
                        }
                        else if (checkBoxNarcotic.Checked == false && checkBoxBioToxin.Checked == true && checkBoxAscerbic.Checked == false)
                        {
                            suppliedmaxtorpor = Math.Ceiling((newtoporgesvergleich - newtoporges) / 80);
                            textViewNarcoGiveMax.Text = MaxNacros + (suppliedmaxtorpor).ToString();
                        }
                        else if (checkBoxNarcotic.Checked == false && checkBoxBioToxin.Checked == false && checkBoxAscerbic.Checked == true)
                        {
                            suppliedmaxtorpor = Math.Ceiling((newtoporgesvergleich - newtoporges) / 25);
                            textViewNarcoGiveMax.Text = MaxNacros + (suppliedmaxtorpor).ToString();
                        }
                        torporbuffertimer = zeitdifferenz(TimeBuffer);
                        textViewBufferTimer.Text = lang.BufferText + torporbuffertimer;
                        // Only the stored and shown value is rounded, after TimeBuffer and the
                        // hint were computed from the unrounded value.
                        newtoporges = Math.Round(newtoporges, 2);
                        editTextCurrentTorpor.Text = newtoporges.ToString();
                        // Decay ticks clear all four mix flags. The dose branch reads and clears
                        // them to decide whether to share leftover room between stages.
                        mix1 = false;
                        mix2 = false;
                        mix3 = false;
                        mix4 = false;
                    }
                    catch (Exception ex)
                    {
                        // Any failure in the decay step stops timer1 without resetting state or
                        // showing a message.
                        timer1.Stop();
                    }
                }
                else if (GiveNacrosBool == true)
                {
                // Stage one: each unit in GiveNacro2 buys 8 ticks of +5. count starts at 1 after a
                // reset, so GiveNacro2 = 2 runs while count is 1 through 16, which is 16 ticks
                // adding 80 in all.
                if (count <= GiveNacro2 * 8)
                    {
                        // The wait flags run the stages one at a time. A stage runs only while the
                        // other three flags are clear, and it sets its own flag on each tick it
                        // runs. The first stage with ticks queued therefore holds the others off
                        // until its reset branch clears its flag.
                        if (wait2 == false && wait3 == false && wait4 == false)
                        {
                            // The step is added to the field and shown at once; dose mode never
                            // re-reads the text box.
                            newtoporges = newtoporges + 5;
                            editTextCurrentTorpor.Text = newtoporges.ToString();
                            // currenttorpor serves as a scratch value with several meanings in
                            // this branch. Here it is the new value capped at
                            // newtoporgesvergleich.
                            currenttorpor = Math.Min(newtoporges, newtoporgesvergleich);
                            // This is the projected total: the capped value plus the steps still
                            // owed by every stage, with each remaining count weighted by that
                            // stage's per-tick step. If the total exceeds the cap, the branch
                            // switches to trimming the queue.
                            if ((suppliedtorpor * 5) + (suppliedtorpor2 * 2.5) + (suppliedtorpor3 * 5) + (suppliedtorpor4 * 12.5) + currenttorpor > newtoporgesvergleich)
                            {
                                // If any other stage has nothing left, or this stage alone would
                                // overshoot, the queue is cut to just this stage, with exactly
                                // enough ticks to reach the cap. With a cap of 1000 and a value of
                                // 960, 40 remains, so suppliedtorpor becomes 8 and the others
                                // become 0.
                                if (suppliedtorpor2 == 0 || suppliedtorpor3 == 0 || suppliedtorpor4 == 0 || (suppliedtorpor * 5) + currenttorpor > newtoporgesvergleich)
                                {
                                    currenttorpor = newtoporgesvergleich - newtoporges;
                                    suppliedtorpor = currenttorpor / 5;
                                    suppliedtorpor2 = 0;
                                    suppliedtorpor3 = 0;
                                    suppliedtorpor4 = 0;
                                    abzug = false;
                                }
                                else
                                {
                                    // Otherwise, if one of the other stages' mix flags is set, the
                                    // room left after this stage's own steps is shared out. Each
                                    // other stage gets that room divided by its own step. Clearing
                                    // the flags stops the split from being redone on later ticks,
                                    // and abzug makes this stage's count drop by one below.
                                    if (mix2 == true || mix3 == true || mix4 == true)
                                    {
                                        currenttorpor = newtoporgesvergleich - newtoporges - (suppliedtorpor * 5);
                                        suppliedtorpor2 = currenttorpor / 2.5;
                                        suppliedtorpor3 = currenttorpor / 5;
                                        suppliedtorpor4 = currenttorpor / 12.5;
                                        mix2 = false;
                                        mix3 = false;
                                        mix4 = false;
                                        abzug = true;
                                    }
                                }
                                // currenttorpor becomes the cap divided by the rate's magnitude,
                                // which is the number of ticks to decay from a full value.
                                // TimeBuffer adds the remaining dose counts to it.
                                currenttorpor = newtoporgesvergleich;
                                currenttorpor = currenttorpor / (-1 * newtoporrate);
                                TimeBuffer = suppliedtorpor + suppliedtorpor2 + suppliedtorpor3 + suppliedtorpor4 + currenttorpor;
                                // Reaching the cap zeroes the hint and sets overmax. Until one of
                                // the full resets clears overmax, the plain branch below is
                                // skipped for this stage.
                                suppliedmaxtorpor = 0;
                                overmax = true;
                                wait1 = true;
                                textViewNarcoGiveMax.Text = MaxNacros + (suppliedmaxtorpor).ToString();
                                torporbuffertimer = zeitdifferenz(TimeBuffer);
                                textViewBufferTimer.Text = lang.BufferText + torporbuffertimer;
                                // Without abzug, the count was just set fresh from the room left,
                                // so it is not decremented this tick.
                                if (abzug == true)
                                {
                                    suppliedtorpor = suppliedtorpor - 1;
                                }
                                count = count + 1;
                            }
                            else if (overmax == false)
                            {
                                currenttorpor = newtoporges;
                                currenttorpor = currenttorpor / (-1 * newtoporrate);
                                TimeBuffer = suppliedtorpor + suppliedtorpor2 + suppliedtorpor3 + suppliedtorpor4 + currenttorpor;
                                torporbuffertimer = zeitdifferenz(TimeBuffer);
                                textViewBufferTimer.Text = lang.BufferText + torporbuffertimer;
                                suppliedtorpor = suppliedtorpor - 1;
                                wait1 = true;
                                count = count + 1;
                            }
                        }
                    }
                    else if (wait2 == false || wait3 == false || wait4 == false)
                    {
                        count = 1;
                        GiveNacro2 = 0;
                        suppliedtorpor = 0;
                        wait1 = false;
                    }

                    // Stage two mirrors stage one, with 3 ticks of +2.5 per unit in GiveNacro4,
                    // which is 7.5 per unit. It is tracked by count2, suppliedtorpor2, wait2 and
                    // overmax2.
                    if (count2 <= GiveNacro4 * 3)
                    {
                        if (wait1 == false && wait3 == false && wait4 == false)
                        {
                            newtoporges = newtoporges + 2.5;
                            editTextCurrentTorpor.Text = newtoporges.ToString();
                            currenttorpor = Math.Min(newtoporges, newtoporgesvergleich);
                            if ((suppliedtorpor2 * 2.5) + (suppliedtorpor * 5) + (suppliedtorpor3 * 5) + (suppliedtorpor4 * 12.5) + currenttorpor > newtoporgesvergleich)
                            {
                                if (suppliedtorpor == 0 || suppliedtorpor3 == 0 || suppliedtorpor4 == 0 || (suppliedtorpor2 * 2.5) + currenttorpor > newtoporgesvergleich)
                                {
                                    currenttorpor = newtoporgesvergleich - newtoporges;
                                    suppliedtorpor2 = currenttorpor / 2.5;
                                    suppliedtorpor = 0;
                                    suppliedtorpor3 = 0;
                                    suppliedtorpor4 = 0;
                                    abzug = false;
                                }
                                else
                                {
                                    if (mix1 == true || mix3 == true || mix4 == true)
                                    {
                                        // Stage two's share-out splits the same leftover room
                                        // among stages one, three and four, each by its own step.
                                        currenttorpor = newtoporgesvergleich - newtoporges - (suppliedtorpor2 * 2.5);
                                        suppliedtorpor = currenttorpor / 5;
                                        suppliedtorpor3 = currenttorpor / 5;
                                        suppliedtorpor4 = currenttorpor / 12.5;
                                        mix1 = false;
                                        mix3 = false;
                                        mix4 = false;
                                        abzug = true;
                                    }
                                }
                                currenttorpor = newtoporgesvergleich;
                                currenttorpor = currenttorpor / (-1 * newtoporrate);
                                TimeBuffer = suppliedtorpor2 + suppliedtorpor + suppliedtorpor3 + suppliedtorpor4 + currenttorpor;
                                suppliedmaxtorpor = 0;
                                overmax2 = true;
                                wait2 = true;
                                textViewNarcoGiveMax.Text = MaxNacros + (suppliedmaxtorpor).ToString();
                                torporbuffertimer = zeitdifferenz(TimeBuffer);
                                textViewBufferTimer.Text = lang.BufferText + torporbuffertimer;
                                if (abzug == true)
                                {
                                    suppliedtorpor2 = suppliedtorpor2 - 1;
                                }
                                count2 = count2 + 1;
                            }
                            else if (overmax2 == false)
                            {
                                currenttorpor = newtoporges;
                                currenttorpor = currenttorpor / (-1 * newtoporrate);
                                TimeBuffer = suppliedtorpor + suppliedtorpor2 + suppliedtorpor3 + suppliedtorpor4 + currenttorpor;
                                torporbuffertimer = zeitdifferenz(TimeBuffer);
                                textViewBufferTimer.Text = lang.BufferText + torporbuffertimer;
                                suppliedtorpor2 = suppliedtorpor2 - 1;
                                wait2 = true;
                                count2 = count2 + 1;
                            }
                        }
                    }
                    else if (wait1 == false || wait3 == false || wait4 == false)
                    {
                        count2 = 1;
                        GiveNacro4 = 0;
                        suppliedtorpor2 = 0;
                        wait2 = false;
                    }

                    // Stage three gives 16 ticks of +5 per unit in GiveNacro6, which is 80 per
                    // unit. It uses count3, suppliedtorpor3, wait3 and overmax3.
                    if (count3 <= GiveNacro6 * 16)
                    {
                        if (wait1 == false && wait2 == false && wait4 == false)
                        {
                            newtoporges = newtoporges + 5;
                            editTextCurrentTorpor.Text = newtoporges.ToString();
                            currenttorpor = Math.Min(newtoporges, newtoporgesvergleich);
                            if ((suppliedtorpor2 * 2.5) + (suppliedtorpor * 5) + (suppliedtorpor3 * 5) + (suppliedtorpor4 * 12.5) + currenttorpor > newtoporgesvergleich)
                            {
                                if (suppliedtorpor == 0 || suppliedtorpor2 == 0 || suppliedtorpor4 == 0 || (suppliedtorpor3 * 5) + currenttorpor > newtoporgesvergleich)
                                {
                                    currenttorpor = newtoporgesvergleich - newtoporges;
                                    suppliedtorpor3 = currenttorpor / 5;
                                    suppliedtorpor = 0;
                                    suppliedtorpor2 = 0;
                                    suppliedtorpor4 = 0;
                                    abzug = false;
                                }
                                else
                                {
                                    if (mix1 == true || mix2 == true || mix4 == true)
                                    {
                                        currenttorpor = newtoporgesvergleich - newtoporges - (suppliedtorpor3 * 5);
                                        suppliedtorpor = currenttorpor / 5;
                                        suppliedtorpor2 = currenttorpor / 2.5;
                                        suppliedtorpor4 = currenttorpor / 12.5;
                                        mix1 = false;
                                        mix2 = false;
                                        mix4 = false;
                                        abzug = true;
                                    }
                                }
                                currenttorpor = newtoporgesvergleich;
                                currenttorpor = currenttorpor / (-1 * newtoporrate);
                                TimeBuffer = suppliedtorpor2 + suppliedtorpor + suppliedtorpor3 + suppliedtorpor4 + currenttorpor;
                                suppliedmaxtorpor = 0;
                                overmax3 = true;
                                wait3 = true;
                                textViewNarcoGiveMax.Text = MaxNacros + (suppliedmaxtorpor).ToString();
                                torporbuffertimer = zeitdifferenz(TimeBuffer);
                                textViewBufferTimer.Text = lang.BufferText + torporbuffertimer;
                                if (abzug == true)
                                {
                                    suppliedtorpor3 = suppliedtorpor3 - 1;
                                }
                                count3 = count3 + 1;
                            }
                            else if (overmax3 == false)
                            {
                                currenttorpor = newtoporges;
                                currenttorpor = currenttorpor / (-1 * newtoporrate);
                                TimeBuffer = suppliedtorpor + suppliedtorpor2 + suppliedtorpor3 + suppliedtorpor4 + currenttorpor;
                                torporbuffertimer = zeitdifferenz(TimeBuffer);
                                textViewBufferTimer.Text = lang.BufferText + torporbuffertimer;
                                suppliedtorpor3 = suppliedtorpor3 - 1;
                                wait3 = true;
                                count3 = count3 + 1;
                            }
                        }
                    }
                    else if (wait1 == false || wait2 == false || wait4 == false)
                    {
                        count3 = 1;
                        GiveNacro6 = 0;
                        suppliedtorpor3 = 0;
                        wait3 = false;
                    }

                    // Stage four gives 2 ticks of +12.5 per unit in GiveNacro8, which is 25 per
                    // unit. It uses count4, suppliedtorpor4, wait4 and overmax4.
                    if (count4 <= GiveNacro8 * 2)
                    {
                        if (wait1 == false && wait2 == false && wait3 == false)
                        {
                            newtoporges = newtoporges + 12.5;
                            editTextCurrentTorpor.Text = newtoporges.ToString();
                            currenttorpor = Math.Min(newtoporges, newtoporgesvergleich);
                            if ((suppliedtorpor2 * 2.5) + (suppliedtorpor * 5) + (suppliedtorpor3 * 5) + (suppliedtorpor4 * 12.5) + currenttorpor > newtoporgesvergleich)
                            {
                                if (suppliedtorpor == 0 || suppliedtorpor2 == 0 || suppliedtorpor3 == 0 || (suppliedtorpor4 * 12.5) + currenttorpor > newtoporgesvergleich)
                                {
                                    currenttorpor = newtoporgesvergleich - newtoporges;
                                    suppliedtorpor4 = currenttorpor / 12.5;
                                    suppliedtorpor = 0;
                                    suppliedtorpor2 = 0;
                                    suppliedtorpor3 = 0;
                                    abzug = false;
                                }
                                else
                                {
                                    if (mix1 == true || mix2 == true || mix3 == true)
                                    {
                                        currenttorpor = newtoporgesvergleich - newtoporges - (suppliedtorpor4 * 12.5);
                                        suppliedtorpor = currenttorpor / 5;
                                        suppliedtorpor2 = currenttorpor / 2.5;
                                        suppliedtorpor3 = currenttorpor / 5;
                                        mix1 = false;
                                        mix2 = false;
                                        mix3 = false;
                                        abzug = true;
                                    }
                                }
                                currenttorpor = newtoporgesvergleich;
                                currenttorpor = currenttorpor / (-1 * newtoporrate);
                                TimeBuffer = suppliedtorpor2 + suppliedtorpor + suppliedtorpor3 + suppliedtorpor4 + currenttorpor;
                                suppliedmaxtorpor = 0;
                                overmax4 = true;
                                wait4 = true;
                                textViewNarcoGiveMax.Text = MaxNacros + (suppliedmaxtorpor).ToString();
                                torporbuffertimer = zeitdifferenz(TimeBuffer);
                                textViewBufferTimer.Text = lang.BufferText + torporbuffertimer;
                                if (abzug == true)
                                {
                                    suppliedtorpor4 = suppliedtorpor4 - 1;
                                }
                                count4 = count4 + 1;
                            }
                            else if (overmax4 == false)
                            {
                                currenttorpor = newtoporges;
                                currenttorpor = currenttorpor / (-1 * newtoporrate);
                                TimeBuffer = suppliedtorpor + suppliedtorpor2 + suppliedtorpor3 + suppliedtorpor4 + currenttorpor;
                                torporbuffertimer = zeitdifferenz(TimeBuffer);
                                textViewBufferTimer.Text = lang.BufferText + torporbuffertimer;
                                suppliedtorpor4 = suppliedtorpor4 - 1;
                                wait4 = true;
                                count4 = count4 + 1;
                            }
                        }
                    }
                    else if (wait1 == false || wait2 == false || wait3 == false)
                    {
                        count4 = 1;
                        GiveNacro8 = 0;
                        suppliedtorpor4 = 0;
                        wait4 = false;
                    }

                    // Once every stage has run out and cleared its GiveNacro value, all dose state
                    // returns to its start values and GiveNacrosBool drops, so the next tick
                    // decays again.
                    if (GiveNacro2 == 0 && GiveNacro4 == 0 && GiveNacro6 == 0 && GiveNacro8 == 0)
                    {
                        count = 1;
                        count2 = 1;
                        count3 = 1;
                        count4 = 1;
                        GiveNacro2 = 0;
                        GiveNacro4 = 0;
                        GiveNacro6 = 0;
                        GiveNacro8 = 0;
                        suppliedtorpor = 0;
                        suppliedtorpor2 = 0;
                        suppliedtorpor3 = 0;
                        suppliedtorpor4 = 0;
                        suppliedmaxtorpor = 0;
                        wait1 = false;
                        wait2 = false;
                        wait3 = false;
                        wait4 = false;
                        overmax = false;
                        overmax2 = false;
                        overmax3 = false;
                        overmax4 = false;
                        GiveNacrosBool = false;
                    }
                    // The hint is recomputed in dose mode, subtracting the steps still owed so
                    // that queued doses are not counted twice. A cap of 1000, a value of 900 and a
                    // suppliedtorpor of 4 leave 1000 - 900 - 20 = 80; with no box checked, 80 / 40
                    // shows as 2.
                    try
                    {
                        if (checkBoxNarcotic.Checked == false && checkBoxBioToxin.Checked == false && checkBoxAscerbic.Checked == false)
                        {
                            suppliedmaxtorpor = Math.Ceiling((newtoporgesvergleich - newtoporges - (suppliedtorpor * 5) - (suppliedtorpor2 * 2.5) - (suppliedtorpor3 * 5) - (suppliedtorpor4 * 12.5)) / 40);
                            textViewNarcoGiveMax.Text = MaxNacros + (suppliedmaxtorpor).ToString();
                        }
                        else if (checkBoxNarcotic.Checked == true && checkBoxBioToxin.Checked == false && checkBoxAscerbic.Checked == false)
                        {
                            suppliedmaxtorpor = Math.Ceiling((newtoporgesvergleich - newtoporges - (suppliedtorpor2 * 2.5) - (suppliedtorpor * 5) - (suppliedtorpor3 * 5) - (suppliedtorpor4 * 12.5)) / 7.5);
                            textViewNarcoGiveMax.Text = MaxNacros + (suppliedmaxtorpor).ToString();
                        }
                        else if (checkBoxNarcotic.Checked == false && checkBoxBioToxin.Checked == true && checkBoxAscerbic.Checked == false)
                        {
                            suppliedmaxtorpor = Math.Ceiling((newtoporgesvergleich - newtoporges - (suppliedtorpor3 * 5) - (suppliedtorpor2 * 2.5) - (suppliedtorpor * 5) - (suppliedtorpor4 * 12.5)) / 80);
                            textViewNarcoGiveMax.Text = MaxNacros + (suppliedmaxtorpor).ToString();
                        }
                        else if (checkBoxNarcotic.Checked == false && checkBoxBioToxin.Checked == false && checkBoxAscerbic.Checked == true)
                        {
                            suppliedmaxtorpor = Math.Ceiling((newtoporgesvergleich - newtoporges - (suppliedtorpor4 * 12.5) - (suppliedtorpor2 * 2.5) - (suppliedtorpor * 5) - (suppliedtorpor3 * 5)) / 25);
                            textViewNarcoGiveMax.Text = MaxNacros + (suppliedmaxtorpor).ToString();
                        }
                    }
                    catch (Exception ex)
                    {
                        timer1.Stop();
                    }
                    // A value pushed past the cap is clamped in the text box, and dose mode ends
                    // with a full reset. newtoporges itself is not lowered here, so the next decay
                    // tick re-reads the clamped text.
                    try
                    {
                        if (Convert.ToDouble(editTextCurrentTorpor.Text) > newtoporgesvergleich)
                        {
                            editTextCurrentTorpor.Text = newtoporgesvergleich.ToString();
                            count = 1;
                            count2 = 1;
                            count3 = 1;
                            count4 = 1;
                            GiveNacro2 = 0;
                            GiveNacro4 = 0;
                            GiveNacro6 = 0;
                            GiveNacro8 = 0;
                            suppliedtorpor = 0;
                            suppliedtorpor2 = 0;
                            suppliedtorpor3 = 0;
                            suppliedtorpor4 = 0;
                            suppliedmaxtorpor = 0;
                            wait1 = false;
                            wait2 = false;
                            wait3 = false;
                            wait4 = false;
                            overmax = false;
                            overmax2 = false;
                            overmax3 = false;
                            overmax4 = false;
                            GiveNacrosBool = false;
                        }
                    }
                    catch (Exception ex)
                    {
                        timer1.Stop();
                    }
                }
                // This runs after either mode. A negative value stops timer1 and returns the
                // screen and all dose and alarm state to their start values, with the value
                // restored to the cap. Parse failures here are ignored.
                try
                {
                    if (Convert.ToDouble(editTextCurrentTorpor.Text) < 0)
                    {
                        timer1.Stop();
                        // This action is posted from inside a UI-thread action;
                        // Activity.RunOnUiThread runs it immediately when it is already on the UI
                        // thread.
                        RunOnUiThread(() =>
                        {
                            global::Android.Widget.Toast.MakeText(this, lang.CurrentTorpornull, global::Android.Widget.ToastLength.Long).Show();
                        });
                        editTextCurrentTorpor.Text = newtoporgesvergleich.ToString();
                        textViewNarcoGiveMax.Text = MaxNacros + "0";
                        editTextGiveNacro.Text = "0";
                        textViewBufferTimer.Text = lang.BufferText + newbuffervergleich;
                        // Convert.ToInt32 rounds the double cap to the nearest integer, sending
                        // halves to the even neighbour.
                        progressBarNarco.Max = Convert.ToInt32(newtoporgesvergleich);
                        progressBarNarco.Progress = Convert.ToInt32(newtoporgesvergleich);

                        count = 1;
                        count2 = 1;
                        count3 = 1;
                        count4 = 1;
                        GiveNacro2 = 0;
                        GiveNacro4 = 0;
                        GiveNacro6 = 0;
                        GiveNacro8 = 0;

                        suppliedtorpor = 0;
                        suppliedtorpor2 = 0;
                        suppliedtorpor3 = 0;
                        suppliedtorpor4 = 0;
                        suppliedmaxtorpor = 0;
                        wait1 = false;
                        wait2 = false;
                        wait3 = false;
                        wait4 = false;
                        overmax = false;
                        overmax2 = false;
                        overmax3 = false;
                        overmax4 = false;

                        Timerstarted = false;
                        GiveNacrosBool = false;

                        // The alarm is disarmed and its target reset to 1, so the bell cannot ring
                        // until it is armed again.
                        AlarmNarcoStart = false;
                        btnAlarmNarco.SetTextColor(global::Android.Graphics.Color.White);
                        editTextAlarmNarco.Text = "1";
                        AlarmNarco = 1;
                    }
                }
                catch (Exception ex)
                {
                }
                // The bar follows the unrounded field, not the text box. A value too large for
                // int, or NaN, makes Convert.ToInt32 throw, and the bar is left unchanged.
                try
                {
                    progressBarNarco.Progress = Convert.ToInt32(newtoporges);
                }
                catch (Exception ex)
                {
                }
                // The bell starts on each tick whose formatted buffer equals the formatted alarm
                // value, with a MediaPlayer created for that ring. It does not start if the buffer
                // skips past that text.
                if (AlarmNarcoStart == true)
                {
                    try
                    {
                        if (zeitdifferenz(AlarmNarco) == torporbuffertimer)
                        {
                            _player = global::Android.Media.MediaPlayer.Create(this, Resource.Raw.bell_sound);
                            _player.Start();
                        }
                    }
                    catch (Exception ex)
                    {
                    }
                }

            });
        }
        /// <summary>
        /// Handles a food countdown tick. It lowers newCurrentFood by newfoodrate ×
        /// foodratemultisave, shows the time until starving and the food still needed, and drives
        /// the starve bar. The alarm rings when its formatted time matches the shown one. A
        /// negative or unreadable value stops timer2 and resets the food screen.
        /// </summary>
        void OnTimeEvent2(object source, ElapsedEventArgs e)
        {
            EditText editTextCurrentFood = FindViewById<EditText>(Resource.Id.editTextfood);
            EditText editTextPerceived = FindViewById<EditText>(Resource.Id.Textfeld);
            TextView textViewTargetFoodValue = FindViewById<TextView>(Resource.Id.textViewTotalFoodRemaining);
            TextView textViewStarvedInValue = FindViewById<TextView>(Resource.Id.starvedInValue);
            ProgressBars.NumberProgressBar progressBarStarve = FindViewById<ProgressBars.NumberProgressBar>(Resource.Id.numberProgressBarStarve);
            Button btnStarveAlarm = FindViewById<Button>(Resource.Id.btnAlarmStarve);
            EditText editTextAlarmStarve = FindViewById<EditText>(Resource.Id.editTextAlarmStarve);
            double timedfoodamount = 0;

            RunOnUiThread(() =>
            {
                try
                {
                    // Food counted toward starving is the total available, capped at newMaxFood: a
                    // total of 3000 with a max of 2000 counts as 2000.
                    timedfoodamount = Math.Min(newTotalFood, newMaxFood);
                }
                catch (Exception ex)
                {
                    timedfoodamount = 0;
                }
                // This tick works from the field and only writes the text box, so typed edits to
                // editTextfood are not read back here.
                if (newCurrentFood > newMaxFood)
                {
                    newCurrentFood = newMaxFood;
                }
                // For example, a current value of 500 with a rate of 0.1 and a multiplier of 2
                // gives 499.8.
                newCurrentFood = newCurrentFood - (newfoodrate * foodratemultisave);
                newCurrentFood = Math.Round(newCurrentFood, 2);
                editTextCurrentFood.Text = newCurrentFood.ToString();
                // Starve time divides the food that remains by the per-tick loss, where the food
                // that remains is the counted total minus what is missing from max. With a timed
                // amount of 2000, a max of 2000 and a current value of 1500, 1500 remains, and
                // 1500 / 0.1 / 2 = 7500. Negative results are shown as 0.
                newStarve = ((timedfoodamount) - (newMaxFood - newCurrentFood)) / newfoodrate / foodratemultisave;
                newStarve = Math.Max(newStarve, 0);
                textViewStarvedInValue.Text = zeitdifferenz(newStarve);
                // The target is the food still needed to fill to max; it goes negative when
                // newTotalFood exceeds newMaxFood.
                newFoodTarget = newMaxFood - newTotalFood;
                textViewTargetFoodValue.Text = Math.Round(newFoodTarget, 2).ToString();
                try
                {
                    // A negative value stops timer2 and resets the food view and alarm. The catch
                    // repeats the same steps, so text that cannot be parsed is handled like a
                    // negative value.
                    if (Convert.ToDouble(editTextCurrentFood.Text) < 0)
                    {
                        timer2.Stop();
                        RunOnUiThread(() =>
                        {
                            global::Android.Widget.Toast.MakeText(this, lang.CurrentFoodnull, global::Android.Widget.ToastLength.Long).Show();
                        });
                        editTextCurrentFood.Text = "0";
                        progressBarStarve.Max = 0;
                        progressBarStarve.Progress = 0;
                        Timerstarted2 = false;
                        AlarmStarveStart = false;
                        btnStarveAlarm.SetTextColor(global::Android.Graphics.Color.White);
                        editTextAlarmStarve.Text = "1";
                        AlarmStarve = 1;
                    }
                }
                catch (Exception ex)
                {
                    timer2.Stop();
                    RunOnUiThread(() =>
                    {
                        global::Android.Widget.Toast.MakeText(this, lang.CurrentFoodnull, global::Android.Widget.ToastLength.Long).Show();
                    });
                    editTextCurrentFood.Text = "0";
                    progressBarStarve.Max = 0;
                    progressBarStarve.Progress = 0;
                    Timerstarted2 = false;
                    AlarmStarveStart = false;
                    btnStarveAlarm.SetTextColor(global::Android.Graphics.Color.White);
                    editTextAlarmStarve.Text = "1";
                    AlarmStarve = 1;
                }
                // With a negative target, the bar shows the raw current value. Otherwise it shows
                // current minus target, each rounded to int separately, and any conversion failure
                // sets the bar to 0.
                if (newFoodTarget < 0)
                {
                    try
                    {
                        progressBarStarve.Progress = Convert.ToInt32(newCurrentFood);
                    }
                    catch (Exception ex)
                    {
                        progressBarStarve.Progress = 0;
                    }
                }
                else
                {
                    try
                    {
                        progressBarStarve.Progress = Convert.ToInt32(newCurrentFood) - Convert.ToInt32(newFoodTarget);
                    }
                    catch (Exception ex)
                    {
                        progressBarStarve.Progress = 0;
                    }
                    // FeedTime is cleared here, so this toast does not repeat on later ticks until
                    // FeedTime is set true again.
                    if (newCurrentFood < newFoodTarget && FeedTime == true)
                    {
                        RunOnUiThread(() =>
                        {
                            global::Android.Widget.Toast.MakeText(this, lang.CurrentFoodnull, global::Android.Widget.ToastLength.Long).Show();
                        });
                        FeedTime = false;
                    }
                }

                if (AlarmStarveStart == true)
                {
                    try
                    {
                        // The alarm compares the formatted alarm value with the text just shown.
                        // It rings only on a tick where the two strings match exactly, each time
                        // with a new MediaPlayer in _player.
                        if (this.zeitdifferenz(AlarmStarve) == textViewStarvedInValue.Text)
                        {
                            _player = global::Android.Media.MediaPlayer.Create(this, Resource.Raw.bell_sound);
                            _player.Start();
                        }
                    }
                    catch (Exception ex)
                    {
                    }
                }
            });
        }

        /// <summary>
        /// Fetches a version number and an update link, then compares the number with the built-in
        /// 2. When the fetched number is larger, it hides the main layout and asks whether to open
        /// the link; otherwise it shows "no update found". Being async void, it cannot be awaited
        /// by callers.
        /// </summary>
        public async void UpdateRoutine()
        {
            string SourceCode = "";
            // This is the local version; the fetched number must exceed it for the dialog to
            // appear.
            int VersionsNummer = 2;
            string Link = "";

            // Both strings come from the same WebClient, one after the other, and a failure in
            // either shows "update error". If the first fetch failed, SourceCode stays empty, so
            // the code below also falls through to "no update found".
            try
            {
                var WebclientCheck = new global::System.Net.WebClient();
                SourceCode = await WebclientCheck.DownloadStringTaskAsync(Server("https://updates.example/apps/update/version.html"));
                Link = await WebclientCheck.DownloadStringTaskAsync(Server("https://updates.example/apps/update/link.html"));
            }
            catch (Exception ex)
            {
                RunOnUiThread(() =>
                {
                    global::Android.Widget.Toast.MakeText(this, "update error", global::Android.Widget.ToastLength.Long).Show();
                });
            }

            int VergleichVersionsNummer = 0;
            // Empty or non-numeric text leaves the fetched number at 0, which never exceeds 2.
            if (SourceCode != "")
            {
                try
                {
                    VergleichVersionsNummer = Convert.ToInt32(SourceCode);
                }
                catch (Exception ex)
                {
                }
            }

            if (VersionsNummer < VergleichVersionsNummer)
            {
                // The main layout, toolbar, drawer and navigation view are hidden, so the screen
                // behind the dialog is empty.
                global::Android.Widget.RelativeLayout layout = (global::Android.Widget.RelativeLayout)FindViewById(Resource.Id.relativeLayout1);
                global::AndroidX.AppCompat.Widget.Toolbar toolbar = (global::AndroidX.AppCompat.Widget.Toolbar)FindViewById(Resource.Id.toolbar);

                drawerLayout = (global::AndroidX.DrawerLayout.Widget.DrawerLayout)FindViewById(Resource.Id.drawerlayout);
                navigationView = (global::Google.Android.Material.Navigation.NavigationView)drawerLayout.FindViewById(Resource.Id.navView);

                layout.Visibility = global::Android.Views.ViewStates.Gone;
                toolbar.Visibility = global::Android.Views.ViewStates.Gone;
                drawerLayout.Visibility = global::Android.Views.ViewStates.Gone;
                navigationView.Visibility = global::Android.Views.ViewStates.Gone;

                // Yes opens Link in whatever app handles ACTION_VIEW. The call uses the
                // application context, which needs the NewTask flag, and a missing handler is
                // ignored. No finishes this activity.
                new global::Android.App.AlertDialog.Builder(this)
                    .SetPositiveButton("Yes", (sender, args) =>
                    {
                        try
                        {
                            var UpdateIntent = new global::Android.Content.Intent(global::Android.Content.Intent.ActionView, global::Android.Net.Uri.Parse(Link));
                            UpdateIntent.AddFlags(global::Android.Content.ActivityFlags.NewTask);
                            global::Android.App.Application.Context.StartActivity(UpdateIntent);
                        }
                        catch (global::Android.Content.ActivityNotFoundException ex)
                        {
                        }
                    })
                    .SetNegativeButton("No", (sender, args) =>
                    {
                        try
                        {
                            Finish();
                        }
                        catch (Exception ex)
                        {
                        }
                    })
                    .SetMessage("The old A-Calc app is no longer supported, thanks.")
                    .SetTitle("You want more informations?")
                    .Show();
            }
            else
            {
                RunOnUiThread(() =>
                {
                    global::Android.Widget.Toast.MakeText(this, "no update found", global::Android.Widget.ToastLength.Long).Show();
                });
            }
        }
        /// <summary>
        /// Fetches a flag value and runs UpdateRoutine only when it parses to exactly 2. Empty,
        /// non-numeric or other values do nothing, and a download failure shows "update error".
        /// </summary>
        public async void ForceUpdate()
        {
            string SourceCode = "";
            int ForceUpdateCode = 0;
            try
            {
                var WebclientCheck = new global::System.Net.WebClient();
                SourceCode = await WebclientCheck.DownloadStringTaskAsync(Server("https://updates.example/apps/update/force.html"));
                if (SourceCode != "")
                {
                    try
                    {
                        ForceUpdateCode = Convert.ToInt32(SourceCode);
                    }
                    catch (Exception ex)
                    {
                    }
                }
                if (ForceUpdateCode == 2)
                {
                    // This call does not wait for UpdateRoutine to finish; UpdateRoutine makes its
                    // own fetches and shows its own messages.
                    UpdateRoutine();
                }
            }
            catch (Exception ex)
            {
                RunOnUiThread(() =>
                {
                    global::Android.Widget.Toast.MakeText(this, "update error", global::Android.Widget.ToastLength.Long).Show();
                });
            }
        }

        /// <summary>
        /// Formats a minute count as days, hours and minutes, each with at least two digits: 1500
        /// minutes gives "01d 01h 00m". Seconds are dropped, not rounded.
        /// </summary>
        string zeitdifferenzBreeding(double intime)
        {
            var t = TimeSpan.FromMinutes(intime);
            return string.Format("{0:00}d {1:00}h {2:00}m", t.Days, t.Hours, t.Minutes);
        }
        /// <summary>
        /// Formats minutes as total hours, rounded to a whole number and prefixed with ~: 100
        /// minutes is 1.67 hours and prints as "~02h".
        /// </summary>
        string zeitdifferenzMaturation(double intime)
        {
            var t = TimeSpan.FromMinutes(intime);
            return string.Format("~{0:00}h", t.TotalHours);
        }
    }
}

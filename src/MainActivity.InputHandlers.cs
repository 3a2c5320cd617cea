/*
 * Wires the activity's numeric input fields and option checkboxes to keyboard handling and
 * recalculation. Each EditText gets a KeyPress handler that hides the soft keyboard when Enter is
 * pressed down. Several fields also get TextChanged handlers that skip empty or zero-like text,
 * then call breeding() or Berechnungen(), and on any exception write a default value back into the
 * field. The checkboxes set "yes"/"no" string flags and class fields, make the singleplayer,
 * mobile and switch modes exclude each other, and then recalculate. Many paths set the shared flag
 * startfoodswitcher to true before calling Berechnungen().
 */
using AndroidX.AppCompat.App;
using Android.Widget;
using System;
using Android.Views;
using Android.Views.InputMethods;
using ConsentLibrary;

namespace aguide
{
	public partial class MainActivity :
		AppCompatActivity,
		ConsentFormListener
	{
		/// <summary>
		/// Must run after the layout holding these ids has been set, because FindViewById returns
		/// null for an id that is not in the view tree and the following += subscriptions would
		/// then throw.
		/// </summary>
		public void ChangeLooker()
		{
			var editTexthatchmulti = FindViewById<EditText>(Resource.Id.hatchmultiEdit);
			editTexthatchmulti.KeyPress += (sender, e) =>
			{
				// Setting Handled to false first lets every other key reach the EditText as normal
				// input. Only an Enter key-down is consumed, and every KeyPress handler in this
				// method repeats this pattern.
				e.Handled = false;
				if (e.Event.Action == KeyEventActions.Down && e.KeyCode == Keycode.Enter)
				{
					// hide virtual keyboard
					InputMethodManager imm = (InputMethodManager)GetSystemService(InputMethodService);
					imm.HideSoftInputFromWindow(editTexthatchmulti.WindowToken, 0);
					// Marking Enter as handled stops the field from also processing it after the
					// keyboard is hidden.
					e.Handled = true;
				}
			};
			editTexthatchmulti.TextChanged += (sender, e) =>
			{
				// On any exception the field is reset to "1". Assigning Text raises TextChanged
				// again, so this handler runs a second time with "1".
				try
				{
					// Zero-like text is skipped so partial input does not trigger a calculation.
					// Typing "0.5" goes through "0" and "0." before breeding() runs on "0.5". A
					// value such as "0.0" still passes.
					if (editTexthatchmulti.Text != "" && editTexthatchmulti.Text != "0" && editTexthatchmulti.Text != "0," && editTexthatchmulti.Text != "0.")
					{
						breeding();
					}
				}
				catch (System.Exception) { editTexthatchmulti.Text = "1"; }
			};
			var editTextmaturemulti = FindViewById<EditText>(Resource.Id.maturemultiEdit);
			editTextmaturemulti.KeyPress += (sender, e) =>
			{
				e.Handled = false;
				if (e.Event.Action == KeyEventActions.Down && e.KeyCode == Keycode.Enter)
				{
					// hide virtual keyboard
					InputMethodManager imm = (InputMethodManager)GetSystemService(InputMethodService);
					imm.HideSoftInputFromWindow(editTextmaturemulti.WindowToken, 0);
					e.Handled = true;
				}
			};
			editTextmaturemulti.TextChanged += (sender, e) =>
			{
				try
				{
					// Follows the same guard and reset to "1" as the hatch field, and both fields
					// drive the same breeding() call.
					if (editTextmaturemulti.Text != "" && editTextmaturemulti.Text != "0" && editTextmaturemulti.Text != "0," && editTextmaturemulti.Text != "0.")
					{
						breeding();
					}
				}
				catch (System.Exception) { editTextmaturemulti.Text = "1"; }
			};
			var lvlenter = FindViewById<EditText>(Resource.Id.levelEdit);
			lvlenter.KeyPress += (sender, e) =>
			{
				e.Handled = false;
				if (e.Event.Action == KeyEventActions.Down && e.KeyCode == Keycode.Enter)
				{
					// hide virtual keyboard
					InputMethodManager imm = (InputMethodManager)GetSystemService(InputMethodService);
					imm.HideSoftInputFromWindow(lvlenter.WindowToken, 0);
					e.Handled = true;
				}
			};
			lvlenter.TextChanged += (sender, e) =>
			{
				// An exception from Berechnungen() or the lookup resets the level to "150", which
				// re-enters this handler with that value.
				try
				{
					// Only empty text is skipped here, so "0" does reach Berechnungen().
					if (lvlenter.Text != "")
					{
						// startfoodswitcher is set before Berechnungen() on the level, taming,
						// food-rate and checkbox paths, but not on the two damage fields.
						startfoodswitcher = true;
						Berechnungen();
						TextView txtxp = FindViewById<TextView>(Resource.Id.textViewtotalxptext2);
						try
						{
							// Adds a tenth of the base (XP_json times EvoTamingMulti) for each
							// level above 1. With a base of 100 and lvlsave 150, the result is
							// 100/100*10*149 + 100 = 1590. lvlsave is read after Berechnungen()
							// returns, so the text reflects whatever value that call leaves.
							txtxp.Text = lang.XPtext + $"{XP_json * EvoTamingMulti / 100 * 10 * (lvlsave - 1) + (XP_json * EvoTamingMulti)}";
						}
						catch (System.Exception)
						{
							// This inner catch keeps a display failure from reaching the outer
							// catch, so the typed level is not reset to 150.
							txtxp.Text = "Format Error";
						}
					}
				}
				catch (System.Exception) { lvlenter.Text = "150"; }
			};
			var dmgenter = FindViewById<EditText>(Resource.Id.wilddmgEdit);
			dmgenter.KeyPress += (sender, e) =>
			{
				e.Handled = false;
				if (e.Event.Action == KeyEventActions.Down && e.KeyCode == Keycode.Enter)
				{
					// hide virtual keyboard
					InputMethodManager imm = (InputMethodManager)GetSystemService(InputMethodService);
					imm.HideSoftInputFromWindow(dmgenter.WindowToken, 0);
					e.Handled = true;
				}
			};
			dmgenter.TextChanged += (sender, e) =>
			{
				try
				{
					// Damage fields skip only empty text and fall back to "100" on an exception,
					// so "0" is passed through to Berechnungen().
					if (dmgenter.Text != "")
					{
						Berechnungen();
					}
				}
				catch (System.Exception) { dmgenter.Text = "100"; }
			};
			var meleedmgenter = FindViewById<EditText>(Resource.Id.tamedmgEdit);
			meleedmgenter.KeyPress += (sender, e) =>
			{
				e.Handled = false;
				if (e.Event.Action == KeyEventActions.Down && e.KeyCode == Keycode.Enter)
				{
					// hide virtual keyboard
					InputMethodManager imm = (InputMethodManager)GetSystemService(InputMethodService);
					imm.HideSoftInputFromWindow(meleedmgenter.WindowToken, 0);
					e.Handled = true;
				}
			};
			meleedmgenter.TextChanged += (sender, e) =>
			{
				try
				{
					if (meleedmgenter.Text != "")
					{
						Berechnungen();
					}
				}
				catch (System.Exception) { meleedmgenter.Text = "100"; }
			};
			var tamingenter = FindViewById<EditText>(Resource.Id.tamingenter);
			tamingenter.KeyPress += (sender, e) =>
			{
				e.Handled = false;
				if (e.Event.Action == KeyEventActions.Down && e.KeyCode == Keycode.Enter)
				{
					// hide virtual keyboard
					InputMethodManager imm = (InputMethodManager)GetSystemService(InputMethodService);
					imm.HideSoftInputFromWindow(tamingenter.WindowToken, 0);
					e.Handled = true;
				}
			};
			tamingenter.TextChanged += (sender, e) =>
			{
				try
				{
					// The checkbox handlers below also write this field through
					// editTexttamingmulti, which is the same view. Those writes fire this handler,
					// so each of them runs Berechnungen() once here. The value "1" passes the
					// guard.
					if (tamingenter.Text != "" && tamingenter.Text != "0" && tamingenter.Text != "0," && tamingenter.Text != "0.")
					{
						startfoodswitcher = true;
						Berechnungen();
					}
				}
				catch (System.Exception) { tamingenter.Text = "1"; }
			};
			var foodrateenter = FindViewById<EditText>(Resource.Id.foodrateenter);
			foodrateenter.KeyPress += (sender, e) =>
			{
				e.Handled = false;
				if (e.Event.Action == KeyEventActions.Down && e.KeyCode == Keycode.Enter)
				{
					// hide virtual keyboard
					InputMethodManager imm = (InputMethodManager)GetSystemService(InputMethodService);
					imm.HideSoftInputFromWindow(foodrateenter.WindowToken, 0);
					e.Handled = true;
				}
			};
			foodrateenter.TextChanged += (sender, e) =>
			{
				try
				{
					if (foodrateenter.Text != "" && foodrateenter.Text != "0" && foodrateenter.Text != "0," && foodrateenter.Text != "0.")
					{
						startfoodswitcher = true;
						Berechnungen();
					}
				}
				catch (System.Exception) { foodrateenter.Text = "1"; }
			};
			// The eight food fields only get Enter handling here, and nothing in this method
			// recalculates when they change.
			var tb_food1 = FindViewById<EditText>(Resource.Id.IPkat);
			tb_food1.KeyPress += (sender, e) =>
			{
				e.Handled = false;
				if (e.Event.Action == KeyEventActions.Down && e.KeyCode == Keycode.Enter)
				{
					// hide virtual keyboard
					InputMethodManager imm = (InputMethodManager)GetSystemService(InputMethodService);
					imm.HideSoftInputFromWindow(tb_food1.WindowToken, 0);
					e.Handled = true;
				}
			};
			var tb_food2 = FindViewById<EditText>(Resource.Id.SPkat);
			tb_food2.KeyPress += (sender, e) =>
			{
				e.Handled = false;
				if (e.Event.Action == KeyEventActions.Down && e.KeyCode == Keycode.Enter)
				{
					// hide virtual keyboard
					InputMethodManager imm = (InputMethodManager)GetSystemService(InputMethodService);
					imm.HideSoftInputFromWindow(tb_food2.WindowToken, 0);
					e.Handled = true;
				}
			};
			var tb_food3 = FindViewById<EditText>(Resource.Id.UPkat);
			tb_food3.KeyPress += (sender, e) =>
			{
				e.Handled = false;
				if (e.Event.Action == KeyEventActions.Down && e.KeyCode == Keycode.Enter)
				{
					// hide virtual keyboard
					InputMethodManager imm = (InputMethodManager)GetSystemService(InputMethodService);
					imm.HideSoftInputFromWindow(tb_food3.WindowToken, 0);
					e.Handled = true;
				}
			};
			var tb_food4 = FindViewById<EditText>(Resource.Id.WndKat);
			tb_food4.KeyPress += (sender, e) =>
			{
				e.Handled = false;
				if (e.Event.Action == KeyEventActions.Down && e.KeyCode == Keycode.Enter)
				{
					// hide virtual keyboard
					InputMethodManager imm = (InputMethodManager)GetSystemService(InputMethodService);
					imm.HideSoftInputFromWindow(tb_food4.WindowToken, 0);
					e.Handled = true;
				}
			};
			var tb_food5 = FindViewById<EditText>(Resource.Id.WnsKat);
			tb_food5.KeyPress += (sender, e) =>
			{
				e.Handled = false;
				if (e.Event.Action == KeyEventActions.Down && e.KeyCode == Keycode.Enter)
				{
					// hide virtual keyboard
					InputMethodManager imm = (InputMethodManager)GetSystemService(InputMethodService);
					imm.HideSoftInputFromWindow(tb_food5.WindowToken, 0);
					e.Handled = true;
				}
			};
			var tb_food6 = FindViewById<EditText>(Resource.Id.PncKat);
			tb_food6.KeyPress += (sender, e) =>
			{
				e.Handled = false;
				if (e.Event.Action == KeyEventActions.Down && e.KeyCode == Keycode.Enter)
				{
					// hide virtual keyboard
					InputMethodManager imm = (InputMethodManager)GetSystemService(InputMethodService);
					imm.HideSoftInputFromWindow(tb_food6.WindowToken, 0);
					e.Handled = true;
				}
			};
			var tb_food7 = FindViewById<EditText>(Resource.Id.UgsKat);
			tb_food7.KeyPress += (sender, e) =>
			{
				e.Handled = false;
				if (e.Event.Action == KeyEventActions.Down && e.KeyCode == Keycode.Enter)
				{
					// hide virtual keyboard
					InputMethodManager imm = (InputMethodManager)GetSystemService(InputMethodService);
					imm.HideSoftInputFromWindow(tb_food7.WindowToken, 0);
					e.Handled = true;
				}
			};
			var tb_food8 = FindViewById<EditText>(Resource.Id.AIPkat);
			tb_food8.KeyPress += (sender, e) =>
			{
				e.Handled = false;
				if (e.Event.Action == KeyEventActions.Down && e.KeyCode == Keycode.Enter)
				{
					// hide virtual keyboard
					InputMethodManager imm = (InputMethodManager)GetSystemService(InputMethodService);
					imm.HideSoftInputFromWindow(tb_food8.WindowToken, 0);
					e.Handled = true;
				}
			};
			// The alarm, current-food and max-food fields get the same Enter handling. Only
			// current food and max food also react to text changes.
			var editTextAlarmStarve = FindViewById<EditText>(Resource.Id.editTextAlarmStarve);
			editTextAlarmStarve.KeyPress += (sender, e) =>
			{
				e.Handled = false;
				if (e.Event.Action == KeyEventActions.Down && e.KeyCode == Keycode.Enter)
				{
					// hide virtual keyboard
					InputMethodManager imm = (InputMethodManager)GetSystemService(InputMethodService);
					imm.HideSoftInputFromWindow(editTextAlarmStarve.WindowToken, 0);
					e.Handled = true;
				}
			};
			var editTextCurrentFood = FindViewById<EditText>(Resource.Id.editTextfood);
			editTextCurrentFood.KeyPress += (sender, e) =>
			{
				e.Handled = false;
				if (e.Event.Action == KeyEventActions.Down && e.KeyCode == Keycode.Enter)
				{
					// hide virtual keyboard
					InputMethodManager imm = (InputMethodManager)GetSystemService(InputMethodService);
					imm.HideSoftInputFromWindow(editTextCurrentFood.WindowToken, 0);
					e.Handled = true;
				}
			};
			var editTextMaxFood = FindViewById<EditText>(Resource.Id.editTextMaxFood);
			editTextMaxFood.KeyPress += (sender, e) =>
			{
				e.Handled = false;
				if (e.Event.Action == KeyEventActions.Down && e.KeyCode == Keycode.Enter)
				{
					// hide virtual keyboard
					InputMethodManager imm = (InputMethodManager)GetSystemService(InputMethodService);
					imm.HideSoftInputFromWindow(editTextMaxFood.WindowToken, 0);
					e.Handled = true;
				}
			};
			editTextCurrentFood.TextChanged += (sender, e) =>
			{
				// Both fields must be non-empty before anything is parsed.
				if (editTextCurrentFood.Text != "" && editTextMaxFood.Text != "")
				{
					// While Timerstarted2 is true, edits to either field leave the remaining-food
					// display and the new* fields unchanged.
					if (Timerstarted2 == false)
					{
						try
						{
							TextView textViewTotalFoodRemaining = FindViewById<TextView>(Resource.Id.textViewTotalFoodRemaining);
							newMaxFood = Convert.ToDouble(editTextMaxFood.Text);
							newCurrentFood = Convert.ToDouble(editTextCurrentFood.Text);
							// The target is max food minus newTotalFood. For example, 3000 -
							// 1200.456 = 1799.544, which Math.Round shows as 1799.54.
							newFoodTarget = newMaxFood - newTotalFood;
							textViewTotalFoodRemaining.Text = Math.Round(newFoodTarget, 2).ToString();
						}
						catch (System.Exception) { }
					}
				}
			};
			// Mirrors the current-food handler so that editing either field refreshes the
			// remaining value.
			editTextMaxFood.TextChanged += (sender, e) =>
			{
				if (editTextCurrentFood.Text != "" && editTextMaxFood.Text != "")
				{
					if (Timerstarted2 == false)
					{
						try
						{
							TextView textViewTotalFoodRemaining = FindViewById<TextView>(Resource.Id.textViewTotalFoodRemaining);
							newMaxFood = Convert.ToDouble(editTextMaxFood.Text);
							newCurrentFood = Convert.ToDouble(editTextCurrentFood.Text);
							newFoodTarget = newMaxFood - newTotalFood;
							textViewTotalFoodRemaining.Text = Math.Round(newFoodTarget, 2).ToString();
						}
						catch (System.Exception) { }
					}
				}
			};
			// The narco and torpor fields only get Enter handling.
			var editTextAlarmNarco = FindViewById<EditText>(Resource.Id.editTextAlarmNarco);
			editTextAlarmNarco.KeyPress += (sender, e) =>
			{
				e.Handled = false;
				if (e.Event.Action == KeyEventActions.Down && e.KeyCode == Keycode.Enter)
				{
					// hide virtual keyboard
					InputMethodManager imm = (InputMethodManager)GetSystemService(InputMethodService);
					imm.HideSoftInputFromWindow(editTextAlarmNarco.WindowToken, 0);
					e.Handled = true;
				}
			};
			var editTextGiveNacro = FindViewById<EditText>(Resource.Id.editTextRemoveNarco);
			editTextGiveNacro.KeyPress += (sender, e) =>
			{
				e.Handled = false;
				if (e.Event.Action == KeyEventActions.Down && e.KeyCode == Keycode.Enter)
				{
					// hide virtual keyboard
					InputMethodManager imm = (InputMethodManager)GetSystemService(InputMethodService);
					imm.HideSoftInputFromWindow(editTextGiveNacro.WindowToken, 0);
					e.Handled = true;
				}
			};
			var editTextCurrentTorpor = FindViewById<EditText>(Resource.Id.editTextSupply);
			editTextCurrentTorpor.KeyPress += (sender, e) =>
			{
				e.Handled = false;
				if (e.Event.Action == KeyEventActions.Down && e.KeyCode == Keycode.Enter)
				{
					// hide virtual keyboard
					InputMethodManager imm = (InputMethodManager)GetSystemService(InputMethodService);
					imm.HideSoftInputFromWindow(editTextCurrentTorpor.WindowToken, 0);
					e.Handled = true;
				}
			};
			var checkBoxAffinityboost = FindViewById<CheckBox>(Resource.Id.checkBoxAffinityboost);
			checkBoxAffinityboost.CheckedChange += (s, e) =>
			{
				if (checkBoxAffinityboost.Checked)
				{
					// Affinity is kept as the string "yes" or "no", not a bool. A change triggers
					// a full recalculation with startfoodswitcher set.
					Affinity = "yes";
				}
				else
				{
					Affinity = "no";
				}
				startfoodswitcher = true;
				Berechnungen();
			};
			var checkBoxSingleplayer = FindViewById<CheckBox>(Resource.Id.checkBoxSingleplayer);
			var spinnersingleplayer = FindViewById<Spinner>(Resource.Id.spinnerexmaps);
			// These ids are the same as tamingenter and foodrateenter, so these are the views
			// wired above, and writes to them fire those TextChanged handlers.
			var editTexttamingmulti = FindViewById<EditText>(Resource.Id.tamingenter);
			var editTextfoodratemulti = FindViewById<EditText>(Resource.Id.foodrateenter);
			var checkBoxMobile = FindViewById<CheckBox>(Resource.Id.cbMobilecheck);
			var checkBoxSwitch = FindViewById<CheckBox>(Resource.Id.checkBoxSwitch);
			var textViewTamingSkill = FindViewById<TextView>(Resource.Id.MobileMultiText);
			var spinnerTamingSkill = FindViewById<Spinner>(Resource.Id.TamingSkillspinner);
			
			// Singleplayer, mobile and switch exclude each other. Unchecking another box from
			// inside a handler fires that box's own CheckedChange handler, but only when its state
			// actually changes.
			checkBoxSingleplayer.CheckedChange += (s, e) =>
			{
				if (checkBoxSingleplayer.Checked)
				{
					// Unchecking mobile and switch runs their unchecked branches, which reset both
					// multiplier fields to "1" before this branch continues.
					checkBoxMobile.Checked = false;
					checkBoxSwitch.Checked = false;
					textViewTamingSkill.Visibility = ViewStates.Gone;
					spinnerTamingSkill.Visibility = ViewStates.Gone;
					Single = "yes";
					spinnersingleplayer.Visibility = ViewStates.Visible;
				}
				else
				{
					Single = "no";
					spinnersingleplayer.Visibility = ViewStates.Gone;
					// Leaving singleplayer resets both multipliers, the map spinner selection and
					// singleplayerdmgmulti to their neutral values.
					editTexttamingmulti.Text = "1";
					editTextfoodratemulti.Text = "1";
					spinnersingleplayer.SetSelection(0);
					singleplayerdmgmulti = 1;
				}
				// Every mode handler ends with the same three steps, whichever branch ran.
				startfoodswitcher = true;
				Foodnamen();
				Berechnungen();
			};
			checkBoxMobile.CheckedChange += (s, e) =>
			{
				if (checkBoxMobile.Checked)
				{
					Mobile = "yes";
					try
					{
						// The singleplayer and switch handlers fired by these unchecks write "1"
						// into the taming field when their state changes. The MobileTamingMulti
						// assignment comes after them, so it is the value that remains.
						checkBoxSwitch.Checked = false;
						checkBoxSingleplayer.Checked = false;
						spinnersingleplayer.Visibility = ViewStates.Gone;
						textViewTamingSkill.Visibility = ViewStates.Visible;
						spinnerTamingSkill.Visibility = ViewStates.Visible;
						
						// InvariantCulture makes the written value use "." as the decimal
						// separator on every device locale.
						editTexttamingmulti.Text = MobileTamingMulti.ToString(System.Globalization.CultureInfo.InvariantCulture);
					}
					catch (System.Exception) { }
				}
				else
				{
					Mobile = "no";
					try
					{
						editTexttamingmulti.Text = "1";
						editTextfoodratemulti.Text = "1";
						textViewTamingSkill.Visibility = ViewStates.Gone;
						spinnerTamingSkill.Visibility = ViewStates.Gone;
					}
					catch (System.Exception) { }
				}
				startfoodswitcher = true;
				Foodnamen();
				Berechnungen();
			};
			checkBoxSwitch.CheckedChange += (s, e) =>
			{
				if (checkBoxSwitch.Checked)
				{
					SwitchConsole = "yes";
					try
					{
						checkBoxMobile.Checked = false;
						checkBoxSingleplayer.Checked = false;
						textViewTamingSkill.Visibility = ViewStates.Gone;
						spinnerTamingSkill.Visibility = ViewStates.Gone;
						spinnersingleplayer.Visibility = ViewStates.Gone;
						// The multiplier is written after the two unchecks for the same reason as
						// in the mobile handler, so their resets do not overwrite it.
						editTexttamingmulti.Text = SwitchTamingMulti.ToString(System.Globalization.CultureInfo.InvariantCulture);
					}
					catch (System.Exception) { }
				}
				else
				{
					// Unlike the mobile handler, this branch only resets the two multiplier fields
					// and leaves view visibility as it is.
					SwitchConsole = "no";
					editTexttamingmulti.Text = "1";
					editTextfoodratemulti.Text = "1";
				}
				startfoodswitcher = true;
				Foodnamen();
				Berechnungen();
			};
			var checkboxtorporx = FindViewById<CheckBox>(Resource.Id.checkboxtorporx);
			checkboxtorporx.CheckedChange += (s, e) =>
			{
				if (checkboxtorporx.Checked)
				{
					// When checked, the current torporx value is copied into torporxbackup. When
					// unchecked, torporxbackup is set to 1. Either way Berechnungen() runs.
					torporxbackup = torporx;
				}
				else
				{
					torporxbackup = 1;
				}
				Berechnungen();
			};
			var checkboxlevel = FindViewById<CheckBox>(Resource.Id.checkboxlevel);
			checkboxlevel.CheckedChange += (s, e) =>
			{
				// This box triggers no recalculation. It only calls saveset(), and only while
				// otherSide is false.
				if (otherSide == false)
					saveset();
			};
		}
	}
}

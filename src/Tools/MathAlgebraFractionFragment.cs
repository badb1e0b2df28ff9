/*
 * Fraction tool with two modes picked by radio buttons: simplify an integer numerator and
 * denominator, or turn a decimal into a fraction. Each radio button swaps which input layout is
 * shown, and editing a field recalculates only when that field belongs to the active mode.
 * DoCalculations reads the active inputs, calls Fraction.SimplifyFraction or Fraction.GetFraction,
 * and writes the result as "numerator / denominator" along with its decimal value. The event
 * handlers test IgnoreTextChanged; DoCalculations itself does not check it.
 */
using Android.Content;
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Widget;
using EvleTix.Library.Mathematics.Algebra;
using System;
using Activity = Android.App.Activity;



namespace EvleTix.Tools
{
    [SmartAssembly.Attributes.DoNotObfuscate]
    class MathAlgebraFractionFragment : _BaseToolFragment
    {
        /// <summary>
        /// Saved by position in settings, so SimplifyFraction is 0, which is LoadData's fallback.
        /// </summary>
        private enum CalcModeEnum { SimplifyFraction, DecimalToFraction };

        private bool IgnoreTextChanged;


        RadioButton rdoFraction;
        RadioButton rdoDecimal;
        LinearLayout layoutFraction;
        LinearLayout layoutDecimal;

        EditText txtDecimal;
        EditText txtNumerator;
        EditText txtDenominator;

        EditText txtResultDecimal;
        EditText txtResultFraction;




        public MathAlgebraFractionFragment()
                : base(ToolsEnum.Math_Algebra_Fraction)
        {
        }
        protected override string ConfigFileName => "MathAlgebraFraction";

        protected override View CreateLayout(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.Tool_MathAlgebraFraction, container, false);

            rdoFraction = view.FindViewById<RadioButton>(Resource.Id.rdoFraction);
            rdoDecimal = view.FindViewById<RadioButton>(Resource.Id.rdoDecimal);
            layoutFraction = view.FindViewById<LinearLayout>(Resource.Id.layoutFraction);
            layoutDecimal = view.FindViewById<LinearLayout>(Resource.Id.layoutDecimal);

            txtDecimal = view.FindViewById<EditText>(Resource.Id.txtDecimal);
            txtNumerator = view.FindViewById<EditText>(Resource.Id.txtNumerator);
            txtDenominator = view.FindViewById<EditText>(Resource.Id.txtDenominator);

            txtResultFraction = view.FindViewById<EditText>(Resource.Id.txtResultFraction);
            txtResultDecimal = view.FindViewById<EditText>(Resource.Id.txtResultDecimal);


            // Acts only when the button becomes checked; the event also fires on unchecking, and
            // that case is ignored.
            rdoFraction.CheckedChange += delegate (object o, CompoundButton.CheckedChangeEventArgs e)
            {
                if (e.IsChecked)
                {
                    layoutFraction.Visibility = ViewStates.Visible;
                    layoutDecimal.Visibility = ViewStates.Gone;

                    if (!this.IgnoreTextChanged)
                    {
                        this.DoCalculations();
                    }
                }
            };

            rdoDecimal.CheckedChange += delegate (object o, CompoundButton.CheckedChangeEventArgs e)
            {
                if (e.IsChecked)
                {
                    // Unchecking rdoFraction matters because CalcMode reads only
                    // rdoFraction.Checked; if it stayed checked, the mode would still report
                    // SimplifyFraction.
                    rdoFraction.Checked = false;
                    layoutFraction.Visibility = ViewStates.Gone;
                    layoutDecimal.Visibility = ViewStates.Visible;

                    if (!this.IgnoreTextChanged)
                    {
                        this.DoCalculations();
                    }
                }
            };


            // Each text handler recalculates only when its field belongs to the active mode and no
            // bulk fill is in progress.
            txtDecimal.TextChanged += delegate (object o, TextChangedEventArgs e)
            {
                if (rdoDecimal.Checked && !this.IgnoreTextChanged)
                {
                    DoCalculations();
                }
            };
            txtNumerator.TextChanged += delegate (object o, TextChangedEventArgs e)
            {
                if (rdoFraction.Checked && !this.IgnoreTextChanged)
                {
                    DoCalculations();
                }
            };
            txtDenominator.TextChanged += delegate (object o, TextChangedEventArgs e)
            {
                if (rdoFraction.Checked && !this.IgnoreTextChanged)
                {
                    DoCalculations();
                }
            };


            return view;
        }
        /// <summary>
        /// The mode comes from rdoFraction alone; the setter checks a radio button, whose handler
        /// swaps the layouts and recalculates unless the guard is set.
        /// </summary>
        private CalcModeEnum CalcMode
        {
            get => rdoFraction.Checked ? CalcModeEnum.SimplifyFraction : CalcModeEnum.DecimalToFraction;
            set
            {
                if (value == CalcModeEnum.SimplifyFraction)
                {
                    rdoFraction.Checked = true;
                }
                else
                {
                    rdoDecimal.Checked = true;
                }
            }
        }


        /// <summary>
        /// Empties every field under the guard so no handler recalculates, and does not recalculate
        /// afterwards.
        /// </summary>
        protected override void ClearData()
        {
            bool ignore = this.IgnoreTextChanged;
            this.IgnoreTextChanged = true;

            txtDecimal.Text = "";
            txtNumerator.Text = "";
            txtDenominator.Text = "";

            txtResultDecimal.Text = "";
            txtResultFraction.Text = "";

            this.IgnoreTextChanged = ignore;
        }
        protected override void FillDefaultData()
        {
            bool ignore = this.IgnoreTextChanged;
            this.IgnoreTextChanged = true;

            // Set first so the layouts match the mode; the guard stops the radio handler from
            // recalculating partway through.
            this.CalcMode = CalcModeEnum.SimplifyFraction;

            txtNumerator.Text = "10";
            txtDenominator.Text = "15";
            // The decimal field is filled too, so switching mode shows a value at once.
            txtDecimal.Text = "0.75";


            this.IgnoreTextChanged = ignore;
            DoCalculations();
        }

        internal override void ResetUnits()
        {
        }


        /// <summary>
        /// Missing keys fall back to the same values FillDefaultData uses, and CalcMode falls back
        /// to 0, which is SimplifyFraction.
        /// </summary>
        protected override void LoadData(ISharedPreferences prefs)
        {
            this.IgnoreTextChanged = true;

            this.CalcMode = (CalcModeEnum)prefs.GetInt("CalcMode", 0);

            txtNumerator.Text = prefs.GetString("Numerator", "10");
            txtDenominator.Text = prefs.GetString("Denominator", "15");

            txtDecimal.Text = prefs.GetString("Decimal", "0.75");

            this.IgnoreTextChanged = false;
            this.DoCalculations();
        }

        /// <summary>
        /// The raw text is stored, so whatever was typed, parseable or not, comes back unchanged.
        /// </summary>
        protected override void SaveData(ISharedPreferencesEditor editor)
        {
            editor.PutInt("CalcMode", (int)this.CalcMode);
            editor.PutString("Numerator", txtNumerator.Text);
            editor.PutString("Denominator", txtDenominator.Text);
            editor.PutString("Decimal", txtDecimal.Text);
        }


        /// <summary>
        /// Has no guard of its own; the handlers check IgnoreTextChanged before calling, and
        /// FillDefaultData and LoadData call it only after lifting the guard.
        /// </summary>
        internal void DoCalculations()
        {
            
            Fraction.Result result = new Fraction.Result();

            if (this.CalcMode == CalcModeEnum.SimplifyFraction)
            {
                // 0L is the fallback value handed to the helper for both fields.
                long numerator = Helper.GetEditTextLongValue(txtNumerator, 0L);
                long denominator = Helper.GetEditTextLongValue(txtDenominator, 0L);

                // A zero denominator, including the 0L fallback, clears both results and returns
                // before SimplifyFraction is called.
                if (denominator == 0)
                {
                    txtResultDecimal.Text = "";
                    txtResultFraction.Text = "";
                    return;
                }

                result = Fraction.SimplifyFraction(numerator, denominator);
            }
            else if (this.CalcMode == CalcModeEnum.DecimalToFraction)
            {
                double value = Helper.GetEditTextDoubleValue(txtDecimal, 0d);
                result = Fraction.GetFraction(value);
            }


            // Both modes end here; for example, a result with numerator 3 and denominator 4 shows
            // as "3 / 4", with its Value formatted by Helper.FormatNumber.
            txtResultFraction.Text = result.Numerator.ToString() + " / " + result.Denominator.ToString();
            txtResultDecimal.Text = Helper.FormatNumber(result.Value);

        }

    }
}

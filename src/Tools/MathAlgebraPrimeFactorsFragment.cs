/*
 * Prime factor tool: one number box calls DoCalculations on each change, and the factors are
 * written into a second box joined by " × ". It uses the same IgnoreTextChanged guard as the GCD
 * tool, so clearing, defaults and loading set text without firing the handler and then calculate
 * once. Only the input text is saved, under Number, with 360 as both the default and the load
 * fallback.
 */
using Android.Content;
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Widget;
using EvleTix.Library.Mathematics.Algebra;

namespace EvleTix.Tools
{
    [SmartAssembly.Attributes.DoNotObfuscate]
    class MathAlgebraPrimeFactorsFragment : _BaseToolFragment
    {
        private bool IgnoreTextChanged;

        EditText txtNumber;
        EditText txtFactors;

        public MathAlgebraPrimeFactorsFragment()
                : base(ToolsEnum.Math_Algebra_PrimeFactors)
        {
        }
        protected override string ConfigFileName => "MathAlgebraPrimeFactors";

        protected override View CreateLayout(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.Tool_MathAlgebraPrimeFactors, container, false);

            txtNumber = view.FindViewById<EditText>(Resource.Id.txtNumber);
            txtFactors = view.FindViewById<EditText>(Resource.Id.txtFactors);

            txtNumber.TextChanged += delegate (object o, TextChangedEventArgs e)
            {
                if (!this.IgnoreTextChanged)
                {
                    DoCalculations();
                }
            };

            return view;
        }

        protected override void ClearData()
        {
            bool ignore = this.IgnoreTextChanged;
            this.IgnoreTextChanged = true;

            txtNumber.Text = "";
            txtFactors.Text = "";

            this.IgnoreTextChanged = ignore;
        }
        protected override void FillDefaultData()
        {
            bool ignore = this.IgnoreTextChanged;
            this.IgnoreTextChanged = true;

            // 360 factors as 2 × 2 × 2 × 3 × 3 × 5.
            txtNumber.Text = "360";

            // Put back to the caller's value, then one calculation runs.
            this.IgnoreTextChanged = ignore;
            DoCalculations();
        }

        internal override void ResetUnits()
        {
        }

        protected override void LoadData(ISharedPreferences prefs)
        {
            this.IgnoreTextChanged = true;

            txtNumber.Text = prefs.GetString("Number", "360");

            // Loading always ends with the guard off, whatever it was before.
            this.IgnoreTextChanged = false;
            this.DoCalculations();
        }

        protected override void SaveData(ISharedPreferencesEditor editor)
        {
            // Raw text only, so the factors are recomputed on load.
            editor.PutString("Number", txtNumber.Text);
        }

        /// <summary>
        /// Shown as "2 × 2 × 3" for 12. Numbers below 2 have no prime factors, so the result is
        /// cleared for them.
        /// </summary>
        internal void DoCalculations()
        {
            // 0L is passed as the fallback value, and 0 is below 2, so the result would be
            // cleared.
            long number = Helper.GetEditTextLongValue(txtNumber, 0L);

            if (number < 2)
            {
                txtFactors.Text = "";
                return;
            }

            // string.Join puts " × " only between items, so a single factor shows with no sign.
            txtFactors.Text = string.Join(" × ", PrimeFactors.GetPrimeFactors(number));
        }
    }
}

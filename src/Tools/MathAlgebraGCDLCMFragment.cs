/*
 * Greatest common divisor and least common multiple tool. Two number boxes call DoCalculations on
 * every text change, and the results go into two output boxes. IgnoreTextChanged is the shared
 * guard that stops the change handlers while the fragment writes the boxes itself, during
 * clearing, defaults and loading. Only the raw text of both inputs is saved, under No1 and No2, so
 * the results are recomputed after loading.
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
    class MathAlgebraGCDLCMFragment : _BaseToolFragment
    {
        /// <summary>
        /// While true, text changes in both inputs skip DoCalculations.
        /// </summary>
        private bool IgnoreTextChanged;

        EditText txtNo1;
        EditText txtNo2;

        EditText txtGCD;
        EditText txtLCM;

        public MathAlgebraGCDLCMFragment()
                : base(ToolsEnum.Math_Algebra_GcdLcm)
        {
        }
        protected override string ConfigFileName => "MathAlgebraGCDLCM";

        protected override View CreateLayout(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.Tool_MathAlgebraGCDLCM, container, false);

            txtNo1 = view.FindViewById<EditText>(Resource.Id.txtNo1);
            txtNo2 = view.FindViewById<EditText>(Resource.Id.txtNo2);

            txtGCD = view.FindViewById<EditText>(Resource.Id.txtGCD);
            txtLCM = view.FindViewById<EditText>(Resource.Id.txtLCM);

            // A change in either box recomputes both results.
            txtNo1.TextChanged += delegate (object o, TextChangedEventArgs e)
            {
                if (!this.IgnoreTextChanged)
                {
                    DoCalculations();
                }
            };
            txtNo2.TextChanged += delegate (object o, TextChangedEventArgs e)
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
            // The previous flag is saved and put back instead of being set to false, so a caller
            // that already holds the guard keeps it.
            bool ignore = this.IgnoreTextChanged;
            this.IgnoreTextChanged = true;

            txtNo1.Text = "";
            txtNo2.Text = "";

            // The outputs are cleared directly, since no calculation runs here.
            txtGCD.Text = "";
            txtLCM.Text = "";

            this.IgnoreTextChanged = ignore;
        }
        protected override void FillDefaultData()
        {
            bool ignore = this.IgnoreTextChanged;
            this.IgnoreTextChanged = true;

            txtNo1.Text = "12";
            txtNo2.Text = "18";

            // The guard is restored before calculating; the defaults 12 and 18 give a GCD of 6 and
            // an LCM of 36.
            this.IgnoreTextChanged = ignore;
            DoCalculations();
        }

        internal override void ResetUnits()
        {
        }

        protected override void LoadData(ISharedPreferences prefs)
        {
            // Set outright rather than saved and restored, so loading always ends with the guard
            // off.
            this.IgnoreTextChanged = true;

            // 12 and 18 are also the fallback when nothing is saved.
            txtNo1.Text = prefs.GetString("No1", "12");
            txtNo2.Text = prefs.GetString("No2", "18");

            this.IgnoreTextChanged = false;
            this.DoCalculations();
        }

        protected override void SaveData(ISharedPreferencesEditor editor)
        {
            // Stored as typed text, so an entry that does not parse is kept and restored as it
            // was.
            editor.PutString("No1", txtNo1.Text);
            editor.PutString("No2", txtNo2.Text);
        }

        internal void DoCalculations()
        {
            long no1, no2;

            // Both numbers must be whole numbers; otherwise the results are cleared.
            if (!Helper.TryParseLong(txtNo1.Text, out no1) || !Helper.TryParseLong(txtNo2.Text, out no2))
            {
                txtGCD.Text = "";
                txtLCM.Text = "";
                return;
            }

            // Reached only when both boxes parse as long.
            GCD_LCM.Result result = GCD_LCM.Calculate(no1, no2);

            txtGCD.Text = result.GCD.ToString();
            txtLCM.Text = result.LCM.ToString();
        }
    }
}

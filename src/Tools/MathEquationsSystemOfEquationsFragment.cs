/*
 * Shows an editable grid for a linear system of two to six equations and lists its solution,
 * solving again after every size change or coefficient edit. IgnoreTextChanged holds back those
 * recalculations while ClearData, FillDefaultData and LoadData set several values in a row. Each
 * of those methods then calls DoCalculations once at its end. SaveData stores the size and the
 * coefficient string that LoadData later reads back, and the two-by-two example is the default for
 * both.
 */
using System.Linq;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using EvleTix.Controls;
using SOE = EvleTix.Library.Mathematics.Equations.SystemOfEquations;

namespace EvleTix.Tools
{
    [SmartAssembly.Attributes.DoNotObfuscate]
    class MathEquationsSystemOfEquationsFragment : _BaseToolFragment
    {
        private bool IgnoreTextChanged;

        TitledSpinner cmbSize;
        SystemOfEquations ctlSystem;
        TextView txtSolution;

        public MathEquationsSystemOfEquationsFragment()
                : base(ToolsEnum.Math_Equations_SystemOfEquations)
        {
        }
        protected override string ConfigFileName => "MathEquationsSystemOfEquations";

        protected override View CreateLayout(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.Tool_MathEquationsSystemOfEquations, container, false);

            cmbSize = view.FindViewById<TitledSpinner>(Resource.Id.cmbSize);
            ctlSystem = view.FindViewById<SystemOfEquations>(Resource.Id.ctlSystem);
            txtSolution = view.FindViewById<TextView>(Resource.Id.txtSolution);

            // The five choices map to sizes 2 to 6 as position plus two, so position 3 gives a
            // system of five equations.
            cmbSize.SetDataSource("2,3,4,5,6".Split(','));

            // Position 0 is a system of two equations. A new size empties the grid.
            cmbSize.ItemSelected += (o, e) =>
            {
                ctlSystem.SystemSize = e.Position + 2;
                if (!IgnoreTextChanged) DoCalculations();
            };
            ctlSystem.ValueChanged += (o, e) => { if (!IgnoreTextChanged) DoCalculations(); };

            return view;
        }

        private int SystemSize
        {
            get => ctlSystem.SystemSize;
            set
            {
                // This is the inverse of the handler's mapping: size 4 selects position 2.
                cmbSize.SelectedPosition = value - 2;
                ctlSystem.SystemSize = value;
            }
        }

        protected override void ClearData()
        {
            // The previous flag is saved and restored rather than cleared, so a caller that is
            // already holding back recalculation keeps doing so.
            bool ignore = IgnoreTextChanged;
            IgnoreTextChanged = true;

            ctlSystem.ClearValues();

            IgnoreTextChanged = ignore;
            DoCalculations();
        }

        protected override void FillDefaultData()
        {
            bool ignore = IgnoreTextChanged;
            IgnoreTextChanged = true;

            // 2x1 + x2 = 5 and x1 - x2 = 1, solved by x1 = 2 and x2 = 1.
            SystemSize = 2;
            ctlSystem.SetCoefficients("2,1,5,1,-1,1");

            IgnoreTextChanged = ignore;
            DoCalculations();
        }

        internal override void ResetUnits()
        {
        }

        protected override void LoadData(ISharedPreferences prefs)
        {
            IgnoreTextChanged = true;

            // The size is set first, as setting it rebuilds the grid.
            SystemSize = prefs.GetInt("SystemSize", 2);
            ctlSystem.SetCoefficients(prefs.GetString("Coefficients", "2,1,5,1,-1,1"));

            IgnoreTextChanged = false;
            DoCalculations();
        }

        protected override void SaveData(ISharedPreferencesEditor editor)
        {
            editor.PutInt("SystemSize", SystemSize);
            editor.PutString("Coefficients", ctlSystem.GetCoefficientsString());
        }

        /// <summary>
        /// The unknowns are listed one a line as "x1 = 2"; a singular system shows that it has no
        /// unique solution.
        /// </summary>
        internal void DoCalculations()
        {
            // Any empty cell leaves the solution blank instead of solving a partial system.
            if (!ctlSystem.AllHasValues)
            {
                txtSolution.Text = "";
                return;
            }

            try
            {
                // Coefficients go row by row, with each row's unknown coefficients followed by its
                // constant, as the default string shows.
                double[] x = SOE.Solve(ctlSystem.GetCoefficientsArray());
                // The index is zero-based, so the first value is labelled x1. The default system
                // prints x1 = 2 and x2 = 1 on two lines, each number formatted by
                // Helper.FormatNumber.
                txtSolution.Text = string.Join("\n", x.Select((v, i) => "x" + (i + 1) + " = " + Helper.FormatNumber(v)));
            }
            catch (SOE.NoSolutionException)
            {
                txtSolution.Text = Resources.GetString(Resource.String.Msg_NoUniqueSolution);
            }
        }
    }
}

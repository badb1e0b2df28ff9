/*
 * Solves a polynomial equation of degree 1 to 6. A spinner picks the degree, an NDegreeEquation
 * control holds the coefficient boxes, and DoCalculations shows the formatted equation and the
 * sorted roots. Both the spinner selection and any coefficient change call DoCalculations unless
 * the IgnoreTextChanged guard is on. The Degree property keeps the spinner and the control in
 * step, and loading sets the degree before the coefficients.
 */
using System.Linq;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using EvleTix.Controls;
using EvleTix.Library.Mathematics.Equations;

namespace EvleTix.Tools
{
    [SmartAssembly.Attributes.DoNotObfuscate]
    class MathEquationsNDegreeFragment : _BaseToolFragment
    {
        private bool IgnoreTextChanged;

        TitledSpinner cmbDegree;
        NDegreeEquation ctlEquation;
        TextView txtEquation;
        TextView txtRoots;

        public MathEquationsNDegreeFragment()
                : base(ToolsEnum.Math_Equations_NDegree)
        {
        }
        protected override string ConfigFileName => "MathEquationsNDegree";

        protected override View CreateLayout(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.Tool_MathEquationsNDegree, container, false);

            cmbDegree = view.FindViewById<TitledSpinner>(Resource.Id.cmbDegree);
            ctlEquation = view.FindViewById<NDegreeEquation>(Resource.Id.ctlEquation);
            txtEquation = view.FindViewById<TextView>(Resource.Id.txtEquation);
            txtRoots = view.FindViewById<TextView>(Resource.Id.txtRoots);

            // The list's text only labels the positions; the degree itself comes from the
            // position.
            cmbDegree.SetDataSource("1,2,3,4,5,6".Split(','));

            // Position 0 is the first degree, as the list is "1".."6".
            cmbDegree.ItemSelected += (o, e) =>
            {
                // The degree is updated regardless of the guard; only the calculation is skipped
                // while the guard is on.
                ctlEquation.EquationDegree = e.Position + 1;
                if (!IgnoreTextChanged) DoCalculations();
            };
            ctlEquation.ValueChanged += (o, e) => { if (!IgnoreTextChanged) DoCalculations(); };

            return view;
        }

        /// <summary>
        /// Reads from the control, not the spinner, and writes both, with the spinner position one
        /// less than the degree, so degree 2 is position 1.
        /// </summary>
        private int Degree
        {
            get => ctlEquation.EquationDegree;
            set
            {
                cmbDegree.SelectedPosition = value - 1;
                ctlEquation.EquationDegree = value;
            }
        }

        protected override void ClearData()
        {
            // Unlike the ClearData of the GCD and prime-factor tools, this one recalculates
            // afterwards, so the equation text and the roots are refreshed for the emptied boxes.
            bool ignore = IgnoreTextChanged;
            IgnoreTextChanged = true;

            ctlEquation.ClearValues();

            IgnoreTextChanged = ignore;
            DoCalculations();
        }

        protected override void FillDefaultData()
        {
            bool ignore = IgnoreTextChanged;
            IgnoreTextChanged = true;

            // x² - 5x + 6 = 0, whose roots are 2 and 3; the constant comes first.
            Degree = 2;
            ctlEquation.SetCoefficients("6,-5,1");

            IgnoreTextChanged = ignore;
            DoCalculations();
        }

        internal override void ResetUnits()
        {
        }

        protected override void LoadData(ISharedPreferences prefs)
        {
            IgnoreTextChanged = true;

            // The degree is set first, so every saved coefficient finds its box.
            Degree = prefs.GetInt("Degree", 2);
            // The saved string is read in the same constant-first order that GetCoefficientsString
            // writes.
            ctlEquation.SetCoefficients(prefs.GetString("Coefficients", "6,-5,1"));

            IgnoreTextChanged = false;
            DoCalculations();
        }

        protected override void SaveData(ISharedPreferencesEditor editor)
        {
            editor.PutInt("Degree", Degree);
            editor.PutString("Coefficients", ctlEquation.GetCoefficientsString());
        }

        /// <summary>
        /// The roots are listed one a line as "x1 = 2"; a complex root reads "x1 = 1 +2 i". An
        /// equation with a missing coefficient or without x shows none.
        /// </summary>
        internal void DoCalculations()
        {
            // The equation text is refreshed before the checks, so it shows even when no roots do.
            txtEquation.TextFormatted = ctlEquation.GetEquation();

            double[] terms = ctlEquation.GetCoefficientsArray();
            // A length below 2 means only a constant term, leaving nothing to solve for.
            if (!ctlEquation.AllHasValues || terms.Length < 2)
            {
                txtRoots.Text = "";
                return;
            }

            NDegree.ComplexNumber[] roots = NDegree.Solve(terms);
            // Roots are sorted with ComplexNumber's default comparer before numbering, so x1 is
            // the first in that order; 4 is passed to Helper.FormatNumber for each root.
            txtRoots.Text = string.Join("\n", roots.OrderBy(r => r).Select((r, i) => "x" + (i + 1) + " = " + Helper.FormatNumber(r, 4)));
        }
    }
}

/*
 * Computes the equivalent steel area of stirrups from a diameter, a count from 1 to 6 and a
 * spacing, and shows it per section and per meter. Changing the diameter, count or spacing calls
 * DoCalculations. DoCalculations uses BarCalculator.CalcStirrupsArea, or clears both outputs when
 * the spacing is not a valid value. SetAreaAndStep works the other way, turning a required area
 * into a count for the selected diameter. IgnoreTextChanged suppresses recalculation while fields
 * are set in bulk.
 */
using Android.Content;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;
using EvleTix.Library.Concrete.BarCalculator;
using SmartAssembly.Attributes;
using System;
using System.Linq;

namespace EvleTix.Tools
{
    /// <summary>
    /// محاسبه پارامترهای خاموق
    /// </summary>
    [DoNotObfuscate]
    internal class EngSteelBarsStirrupsCalculatorFragment : _BaseToolFragment
    {
        public EngSteelBarsStirrupsCalculatorFragment()
            : base(ToolsEnum.Eng_SteelBars_StirrupsCalculator)
        {

        }

        protected override string ConfigFileName { get { return "EngSteelBarsStirrupsCalculator"; } }

        bool IgnoreTextChanged;

        /// <summary>
        /// Diameters are kept as strings to feed the spinner. Dia parses the selected string back
        /// to a number, and its setter looks a value up by its string form.
        /// </summary>
        string[] diameters;
        Controls.TitledSpinner cmbDia, cmbCount;
        Controls.NumericWithUnit numStep;
        Controls.NumericWithUnit numArea, numAreaPerMeter;

        protected override View CreateLayout(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View root = inflater.Inflate(Resource.Layout.FragmentEngSteelBarsStirrupsCalculator, container, false);

            cmbDia = root.FindViewById<Controls.TitledSpinner>(Resource.Id.cmbDia);
            cmbCount = root.FindViewById<Controls.TitledSpinner>(Resource.Id.cmbCount);
            numStep = root.FindViewById<Controls.NumericWithUnit>(Resource.Id.numStep);
            numArea = root.FindViewById<Controls.NumericWithUnit>(Resource.Id.numArea);
            numAreaPerMeter = root.FindViewById<Controls.NumericWithUnit>(Resource.Id.numAreaPerMeter);

            diameters = BarCalculator.GetIntStirrupDiameters().Select(b => b.ToString()).ToArray();
            cmbDia.SetDataSource(diameters);
            // Position i holds count i + 1, which the StirrupsCount property relies on.
            string[] counts = "1,2,3,4,5,6".Split(',');
            cmbCount.SetDataSource(counts);

            cmbDia.ItemSelected += (o, e) => { if (!IgnoreTextChanged) DoCalculations(); };
            cmbCount.ItemSelected += (o, e) => { if (!IgnoreTextChanged) DoCalculations(); };
            numStep.TextChanged += (o, e) => { if (!IgnoreTextChanged) DoCalculations(); };

            return root;
        }

        /// <summary>
        /// A step of 0 keeps the current spacing. The count is computed for the currently selected
        /// diameter and capped at the spinner's item count, so a computed 8 becomes 6. The flag is
        /// not raised, so each change fires its own recalculation.
        /// </summary>
        internal void SetAreaAndStep(double stirrupsAreaPerSection, double step)
        {
            if (step != 0)
                numStep.Value = step;
            int count = BarCalculator.CalcStirrupsCount(stirrupsAreaPerSection, Dia);
            if (count > cmbCount.ItemCount)
                count = cmbCount.ItemCount;
            StirrupsCount = count;
        }

        private int Dia
        {
            get { return int.Parse(diameters[cmbDia.SelectedPosition]); }
            set
            {
                if (value != 0)
                    cmbDia.SelectedPosition = Array.IndexOf(diameters, value.ToString());
            }
        }

        /// <summary>
        /// Converts between spinner position and count: position 0 means 1 and position 5 means 6.
        /// The setter ignores 0.
        /// </summary>
        private int StirrupsCount
        {
            get { return cmbCount.SelectedPosition + 1; }
            set
            {
                if (value != 0)
                    cmbCount.SelectedPosition = value - 1;
            }
        }

        /// <summary>
        /// Unlike the bar fragment, clearing ends with a recalculation, so the outputs follow the
        /// emptied spacing.
        /// </summary>
        protected override void ClearData()
        {
            bool ignoreTextChanged = IgnoreTextChanged;
            IgnoreTextChanged = true;
            numStep.ValueString = "";
            IgnoreTextChanged = ignoreTextChanged;
            DoCalculations();
        }

        protected override void FillDefaultData()
        {
            bool ignoreTextChanged = IgnoreTextChanged;
            IgnoreTextChanged = true;

            Dia = 8;
            StirrupsCount = 2;
            numStep.Value = 200;

            IgnoreTextChanged = ignoreTextChanged;
            DoCalculations();
        }

        internal override void ResetUnits()
        {
            numStep.ResetUnit();
            numArea.ResetUnit();
            numAreaPerMeter.ResetUnit();
        }

        protected override void LoadData(ISharedPreferences prefs)
        {
            IgnoreTextChanged = true;
            Dia = prefs.GetInt("Dia", 8);
            StirrupsCount = prefs.GetInt("StirrupsCount", 2);
            numStep.Value = prefs.GetFloat("Step", 200);
            IgnoreTextChanged = false;

            DoCalculations();
        }

        protected override void SaveData(ISharedPreferencesEditor editor)
        {
            editor.PutInt("Dia", Dia);
            editor.PutInt("StirrupsCount", StirrupsCount);
            editor.PutFloat("Step", (float)numStep.Value);
        }

        internal void DoCalculations()
        {
            // This guard sits here as well as in the handlers, so direct calls from ClearData or
            // FillDefaultData do nothing while an outer caller still has updates suppressed.
            if (IgnoreTextChanged) return;

            if (numStep.IsValidValue)
            {
                BarCalculator.StirrupsEquivalentArea area = BarCalculator.CalcStirrupsArea(Dia, StirrupsCount, numStep.Value);
                numArea.Value = area.AreaPerSection;
                numAreaPerMeter.Value = area.AreaPerMeter;
            }
            else
            {
                numArea.ClearValue();
                numAreaPerMeter.ClearValue();
            }
        }
    }
}

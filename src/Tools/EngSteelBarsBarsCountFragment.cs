/*
 * Works out how many steel bars of a chosen diameter and length make up a given total weight.
 * CreateLayout binds the views, fills the diameter spinner from the bar calculator's integer
 * diameters, selects 10 and wires the diameter, length and weight inputs to DoCalculations.
 * IgnoreTextChanged is raised while several values change at once so one calculation runs
 * afterwards; DoCalculations checks it, validates the inputs and writes the rounded count and
 * status.
 */
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using EvleTix.Library.Concrete.BarCalculator;
using System;
using System.Linq;


namespace EvleTix.Tools
{
    [SmartAssembly.Attributes.DoNotObfuscate]
    class EngSteelBarsBarsCountFragment : _BaseToolFragment
    {
        /// <summary>
        /// While true, the event handlers and DoCalculations return at once; bulk updates set it,
        /// then calculate once.
        /// </summary>
        private bool IgnoreTextChanged;
        protected override string ConfigFileName => "EngSteelBarsBarsCount";
        /// <summary>
        /// String forms of the spinner entries, in spinner order; Dia converts between a position
        /// and a diameter through this array.
        /// </summary>
        private string[] diameters;
        private EvleTix.Controls.TitledSpinner cmbDia;
        private EvleTix.Controls.NumericWithUnit numLength, numTotalWeight, numCount;
        private EvleTix.Controls.ResultStatus ctlStatus;
        private TextView lblVolumeWeight;

        public EngSteelBarsBarsCountFragment() : base(ToolsEnum.Eng_SteelBars_BarsCount)
        {
        }

        protected override View CreateLayout(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            View root = inflater.Inflate(Resource.Layout.Eng_SteelBars_BarsCount, container, false);

            cmbDia = root.FindViewById<EvleTix.Controls.TitledSpinner>(Resource.Id.cmbDia);
            numLength = root.FindViewById<EvleTix.Controls.NumericWithUnit>(Resource.Id.numLength);
            numTotalWeight = root.FindViewById<EvleTix.Controls.NumericWithUnit>(Resource.Id.numTotalWeight);
            numCount = root.FindViewById<EvleTix.Controls.NumericWithUnit>(Resource.Id.numCount);
            ctlStatus = root.FindViewById<EvleTix.Controls.ResultStatus>(Resource.Id.ctlStatus);
            lblVolumeWeight = root.FindViewById<TextView>(Resource.Id.lblVolumeWeight);

            // The layout's original text is kept in Tag as the format template, so the label can
            // be rebuilt after a unit change instead of formatting already-formatted text.
            lblVolumeWeight.Tag = lblVolumeWeight.Text;
            ResetSteelVolumeWeight();

            diameters = EvleTix.Library.Concrete.BarCalculator.BarCalculator.GetIntBarDiameters().Select(b => b.ToString()).ToArray();
            cmbDia.SetDataSource(diameters);
            // Must follow SetDataSource, since the Dia setter looks the value up in diameters.
            this.Dia = 10;

            SetupEvents();
            return root;
        }

        private void ResetSteelVolumeWeight()
        {
            // Fills the template's placeholder with the configured steel volume weight converted
            // to the current unit's display string.
            this.lblVolumeWeight.Text = String.Format(this.lblVolumeWeight.Tag.ToString(),
                Global.Units.ConvertUnitStandardString(EvleTix.Library.Units.UnitTypes.VolumeWeight, Options.SteelVolumeWeight, true, Global.Units.DefaultLanguage)
                );
        }

        private void SetupEvents()
        {
            this.cmbDia.ItemSelected += (object o, AdapterView.ItemSelectedEventArgs e) =>
            {
                if (IgnoreTextChanged) { return; }
                this.DoCalculations();
            };

            this.numLength.TextChanged += (object o, Android.Text.TextChangedEventArgs e) =>
            {
                if (IgnoreTextChanged) { return; }
                this.DoCalculations();
            };

            this.numTotalWeight.TextChanged += (object o, Android.Text.TextChangedEventArgs e) =>
            {
                if (IgnoreTextChanged) { return; }
                this.DoCalculations();
            };
        }

        private int Dia
        {
            get { return int.Parse(diameters[cmbDia.SelectedPosition]); }
            // Zero leaves the selection alone; a diameter not in the list makes IndexOf return -1,
            // which is handed to the spinner unchanged.
            set { if (value != 0) { cmbDia.SelectedPosition = System.Array.IndexOf(diameters, value.ToString()); } }
        }

        protected override void ClearData()
        {
            // The flag is saved and restored rather than cleared, so a caller that already
            // suppressed calculations stays suppressed, and in that case the final DoCalculations
            // does nothing.
            bool tmpIgnore = IgnoreTextChanged;
            IgnoreTextChanged = true;
            Dia = 10;
            numLength.ValueString = "";
            numTotalWeight.ValueString = "";
            IgnoreTextChanged = tmpIgnore;
            DoCalculations();
        }

        private void ClearResult()
        {
            numCount.ClearValue();
        }

        protected override void FillDefaultData()
        {
            bool tmpIgnore = IgnoreTextChanged;
            IgnoreTextChanged = true;
            Dia = 10;
            numLength.Value = 12000;
            numTotalWeight.Value = 736.1;
            IgnoreTextChanged = tmpIgnore;
            DoCalculations();
        }

        internal override void ResetUnits()
        {
            numLength.ResetUnit();
            numTotalWeight.ResetUnit();
            ResetSteelVolumeWeight();
        }

        protected override void LoadData(ISharedPreferences prefs)
        {
            // Suppression keeps the three assignments from triggering three calculations; the
            // fallbacks match FillDefaultData and one calculation runs at the end.
            IgnoreTextChanged = true;
            Dia = prefs.GetInt("Dia", 10);
            numLength.Value = prefs.GetFloat("BarLength", 12000);
            numTotalWeight.Value = prefs.GetFloat("TotalWeight", 736.1F);

            IgnoreTextChanged = false;
            this.DoCalculations();
        }

        protected override void SaveData(ISharedPreferencesEditor editor)
        {
            // Keys and types must match LoadData; the double values are narrowed to float on save.
            editor.PutInt("Dia", Dia);
            editor.PutFloat("BarLength", (float)numLength.Value);
            editor.PutFloat("TotalWeight", (float)numTotalWeight.Value);
        }

        internal void DoCalculations()
        {
            if (IgnoreTextChanged) { return; }
            if (!CheckMissingValues()) { return; }
            
            // Math.Round keeps one decimal with ties going to even, so 7.46 becomes 7.5 and 7.25
            // becomes 7.2.
            numCount.Value = Math.Round(BarCalculator.CalcBarsCount(Dia, numLength.Value, numTotalWeight.Value), 1);
            ctlStatus.SetTextAndStatus(Resource.String.Messages_Waiting, EvleTix.Controls.ResultStatus.StatusEnum.OK);
        }

        private bool CheckMissingValues()
        {
            // Only the two numeric inputs are checked; the diameter comes from the spinner
            // selection.
            var isValid = numLength.IsValidValue && numTotalWeight.IsValidValue;
            if (!isValid)
            {
                ctlStatus.SetTextAndStatus(Resource.String.Messages_MissingValues, EvleTix.Controls.ResultStatus.StatusEnum.Error);
                // Clearing the count keeps a stale result from showing beside the error.
                ClearResult();
            }
            return isValid;
        }

    }
}

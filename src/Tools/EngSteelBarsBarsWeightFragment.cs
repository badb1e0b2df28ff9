/*
 * Computes bar weights from a grid of bar rows and shows them in a result grid. Every value change
 * in the input grid runs DoCalculations, which returns early while IgnoreTextChanged is set,
 * requires at least one row with all values valid, then passes the grid's bar info to
 * BarsWeightPerCount.CalcWeight and loads the result. Saving and loading are delegated to the
 * input grid itself.
 */
using Android.Content;
using Android.OS;
using Android.Views;
using EvleTix.Library.Concrete.BarCalculator;
using System;


namespace EvleTix.Tools
{
    [SmartAssembly.Attributes.DoNotObfuscate]
    class EngSteelBarsBarsWeightFragment : _BaseToolFragment
    {
        private bool IgnoreTextChanged;
        protected override string ConfigFileName => "EngSteelBarsBarsWeight";
        private EvleTix.Controls.BarsWeightInputGrid grdBars;
        private EvleTix.Controls.ResultStatus ctlStatus;
        private EvleTix.Controls.BarsWeightResultGrid grdResult;

        public EngSteelBarsBarsWeightFragment() : base(ToolsEnum.Eng_SteelBars_BarsWeight)
        {
        }

        protected override View CreateLayout(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            View root = inflater.Inflate(Resource.Layout.Eng_SteelBars_BarsWeight, container, false);

            grdBars = root.FindViewById<EvleTix.Controls.BarsWeightInputGrid>(Resource.Id.grdBars);
            ctlStatus = root.FindViewById<EvleTix.Controls.ResultStatus>(Resource.Id.ctlStatus);
            grdResult = root.FindViewById<EvleTix.Controls.BarsWeightResultGrid>(Resource.Id.grdResult);

            SetupEvents();
            return root;
        }

        private void SetupEvents()
        {
            // No flag check here; DoCalculations does it itself.
            grdBars.ValueChanged += (object o, EventArgs e) =>
            {
                this.DoCalculations();
            };

            grdBars.BeforeAddRow += (object o, EvleTix.Controls.BarsWeightInputGrid.BeforeAddRowArgs e) =>
            {
            };
        }

        protected override void ClearData()
        {
            // The flag is saved and restored so grid events raised while clearing do not each
            // recalculate; one calculation follows.
            bool tmpIgnore = IgnoreTextChanged;
            IgnoreTextChanged = true;
            grdBars.ClearControls();
            IgnoreTextChanged = tmpIgnore;
            DoCalculations();
        }

        private void ClearResult()
        {
            grdResult.ClearValues();
        }

        protected override void FillDefaultData()
        {
            // No default rows are filled here; the method only re-runs the calculation on the
            // current grid.
            bool tmpIgnore = IgnoreTextChanged;
            IgnoreTextChanged = true;
            IgnoreTextChanged = tmpIgnore;
            DoCalculations();
        }

        internal override void ResetUnits()
        {
            // Both grids refresh their own unit labels; the fragment keeps no unit fields of its
            // own.
            grdBars.ResetUnits();
            grdResult.ResetUnitInTitles();
        }

        protected override void LoadData(ISharedPreferences prefs)
        {
            IgnoreTextChanged = true;
            // The grid reads its own keys from the preferences; the flag is set meanwhile and
            // cleared afterwards so only the final calculation runs.
            grdBars.LoadValues(prefs);
            IgnoreTextChanged = false;
            this.DoCalculations();
        }

        protected override void SaveData(ISharedPreferencesEditor editor)
        {
            grdBars.SaveValues(editor);
        }

        internal void DoCalculations()
        {
            if (IgnoreTextChanged) { return; }

            if (!CheckMissingValues()) { return; }
            var res = BarsWeightPerCount.CalcWeight(grdBars.GetBarsInfo());
            grdResult.LoadData(res);

            ctlStatus.SetTextAndStatus(Resource.String.Messages_Waiting, EvleTix.Controls.ResultStatus.StatusEnum.OK);
        }

        private bool CheckMissingValues()
        {
            // An empty grid counts as missing values, so the results are cleared and the error
            // shown instead of calculating an empty list.
            var isValid = grdBars.ItemCount > 0 && grdBars.AllHasValidValues;
            if (!isValid)
            {
                ctlStatus.SetTextAndStatus(Resource.String.Messages_MissingValues, EvleTix.Controls.ResultStatus.StatusEnum.Error);
                ClearResult();
            }
            return isValid;
        }

    }
}

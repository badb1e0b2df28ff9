/*
 * Tool screen that takes two lengths L1 and L2 and a load W, passes them to
 * EquivalentBeamLoads.CalcLoads and shows four results, W1M, W2M, W1V and W2V, with a status line.
 * Every input edit triggers DoCalculations. The IgnoreTextChanged flag lets bulk updates (clear,
 * defaults, loading) set several controls and then run a single calculation at the end. Inputs
 * persist through the LoadData/SaveData overrides under the keys L1, L2 and W.
 */
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.OS;
using Android.Views;
using EvleTix.Controls;
using EvleTix.Library.Concrete.SyrianCode.Analysis;

namespace EvleTix.Tools
{
    [SmartAssembly.Attributes.DoNotObfuscate]
    internal class EngAnalysisEquivalentBeamLoadsFragment : _BaseToolFragment
    {
        private FigureCardView imgFigure;
        private NumericWithUnit numL1;
        private NumericWithUnit numL2;
        private NumericWithUnit numW;
        private NumericWithUnit numW1M;
        private NumericWithUnit numW2M;
        private NumericWithUnit numW1V;
        private NumericWithUnit numW2V;
        private ResultStatus ctlStatus;
        private List<NumericWithUnit> AllInputControls;
        private List<NumericWithUnit> AllOutputControls;
        /// <summary>
        /// When true, DoCalculations returns at once; methods save and restore its old value so a
        /// nested call does not switch it off early.
        /// </summary>
        private bool IgnoreTextChanged;

        public EngAnalysisEquivalentBeamLoadsFragment() : base(ToolsEnum.Eng_Analysis_EquivalentBeamLoads)
        {
        }

        protected override string ConfigFileName
        {
            get { return "EngAnalysisEquivalentBeamLoads"; }
        }

        protected override View CreateLayout(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.fragment_eng_analysis_equivalent_beam_loads, container, false);
            imgFigure = view.FindViewById<FigureCardView>(Resource.Id.imgFigure);
            imgFigure.SetImageResource(Resource.Drawable.Engineering_EquivalentBeamLoads_Figure);
            numL1 = view.FindViewById<NumericWithUnit>(Resource.Id.numL1);
            numL2 = view.FindViewById<NumericWithUnit>(Resource.Id.numL2);
            numW = view.FindViewById<NumericWithUnit>(Resource.Id.numW);
            numW1M = view.FindViewById<NumericWithUnit>(Resource.Id.numW1M);
            numW2M = view.FindViewById<NumericWithUnit>(Resource.Id.numW2M);
            numW1V = view.FindViewById<NumericWithUnit>(Resource.Id.numW1V);
            numW2V = view.FindViewById<NumericWithUnit>(Resource.Id.numW2V);
            ctlStatus = view.FindViewById<ResultStatus>(Resource.Id.ctlStatus);
            AllInputControls = new List<NumericWithUnit> { numL1, numL2, numW };
            AllOutputControls = new List<NumericWithUnit> { numW1M, numW2M, numW1V, numW2V };
            // Only the three inputs are wired; the output controls are written by DoCalculations
            // and have no handler.
            foreach (NumericWithUnit control in AllInputControls)
            {
                control.TextChanged += (o, e) => DoCalculations();
            }
            return view;
        }

        protected override void ClearData()
        {
            // Clears both lists with calculations suppressed, then calculates once; with all
            // inputs empty this shows Msg_MissingValues and clears the outputs.
            bool oldIgnore = IgnoreTextChanged;
            IgnoreTextChanged = true;
            AllInputControls.ForEach(item => item.ClearValue());
            AllOutputControls.ForEach(item => item.ClearValue());
            IgnoreTextChanged = oldIgnore;
            DoCalculations();
        }

        private void ClearResult()
        {
            AllOutputControls.ForEach(item => item.ClearValue());
        }

        private void ClearIfZero()
        {
            bool oldIgnore = IgnoreTextChanged;
            IgnoreTextChanged = true;
            foreach (NumericWithUnit control in AllInputControls)
            {
                // A zero in a control that does not allow zero becomes empty, so it counts as
                // missing instead of feeding 0 into the formula. For example, a first run with no
                // saved values reads 0 for L1, L2 and W and ends on Msg_MissingValues.
                if (control.Value == 0d && !control.AllowZero)
                {
                    control.ClearValue();
                }
            }
            IgnoreTextChanged = oldIgnore;
            DoCalculations();
        }

        protected override void FillDefaultData()
        {
            // ClearData runs first so the outputs reset; the defaults L1 5000, L2 3500 and W 0.003
            // are then set under suppression and calculated once.
            ClearData();
            bool oldIgnore = IgnoreTextChanged;
            IgnoreTextChanged = true;
            numL1.Value = 5000d;
            numL2.Value = 3500d;
            numW.Value = 0.003;
            IgnoreTextChanged = oldIgnore;
            DoCalculations();
        }

        internal override void ResetUnits()
        {
            AllInputControls.ForEach(item => item.ResetUnit());
            AllOutputControls.ForEach(item => item.ResetUnit());
        }

        protected override void LoadData(ISharedPreferences prefs)
        {
            // The flag stays true through ClearIfZero, whose own DoCalculations call therefore
            // returns early; the real calculation happens after the flag is set false.
            IgnoreTextChanged = true;
            numL1.Value = prefs.GetFloat("L1", 0f);
            numL2.Value = prefs.GetFloat("L2", 0f);
            numW.Value = prefs.GetFloat("W", 0f);
            ClearIfZero();
            IgnoreTextChanged = false;
            DoCalculations();
        }

        protected override void SaveData(ISharedPreferencesEditor editor)
        {
            // Values are stored as single-precision floats, matching the GetFloat reads in
            // LoadData.
            editor.PutFloat("L1", (float)numL1.Value);
            editor.PutFloat("L2", (float)numL2.Value);
            editor.PutFloat("W", (float)numW.Value);
        }

        internal void DoCalculations()
        {
            if (IgnoreTextChanged)
            {
                return;
            }
            // Any invalid input clears all four outputs and leaves the error status set by
            // CheckMissingValues.
            if (!CheckMissingValues())
            {
                ClearResult();
                return;
            }
            EquivalentBeamLoads.EquivalentBeamLoadsResult result = EquivalentBeamLoads.CalcLoads(numL1.Value, numL2.Value, numW.Value);
            numW1M.Value = result.W1M;
            numW2M.Value = result.W2M;
            numW1V.Value = result.W1V;
            numW2V.Value = result.W2V;
            // The status turns OK only after all four outputs are written.
            ctlStatus.SetTextAndStatus(Resource.String.Msg_ProblemSolved, ResultStatus.StatusEnum.OK);
        }

        private bool CheckMissingValues()
        {
            if (!AllInputControls.All(nc => nc.IsValidValue))
            {
                ctlStatus.SetTextAndStatus(Resource.String.Msg_MissingValues, ResultStatus.StatusEnum.Error);
                return false;
            }
            return true;
        }
    }
}

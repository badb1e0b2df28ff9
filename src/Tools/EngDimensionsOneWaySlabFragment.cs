/*
 * Shows the minimum thickness of a one-way slab, which OneWaySlab.CalcMinimumThickness works out
 * from four span lengths, one for each support case. CreateLayout finds the controls and hooks
 * each span input's TextChanged to DoCalculations, so any edit recomputes the result at once.
 * ClearData, FillDefaultData and LoadData set several inputs in a row while IgnoreTextChanged is
 * raised. That turns the per-edit recalculations into no-ops, and each of them runs DoCalculations
 * once at the end.
 */
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.OS;
using Android.Views;
using EvleTix.Controls;
using EvleTix.Library.Concrete.SyrianCode.Dimensions;
using SmartAssembly.Attributes;

namespace EvleTix.Tools
{
    /// <summary>
    /// Screen for a one-way slab. It takes the four span cases and shows the minimum
    /// thickness, recalculated on every text change.
    /// </summary>
    [DoNotObfuscate]
    internal class EngDimensionsOneWaySlabFragment : _BaseToolFragment
    {
        /// <summary>
        /// While true, DoCalculations returns at once. Methods that write several inputs raise it
        /// first and then restore the earlier value, so a caller that had already raised it keeps
        /// it raised.
        /// </summary>
        private bool IgnoreTextChanged = false;
        private NumericWithUnit numSimple;
        private NumericWithUnit numOneEnd;
        private NumericWithUnit numTwoEnds;
        private NumericWithUnit numCantilever;
        private NumericWithUnit numMinThickness;

        /// <summary>
        /// Holds the four span inputs and not numMinThickness, so the result gets no TextChanged
        /// handler, and ClearData, ClearIfZero and ResetUnits leave it alone.
        /// </summary>
        private List<NumericWithUnit> AllInputControls;

        public EngDimensionsOneWaySlabFragment()
            : base(ToolsEnum.Eng_Dimensions_OneWaySlab)
        {
        }

        protected override string ConfigFileName
        {
            get
            {
                return "EngDimensionsOneWaySlab";
            }
        }

        protected override View CreateLayout(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // attachToRoot is false because the fragment host adds the returned view to container
            // itself.
            View view = inflater.Inflate(Resource.Layout.fragment_eng_dimensions_onewayslab, container, false);

            numSimple = view.FindViewById<NumericWithUnit>(Resource.Id.numSimple);
            numOneEnd = view.FindViewById<NumericWithUnit>(Resource.Id.numOneEnd);
            numTwoEnds = view.FindViewById<NumericWithUnit>(Resource.Id.numTwoEnds);
            numCantilever = view.FindViewById<NumericWithUnit>(Resource.Id.numCantilever);
            numMinThickness = view.FindViewById<NumericWithUnit>(Resource.Id.numMinThickness);

            AllInputControls = new List<NumericWithUnit>() { numSimple, numOneEnd, numTwoEnds, numCantilever };
            AllInputControls.ForEach(item => item.TextChanged += (o, e) => DoCalculations());

            return view;
        }

        protected override void ClearData()
        {
            bool ignore = IgnoreTextChanged;
            IgnoreTextChanged = true;

            AllInputControls.ForEach(item => item.ClearValue());

            IgnoreTextChanged = ignore;

            DoCalculations();
        }

        private void ClearResult()
        {
            numMinThickness.ClearValue();
        }

        /// <summary>
        /// Empties any input that holds 0 when its control does not allow zero, such as a span read
        /// back from preferences as 0. Its closing DoCalculations does nothing while the caller
        /// still has IgnoreTextChanged raised.
        /// </summary>
        private void ClearIfZero()
        {
            bool ignore = IgnoreTextChanged;
            IgnoreTextChanged = true;

            foreach (var control in AllInputControls)
            {
                if (control.Value == 0 && !control.AllowZero)
                {
                    control.ClearValue();
                }
            }

            IgnoreTextChanged = ignore;

            DoCalculations();
        }

        protected override void FillDefaultData()
        {
            // ClearData runs first and recalculates once on the emptied inputs. The four values
            // below are then written with recalculation muted and computed in a single pass.
            ClearData();
            bool ignore = IgnoreTextChanged;
            IgnoreTextChanged = true;

            numSimple.Value = 4000;
            numOneEnd.Value = 4500;
            numTwoEnds.Value = 5000;
            numCantilever.Value = 1500;

            IgnoreTextChanged = ignore;

            DoCalculations();
        }

        internal override void ResetUnits()
        {
            AllInputControls.ForEach(item => item.ResetUnit());
        }

        protected override void LoadData(ISharedPreferences prefs)
        {
            IgnoreTextChanged = true;

            // Missing keys fall back to the same defaults as FillDefaultData.
            numSimple.Value = prefs.GetFloat("SimplySupported", 4000);
            numOneEnd.Value = prefs.GetFloat("OneEndContinuous", 4500);
            numTwoEnds.Value = prefs.GetFloat("TwoEndsContinuous", 5000);
            numCantilever.Value = prefs.GetFloat("Cantilever", 1500);

            ClearIfZero();

            // The flag is lowered only after ClearIfZero, so its inner DoCalculations is skipped
            // and the call below sees the final values.
            IgnoreTextChanged = false;

            DoCalculations();
        }

        protected override void SaveData(ISharedPreferencesEditor editor)
        {
            // Values are stored as float, the type GetFloat reads back in LoadData.
            editor.PutFloat("SimplySupported", (float)numSimple.Value);
            editor.PutFloat("OneEndContinuous", (float)numOneEnd.Value);
            editor.PutFloat("TwoEndsContinuous", (float)numTwoEnds.Value);
            editor.PutFloat("Cantilever", (float)numCantilever.Value);
        }

        internal void DoCalculations()
        {
            if (IgnoreTextChanged)
            {
                return;
            }

            if (!CheckMissingValues())
            {
                ClearResult();
                return;
            }

            var result = OneWaySlab.CalcMinimumThickness(numSimple.Value, numOneEnd.Value, numTwoEnds.Value, numCantilever.Value);
            numMinThickness.Value = result;
        }

        private bool CheckMissingValues()
        {
            // The result is computed when at least one span is valid and cleared only when all
            // four are invalid. For example, with numSimple empty and the other three valid, this
            // All returns false, so the calculation still runs with all four values.
            if (AllInputControls.All(nc => !nc.IsValidValue))
            {
                return false;
            }

            return true;
        }
    }
}

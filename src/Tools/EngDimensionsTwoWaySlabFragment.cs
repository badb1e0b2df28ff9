/*
 * Shows the minimum thickness of a two-way slab, which TwoWaySlab.CalcMinimumThickness computes
 * from two span lengths and four edge-continuity checkboxes. CreateLayout hooks the lengths'
 * TextChanged and each checkbox's CheckedChange to DoCalculations, so every edit recomputes the
 * single result. ClearData, FillDefaultData and LoadData set several controls while
 * IgnoreTextChanged is raised, which mutes those handlers, and then recalculate once. Lengths are
 * saved as floats and edges as booleans.
 */
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using EvleTix.Controls;
using EvleTix.Library.Concrete.SyrianCode.Dimensions;
using SmartAssembly.Attributes;

namespace EvleTix.Tools
{
    /// <summary>
    /// Screen for a two-way slab. It recalculates a single minimum thickness from the two
    /// spans and the four edge-continuity checkboxes.
    /// </summary>
    [DoNotObfuscate]
    internal class EngDimensionsTwoWaySlabFragment : _BaseToolFragment
    {
        /// <summary>
        /// While true, DoCalculations returns at once, for length edits and checkbox changes alike.
        /// Bulk writers raise it and then restore the earlier value, so a caller that had already
        /// raised it keeps it raised.
        /// </summary>
        private bool IgnoreTextChanged = false;
        private NumericWithUnit numLengthX;
        private NumericWithUnit numLengthY;
        private CheckBox chkTop;
        private CheckBox chkLeft;
        private CheckBox chkBottom;
        private CheckBox chkRight;
        private NumericWithUnit numMinThickness;

        /// <summary>
        /// Holds only the two lengths. The checkboxes and numMinThickness are outside it, so
        /// ClearData, ClearIfZero, ResetUnits and CheckMissingValues ignore them.
        /// </summary>
        private List<NumericWithUnit> AllInputControls;

        public EngDimensionsTwoWaySlabFragment()
            : base(ToolsEnum.Eng_Dimensions_TwoWaySlab)
        {
        }

        protected override string ConfigFileName
        {
            get
            {
                return "EngDimensionsTwoWaySlab";
            }
        }

        protected override View CreateLayout(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // attachToRoot is false because the fragment host adds the returned view to container
            // itself.
            View view = inflater.Inflate(Resource.Layout.fragment_eng_dimensions_twowayslab, container, false);

            numLengthX = view.FindViewById<NumericWithUnit>(Resource.Id.numLengthX);
            numLengthY = view.FindViewById<NumericWithUnit>(Resource.Id.numLengthY);

            chkTop = view.FindViewById<CheckBox>(Resource.Id.chkTop);
            chkLeft = view.FindViewById<CheckBox>(Resource.Id.chkLeft);
            chkBottom = view.FindViewById<CheckBox>(Resource.Id.chkBottom);
            chkRight = view.FindViewById<CheckBox>(Resource.Id.chkRight);

            numMinThickness = view.FindViewById<NumericWithUnit>(Resource.Id.numMinThickness);

            AllInputControls = new List<NumericWithUnit>() { numLengthX, numLengthY };
            AllInputControls.ForEach(item => item.TextChanged += (o, e) => DoCalculations());

            chkTop.CheckedChange += (o, e) =>
            {
                DoCalculations();
            };
            chkLeft.CheckedChange += (o, e) =>
            {
                DoCalculations();
            };
            chkBottom.CheckedChange += (o, e) =>
            {
                DoCalculations();
            };
            chkRight.CheckedChange += (o, e) =>
            {
                DoCalculations();
            };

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
        /// Empties either length when it holds 0 and its control does not allow zero, such as a
        /// length read back from preferences as 0. The closing DoCalculations is skipped while the
        /// caller still has the flag raised.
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
            // ClearData empties the lengths and recalculates once. The lengths and edge boxes are
            // then set with every handler muted, so only the final DoCalculations produces a
            // result.
            ClearData();
            bool ignore = IgnoreTextChanged;
            IgnoreTextChanged = true;

            numLengthX.Value = 4500;
            numLengthY.Value = 4000;
            chkTop.Checked = false;
            chkLeft.Checked = false;
            chkBottom.Checked = false;
            chkRight.Checked = false;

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

            // Missing keys fall back to the same values FillDefaultData uses.
            numLengthX.Value = prefs.GetFloat("LengthX", 4500);
            numLengthY.Value = prefs.GetFloat("LengthY", 4000);

            chkTop.Checked = prefs.GetBoolean("ContinuousTop", false);
            chkLeft.Checked = prefs.GetBoolean("ContinuousLeft", false);
            chkBottom.Checked = prefs.GetBoolean("ContinuousBottom", false);
            chkRight.Checked = prefs.GetBoolean("ContinuousRight", false);

            // Only the lengths are checked for zero, and the edge boxes are taken as saved.
            ClearIfZero();

            // The flag is lowered only after ClearIfZero, so its inner DoCalculations is skipped
            // and the call below sees the final values.
            IgnoreTextChanged = false;

            DoCalculations();
        }

        protected override void SaveData(ISharedPreferencesEditor editor)
        {
            // Stored as float, the type GetFloat reads back in LoadData.
            editor.PutFloat("LengthX", (float)numLengthX.Value);
            editor.PutFloat("LengthY", (float)numLengthY.Value);

            editor.PutBoolean("ContinuousTop", chkTop.Checked);
            editor.PutBoolean("ContinuousLeft", chkLeft.Checked);
            editor.PutBoolean("ContinuousBottom", chkBottom.Checked);
            editor.PutBoolean("ContinuousRight", chkRight.Checked);
        }

        internal void DoCalculations()
        {
            if (IgnoreTextChanged)
            {
                return;
            }

            if (!CheckMissingValues())
            {
                // Reached when either length is invalid, so the old thickness is removed instead
                // of being left beside changed inputs.
                ClearResult();
                return;
            }

            double result = TwoWaySlab.CalcMinimumThickness(numLengthX.Value, numLengthY.Value, chkTop.Checked, chkLeft.Checked, chkBottom.Checked, chkRight.Checked);
            // No TextChanged handler is attached to numMinThickness here, so writing the result
            // does not re-enter DoCalculations.
            numMinThickness.Value = result;
        }

        private bool CheckMissingValues()
        {
            // A two-way slab needs both lengths, so one invalid length stops the calculation.
            if (!AllInputControls.All(nc => nc.IsValidValue))
            {
                return false;
            }

            return true;
        }
    }
}

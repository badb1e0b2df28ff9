/*
 * Shows the inner and outer minimum thickness of a two-way ribbed slab, both taken from one
 * TwoWayRibbedSlab.CalcMinimumThickness call. The inputs are two spinners for axes distance and
 * support type, a drop-panel box, two span lengths and four edge-continuity boxes. CreateLayout
 * hooks each of them to DoCalculations, and the support-type handler also switches which option
 * panels are visible. ClearData, FillDefaultData and LoadData raise IgnoreTextChanged to mute the
 * per-control recalculations and then recalculate once. SaveData and LoadData share one set of
 * preference keys.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.CardView.Widget;
using EvleTix.Controls;
using EvleTix.Library.Concrete.SyrianCode.Dimensions;
using SmartAssembly.Attributes;

namespace EvleTix.Tools
{
    /// <summary>
    /// Screen for a two-way ribbed slab. It recalculates the inner and outer minimum
    /// thickness whenever any input, spinner or checkbox changes.
    /// </summary>
    [DoNotObfuscate]
    internal class EngDimensionsTwoWayRibbedSlabFragment : _BaseToolFragment
    {
        /// <summary>
        /// While true, DoCalculations returns at once, which also mutes the spinner and checkbox
        /// handlers. Bulk writers raise it and then restore the earlier value.
        /// </summary>
        private bool IgnoreTextChanged = false;
        private TitledSpinner cmbAxesDistance;
        private TitledSpinner cmbSupportType;
        private NumericWithUnit numLengthX;
        private NumericWithUnit numLengthY;
        private CheckBox chkDropPanel;
        private CheckBox chkTop;
        private CheckBox chkLeft;
        private CheckBox chkBottom;
        private CheckBox chkRight;
        private NumericWithUnit numMinThicknessInner;
        private NumericWithUnit numMinThicknessOuter;
        /// <summary>
        /// Holds the four edge-continuity boxes and is shown only for the Wall support type.
        /// </summary>
        private CardView cardContinuity;

        /// <summary>
        /// Holds only the two lengths. Spinners, checkboxes and both results are outside it, so
        /// ClearData, ClearIfZero, ResetUnits and CheckMissingValues deal with the lengths alone.
        /// </summary>
        private List<NumericWithUnit> AllInputControls;

        public EngDimensionsTwoWayRibbedSlabFragment()
            : base(ToolsEnum.Eng_Dimensions_TwoWayRibbedSlab)
        {
        }

        protected override string ConfigFileName
        {
            get
            {
                return "EngDimensionsTwoWayRibbedSlab";
            }
        }

        protected override View CreateLayout(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.fragment_eng_dimensions_twowayribbedslab, container, false);

            cmbAxesDistance = view.FindViewById<TitledSpinner>(Resource.Id.cmbAxesDistance);
            cmbSupportType = view.FindViewById<TitledSpinner>(Resource.Id.cmbSupportType);
            chkDropPanel = view.FindViewById<CheckBox>(Resource.Id.chkDropPanel);

            numLengthX = view.FindViewById<NumericWithUnit>(Resource.Id.numLengthX);
            numLengthY = view.FindViewById<NumericWithUnit>(Resource.Id.numLengthY);

            chkTop = view.FindViewById<CheckBox>(Resource.Id.chkTop);
            chkLeft = view.FindViewById<CheckBox>(Resource.Id.chkLeft);
            chkBottom = view.FindViewById<CheckBox>(Resource.Id.chkBottom);
            chkRight = view.FindViewById<CheckBox>(Resource.Id.chkRight);

            numMinThicknessInner = view.FindViewById<NumericWithUnit>(Resource.Id.numMinThicknessInner);
            numMinThicknessOuter = view.FindViewById<NumericWithUnit>(Resource.Id.numMinThicknessOuter);

            cardContinuity = view.FindViewById<CardView>(Resource.Id.cardContinuity);

            AllInputControls = new List<NumericWithUnit>() { numLengthX, numLengthY };
            AllInputControls.ForEach(item => item.TextChanged += (o, e) => DoCalculations());

            // Positions in TwoWayRibbedSlab_AxesDistance are read back as AxesDistanceEnum values,
            // so the array order must match the enum order.
            cmbAxesDistance.SetDataSource(Resource.Array.TwoWayRibbedSlab_AxesDistance);
            cmbAxesDistance.ItemSelected += (o, e) =>
            {
                DoCalculations();
            };

            cmbSupportType.SetDataSource(Resource.Array.FloorSlab_SupportType);
            cmbSupportType.ItemSelected += (o, e) =>
            {
                // Edge continuity only matters for the Wall support type, so the
                // continuity card is hidden for the others. The checkbox values are still passed
                // to the calculation while the card is hidden.
                cardContinuity.Visibility = (SupportType == TwoWayRibbedSlab.SupportTypesEnum.Wall) ? ViewStates.Visible : ViewStates.Gone;
                // The drop-panel box appears only for HiddenBeam, yet its checked state is passed
                // to the calculation for every support type.
                chkDropPanel.Visibility = (SupportType == TwoWayRibbedSlab.SupportTypesEnum.HiddenBeam) ? ViewStates.Visible : ViewStates.Gone;
                DoCalculations();
            };

            chkDropPanel.CheckedChange += (o, e) =>
            {
                DoCalculations();
            };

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

        private TwoWayRibbedSlab.AxesDistanceEnum AxesDistance
        {
            get
            {
                // Plain cast of the spinner position. The setter does the reverse, so assigning
                // the property moves the spinner.
                return (TwoWayRibbedSlab.AxesDistanceEnum)cmbAxesDistance.SelectedPosition;
            }
            set
            {
                cmbAxesDistance.SelectedPosition = (int)value;
            }
        }

        private TwoWayRibbedSlab.SupportTypesEnum SupportType
        {
            get
            {
                // FloorSlab_SupportType is shared with the ribbed-slab screen, but here its
                // positions are cast to TwoWayRibbedSlab.SupportTypesEnum, so that enum's order
                // must match the array too.
                return (TwoWayRibbedSlab.SupportTypesEnum)cmbSupportType.SelectedPosition;
            }
            set
            {
                cmbSupportType.SelectedPosition = (int)value;
            }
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
            numMinThicknessInner.ClearValue();
            numMinThicknessOuter.ClearValue();
        }

        /// <summary>
        /// Empties either length when it holds 0 and its control does not allow zero. The closing
        /// DoCalculations is skipped while a caller such as LoadData still has the flag raised.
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
            // Only the lengths and the four edge boxes get defaults here, and both spinners and
            // the drop-panel box keep their current state. Setting Checked with the flag raised
            // makes each CheckedChange handler return at once.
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

            // Spinner positions are read straight from the ints SaveData writes, with
            // OneMeterOrLess and Wall as defaults.
            cmbAxesDistance.SelectedPosition = prefs.GetInt("AxesDistance", (int)TwoWayRibbedSlab.AxesDistanceEnum.OneMeterOrLess);
            cmbSupportType.SelectedPosition = prefs.GetInt("SupportType", (int)TwoWayRibbedSlab.SupportTypesEnum.Wall);
            chkDropPanel.Checked = prefs.GetBoolean("DropPanelsExist", false);

            numLengthX.Value = prefs.GetFloat("LengthX", 4500);
            numLengthY.Value = prefs.GetFloat("LengthY", 4000);

            chkTop.Checked = prefs.GetBoolean("ContinuousTop", false);
            chkLeft.Checked = prefs.GetBoolean("ContinuousLeft", false);
            chkBottom.Checked = prefs.GetBoolean("ContinuousBottom", false);
            chkRight.Checked = prefs.GetBoolean("ContinuousRight", false);

            // Only the two lengths are checked for zero. Spinners and checkboxes are taken as
            // saved.
            ClearIfZero();

            // The flag is lowered only after ClearIfZero, so its inner DoCalculations is skipped
            // and the call below sees the final values.
            IgnoreTextChanged = false;

            DoCalculations();
        }

        protected override void SaveData(ISharedPreferencesEditor editor)
        {
            // The enum properties give back the spinner positions as ints, which LoadData restores
            // directly.
            editor.PutInt("AxesDistance", (int)this.AxesDistance);
            editor.PutInt("SupportType", (int)this.SupportType);
            editor.PutBoolean("DropPanelsExist", chkDropPanel.Checked);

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

            // Results are cleared when a numeric input is invalid.
            if (!CheckMissingValues())
            {
                // Both the inner and outer fields are emptied together, so no old value stays
                // beside changed inputs.
                ClearResult();
                return;
            }

            // One call yields both results. Writing them starts no recalculation, because neither
            // result field has a handler attached here.
            var result = TwoWayRibbedSlab.CalcMinimumThickness(AxesDistance, SupportType, chkDropPanel.Checked, numLengthX.Value, numLengthY.Value, chkTop.Checked, chkLeft.Checked, chkBottom.Checked, chkRight.Checked);
            numMinThicknessInner.Value = result.InnerThickness;
            numMinThicknessOuter.Value = result.OuterThickness;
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

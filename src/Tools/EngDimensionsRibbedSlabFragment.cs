/*
 * Shows the minimum thickness of a ribbed slab, which RibbedSlab.CalcMinimumThickness computes
 * from a support type and four span lengths. CreateLayout fills the support-type spinner and wires
 * it and each span input to DoCalculations, so any change recalculates the result. ClearData,
 * FillDefaultData and LoadData raise IgnoreTextChanged while they set several controls, which
 * makes those intermediate recalculations return early, and then recalculate once. The support
 * type is kept in preferences as an int spinner position next to the four spans.
 */
using System;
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
    /// Screen for a ribbed slab. It takes span lengths for simply supported, one-end
    /// continuous, two-ends continuous and cantilever cases, together with a support type.
    /// </summary>
    [DoNotObfuscate]
    internal class EngDimensionsRibbedSlabFragment : _BaseToolFragment
    {
        /// <summary>
        /// While true, DoCalculations returns at once. Bulk writers raise it and then restore the
        /// earlier value, so a caller that had already raised it keeps it raised.
        /// </summary>
        private bool IgnoreTextChanged = false;
        private TitledSpinner cmbSupportType;
        private NumericWithUnit numSimple;
        private NumericWithUnit numOneEnd;
        private NumericWithUnit numTwoEnds;
        private NumericWithUnit numCantilever;
        private NumericWithUnit numMinThickness;

        /// <summary>
        /// Holds only the four spans. The spinner and numMinThickness are outside it, so ClearData,
        /// ClearIfZero, ResetUnits and CheckMissingValues never touch them.
        /// </summary>
        private List<NumericWithUnit> AllInputControls;

        public EngDimensionsRibbedSlabFragment()
            : base(ToolsEnum.Eng_Dimensions_RibbedSlab)
        {
        }

        protected override string ConfigFileName
        {
            get
            {
                return "EngDimensionsRibbedSlab";
            }
        }

        protected override View CreateLayout(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.fragment_eng_dimensions_ribbedslab, container, false);

            cmbSupportType = view.FindViewById<TitledSpinner>(Resource.Id.cmbSupportType);
            numSimple = view.FindViewById<NumericWithUnit>(Resource.Id.numSimple);
            numOneEnd = view.FindViewById<NumericWithUnit>(Resource.Id.numOneEnd);
            numTwoEnds = view.FindViewById<NumericWithUnit>(Resource.Id.numTwoEnds);
            numCantilever = view.FindViewById<NumericWithUnit>(Resource.Id.numCantilever);
            numMinThickness = view.FindViewById<NumericWithUnit>(Resource.Id.numMinThickness);

            AllInputControls = new List<NumericWithUnit>() { numSimple, numOneEnd, numTwoEnds, numCantilever };

            // The spinner's entries come from this array, and their positions are read back as
            // RibbedSlab.SupportTypesEnum values.
            cmbSupportType.SetDataSource(Resource.Array.FloorSlab_SupportType);
            cmbSupportType.ItemSelected += (o, e) =>
            {
                DoCalculations();
            };

            AllInputControls.ForEach(item => item.TextChanged += (o, e) => DoCalculations());

            return view;
        }

        private RibbedSlab.SupportTypesEnum SupportType
        {
            get
            {
                // The position is cast straight to the enum, so the order of FloorSlab_SupportType
                // must match the enum's member order.
                return (RibbedSlab.SupportTypesEnum)cmbSupportType.SelectedPosition;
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
            numMinThickness.ClearValue();
        }

        /// <summary>
        /// Empties each span that holds 0 when its control does not allow zero. The closing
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
            // ClearData empties the spans and recalculates once. Only the four spans then get
            // defaults, and the support type keeps its current selection.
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

            // Defaults to Wall when nothing is saved. The int is used directly as a spinner
            // position, the reverse of the cast in SupportType.
            cmbSupportType.SelectedPosition = prefs.GetInt("SupportType", (int)RibbedSlab.SupportTypesEnum.Wall);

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
            // SupportType gives back the same int as cmbSupportType.SelectedPosition, so LoadData
            // can restore it straight as a position.
            editor.PutInt("SupportType", (int)this.SupportType);

            editor.PutFloat("SimplySupported", (float)numSimple.Value);
            editor.PutFloat("OneEndContinuous", (float)numOneEnd.Value);
            editor.PutFloat("TwoEndsContinuous", (float)numTwoEnds.Value);
            // Stored as float, the type GetFloat reads back in LoadData.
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

            var result = RibbedSlab.CalcMinimumThickness(SupportType, numSimple.Value, numOneEnd.Value, numTwoEnds.Value, numCantilever.Value);
            numMinThickness.Value = result;
        }

        private bool CheckMissingValues()
        {
            // The result is computed when at least one span is valid and cleared only when all
            // four are invalid. For example, with numCantilever empty and the other three valid,
            // this All returns false, so the calculation still runs with all four values and the
            // selected support type.
            if (AllInputControls.All(nc => !nc.IsValidValue))
            {
                return false;
            }

            return true;
        }
    }
}

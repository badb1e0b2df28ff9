/*
 * Designs a rectangular concrete column from its section size, cover, effective length, position,
 * story, axial load, a beta factor and concrete and steel strengths from a shared materials
 * control. Any change to an input, spinner or material runs DoCalculations. That method first
 * refreshes the Ke value, then checks for missing input, then calls DesignColumn. It shows a
 * status message and either fills the reinforcement and slenderness outputs or clears them. A
 * suppression flag lets clearing, default filling and loading set many controls while the
 * calculation runs only once afterwards. Spinner choices and numeric inputs persist in
 * preferences, and the materials control is loaded and saved through its own methods.
 */
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using EvleTix.Controls;
using static EvleTix.Library.Concrete.SyrianCode.ElementDesign.Column;
using SmartAssembly.Attributes;

namespace EvleTix.Tools
{
    [DoNotObfuscate]
    class EngElementDesignColumnFragment : _BaseToolFragment
    {
        #region Data
        /// <summary>
        /// While true, DoCalculations returns early. Bulk updates save the old value and restore
        /// it, so suppression can be nested.
        /// </summary>
        bool IgnoreTextChanged;

        FigureCardView imgFigure;
        NumericWithUnit numB;
        NumericWithUnit numH;
        NumericWithUnit numA;
        NumericWithUnit numL0;
        /// <summary>
        /// Ke is shown only as a derived value from the position and story spinners. It is in
        /// neither control list, so clearing, zero checks and unit resets do not touch it.
        /// </summary>
        NumericWithUnit numKe;
        TitledSpinner cmbPosition, cmbStory;
        ConcreteMaterials ctlMaterials;
        NumericWithUnit numN_in;
        NumericWithUnit numBeta;
        NumericWithUnit numAs_out;
        NumericWithUnit numAsRatio_out;
        NumericWithUnit numLamda;
        NumericWithUnit numEc;
        NumericWithUnit numPc;
        NumericWithUnit numM2;
        NumericWithUnit numDelta;
        NumericWithUnit numDeltaM2;
        ResultStatus ctlStatus;
        LinearLayout layoutSlenderResult;

        /// <summary>
        /// These inputs are fed into TextChanged, ClearIfZero and the missing-value check. The
        /// spinners and materials control are handled separately.
        /// </summary>
        List<NumericWithUnit> AllInputControls;
        List<NumericWithUnit> AllOutputControls;
        #endregion

        public EngElementDesignColumnFragment() : base(ToolsEnum.Eng_ElementDesign_Column) { }
        protected override string ConfigFileName => "EngElementDesignColumn";

        #region base overrides
        protected override View CreateLayout(LayoutInflater inflater, ViewGroup? container, Bundle? savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.tool_eng_element_design_column, container, false);

            imgFigure = view.FindViewById<FigureCardView>(Resource.Id.imgFigure);
            numB = view.FindViewById<NumericWithUnit>(Resource.Id.numB);
            numH = view.FindViewById<NumericWithUnit>(Resource.Id.numH);
            numA = view.FindViewById<NumericWithUnit>(Resource.Id.numA);
            numL0 = view.FindViewById<NumericWithUnit>(Resource.Id.numL0);
            cmbPosition = view.FindViewById<TitledSpinner>(Resource.Id.cmbPosition);
            cmbStory = view.FindViewById<TitledSpinner>(Resource.Id.cmbStory);
            numKe = view.FindViewById<NumericWithUnit>(Resource.Id.numKe);
            ctlMaterials = view.FindViewById<ConcreteMaterials>(Resource.Id.ctlMaterials);
            numN_in = view.FindViewById<NumericWithUnit>(Resource.Id.numN_in);
            numBeta = view.FindViewById<NumericWithUnit>(Resource.Id.numBeta);
            numAs_out = view.FindViewById<NumericWithUnit>(Resource.Id.numAs_out);
            numAsRatio_out = view.FindViewById<NumericWithUnit>(Resource.Id.numAsRatio_out);
            numLamda = view.FindViewById<NumericWithUnit>(Resource.Id.numLamda);
            numEc = view.FindViewById<NumericWithUnit>(Resource.Id.numEc);
            numPc = view.FindViewById<NumericWithUnit>(Resource.Id.numPc);
            numM2 = view.FindViewById<NumericWithUnit>(Resource.Id.numM2);
            numDelta = view.FindViewById<NumericWithUnit>(Resource.Id.numDelta);
            numDeltaM2 = view.FindViewById<NumericWithUnit>(Resource.Id.numDeltaM2);
            layoutSlenderResult = view.FindViewById<LinearLayout>(Resource.Id.layoutSlenderResult);
            ctlStatus = view.FindViewById<ResultStatus>(Resource.Id.ctlStatus);

            cmbPosition.SetDataSource(Resource.Array.ColumnPositionArray);
            cmbStory.SetDataSource(Resource.Array.StoryNumberArray);

            //Group
            AllInputControls = new List<NumericWithUnit> { numB, numH, numA, numL0, numN_in, numBeta };
            // Outputs are cleared as a group whenever inputs are missing or the design state is
            // not ResultOK, so no stale result is shown next to an error status.
            AllOutputControls = new List<NumericWithUnit> { numAs_out, numAsRatio_out, numLamda, numEc, numPc, numM2, numDelta, numDeltaM2 };

            //Events
            foreach (var item in AllInputControls)
                item.TextChanged += (o, e) => DoCalculations();

            cmbPosition.ItemSelected += (o, e) => DoCalculations();
            cmbStory.ItemSelected += (o, e) => DoCalculations();
            // A change in the materials control also triggers recalculation, since Fc and
            // FyReduced come from it.
            ctlMaterials.ValueChanged += (o, e) => DoCalculations();

            imgFigure.SetImageResource(Resource.Drawable.eng_column);

            return view;
        }

        StoryNumberEnum StoryNumber
        {
            get { return (StoryNumberEnum)cmbStory.SelectedPosition; }
            set { cmbStory.SelectedPosition = (int)value; }
        }

        ColumnPositionEnum Position
        {
            get { return (ColumnPositionEnum)cmbPosition.SelectedPosition; }
            set { cmbPosition.SelectedPosition = (int)value; }
        }


        protected override void ClearData()
        {
            //Remember old state and enter no-calcucate state
            var oldIgnore = IgnoreTextChanged;
            IgnoreTextChanged = true;

            //Clear All
            AllInputControls.ForEach(item => item.ClearValue());
            // Outputs are cleared here as well as inputs, because the DoCalculations call below
            // may stop at the missing-value check before reaching ClearResult through the design
            // path.
            AllOutputControls.ForEach(item => item.ClearValue());

            //Restore no-calcucate state
            IgnoreTextChanged = oldIgnore;

            DoCalculations();
        }

        void ClearResult()
        {
            AllOutputControls.ForEach(item => item.ClearValue());
        }

        void ClearIfZero()
        {
            //Remember old state and enter no-calcucate state
            var oldIgnore = IgnoreTextChanged;
            // Saves the outer flag so that calling this from LoadData, which has already
            // suppressed events, keeps suppression after the zero check.
            IgnoreTextChanged = true;

            // Inputs holding 0 that do not accept zero are emptied, so values loaded as 0 count as
            // missing rather than reaching DesignColumn.
            foreach (var nc in AllInputControls)
                if (nc.Value == 0 && !nc.AllowZero)
                    nc.ClearValue();

            //Restore no-calcucate state
            IgnoreTextChanged = oldIgnore;

            //Calculate
            DoCalculations();
        }

        protected override void FillDefaultData()
        {
            // Clears everything first. The default section is then set under suppression, so
            // setting each control triggers no partial calculation.
            ClearData();

            var oldIgnore = IgnoreTextChanged;
            IgnoreTextChanged = true;
            {
                numB.Value = 250;
                numH.Value = 400;
                numA.Value = 30;
                numL0.Value = 3000;
                Position = ColumnPositionEnum.Internal;
                StoryNumber = StoryNumberEnum.Other;
                numN_in.Value = 1000 * 1000; //1MN
                numBeta.Value = 0.8;
                // The materials control fills its own values here, while its ValueChanged calls
                // are held back by the same suppression flag.
                ctlMaterials.LoadValues();
            }
            IgnoreTextChanged = oldIgnore;

            DoCalculations();
        }

        internal override void ResetUnits()
        {
            AllInputControls.ForEach(item => item.ResetUnit());
            AllOutputControls.ForEach(item => item.ResetUnit());
            ctlMaterials.ResetUnits();
        }

        protected override void LoadData(ISharedPreferences prefs)
        {
            IgnoreTextChanged = true;
            {
                numB.Value = prefs.GetFloat("B", 0);
                numH.Value = prefs.GetFloat("H", 0);
                numA.Value = prefs.GetFloat("a", 0);
                numL0.Value = prefs.GetFloat("L0", 0);
                // The enum values are stored as integers. If a key is missing, the fallbacks are
                // Other and Internal, which match the defaults in FillDefaultData.
                StoryNumber = (StoryNumberEnum)prefs.GetInt("StoryNumber", ((int)StoryNumberEnum.Other));
                Position = (ColumnPositionEnum)prefs.GetInt("Position", ((int)ColumnPositionEnum.Internal));
                numN_in.Value = prefs.GetFloat("AxialForce", 0);
                // B, H, a, L0 and the axial force fall back to 0 and are emptied by ClearIfZero
                // below. Beta falls back to 0.8.
                numBeta.Value = prefs.GetFloat("Beta", 0.8f);
                ctlMaterials.LoadValues();

                ClearIfZero();
            }
            // The flag is forced back to false rather than restored, and one calculation runs with
            // the loaded values.
            IgnoreTextChanged = false;
            DoCalculations();

        }

        protected override void SaveData(ISharedPreferencesEditor editor)
        {
            editor.PutFloat("B", (float)numB.Value);
            editor.PutFloat("H", (float)numH.Value);
            editor.PutFloat("a", (float)numA.Value);
            editor.PutFloat("L0", (float)numL0.Value);
            editor.PutInt("StoryNumber", (int)StoryNumber);
            editor.PutInt("Position", ((int)Position));
            editor.PutFloat("AxialForce", (float)numN_in.Value);
            editor.PutFloat("Beta", (float)numBeta.Value);
            // Material values are persisted by the control itself rather than through this editor.
            ctlMaterials.SaveValues();

        }
        #endregion

        void CalcKe()
        {
            // Ke depends only on the two spinners, so it can be computed even when numeric inputs
            // are missing.
            numKe.Value = Library.Concrete.SyrianCode.ElementDesign.Column.CalcKe(Position, StoryNumber);
        }

        internal void DoCalculations()
        {
            if (IgnoreTextChanged) return;

            // Runs before the missing-value check, so Ke stays current even when the rest of the
            // result is cleared.
            CalcKe();

            if (!CheckMissingValues())
            {
                ClearResult();
                return;
            }

            // The materials control supplies Fc and the reduced Fy. Position and story are passed
            // as enums taken from the spinner positions.
            ColumnResult result = DesignColumn(numN_in.Value, numBeta.Value, numB.Value, numH.Value, numA.Value, numL0.Value, Position, StoryNumber, ctlMaterials.Fc, ctlMaterials.FyReduced);

            // The status is set from the design state before the outputs are filled, so an error
            // state shows its message while the outputs are cleared in the else branch.
            ShowInformation(result.State);

            if (result.State == ColumnResultStateEnum.ResultOK)
            {
                numAs_out.Value = result.As;
                numAsRatio_out.Value = result.AsRatio;
                numLamda.Value = result.Lamda;

                if (result.IsSlender)
                {
                    // The slender note is appended to the formatted text after the numeric value
                    // has been set. Setting Value again replaces the whole string.
                    numLamda.ValueString += $" ({Resources.GetString(Resource.String.msg_slender_column)})";

                    layoutSlenderResult.Visibility = ViewStates.Visible;
                    numEc.Value = result.SlenderParams.Ec;
                    numPc.Value = result.SlenderParams.Pc;
                    numM2.Value = result.SlenderParams.M2;
                    numDelta.Value = result.SlenderParams.Delta;
                    // The magnified moment is derived by multiplying Delta by M2, both taken from
                    // SlenderParams.
                    numDeltaM2.Value = result.SlenderParams.Delta * result.SlenderParams.M2;
                }
                else
                {
                    // When the column is not slender, the slender-parameter group is hidden. Its
                    // fields are not cleared on this path.
                    layoutSlenderResult.Visibility = ViewStates.Gone;
                }
            }
            else
            {
                ClearResult();
            }
        }

        bool CheckMissingValues()
        {
            //Geometric Section Values
            var inputs = AllInputControls.Where(nc => nc.Visibility == ViewStates.Visible);
            // Only visible inputs are checked, so a hidden input with no value does not block the
            // calculation.
            bool missing = !inputs.All(nc => nc.IsValidValue);
            // Material strengths are required too. A gap in either the section inputs or the
            // materials gives the same full-input error message.
            bool materialsMissing = !ctlMaterials.AllHasValidValues;
            if (missing || materialsMissing)
            {
                ctlStatus.SetTextAndStatus(Resource.String.msg_full_input, ResultStatus.StatusEnum.Error);
                return false;
            }

            return true;
        }

        void ShowInformation(ColumnResultStateEnum resultState)
        {
            // The status is OK only for ResultOK. Every other state, including ones the switch
            // does not list, is shown as an error.
            if (resultState == ColumnResultStateEnum.ResultOK)
                ctlStatus.Status = ResultStatus.StatusEnum.OK;
            else
                ctlStatus.Status = ResultStatus.StatusEnum.Error;

            switch (resultState)
            {
                case ColumnResultStateEnum.ResultOK:
                    ctlStatus.SetTextID(Resource.String.msg_adequate_result);
                    break;
                case ColumnResultStateEnum.SmallSection:
                    ctlStatus.SetTextID(Resource.String.msg_small_slenderness);
                    break;
                case ColumnResultStateEnum.NotValidDimensions:
                    ctlStatus.SetTextID(Resource.String.msg_not_valid_dimensions);
                    break;
                case ColumnResultStateEnum.NotValidBetaValue:
                    ctlStatus.SetTextID(Resource.String.msg_not_valid_beta);
                    break;
                case ColumnResultStateEnum.VeryTall:
                    ctlStatus.SetTextID(Resource.String.msg_very_tall_column);
                    break;
                case ColumnResultStateEnum.Buckled:
                    ctlStatus.SetTextID(Resource.String.msg_buckling_due);
                    break;
                case ColumnResultStateEnum.UnknownDesignCase:
                    ctlStatus.SetTextID(Resource.String.msg_unknown_design_case);
                    break;
                default:
                    // Any state without a specific message shows a dash instead of leaving the
                    // text from an earlier result.
                    ctlStatus.Text = "-";
                    break;
            }
        }
    }
}

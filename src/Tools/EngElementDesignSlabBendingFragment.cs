/*
 * Tool screen for slab bending design. It reads section dimensions B, H, a and d', a section type,
 * concrete materials, an applied moment and existing steel, and sends them to
 * SlabBending.CalculateSlab. It then shows the moment, compression steel, additional and total
 * tension steel, plus Asmin and Asmax. Changes to any numeric input, to the section-type spinner
 * or to the materials control all call DoCalculations, while IgnoreTextChanged lets bulk updates
 * set many values and calculate once. The section type is saved as an int, the numbers as floats,
 * and the materials through the materials control's own LoadValues/SaveValues.
 */
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.OS;
using Android.Views;
using EvleTix.Controls;
using EvleTix.Library.Concrete.SyrianCode.ElementDesign;

namespace EvleTix.Tools
{
    [SmartAssembly.Attributes.DoNotObfuscate]
    internal class EngElementDesignSlabBendingFragment : _BaseToolFragment
    {
        /// <summary>
        /// Backing field for SectionType; its setter also moves the spinner, so the field and the
        /// spinner stay in step.
        /// </summary>
        private SlabBending.SectionTypeEnum mSectionType;
        private FigureCardView imgFigure;
        private TitledSpinner cmbSectionType;
        private NumericWithUnit numB;
        private NumericWithUnit numH;
        private NumericWithUnit numA;
        private NumericWithUnit numD1;
        private ConcreteMaterials ctlMaterials;
        private NumericWithUnit numM_in;
        private NumericWithUnit numAsExist_in;
        private NumericWithUnit numM_out;
        private NumericWithUnit numAsAdditional_out;
        private NumericWithUnit numAs1_out;
        private NumericWithUnit numAsTotal_out;
        private NumericWithUnit numAsmin_out;
        private NumericWithUnit numAsmax_out;
        private ResultStatus ctlStatus;
        private List<NumericWithUnit> AllInputControls;
        private List<NumericWithUnit> AllOutputControls;
        private bool IgnoreTextChanged;

        public EngElementDesignSlabBendingFragment() : base(ToolsEnum.Eng_ElementDesign_SlabBending)
        {
        }

        protected override string ConfigFileName
        {
            get { return "EngElementDesignSlabBending"; }
        }

        protected override View CreateLayout(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.fragment_eng_element_design_slab_bending, container, false);
            imgFigure = view.FindViewById<FigureCardView>(Resource.Id.imgFigure);
            cmbSectionType = view.FindViewById<TitledSpinner>(Resource.Id.cmbSectionType);
            numB = view.FindViewById<NumericWithUnit>(Resource.Id.numB);
            numH = view.FindViewById<NumericWithUnit>(Resource.Id.numH);
            numA = view.FindViewById<NumericWithUnit>(Resource.Id.numA);
            numD1 = view.FindViewById<NumericWithUnit>(Resource.Id.numD1);
            ctlMaterials = view.FindViewById<ConcreteMaterials>(Resource.Id.ctlMaterials);
            numM_in = view.FindViewById<NumericWithUnit>(Resource.Id.numM_in);
            numAsExist_in = view.FindViewById<NumericWithUnit>(Resource.Id.numAsExist_in);
            numM_out = view.FindViewById<NumericWithUnit>(Resource.Id.numM_out);
            numAsAdditional_out = view.FindViewById<NumericWithUnit>(Resource.Id.numAsAdditional_out);
            numAs1_out = view.FindViewById<NumericWithUnit>(Resource.Id.numAs1_out);
            numAsTotal_out = view.FindViewById<NumericWithUnit>(Resource.Id.numAsTotal_out);
            numAsmin_out = view.FindViewById<NumericWithUnit>(Resource.Id.numAsmin_out);
            numAsmax_out = view.FindViewById<NumericWithUnit>(Resource.Id.numAsmax_out);
            ctlStatus = view.FindViewById<ResultStatus>(Resource.Id.ctlStatus);
            AllInputControls = new List<NumericWithUnit> { numB, numH, numA, numD1, numM_in, numAsExist_in };
            AllOutputControls = new List<NumericWithUnit> { numM_out, numAs1_out, numAsAdditional_out, numAsTotal_out, numAsmin_out, numAsmax_out };
            // The first entry of the string array is dropped, so spinner position 0 is the first
            // remaining entry. Because the position is cast directly to SectionTypeEnum, the
            // remaining list order has to follow the enum order.
            string[] sectionTypes = Resources.GetStringArray(Resource.Array.Tool_Eng_SectionDesign_Bending_Types).Skip(1).ToArray();
            cmbSectionType.SetDataSource(sectionTypes);
            cmbSectionType.ItemSelected += (o, e) =>
            {
                // Going through the property writes SelectedPosition back with the position the
                // spinner already shows.
                SectionType = (SlabBending.SectionTypeEnum)e.Position;
                DoCalculations();
            };
            foreach (NumericWithUnit control in AllInputControls)
            {
                control.TextChanged += (o, e) => DoCalculations();
            }
            ctlMaterials.ValueChanged += (o, e) => DoCalculations();
            imgFigure.SetImageResource(Resource.Drawable.Engineering_SlabBending_Figure);
            return view;
        }

        private SlabBending.SectionTypeEnum SectionType
        {
            get { return mSectionType; }
            set
            {
                mSectionType = value;
                cmbSectionType.SelectedPosition = (int)mSectionType;
            }
        }

        protected override void ClearData()
        {
            bool oldIgnore = IgnoreTextChanged;
            // Suppression keeps each ClearValue from starting its own calculation; the single
            // DoCalculations after restoring the flag then reports missing values.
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
                // A zero in a control that does not allow zero becomes empty, so it is reported as
                // missing rather than passed to CalculateSlab as 0.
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
            // ClearData resets the outputs first. Then the defaults (B 1000, H 500, a 50, d' 50,
            // moment 3e8, existing steel 0) are set and the materials are reloaded under
            // suppression, followed by one calculation.
            ClearData();
            bool oldIgnore = IgnoreTextChanged;
            IgnoreTextChanged = true;
            numB.Value = 1000d;
            numH.Value = 500d;
            numA.Value = 50d;
            numD1.Value = 50d;
            numM_in.Value = 3e+08;
            numAsExist_in.Value = 0d;
            ctlMaterials.LoadValues();
            IgnoreTextChanged = oldIgnore;
            DoCalculations();
        }

        internal override void ResetUnits()
        {
            AllInputControls.ForEach(item => item.ResetUnit());
            AllOutputControls.ForEach(item => item.ResetUnit());
            // The materials control keeps its own units, so it is reset separately from the two
            // numeric lists.
            ctlMaterials.ResetUnits();
        }

        protected override void LoadData(ISharedPreferences prefs)
        {
            // Suppression is turned on before SectionType is set, so any calculation the spinner
            // change triggers returns early.
            IgnoreTextChanged = true;
            SectionType = (SlabBending.SectionTypeEnum)prefs.GetInt("SectionType", 0);
            numB.Value = prefs.GetFloat("B", 0f);
            numH.Value = prefs.GetFloat("H", 0f);
            numA.Value = prefs.GetFloat("a", 0f);
            // These keys, including "a" and "d'", must match the ones written in SaveData exactly,
            // or the value reads back as the 0 default.
            numD1.Value = prefs.GetFloat("d'", 0f);
            numM_in.Value = prefs.GetFloat("Moment", 0f);
            numAsExist_in.Value = prefs.GetFloat("AsExist", 0f);
            ctlMaterials.LoadValues();
            // ClearIfZero's own calculation returns early because the flag is still true; the
            // single real calculation follows once the flag is set false.
            ClearIfZero();
            IgnoreTextChanged = false;
            DoCalculations();
        }

        protected override void SaveData(ISharedPreferencesEditor editor)
        {
            editor.PutInt("SectionType", (int)SectionType);
            editor.PutFloat("B", (float)numB.Value);
            editor.PutFloat("H", (float)numH.Value);
            editor.PutFloat("a", (float)numA.Value);
            editor.PutFloat("d'", (float)numD1.Value);
            editor.PutFloat("Moment", (float)numM_in.Value);
            editor.PutFloat("AsExist", (float)numAsExist_in.Value);
            // Materials are saved by the control itself, not through this editor.
            ctlMaterials.SaveValues();
        }

        internal void DoCalculations()
        {
            if (IgnoreTextChanged)
            {
                return;
            }
            if (!CheckMissingValues())
            {
                // Missing values clear all six outputs, including Asmin and Asmax.
                ClearResult();
                return;
            }
            SlabBending.SlabBendingResult result = SlabBending.CalculateSlab(numB.Value, numH.Value, numA.Value, numD1.Value, SectionType, ctlMaterials.Fc, ctlMaterials.FyReduced, numAsExist_in.Value, numM_in.Value);
            // The status text and level come from the result state before any output is written.
            ShowInformation(result.State);
            // Only ResultOK fills the four design outputs; any other state clears all six, and
            // Asmin and Asmax may then be refilled below.
            if (result.State == SlabBending.SlabBendingResultStates.ResultOK)
            {
                numM_out.Value = result.Moment;
                numAs1_out.Value = result.Compression;
                numAsAdditional_out.Value = result.TensionAdditional;
                numAsTotal_out.Value = result.TensionTotal;
            }
            else
            {
                ClearResult();
            }
            // Asmin and Asmax are shown for every state except NotValidDimensions. For example,
            // SmallSection clears the moment and steel results but still shows the minimum and
            // maximum steel.
            if (result.State != SlabBending.SlabBendingResultStates.NotValidDimensions)
            {
                numAsmin_out.Value = result.Asmin;
                numAsmax_out.Value = result.Asmax;
            }
        }

        private bool CheckMissingValues()
        {
            // Besides the six numeric inputs, the materials control must report valid values.
            if (!AllInputControls.All(nc => nc.IsValidValue) || !ctlMaterials.AllHasValidValues)
            {
                ctlStatus.SetTextAndStatus(Resource.String.Msg_MissingValues, ResultStatus.StatusEnum.Error);
                return false;
            }
            return true;
        }

        private void ShowInformation(SlabBending.SlabBendingResultStates resultState)
        {
            // Only ResultOK gives an OK status; every other state is an error, including one with
            // no message case below.
            if (resultState == SlabBending.SlabBendingResultStates.ResultOK)
            {
                ctlStatus.Status = ResultStatus.StatusEnum.OK;
            }
            else
            {
                ctlStatus.Status = ResultStatus.StatusEnum.Error;
            }
            switch (resultState)
            {
                case SlabBending.SlabBendingResultStates.ResultOK:
                    ctlStatus.SetTextID(Resource.String.Msg_ProblemSolved);
                    break;
                case SlabBending.SlabBendingResultStates.SmallSection:
                    ctlStatus.SetTextID(Resource.String.Msg_SmallSectionBending);
                    break;
                case SlabBending.SlabBendingResultStates.NotValidDimensions:
                    ctlStatus.SetTextID(Resource.String.Msg_NotValidDim);
                    break;
                case SlabBending.SlabBendingResultStates.SteelMoreThanMaximum:
                    ctlStatus.SetTextID(Resource.String.Msg_SteelMoreThanMaximum);
                    break;
                default:
                    // A state not listed in this switch shows just a dash.
                    ctlStatus.Text = "-";
                    break;
            }
        }
    }
}

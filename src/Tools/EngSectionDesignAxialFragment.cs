/*
 * Drives an Android screen that designs or checks an axially loaded concrete section, either
 * rectangular or circular, where a circular section has longitudinal bars or a spiral.
 * CreateLayout binds the views and wires every spinner, numeric input and the materials control to
 * DoCalculations, so any edit recomputes at once. The setters for shape, reinforcement type and
 * mode also move the spinners and show or hide inputs, and CheckMissingValues only requires the
 * inputs that are visible. The IgnoreTextChanged flag suppresses recalculation during bulk writes,
 * and SaveData and LoadData use the same keys.
 */
using Android.Content;
using Android.OS;
using Android.Text;
using Android.Views;
using EvleTix.Controls;
using static EvleTix.Library.Concrete.SyrianCode.SectionDesign.Axial;
using System;
using System.Collections.Generic;
using System.Linq;
using SmartAssembly.Attributes;

namespace EvleTix.Tools
{
    [DoNotObfuscate]
    internal class EngSectionDesignAxialFragment : _BaseToolFragment
    {
        /// <summary>
        /// The numeric values equal the row positions in the calculation-mode spinner's array,
        /// because the selection handler casts the spinner position straight to this enum.
        /// </summary>
        private enum CalculationModesEnum : int
        {
            CalcReinforcement = 0,
            CalcNormalForce = 1
        }

        /// <summary>
        /// The values match the rows of the circular reinforcement spinner's array, since its
        /// position is cast directly to this enum.
        /// </summary>
        private enum CircularReinforcementTypesEnum : int
        {
            Longitudinal = 0,
            Spiral = 1
        }

        /// <summary>
        /// The values match the rows of the shapes array; Rectangle is 0, which is also the shape
        /// LoadData falls back to when no saved value exists.
        /// </summary>
        private enum ShapesEnum : int
        {
            Rectangle = 0,
            Circle = 1
        }

        private ShapesEnum mCurrentShape;
        private CircularReinforcementTypesEnum mReinfType;
        private CalculationModesEnum mCalculationMode;

        private FigureCardView imgFigure;
        private TitledSpinner cmbShape;
        private TitledSpinner cmbReinfType;
        private TitledSpinner cmbCalculationMode;

        private NumericWithUnit numB;
        private NumericWithUnit numH;
        private NumericWithUnit numD;
        private NumericWithUnit numA;
        private NumericWithUnit numS;
        private ConcreteMaterials ctlMaterials;

        private NumericWithUnit numN_in;
        private NumericWithUnit numAs_in;

        private NumericWithUnit numN_out;
        private NumericWithUnit numAs_out;
        private NumericWithUnit numAsRatio_out;
        private NumericWithUnit numAsp_out;
        private NumericWithUnit numAspbar_out;

        private ResultStatus ctlStatus;

        /// <summary>
        /// These lists let clearing, unit resets, zero checks and validation run over all numeric
        /// inputs or all outputs together. CheckMissingValues uses the input list filtered to
        /// visible controls.
        /// </summary>
        private List<NumericWithUnit> AllInputControls;
        private List<NumericWithUnit> AllOutputControls;

        /// <summary>
        /// While true, DoCalculations returns at once. Bulk writers save the old value, set it, and
        /// then restore it, so nested callers such as FillDefaultData calling ClearData do not
        /// switch suppression off too early.
        /// </summary>
        private bool IgnoreTextChanged;

        public EngSectionDesignAxialFragment() : base(ToolsEnum.Eng_SectionDesign_Axial)
        {
        }

        protected override string ConfigFileName
        {
            get { return "EngSectionDesignAxial"; }
        }

        protected override View CreateLayout(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Each view is looked up before the lists and handlers below are built, so the
            // handlers can assume their fields are set.
            var Layout = inflater.Inflate(Resource.Layout.frag_tool_section_design_axial, container, false);

            imgFigure = Layout.FindViewById<FigureCardView>(Resource.Id.imgFigure);
            cmbShape = Layout.FindViewById<TitledSpinner>(Resource.Id.cmbShape);
            cmbReinfType = Layout.FindViewById<TitledSpinner>(Resource.Id.cmbReinfType);

            numB = Layout.FindViewById<NumericWithUnit>(Resource.Id.numB);
            numH = Layout.FindViewById<NumericWithUnit>(Resource.Id.numH);
            numD = Layout.FindViewById<NumericWithUnit>(Resource.Id.numD);
            numA = Layout.FindViewById<NumericWithUnit>(Resource.Id.numA);
            numS = Layout.FindViewById<NumericWithUnit>(Resource.Id.numS);
            ctlMaterials = Layout.FindViewById<ConcreteMaterials>(Resource.Id.ctlMaterials);

            cmbCalculationMode = Layout.FindViewById<TitledSpinner>(Resource.Id.cmbCalculationMode);
            numN_in = Layout.FindViewById<NumericWithUnit>(Resource.Id.numN_in);
            numAs_in = Layout.FindViewById<NumericWithUnit>(Resource.Id.numAs_in);

            numN_out = Layout.FindViewById<NumericWithUnit>(Resource.Id.numN_out);
            numAs_out = Layout.FindViewById<NumericWithUnit>(Resource.Id.numAs_out);
            numAsRatio_out = Layout.FindViewById<NumericWithUnit>(Resource.Id.numAsRatio_out);
            numAsp_out = Layout.FindViewById<NumericWithUnit>(Resource.Id.numAsp_out);
            numAspbar_out = Layout.FindViewById<NumericWithUnit>(Resource.Id.numAspbar_out);
            ctlStatus = Layout.FindViewById<ResultStatus>(Resource.Id.ctlStatus);

            AllInputControls = new List<NumericWithUnit>() { numB, numH, numD, numA, numS, numN_in, numAs_in };
            AllOutputControls = new List<NumericWithUnit>() { numN_out, numAs_out, numAsRatio_out, numAsp_out, numAspbar_out };

            cmbShape.SetDataSource(Resource.Array.shapes);
            // The shape handler stores the position through the CurrentShape setter, which updates
            // visibility before DoCalculations runs, so validation sees the right set of visible
            // inputs.
            cmbShape.ItemSelected += (o, e) =>
            {
                CurrentShape = (ShapesEnum)e.Position;

                DoCalculations();
            };

            cmbReinfType.SetDataSource(Resource.Array.circularReinfTypes);
            // A rectangle ignores the reinforcement type, so a change here only forces a
            // recalculation while a circle is selected.
            cmbReinfType.ItemSelected += (o, e) =>
            {
                CircularReinforcementType = (CircularReinforcementTypesEnum)e.Position;
                if (CurrentShape == ShapesEnum.Circle)
                    DoCalculations();
            };

            cmbCalculationMode.SetDataSource(Resource.Array.calculationModes);
            cmbCalculationMode.ItemSelected += (o, e) =>
            {
                CalculationMode = (CalculationModesEnum)e.Position;

                DoCalculations();
            };

            // Each input gets the same handler. DoCalculations performs the IgnoreTextChanged
            // check itself, so these handlers stay simple.
            foreach (var num in AllInputControls)
            {
                num.TextChanged += (o, e) =>
                {
                    DoCalculations();
                };
            }

            ctlMaterials.ValueChanged += (o, e) =>
            {
                DoCalculations();
            };

            return Layout;
        }

        private ShapesEnum CurrentShape
        {
            get { return mCurrentShape; }
            // Setting the field also moves the spinner and refreshes visibility, so code can
            // change the shape without touching the spinner directly. Any recalculation that
            // moving the spinner triggers while IgnoreTextChanged is set returns early.
            set
            {
                mCurrentShape = value;
                cmbShape.SelectedPosition = (int)mCurrentShape;

                SetInputControlsVisibility();
            }
        }

        private CircularReinforcementTypesEnum CircularReinforcementType
        {
            get { return mReinfType; }
            set
            {
                mReinfType = value;
                cmbReinfType.SelectedPosition = (int)mReinfType;

                SetInputControlsVisibility();
            }
        }

        /// <summary>
        /// True only for a circle with spiral reinforcement. In that case DoCalculations computes a
        /// core diameter and fills the spiral outputs.
        /// </summary>
        private bool SpiralDesign
        {
            get {
                return CurrentShape == ShapesEnum.Circle &&
                    CircularReinforcementType == CircularReinforcementTypesEnum.Spiral;
            }
        }

        /// <summary>
        /// Visibility here also decides validation, because CheckMissingValues only checks visible
        /// inputs. For a rectangle, B and H are required and D, a and s are not. For a circle, D is
        /// required, and a and s are required only for a spiral.
        /// </summary>
        private void SetInputControlsVisibility()
        {
            switch (mCurrentShape)
            {
                case ShapesEnum.Rectangle:
                    imgFigure.SetImageResource(Resource.Drawable.tool_sectiondesign_axial_rect);
                    cmbReinfType.Visibility = ViewStates.Gone;
                    numB.Visibility = ViewStates.Visible;
                    numH.Visibility = ViewStates.Visible;
                    numD.Visibility = ViewStates.Gone;
                    numA.Visibility = ViewStates.Gone;
                    numS.Visibility = ViewStates.Gone;

                    ctlMaterials.FypHidden = true;
                    numAsp_out.Visibility = ViewStates.Gone;
                    // The second spiral output always mirrors the first one's visibility.
                    numAspbar_out.Visibility = numAsp_out.Visibility;
                    break;
                case ShapesEnum.Circle:
                    cmbReinfType.Visibility = ViewStates.Visible;
                    numB.Visibility = ViewStates.Gone;
                    numH.Visibility = ViewStates.Gone;
                    numD.Visibility = ViewStates.Visible;

                    if (CircularReinforcementType == CircularReinforcementTypesEnum.Longitudinal)
                    {
                        imgFigure.SetImageResource(Resource.Drawable.tool_sectiondesign_axial_circ_longit);
                        numA.Visibility = ViewStates.Gone;
                        numS.Visibility = ViewStates.Gone;

                        ctlMaterials.FypHidden = true;
                        numAsp_out.Visibility = ViewStates.Gone;
                    }
                    else
                    {
                        imgFigure.SetImageResource(Resource.Drawable.tool_sectiondesign_axial_circ_spiral);
                        numA.Visibility = ViewStates.Visible;
                        numS.Visibility = ViewStates.Visible;

                        // The materials control shows its spiral steel strength only for spiral
                        // design, because only that path passes Fyp to the calculation.
                        ctlMaterials.FypHidden = false;
                        numAsp_out.Visibility = ViewStates.Visible;
                    }

                    numAspbar_out.Visibility = numAsp_out.Visibility;
                    break;
                default:
                    break;
            }
        }

        private CalculationModesEnum CalculationMode
        {
            get { return mCalculationMode; }
            // Switching modes swaps which of axial force and steel area is an input and which is
            // an output, so the value the user enters is never also shown as a result.
            set
            {
                mCalculationMode = value;
                cmbCalculationMode.SelectedPosition = (int)mCalculationMode;

                switch (mCalculationMode)
                {
                    case CalculationModesEnum.CalcReinforcement:
                        numN_in.Visibility = ViewStates.Visible;
                        numAs_in.Visibility = ViewStates.Gone;
                        numN_out.Visibility = ViewStates.Gone;
                        numAs_out.Visibility = ViewStates.Visible;
                        break;
                    case CalculationModesEnum.CalcNormalForce:
                        numN_in.Visibility = ViewStates.Gone;
                        numAs_in.Visibility = ViewStates.Visible;
                        numN_out.Visibility = ViewStates.Visible;
                        numAs_out.Visibility = ViewStates.Gone;
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Both inputs and outputs are emptied with recalculation suppressed, and the previous flag
        /// is restored before the closing DoCalculations. With empty inputs that call shows the
        /// enter-data message and clears the results.
        /// </summary>
        protected override void ClearData()
        {
            var BackupIgnoreTextChanged = IgnoreTextChanged;
            IgnoreTextChanged = true;

            AllInputControls.ForEach(item => item.ClearValue());
            AllOutputControls.ForEach(item => item.ClearValue());

            IgnoreTextChanged = BackupIgnoreTextChanged;

            DoCalculations();
        }

        private void ClearResult()
        {
            AllOutputControls.ForEach(item => item.ClearValue());
        }

        /// <summary>
        /// Saved preferences read as 0 when a key is absent, so zeros are blanked unless the
        /// control allows zero. A field that was never set then shows as empty rather than as 0.
        /// </summary>
        private void ClearIfZero()
        {
            var BackupIgnoreTextChanged = IgnoreTextChanged;
            IgnoreTextChanged = true;

            foreach (var item in AllInputControls)
            {
                if (item.Value == 0 && !item.AllowZero)
                    item.ClearValue();
            }

            IgnoreTextChanged = BackupIgnoreTextChanged;

            DoCalculations();
        }

        /// <summary>
        /// Every geometry field is filled whatever the current shape, so switching shape later
        /// already finds defaults. For example, B=250 and H=400 give a rectangular area of 100000,
        /// and D=300 with a=30 gives a spiral core diameter of 240. Only the input for the current
        /// mode is filled.
        /// </summary>
        protected override void FillDefaultData()
        {
            ClearData();

            var BackupIgnoreTextChanged = IgnoreTextChanged;
            IgnoreTextChanged = true;

            numB.Value = 250;
            numH.Value = 400;

            numD.Value = 300;

            numA.Value = 30;
            numS.Value = 50;

            if (CalculationMode == CalculationModesEnum.CalcReinforcement)
                numN_in.Value = 800000;
            else
                numAs_in.Value = 1000;
            ctlMaterials.LoadValues();

            IgnoreTextChanged = BackupIgnoreTextChanged;

            DoCalculations();
        }

        internal override void ResetUnits()
        {
            AllInputControls.ForEach(item => item.ResetUnit());
            AllOutputControls.ForEach(item => item.ResetUnit());
            ctlMaterials.ResetUnits();
        }

        /// <summary>
        /// The flag is set to true outright for the whole load. ClearIfZero restores that value, so
        /// its own DoCalculations call returns early, and only the final call after the flag is
        /// cleared computes results.
        /// </summary>
        protected override void LoadData(ISharedPreferences prefs)
        {
            IgnoreTextChanged = true;

            // The enum setters run before the numeric values are loaded, so visibility is correct
            // by the time validation runs.
            CurrentShape = (ShapesEnum)prefs.GetInt("Shape", 0);
            CircularReinforcementType = (CircularReinforcementTypesEnum)prefs.GetInt(nameof(CircularReinforcementType), 0);
            CalculationMode = (CalculationModesEnum)prefs.GetInt(nameof(CalculationMode), 0);

            numB.Value = prefs.GetFloat("B", 0);
            numH.Value = prefs.GetFloat("H", 0);

            numD.Value = prefs.GetFloat("D", 0);

            numA.Value = prefs.GetFloat("a", 0);
            numS.Value = prefs.GetFloat("s", 0);

            numN_in.Value = prefs.GetFloat("AxialForce", 0);
            numAs_in.Value = prefs.GetFloat("As", 0);
            ctlMaterials.LoadValues();

            ClearIfZero();

            IgnoreTextChanged = false;

            DoCalculations();
        }

        /// <summary>
        /// The keys and types must match LoadData exactly. Enums are stored as ints, and values are
        /// cast to float, so they are kept at single precision.
        /// </summary>
        protected override void SaveData(ISharedPreferencesEditor editor)
        {
            editor.PutInt("Shape", (int)CurrentShape);
            editor.PutInt(nameof(CircularReinforcementType), (int)CircularReinforcementType);
            editor.PutInt(nameof(CalculationMode), (int)CalculationMode);

            editor.PutFloat("B", (float)numB.Value);
            editor.PutFloat("H", (float)numH.Value);

            editor.PutFloat("D", (float)numD.Value);

            editor.PutFloat("a", (float)numA.Value);
            editor.PutFloat("s", (float)numS.Value);

            editor.PutFloat("AxialForce", (float)numN_in.Value);
            editor.PutFloat("As", (float)numAs_in.Value);
            ctlMaterials.SaveValues();
        }

        /// <summary>
        /// Validation runs first, and on failure the outputs are cleared so that stale results
        /// never sit beside a message. Area comes from B×H for a rectangle, or from πD²/4 for a
        /// circle; D=300 gives about 70685.8.
        /// </summary>
        internal void DoCalculations()
        {
            if (IgnoreTextChanged)
                return;

            if (!CheckMissingValues())
            {
                ClearResult();
                return;
            }

            AxialResult Result = new AxialResult();
            double A = 0;
            double D = 0;
            if (CurrentShape == ShapesEnum.Rectangle)
            {
                A = numB.Value * numH.Value;
            }
            else if (CurrentShape == ShapesEnum.Circle)
            {
                A = Math.PI * Math.Pow(numD.Value, 2) / 4;
                // The core diameter D − 2a is computed only for spiral design and stays 0
                // otherwise. CheckMissingValues has already ensured that 2a < D, so the core
                // diameter is positive.
                if (SpiralDesign)
                    D = numD.Value - 2 * numA.Value;
            }

            if (CalculationMode == CalculationModesEnum.CalcReinforcement)
            {
                Result = CalcReinforcement(numN_in.Value, A, D, ctlMaterials.Fc, ctlMaterials.FyReduced, ctlMaterials.Fyp);
            }
            else if (CalculationMode == CalculationModesEnum.CalcNormalForce)
            {
                // Capacity mode takes no core diameter or spiral strength.
                Result = CalcAxialStrength(numAs_in.Value, A, ctlMaterials.Fc, ctlMaterials.FyReduced);
            }

            ShowInformation(Result.State);

            // The two steel-limit states still produce numbers, which are shown together with an
            // error status. Any other non-OK state leaves the outputs empty.
            var ResultValid = Result.State == AxialResultStateEnum.ResultOK ||
                Result.State == AxialResultStateEnum.SteelLessThanMinimum ||
                Result.State == AxialResultStateEnum.SteelMoreThanMaximum;

            if (ResultValid)
            {
                if (CalculationMode == CalculationModesEnum.CalcReinforcement)
                    numAs_out.Value = Result.As;
                else if (CalculationMode == CalculationModesEnum.CalcNormalForce)
                {
                    numN_out.Value = Result.NormalForce;
                }

                numAsRatio_out.Value = Result.AsRatio;

                // The spiral outputs are written only for spiral design. Outside it they are
                // hidden, and the last value they held is not overwritten.
                if (SpiralDesign)
                {
                    numAsp_out.Value = Result.Asp;
                    numAspbar_out.Value = Result.Calc_as(numS.Value);
                }
            }
            else
                ClearResult();
        }

        private bool CheckMissingValues()
        {
            // Only visible inputs count, so a hidden input that is blank or invalid never blocks
            // the calculation. The materials control has to report that all of its values are
            // valid as well.
            if (AllInputControls
                .Where(nc => nc.Visibility == ViewStates.Visible)
                .All(nc => nc.IsValidValue) == false ||
                ctlMaterials.AllHasValidValues == false)
            {
                ctlStatus.SetTextAndStatus(Resource.String.messageEnterData, ResultStatus.StatusEnum.Error);
                return false;
            }

            // A spiral needs a positive core. For example, D=300 and a=150 give 2a=300, which is
            // not less than D, so the dimensions are rejected before any area is computed.
            if (CurrentShape == ShapesEnum.Circle &&
                CircularReinforcementType == CircularReinforcementTypesEnum.Spiral && 2 * numA.Value >= numD.Value)
            {
                ShowInformation(AxialResultStateEnum.NotValidDimensions);
                return false;
            }

            return true;
        }

        private void ShowInformation(AxialResultStateEnum resultState)
        {
            // The status is OK only for ResultOK. The steel-limit states show an error status even
            // though DoCalculations still displays their values.
            if (resultState == AxialResultStateEnum.ResultOK)
                ctlStatus.Status = ResultStatus.StatusEnum.OK;
            else
                ctlStatus.Status = ResultStatus.StatusEnum.Error;

            switch (resultState)
            {
                case AxialResultStateEnum.ResultOK:
                    ctlStatus.SetTextID(Resource.String.message_ResultOK);
                    break;
                case AxialResultStateEnum.SmallSection:
                    ctlStatus.SetTextID(Resource.String.message_Specification_SI_7d_2d_1_3);
                    break;
                case AxialResultStateEnum.NotValidDimensions:
                    ctlStatus.SetTextID(Resource.String.message_CheckDimensions);
                    break;
                case AxialResultStateEnum.SteelMoreThanMaximum:
                    ctlStatus.SetTextID(Resource.String.message_Specification_SI_7d_4_3);
                    break;
                case AxialResultStateEnum.SteelLessThanMinimum:
                    ctlStatus.SetTextID(Resource.String.message_Specification_SI_7d_4_2_a);
                    break;
                default:
                    // A state with no message of its own falls back to a dash, so the status text
                    // never keeps an older message.
                    ctlStatus.Text = "-";
                    break;
            }
        }
    }
}

/*
 * Bending design tool for a reinforced-concrete section, rectangular or tee, that works in one of
 * two modes: given a moment it finds tension and compression steel, and given steel areas it finds
 * the moment. Spinners for shape, section type and mode feed property setters that keep each
 * spinner's selection and the visible controls in step. Every input edit, material change and
 * spinner pick calls DoCalculations. It checks that each visible input is valid, dispatches to the
 * matching SD routine, and writes the results and the minimum and maximum steel into the output
 * controls. IgnoreTextChanged holds off that recalculation while ClearData, FillDefaultData and
 * LoadData fill fields in bulk.
 */
using Android.Content;
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Widget;
using static EvleTix.Library.Concrete.SyrianCode.SectionDesign.Bending;
using System;
using System.Collections.Generic;
using System.Linq;
using Activity = Android.App.Activity;

using SD = EvleTix.Library.Concrete.SyrianCode.SectionDesign.Bending;


namespace EvleTix.Tools
{
    [SmartAssembly.Attributes.DoNotObfuscate]
    class EngSectionDesignBendingFragment : _BaseToolFragment
    {

        /// <summary>
        /// Values are cast straight from spinner positions, so their order must match the entries
        /// of the calculation-mode string array.
        /// </summary>
        private enum CalculationModesEnum { CalcReinforcement, CalcMoment };
        /// <summary>
        /// Cast from the shape spinner position, so the order must match the shapes string array.
        /// </summary>
        private enum ShapesEnum { Rectangle, Tee };



        private ShapesEnum mCurrentShape;
        /// <summary>
        /// Only the rectangular calculations use this; the tee routines take no section type.
        /// </summary>
        private SD.SectionTypeEnum mSectionType;
        private CalculationModesEnum mCalculationMode;

        EvleTix.Controls.FigureCardView imgFigure;
        Spinner cmbShape;
        Spinner cmbSectionType;
        Spinner cmbCalculationMode;
        TextView lblSectionTypeInfo;
        ViewGroup vgSectionType;

        /// <summary>
        /// Geometry inputs; numBf and numTf are shown, and therefore required, only for the tee
        /// shape.
        /// </summary>
        EvleTix.Controls.NumericWithUnit numB;
        EvleTix.Controls.NumericWithUnit numH;
        EvleTix.Controls.NumericWithUnit numA;
        EvleTix.Controls.NumericWithUnit numD1;
        EvleTix.Controls.NumericWithUnit numBf;
        EvleTix.Controls.NumericWithUnit numTf;

        EvleTix.Controls.ConcreteMaterials ctlMaterials;
        /// <summary>
        /// Inputs that depend on the mode: numM_in is shown when calculating reinforcement, and
        /// numAs_in and numAs1_in when calculating the moment.
        /// </summary>
        EvleTix.Controls.NumericWithUnit numM_in;
        EvleTix.Controls.NumericWithUnit numAs_in;
        EvleTix.Controls.NumericWithUnit numAs1_in;

        /// <summary>
        /// Outputs; the CalculationMode setter does not touch numAsmin_out or numAsmax_out, so
        /// their visibility stays the same in both modes.
        /// </summary>
        EvleTix.Controls.NumericWithUnit numM_out;
        EvleTix.Controls.NumericWithUnit numAs_out;
        EvleTix.Controls.NumericWithUnit numAs1_out;
        EvleTix.Controls.NumericWithUnit numAsmin_out;
        EvleTix.Controls.NumericWithUnit numAsmax_out;

        EvleTix.Controls.ResultStatus ctlStatus;

        /// <summary>
        /// Holds every input whether hidden or not; CheckMissingValues filters it by visibility,
        /// while ClearData, ClearIfZero and ResetUnits go through all of it.
        /// </summary>
        private List<EvleTix.Controls.NumericWithUnit> AllInputControls;
        private List<EvleTix.Controls.NumericWithUnit> AllOutputControls;

        /// <summary>
        /// While true, DoCalculations returns without touching any output or status.
        /// </summary>
        private bool IgnoreTextChanged;



        public EngSectionDesignBendingFragment()
               : base(ToolsEnum.Eng_SectionDesign_Bending)
        {

        }
        protected override string ConfigFileName => "EngSectionDesignBending";

        protected override View CreateLayout(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.Tool_EngSectionDesignBending, container, false);

            imgFigure = view.FindViewById<EvleTix.Controls.FigureCardView>(Resource.Id.imgFigure);
            cmbShape = view.FindViewById<Spinner>(Resource.Id.cmbShape);

            vgSectionType = view.FindViewById<ViewGroup>(Resource.Id.vgSectionType);
            cmbSectionType = view.FindViewById<Spinner>(Resource.Id.cmbSectionType);
            lblSectionTypeInfo = view.FindViewById<TextView>(Resource.Id.lblSectionTypeInfo);

            numB = view.FindViewById<EvleTix.Controls.NumericWithUnit>(Resource.Id.numB);
            numH = view.FindViewById<EvleTix.Controls.NumericWithUnit>(Resource.Id.numH);
            numA = view.FindViewById<EvleTix.Controls.NumericWithUnit>(Resource.Id.numA);
            numD1 = view.FindViewById<EvleTix.Controls.NumericWithUnit>(Resource.Id.numD1);
            numBf = view.FindViewById<EvleTix.Controls.NumericWithUnit>(Resource.Id.numBf);
            numTf = view.FindViewById<EvleTix.Controls.NumericWithUnit>(Resource.Id.numTf);

            cmbCalculationMode = view.FindViewById<Spinner>(Resource.Id.cmbCalculationMode);
            ctlMaterials = view.FindViewById<EvleTix.Controls.ConcreteMaterials>(Resource.Id.ctlMaterials);

            numM_in = view.FindViewById<EvleTix.Controls.NumericWithUnit>(Resource.Id.numM_in);
            numAs_in = view.FindViewById<EvleTix.Controls.NumericWithUnit>(Resource.Id.numAs_in);
            numAs1_in = view.FindViewById<EvleTix.Controls.NumericWithUnit>(Resource.Id.numAs1_in);

            numM_out = view.FindViewById<EvleTix.Controls.NumericWithUnit>(Resource.Id.numM_out);
            numAs_out = view.FindViewById<EvleTix.Controls.NumericWithUnit>(Resource.Id.numAs_out);
            numAs1_out = view.FindViewById<EvleTix.Controls.NumericWithUnit>(Resource.Id.numAs1_out);
            numAsmin_out = view.FindViewById<EvleTix.Controls.NumericWithUnit>(Resource.Id.numAsmin_out);
            numAsmax_out = view.FindViewById<EvleTix.Controls.NumericWithUnit>(Resource.Id.numAsmax_out);

            ctlStatus = view.FindViewById<EvleTix.Controls.ResultStatus>(Resource.Id.ctlStatus);

            // Built after every lookup so the lists hold the found controls; the bulk clearing,
            // unit resetting and event wiring below all rely on them.
            AllInputControls = new List<EvleTix.Controls.NumericWithUnit> { numB, numH, numA, numD1, numBf, numTf, numM_in, numAs_in, numAs1_in };
            AllOutputControls = new List<EvleTix.Controls.NumericWithUnit> { numM_out, numAs1_out, numAs_out, numAsmin_out, numAsmax_out };

            {
                //Shape Spinner
                cmbShape.Adapter = new ArrayAdapter(this.Context, Android.Resource.Layout.SimpleSpinnerDropDownItem, Resources.GetStringArray(Resource.Array.Tool_Eng_SectionDesign_Bending_Shapes));
                // The cast depends on the order of the shapes array; the setter changes visibility
                // before the recalculation, so the missing-value check sees the new set of
                // required fields.
                cmbShape.ItemSelected += delegate (object o, AdapterView.ItemSelectedEventArgs e)
                {
                    this.CurrentShape = (ShapesEnum)e.Position;

                    this.DoCalculations();
                };
            }

            {
                //Section Type Spinner
                cmbSectionType.Adapter = new ArrayAdapter(this.Context, Android.Resource.Layout.SimpleSpinnerDropDownItem, Resources.GetStringArray(Resource.Array.Tool_Eng_SectionDesign_Bending_Types));
                cmbSectionType.ItemSelected += delegate (object o, AdapterView.ItemSelectedEventArgs e)
                {
                    this.SectionType = (SD.SectionTypeEnum)e.Position;

                    // A tee is not recalculated because its routines ignore the section type, so
                    // its result cannot change.
                    if (this.CurrentShape == ShapesEnum.Rectangle)
                        this.DoCalculations();
                };
            }

            {                
                //Calculation Mode
                cmbCalculationMode.Adapter = new ArrayAdapter(this.Context, Android.Resource.Layout.SimpleSpinnerDropDownItem, Resources.GetStringArray(Resource.Array.Tool_Eng_SectionDesign_Bending_CalculationModes));
                cmbCalculationMode.ItemSelected += delegate (object o, AdapterView.ItemSelectedEventArgs e)
                {
                    // The setter swaps which inputs and outputs are visible before DoCalculations
                    // runs, so the check uses the new mode's fields.
                    this.CalculationMode = (CalculationModesEnum)e.Position;

                    this.DoCalculations();
                };
            }


            // Every input change recalculates; the guard sits inside DoCalculations, so these
            // handlers need no check of their own.
            foreach (var item in this.AllInputControls)
            {
                item.TextChanged += delegate (object o, TextChangedEventArgs e)
                {
                    DoCalculations();
                };
            }
            //add Material
            ctlMaterials.ValueChanged += delegate (object o, EventArgs e)
            {
                DoCalculations();
            };

            return view;
        }

        /// <summary>
        /// The setter stores the value, syncs the spinner and swaps the visible controls: a
        /// rectangle shows the section type group and hides the flange inputs, a tee does the
        /// reverse, and the figure changes to match.
        /// </summary>
        private ShapesEnum CurrentShape
        {
            get => this.mCurrentShape;
            set
            {
                this.mCurrentShape = value;

                this.cmbShape.SetSelection((int)this.mCurrentShape);

                switch (this.mCurrentShape)
                {
                    case ShapesEnum.Rectangle:
                        this.vgSectionType.Visibility = ViewStates.Visible;
                        this.lblSectionTypeInfo.Visibility = ViewStates.Visible;
                        this.numBf.Visibility = ViewStates.Gone;
                        this.numTf.Visibility = ViewStates.Gone;
                        this.imgFigure.SetImageResource(Resource.Drawable.BendingRect);
                        break;
                    case ShapesEnum.Tee:
                        this.vgSectionType.Visibility = ViewStates.Gone;
                        this.lblSectionTypeInfo.Visibility = ViewStates.Gone;
                        this.numBf.Visibility = ViewStates.Visible;
                        this.numTf.Visibility = ViewStates.Visible;
                        this.imgFigure.SetImageResource(Resource.Drawable.BendingTee);
                        break;
                }
            }
        }
        /// <summary>
        /// The setter only stores the value and syncs the spinner; it changes no visibility.
        /// </summary>
        private SD.SectionTypeEnum SectionType
        {
            get => this.mSectionType;
            set
            {
                this.mSectionType = value;
                this.cmbSectionType.SetSelection((int)this.mSectionType);
            }
        }
        /// <summary>
        /// The setter syncs the spinner and swaps what is shown: reinforcement mode takes a moment
        /// and shows As and As', and moment mode takes As and As' and shows the moment.
        /// </summary>
        private CalculationModesEnum CalculationMode
        {
            get => this.mCalculationMode;
            set
            {
                this.mCalculationMode = value;
                this.cmbCalculationMode.SetSelection((int)this.mCalculationMode);

                switch (this.mCalculationMode)
                {
                    case CalculationModesEnum.CalcReinforcement:

                        this.numM_in.Visibility = ViewStates.Visible;
                        this.numAs1_in.Visibility = ViewStates.Gone;
                        this.numAs_in.Visibility = ViewStates.Gone;

                        this.numM_out.Visibility = ViewStates.Gone;
                        this.numAs1_out.Visibility = ViewStates.Visible;
                        this.numAs_out.Visibility = ViewStates.Visible;

                        break;
                    case CalculationModesEnum.CalcMoment:

                        this.numM_in.Visibility = ViewStates.Gone;
                        this.numAs1_in.Visibility = ViewStates.Visible;
                        this.numAs_in.Visibility = ViewStates.Visible;

                        this.numM_out.Visibility = ViewStates.Visible;
                        this.numAs1_out.Visibility = ViewStates.Gone;
                        this.numAs_out.Visibility = ViewStates.Gone;

                        break;
                }
            }
        }

        /// <summary>
        /// All inputs and outputs are emptied with the guard set; then the guard is restored and
        /// one recalculation updates the status for the emptied fields.
        /// </summary>
        protected override void ClearData()
        {
            bool ignore = this.IgnoreTextChanged;
            this.IgnoreTextChanged = true;

            this.AllInputControls.ForEach(item => item.ClearValue());
            this.AllOutputControls.ForEach(item => item.ClearValue());

            this.IgnoreTextChanged = ignore;
            this.DoCalculations();
        }
        /// <summary>
        /// Empties every output, including the minimum and maximum steel, and leaves the inputs and
        /// the status alone.
        /// </summary>
        private void ClearResult()
        {
            this.AllOutputControls.ForEach(item => item.ClearValue());
        }
        /// <summary>
        /// Blanks any input that reads zero where its control does not allow zero, so a value
        /// stored as 0 (LoadData's fallback for a missing key) shows as empty rather than 0. When
        /// LoadData calls this the guard is still set, so the DoCalculations at the end does
        /// nothing there.
        /// </summary>
        private void ClearIfZero()
        {
            bool ignore = this.IgnoreTextChanged;
            this.IgnoreTextChanged = true;

            foreach (var item in this.AllInputControls)
            {
                if (item.Value == 0d && item.AllowZero == false)
                {
                    item.ClearValue();
                }
            }

            this.IgnoreTextChanged = ignore;
            this.DoCalculations();
        }
        protected override void FillDefaultData()
        {
            // ClearData runs first so any field not set below starts empty, such as the inputs of
            // the other mode; it also runs its own recalculation.
            this.ClearData();

            bool ignore = this.IgnoreTextChanged;
            this.IgnoreTextChanged = true;

            // Both flange values are set even for a rectangle, so switching to a tee already has
            // data.
            this.numB.Value = 400;
            this.numH.Value = 600;
            this.numA.Value = 30;
            this.numD1.Value = 30;
            this.numBf.Value = 600;
            this.numTf.Value = 100;

            // Only the current mode's inputs get a value; the other mode's inputs stay cleared
            // from ClearData.
            if (this.CalculationMode == CalculationModesEnum.CalcReinforcement)
            {
                this.numM_in.Value = 300000000d;
            }
            else
            {
                this.numAs_in.Value = 1000;
                this.numAs1_in.Value = 0;
            }

            // Material values come from ctlMaterials.LoadValues, not from the values set in this
            // method.
            this.ctlMaterials.LoadValues();

            this.IgnoreTextChanged = ignore;
            this.DoCalculations();
        }

        internal override void ResetUnits()
        {
            this.AllInputControls.ForEach(item => item.ResetUnit());
            this.AllOutputControls.ForEach(item => item.ResetUnit());
            this.ctlMaterials.ResetUnits();
        }


        /// <summary>
        /// The guard is set to true outright and later to false, not saved and restored. Shape,
        /// section type and mode are applied first because their setters decide which inputs are
        /// visible and so required. A missing key reads as 0, which ClearIfZero then turns into an
        /// empty field where zero is not allowed.
        /// </summary>
        protected override void LoadData(ISharedPreferences prefs)
        {
            IgnoreTextChanged = true;

            this.CurrentShape = (ShapesEnum)prefs.GetInt("Shape", 0);
            this.SectionType = (Library.Concrete.SyrianCode.SectionDesign.Bending.SectionTypeEnum)prefs.GetInt("SectionType", 0);
            this.CalculationMode = (CalculationModesEnum)prefs.GetInt("CalculationMode", 0);

            numB.Value = prefs.GetFloat("B", 0f);
            numH.Value = prefs.GetFloat("H", 0f);
            numA.Value = prefs.GetFloat("a", 0f);
            // Keys must match those written in SaveData exactly, including the apostrophes in "d'"
            // and "As'".
            numD1.Value = prefs.GetFloat("d'", 0f);
            numBf.Value = prefs.GetFloat("Bf", 0f);
            numTf.Value = prefs.GetFloat("Tf", 0f);

            numM_in.Value = prefs.GetFloat("Moment", 0f);

            numAs_in.Value = prefs.GetFloat("As", 0f);
            numAs1_in.Value = prefs.GetFloat("As'", 0f);

            ctlMaterials.LoadValues();

            ClearIfZero();

            IgnoreTextChanged = false;
            this.DoCalculations();
        }

        /// <summary>
        /// Enums are stored as ints and cast back in LoadData. Doubles are narrowed to float, so
        /// any digits beyond float precision are lost on the next load. Materials are saved through
        /// ctlMaterials.SaveValues, not through this editor.
        /// </summary>
        protected override void SaveData(ISharedPreferencesEditor editor)
        {
            editor.PutInt("Shape", (int)this.CurrentShape);
            editor.PutInt("SectionType", (int)this.SectionType);
            editor.PutInt("CalculationMode", (int)this.CalculationMode);

            editor.PutFloat("B", (float)this.numB.Value);
            editor.PutFloat("H", (float)this.numH.Value);
            editor.PutFloat("a", (float)this.numA.Value);
            editor.PutFloat("d'", (float)this.numD1.Value);
            editor.PutFloat("Bf", (float)this.numBf.Value);
            editor.PutFloat("Tf", (float)this.numTf.Value);

            editor.PutFloat("Moment", (float)this.numM_in.Value);
            editor.PutFloat("As", (float)this.numAs_in.Value);
            editor.PutFloat("As'", (float)this.numAs1_in.Value);
            ctlMaterials.SaveValues();
        }


        /// <summary>
        /// Order: the guard, then the missing-value check (which sets the error status and clears
        /// outputs), then a routine chosen by mode and shape, then the status, then the outputs for
        /// the mode, then the steel limits.
        /// </summary>
        internal void DoCalculations()
        {
            if (IgnoreTextChanged) return;

            if (!this.CheckMissingValues())
            {
                this.ClearResult();
                return;
            }

            SD.BendingResult br = new SD.BendingResult();
            if (this.CalculationMode == CalculationModesEnum.CalcReinforcement)
            {
                if (this.CurrentShape == ShapesEnum.Rectangle)
                {
                    // Rectangle argument order is moment, b, h, a, d', section type, fc, reduced
                    // fy; the tee version places bf and tf after h and takes no section type.
                    br = SD.CalcReinforcementRect(this.numM_in.Value, 
                                                  this.numB.Value, 
                                                  this.numH.Value, 
                                                    numA.Value, numD1.Value, 
                                                  this.SectionType, 
                                                  this.ctlMaterials.Fc, 
                                                  this.ctlMaterials.FyReduced);
                }
                else if (this.CurrentShape == ShapesEnum.Tee)
                {
                    br = EvleTix.Library.Concrete.SyrianCode.SectionDesign.Bending.CalcReinforcementTee(this.numM_in.Value, 
                                                                                                         this.numB.Value, 
                                                                                                         this.numH.Value, 
                                                                                                         this.numBf.Value, 
                                                                                                         this.numTf.Value, 
                                                                                                         this.numA.Value, 
                                                                                                         this.numD1.Value, 
                                                                                                         this.ctlMaterials.Fc, 
                                                                                                         this.ctlMaterials.FyReduced);
                }
                else
                {
                    // Reached only when CurrentShape holds a value outside the enum, for example
                    // an out-of-range integer cast from settings in LoadData.
                    br.State = BendingResultStateEnum.NotValidDimensions;
                }
            }
            else if (this.CalculationMode == CalculationModesEnum.CalcMoment)
            {
                if (this.CurrentShape == ShapesEnum.Rectangle)
                {
                    br = SD.CalcFlexuralStrengthRect(this.numAs_in.Value, 
                                                     this.numAs1_in.Value, 
                                                     this.numB.Value, 
                                                     this.numH.Value, 
                                                     this.numA.Value, 
                                                     this.numD1.Value, 
                                                     this.SectionType, 
                                                     this.ctlMaterials.Fc, 
                                                     this.ctlMaterials.FyReduced);
                }
                else if (this.CurrentShape == ShapesEnum.Tee)
                {
                    br = SD.CalcFlexuralStrengthTee(this.numAs_in.Value, 
                                                    this.numAs1_in.Value, 
                                                    this.numB.Value, 
                                                    this.numH.Value, 
                                                    this.numBf.Value, 
                                                    this.numTf.Value, 
                                                    this.numA.Value, 
                                                    this.numD1.Value, 
                                                    this.ctlMaterials.Fc, 
                                                    this.ctlMaterials.FyReduced);
                }
                else
                {
                    // As in reinforcement mode, an unknown shape value is reported as invalid
                    // dimensions, which also skips the steel limits below.
                    br.State = BendingResultStateEnum.NotValidDimensions;
                }
            }            


            // On ResultOK only the outputs of the current mode are written; any other state clears
            // every output, the limits included.
            this.ShowInformation(br.State);
            if (br.State == BendingResultStateEnum.ResultOK)
            {
                if (this.CalculationMode == CalculationModesEnum.CalcReinforcement)
                {
                    this.numAs1_out.Value = br.Compression;
                    this.numAs_out.Value = br.Tension;
                }
                else if (this.CalculationMode == CalculationModesEnum.CalcMoment)
                {
                    this.numM_out.Value = br.Moment;
                }
            }
            else
            {
                this.ClearResult();
            }

            // Asmin and Asmax are written again for every state except NotValidDimensions, so the
            // limits stay visible when, for example, steel is below the minimum or above the
            // maximum.
            if (br.State != BendingResultStateEnum.NotValidDimensions)
            {
                this.numAsmin_out.Value = br.Asmin;
                this.numAsmax_out.Value = br.Asmax;
            }
        }

        /// <summary>
        /// Only visible inputs count, so hidden flange fields or the other mode's fields cannot
        /// block a result. On failure this sets the error text itself; on success it leaves the
        /// status for ShowInformation to set.
        /// </summary>
        private bool CheckMissingValues()
        {
            if (this.AllInputControls.Where(nc => nc.Visibility == ViewStates.Visible).All(nc => nc.IsValidValue) == false
                ||
                this.ctlMaterials.AllHasValidValues == false)
            {
                ctlStatus.SetTextAndStatus(Resource.String.Message_MissingRequiredValues, Controls.ResultStatus.StatusEnum.Error);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Status is OK only for ResultOK; every other state is shown as an error with its own
        /// message, and a state not listed here shows "-".
        /// </summary>
        private void ShowInformation(SD.BendingResultStateEnum resultState)
        {
            if (resultState == SD.BendingResultStateEnum.ResultOK)
                ctlStatus.Status = EvleTix.Controls.ResultStatus.StatusEnum.OK;
            else
                ctlStatus.Status = EvleTix.Controls.ResultStatus.StatusEnum.Error;

            switch (resultState)
            {
                case BendingResultStateEnum.ResultOK:
                    ctlStatus.SetTextID(Resource.String.Result_Accepted);
                    break;
                case BendingResultStateEnum.SmallSection:
                    ctlStatus.SetTextID(Resource.String.Result_Info_Section_Small);
                    break;
                case BendingResultStateEnum.NotValidDimensions:
                    ctlStatus.SetTextID(Resource.String.Message_Dimensions_Not_Valid);
                    break;
                case BendingResultStateEnum.SteelMoreThanMaximum:
                    ctlStatus.SetTextID(Resource.String.Message_Steel_More_Than_Maximum);
                    break;
                case BendingResultStateEnum.SteelLessThanMinimum:
                    ctlStatus.SetTextID(Resource.String.Message_Steel_Less_Than_Minimum);
                    break;
                default:
                    ctlStatus.Text = "-";
                    break;
            }
        }


    }
}

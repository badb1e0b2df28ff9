/*
 * Sizes the reinforcement of a reinforced-concrete section under combined moment and axial force,
 * or draws its interaction diagram, for rectangular, tee and circular sections. Every input edit,
 * spinner pick and material change leads to DoCalculations. It reads the visible fields, calls the
 * matching AxialBending routine and writes the results and a status message. The CurrentShape and
 * CalculationMode properties hold the screen state and decide which fields are shown.
 * CheckMissingValues validates only visible inputs, so visibility also decides which fields are
 * required. The IgnoreTextChanged flag stops recalculation while many fields are written at once:
 * when loading, filling defaults, clearing and when the diagram button is pressed.
 */
using Android.Content;
using Android.Graphics;
using Android.Preferences;
using Android.Text;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using EvleTix.Controls;
using EvleTix.Library.Concrete;
using EvleTix.Library.Concrete.SyrianCode.SectionDesign;
using static EvleTix.Library.Units;
using SmartAssembly.Attributes;
using System;
using System.Collections.Generic;
using System.Linq;
using AlertDialog = AndroidX.AppCompat.App.AlertDialog;
using MonoDialogInterface = Android.Content.IDialogInterface;
using CardView = AndroidX.CardView.Widget.CardView;
using Android.OS;
using Color = Android.Graphics.Color;
using Math = System.Math;

namespace EvleTix.Tools
{
    [DoNotObfuscate]
    class EngSectionDesignAxialBendingFragment : _BaseToolFragment
    {
        #region Enums

        /// <summary>
        /// The selected spinner position is cast straight to this enum and back, so the member
        /// order must follow the item order of the shape array resource.
        /// </summary>
        enum ShapesEnum { Rectangle, Circle, Tee }

        /// <summary>
        /// Cast to and from the mode spinner position, so the member order must follow the order of
        /// the calculation-mode array resource.
        /// </summary>
        enum CalculationModesEnum { CalcReinforcement, InteractionDiagram }

        /// <summary>
        /// Positions mirror the strings given to cmbBeta in CreateLayout: position 0 is "1", 1 is
        /// "0.75" and 2 is "0.5". BetaValue turns these positions into numbers.
        /// </summary>
        enum BetaValueEnum { _1, _075, _05 }

        /// <summary>
        /// Positions mirror the strings given to cmbBarCount: "6", "8" and "12". BarCountValue
        /// turns them into counts.
        /// </summary>
        enum BarCountEnum { _6, _8, _12 }

        #endregion

        #region Private Fields and Controls

        /// <summary>
        /// Backing field for CurrentShape. The CalculationMode setter reads it directly to decide
        /// the visibility of beta and As'.
        /// </summary>
        ShapesEnum mCurrentShape;
        /// <summary>
        /// Backing field for CalculationMode. The CurrentShape setter passes this stored value back
        /// into the CalculationMode setter to re-apply the mode's visibility.
        /// </summary>
        CalculationModesEnum mCalculationMode;

        FigureCardView imgFigure;
        TitledSpinner cmbShape;
        TitledSpinner cmbCalculationMode;
        NumericWithUnit numB, numH, numA, numD1, numBf, numTf, numD;
        TitledSpinner cmbBeta, cmbBarCount;
        ConcreteMaterials ctlMaterials;
        NumericWithUnit numM_in, numN_in, numAs_in, numAs1_in, numRatio_in;
        NumericWithUnit numAs_out, numAs1_out, numTotalAs_out, numRatio_out, numOmega_out;
        NumericWithUnit numM_test, numN_test;
        ResultStatus ctlStatus;
        InteractionDiagramView ctlDiagram;
        CheckBox chkAccidentalEcc;
        Button btnDrawDiagram;
        CardView cardResult, cardDiagram;

        /// <summary>
        /// Fields whose edits trigger a recalculation and which CheckMissingValues validates when
        /// visible. numRatio_in is not listed here but in AllOutputControls, so it is cleared with
        /// the results and never triggers a calculation.
        /// </summary>
        List<NumericWithUnit> AllInputControls;
        /// <summary>
        /// Emptied by ClearResult whenever inputs are missing or a calculation does not end in
        /// ResultOK.
        /// </summary>
        List<NumericWithUnit> AllOutputControls;
        /// <summary>
        /// While true, DoCalculations returns at once. Bulk writers set it so that each field's
        /// TextChanged does not recompute from half-updated input.
        /// </summary>
        bool IgnoreTextChanged = false;
        #endregion

        #region Constructor

        public EngSectionDesignAxialBendingFragment() : base(ToolsEnum.Eng_SectionDesign_AxialBending) { }

        #endregion

        #region Overriden Methods

        protected override string ConfigFileName => "EngSectionDesignAxialBending";

        protected override View CreateLayout(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_EngSectionDesignAxialBending, container, false);

            //Controls Initializations
            imgFigure = view.FindViewById<FigureCardView>(Resource.Id.imgFigure);
            cmbShape = view.FindViewById<TitledSpinner>(Resource.Id.cmbShape);
            numB = view.FindViewById<NumericWithUnit>(Resource.Id.numB);
            numH = view.FindViewById<NumericWithUnit>(Resource.Id.numH);
            numD = view.FindViewById<NumericWithUnit>(Resource.Id.numD);
            numA = view.FindViewById<NumericWithUnit>(Resource.Id.numA);
            numD1 = view.FindViewById<NumericWithUnit>(Resource.Id.numD1);
            numBf = view.FindViewById<NumericWithUnit>(Resource.Id.numBf);
            numTf = view.FindViewById<NumericWithUnit>(Resource.Id.numTf);
            cmbBeta = view.FindViewById<TitledSpinner>(Resource.Id.cmbBeta);
            cmbBarCount = view.FindViewById<TitledSpinner>(Resource.Id.cmbBarCount);
            cmbCalculationMode = view.FindViewById<TitledSpinner>(Resource.Id.cmbCalculationMode);
            ctlMaterials = view.FindViewById<ConcreteMaterials>(Resource.Id.ctlMaterials);
            numM_in = view.FindViewById<NumericWithUnit>(Resource.Id.numM_in);
            numN_in = view.FindViewById<NumericWithUnit>(Resource.Id.numN_in);
            numAs_in = view.FindViewById<NumericWithUnit>(Resource.Id.numAs_in);
            numAs1_in = view.FindViewById<NumericWithUnit>(Resource.Id.numAs1_in);
            numRatio_in = view.FindViewById<NumericWithUnit>(Resource.Id.numRatio_in);
            numAs_out = view.FindViewById<NumericWithUnit>(Resource.Id.numAs_out);
            numAs1_out = view.FindViewById<NumericWithUnit>(Resource.Id.numAs1_out);
            numTotalAs_out = view.FindViewById<NumericWithUnit>(Resource.Id.numTotalAs_out);
            numRatio_out = view.FindViewById<NumericWithUnit>(Resource.Id.numRatio_out);
            numOmega_out = view.FindViewById<NumericWithUnit>(Resource.Id.numOmega_out);
            btnDrawDiagram = view.FindViewById<Button>(Resource.Id.btnDrawDiagram);
            ctlStatus = view.FindViewById<ResultStatus>(Resource.Id.ctlStatus);
            ctlDiagram = view.FindViewById<InteractionDiagramView>(Resource.Id.ctlDiagram);
            chkAccidentalEcc = view.FindViewById<CheckBox>(Resource.Id.chkAccidentalEcc);
            numM_test = view.FindViewById<NumericWithUnit>(Resource.Id.numM_test);
            numN_test = view.FindViewById<NumericWithUnit>(Resource.Id.numN_test);
            cardResult = view.FindViewById<CardView>(Resource.Id.cardResult);
            cardDiagram = view.FindViewById<CardView>(Resource.Id.cardDiagram);

            AllInputControls = new List<NumericWithUnit>() { numB, numH, numD, numA, numD1, numBf, numTf,
                numM_in, numN_in, numAs_in, numAs1_in };
            AllOutputControls = new List<NumericWithUnit>() { numRatio_in, numAs1_out, numTotalAs_out, numAs_out,
                numRatio_out, numOmega_out };

            //Event Handlers
            cmbShape.SetDataSource(Resource.Array.SectionDesign_AxialBending);
            // The spinner position is cast to ShapesEnum. The setter runs before the
            // recalculation, so CheckMissingValues already sees the new shape's set of visible,
            // required fields.
            cmbShape.ItemSelected += (o, e) => { CurrentShape = (ShapesEnum)e.Position; DoCalculations(); };

            cmbBarCount.SetDataSource(new[] { "6", "8", "12" });
            // The bar count is passed only to the circle routines, so other shapes skip the
            // recomputation.
            cmbBarCount.ItemSelected += (o, e) => { if (CurrentShape == ShapesEnum.Circle) DoCalculations(); };

            cmbCalculationMode.SetDataSource(Resource.Array.SectionDesign_AxialBending_CalculationModes);
            // The mode setter swaps the visible inputs and cards before recalculating, so the
            // validity check matches the new mode.
            cmbCalculationMode.ItemSelected += (o, e) => { CalculationMode = (CalculationModesEnum)e.Position; DoCalculations(); };

            // Every input edit recomputes; DoCalculations itself checks IgnoreTextChanged, so no
            // guard is needed here.
            foreach (var item in AllInputControls)
                item.TextChanged += (o, e) => { DoCalculations(); };

            // Editing the test point only moves the marker on the diagram and runs no calculation.
            // IgnoreTextChanged does not affect these two handlers.
            numM_test.TextChanged += (o, e) => { ctlDiagram.SetTestPoint(numM_test.Value, numN_test.Value); };
            numN_test.TextChanged += (o, e) => { ctlDiagram.SetTestPoint(numM_test.Value, numN_test.Value); };

            // This string order fixes the positions behind BetaValueEnum.
            cmbBeta.SetDataSource(new[] { "1", "0.75", "0.5" });
            cmbBeta.ItemSelected += (o, e) => { DoCalculations(); };
            ctlMaterials.ValueChanged += (o, e) => { DoCalculations(); };
            // The accidental-eccentricity factor is read only when a diagram is filled, so
            // reinforcement mode ignores the toggle.
            chkAccidentalEcc.CheckedChange += (o, e) =>
            {
                if (CalculationMode == CalculationModesEnum.InteractionDiagram)
                    DoCalculations();
            };
            // Copies the computed As and As' into the diagram inputs, uses the design M and N as
            // the test point, then switches the mode. Raising the flag keeps each assignment from
            // starting its own calculation. A single recalculation runs after the mode switch, so
            // the diagram is drawn with the new mode's fields.
            btnDrawDiagram.Click += (o, e) =>
            {
                IgnoreTextChanged = true;
                numAs1_in.Value = numAs1_out.Value;
                numAs_in.Value = numAs_out.Value;
                numM_test.Value = numM_in.Value;
                numN_test.Value = numN_in.Value;
                CalculationMode = CalculationModesEnum.InteractionDiagram;
                IgnoreTextChanged = false;
                DoCalculations();
            };

            //Show Current Units
            ResetUnits();

            return view;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Setting the mode also selects it in the spinner and switches which inputs and result
        /// cards are shown. Beta and As' visibility depend on mCurrentShape, so the shape has to be
        /// current when this runs.
        /// </summary>
        CalculationModesEnum CalculationMode
        {
            get
            {
                return mCalculationMode;
            }
            set
            {
                mCalculationMode = value;
                cmbCalculationMode.SelectedPosition = (int)mCalculationMode;

                var isTeeOrRect = (mCurrentShape == ShapesEnum.Rectangle || mCurrentShape == ShapesEnum.Tee);

                switch (mCalculationMode)
                {
                    //Calculate Reinforcement
                    case CalculationModesEnum.CalcReinforcement:
                        // Beta is an input only for rectangle and tee. This repeats the shape
                        // rule, because the diagram branch may have hidden it before.
                        cmbBeta.Visibility = isTeeOrRect ? ViewStates.Visible : ViewStates.Gone;
                        numM_in.Visibility = ViewStates.Visible;
                        numN_in.Visibility = ViewStates.Visible;
                        numAs1_in.Visibility = ViewStates.Gone;
                        numAs_in.Visibility = ViewStates.Gone;
                        numRatio_in.Visibility = ViewStates.Gone;
                        cardResult.Visibility = ViewStates.Visible;
                        cardDiagram.Visibility = ViewStates.Gone;
                        break;

                    //Interaction Diagram
                    case CalculationModesEnum.InteractionDiagram:
                        // Beta, M and N are not read by the diagram branch of DoCalculations.
                        // Hiding them also drops them from the missing-value check.
                        cmbBeta.Visibility = ViewStates.Gone;
                        numM_in.Visibility = ViewStates.Gone;
                        numN_in.Visibility = ViewStates.Gone;
                        // Circles take only one steel area, so the As' input is hidden for them
                        // and is never validated.
                        numAs1_in.Visibility = isTeeOrRect ? ViewStates.Visible : ViewStates.Gone;
                        numAs_in.Visibility = ViewStates.Visible;
                        // numRatio_in is shown in this mode, but DoCalculations fills it from the
                        // steel areas and section size.
                        numRatio_in.Visibility = ViewStates.Visible;
                        cardResult.Visibility = ViewStates.Gone;
                        cardDiagram.Visibility = ViewStates.Visible;
                        break;
                }
            }
        }
        
        /// <summary>
        /// Setting the shape selects it in the spinner, toggles the dimension and result fields,
        /// and swaps the figure. It then re-runs the CalculationMode setter with the unchanged
        /// mode, because that setter must override some of the visibility set here.
        /// </summary>
        ShapesEnum CurrentShape
        {
            get
            {
                return mCurrentShape;
            }
            set
            {
                mCurrentShape = value;
                cmbShape.SelectedPosition = (int)mCurrentShape;

                //Set Visibility of Controls according to Shape
                var hasB = (mCurrentShape == ShapesEnum.Rectangle || mCurrentShape == ShapesEnum.Tee);
                var hasH = (mCurrentShape == ShapesEnum.Rectangle || mCurrentShape == ShapesEnum.Tee);
                var hasD = (mCurrentShape == ShapesEnum.Circle);
                var hasBf = (mCurrentShape == ShapesEnum.Tee);
                var hasTf = (mCurrentShape == ShapesEnum.Tee);
                var hasD1 = (mCurrentShape == ShapesEnum.Rectangle || mCurrentShape == ShapesEnum.Tee);
                var hasBeta = (mCurrentShape == ShapesEnum.Rectangle || mCurrentShape == ShapesEnum.Tee);
                var hasBarCount = (mCurrentShape == ShapesEnum.Circle);
                var hasAs_out = (mCurrentShape == ShapesEnum.Rectangle || mCurrentShape == ShapesEnum.Tee);
                var hasAs1_out = (mCurrentShape == ShapesEnum.Rectangle || mCurrentShape == ShapesEnum.Tee);

                numB.Visibility = hasB ? ViewStates.Visible : ViewStates.Gone;
                numH.Visibility = hasH ? ViewStates.Visible : ViewStates.Gone;
                numD.Visibility = hasD ? ViewStates.Visible : ViewStates.Gone;
                numBf.Visibility = hasBf ? ViewStates.Visible : ViewStates.Gone;
                numTf.Visibility = hasTf ? ViewStates.Visible : ViewStates.Gone;
                numD1.Visibility = hasD1 ? ViewStates.Visible : ViewStates.Gone;
                cmbBeta.Visibility = hasBeta ? ViewStates.Visible : ViewStates.Gone;
                cmbBarCount.Visibility = hasBarCount ? ViewStates.Visible : ViewStates.Gone;
                numAs_out.Visibility = hasAs_out ? ViewStates.Visible : ViewStates.Gone;
                numAs1_out.Visibility = hasAs1_out ? ViewStates.Visible : ViewStates.Gone;
                // Rectangle and tee report upper plus lower steel; a circle reports one total, so
                // the title changes to match.
                numTotalAs_out.Title = hasAs1_out ? "As+As'" : "As";
                // The As hint differs for circles, which use a single total steel area.
                numAs_in.Hint = Resources.GetString(hasAs1_out ? Resource.String.num_As : Resource.String.num_As_Circle);

                switch (mCurrentShape)
                {
                    case ShapesEnum.Rectangle:
                        imgFigure.SetImageResource(Resource.Drawable.ic_SectionDesign_Rect);
                        break;
                    case ShapesEnum.Tee:
                        imgFigure.SetImageResource(Resource.Drawable.ic_SectionDesign_Tee);
                        break;
                    case ShapesEnum.Circle:
                        imgFigure.SetImageResource(Resource.Drawable.ic_SectionDesign_Circle);
                        break;
                }
                // This re-application is required. The lines above make cmbBeta visible for
                // rectangle and tee, but in diagram mode it must be hidden again, and As' input
                // visibility also follows the shape.
                CalculationMode = mCalculationMode;
            }
        }

        BetaValueEnum Beta
        {
            get
            {
                // A position with no matching member falls to the default branch of BetaValue.
                return (BetaValueEnum)cmbBeta.SelectedPosition;
            }
            set
            {
                cmbBeta.SelectedPosition = (int)value;
            }
        }

        double BetaValue
        {
            get
            {
                switch (Beta)
                {
                    case BetaValueEnum._05: return 0.5;
                    case BetaValueEnum._075: return 0.75;
                    case BetaValueEnum._1: return 1;
                    // An unmatched position yields 0 instead of throwing.
                    default: return 0;
                }
            }
        }

        BarCountEnum BarCount
        {
            get
            {
                return (BarCountEnum)cmbBarCount.SelectedPosition;
            }
            set
            {
                cmbBarCount.SelectedPosition = (int)value;
            }
        }

        int BarCountValue
        {
            get
            {
                switch (BarCount)
                {
                    case BarCountEnum._6: return 6;
                    case BarCountEnum._8: return 8;
                    case BarCountEnum._12: return 12;
                    // An unmatched position falls back to six bars.
                    default: return 6;
                }
            }
        }

        /// <summary>
        /// Clears inputs and results with recalculation suppressed. The previous flag value is
        /// restored rather than false, so a caller that had already suppressed stays suppressed.
        /// The final DoCalculations then updates the status for the emptied fields.
        /// </summary>
        protected override void ClearData()
        {
            var IgnoreTextChanged_Backup = IgnoreTextChanged;
            IgnoreTextChanged = true;

            AllInputControls.ForEach(item => item.ClearValue());
            AllOutputControls.ForEach(item => item.ClearValue());

            IgnoreTextChanged = IgnoreTextChanged_Backup;
            DoCalculations();
        }

        void ClearResult()
        {
            AllOutputControls.ForEach(item => item.ClearValue());
            ctlDiagram.Diagram.Reset();
        }

        /// <summary>
        /// Blanks zeros in fields that do not allow zero, so values that LoadData read back as 0
        /// because a key was absent show as empty. When called from LoadData the flag is already
        /// true, so its DoCalculations returns at once.
        /// </summary>
        void ClearIfZero()
        {
            var IgnoreTextChanged_Backup = IgnoreTextChanged;
            IgnoreTextChanged = true;

            foreach (var item in AllInputControls)
                if ((item.Value == 0) && (!item.AllowZero))
                    item.ClearValue();

            IgnoreTextChanged = IgnoreTextChanged_Backup;
            DoCalculations();
        }

        /// <summary>
        /// ClearData runs first, before the flag is set, so it recomputes once on empty fields
        /// before the defaults are written.
        /// </summary>
        protected override void FillDefaultData()
        {
            ClearData();

            var IgnoreTextChanged_Backup = IgnoreTextChanged;
            IgnoreTextChanged = true;

            //Input Data
            numB.Value = 400;
            numH.Value = 600;
            numD.Value = 500;
            numA.Value = 30;
            numD1.Value = 30;
            numBf.Value = 600;
            numTf.Value = 100;
            Beta = BetaValueEnum._1;
            BarCount = BarCountEnum._6;

            // Only the load inputs of the current mode are filled; the other mode's fields stay
            // cleared by ClearData. Circles get a different moment and steel area from rectangle
            // and tee.
            if (CalculationMode == CalculationModesEnum.CalcReinforcement)
            {
                numM_in.Value = (CurrentShape == ShapesEnum.Circle) ? 200000000 : 400000000;
                numN_in.Value = 600000;
            }
            else
            {
                numAs_in.Value = (CurrentShape == ShapesEnum.Circle) ? 2000 : 1000;
                numAs1_in.Value = 1000;
            }

            ctlMaterials.LoadValues();

            IgnoreTextChanged = IgnoreTextChanged_Backup;
            DoCalculations();
        }

        /// <summary>
        /// Each numeric control re-displays its value in the current unit. The diagram instead
        /// receives scale factors and unit names.
        /// </summary>
        internal override void ResetUnits()
        {
            //Update all controls to display a different unit
            AllInputControls.ForEach(item => item.ResetUnit());
            AllOutputControls.ForEach(item => item.ResetUnit());

            ctlMaterials.ResetUnits();

            numM_test.ResetUnit();
            numN_test.ResetUnit();
            //Update Interaction Diagram units
            var factorM = Global.Units.ConvertUnit(UnitTypes.Moment, 1, true, false);
            var factorN = Global.Units.ConvertUnit(UnitTypes.Force, 1, true, false);
            var M_unit_Name = Global.Units.GetCurrentUnitName(UnitTypes.Moment, Languages.English, false);
            var N_unit_Name = Global.Units.GetCurrentUnitName(UnitTypes.Force, Languages.English, false);
            ctlDiagram.SetUnits(factorM, M_unit_Name, factorN, N_unit_Name);
        }

        /// <summary>
        /// Shape is restored before mode because the shape setter re-applies whatever mode is
        /// stored; the saved mode is then set explicitly. Absent keys give 0, which selects the
        /// first shape and mode, and zero field values that ClearIfZero blanks. The flag is set
        /// back to false at the end, not restored to its earlier value.
        /// </summary>
        protected override void LoadData(ISharedPreferences prefs)
        {
            IgnoreTextChanged = true;

            CurrentShape = (ShapesEnum)prefs.GetInt("Shape", 0);
            CalculationMode = (CalculationModesEnum)prefs.GetInt("CalculationMode", 0);
            numB.Value = prefs.GetFloat("B", 0);
            numH.Value = prefs.GetFloat("H", 0);
            numD.Value = prefs.GetFloat("D", 0);
            numA.Value = prefs.GetFloat("a", 0);
            numD1.Value = prefs.GetFloat("d'", 0);
            numBf.Value = prefs.GetFloat("Bf", 0);
            numTf.Value = prefs.GetFloat("Tf", 0);
            Beta = (BetaValueEnum)prefs.GetInt("Beta", 0);
            BarCount = (BarCountEnum)prefs.GetInt("BarCount", 0);
            numM_in.Value = prefs.GetFloat("Moment", 0);
            numN_in.Value = prefs.GetFloat("AxialForce", 0);
            numAs_in.Value = prefs.GetFloat("As", 0);
            numAs1_in.Value = prefs.GetFloat("As'", 0);
            chkAccidentalEcc.Checked = prefs.GetBoolean("AccidentalEcc", false);
            numM_test.Value = prefs.GetFloat("TestMoment", 0);
            numN_test.Value = prefs.GetFloat("TestAxialForce", 0);

            ctlMaterials.LoadValues();

            ClearIfZero();
            IgnoreTextChanged = false;
            DoCalculations();
        }

        /// <summary>
        /// The keys must match those read in LoadData. Values are stored as float, so they come
        /// back with single precision.
        /// </summary>
        protected override void SaveData(ISharedPreferencesEditor editor)
        {
            editor.PutInt("Shape", (int)CurrentShape);
            editor.PutInt("CalculationMode", (int)CalculationMode);
            editor.PutFloat("B", (float)numB.Value);
            editor.PutFloat("H", (float)numH.Value);
            editor.PutFloat("D", (float)numD.Value);
            editor.PutFloat("a", (float)numA.Value);
            editor.PutFloat("d'", (float)numD1.Value);
            editor.PutFloat("Bf", (float)numBf.Value);
            editor.PutFloat("Tf", (float)numTf.Value);
            editor.PutInt("Beta", (int)Beta);
            editor.PutInt("BarCount", (int)BarCount);
            editor.PutFloat("Moment", (float)numM_in.Value);
            editor.PutFloat("AxialForce", (float)numN_in.Value);
            editor.PutFloat("As", (float)numAs_in.Value);
            editor.PutFloat("As'", (float)numAs1_in.Value);
            editor.PutBoolean("AccidentalEcc", chkAccidentalEcc.Checked);
            editor.PutFloat("TestMoment", (float)numM_test.Value);
            editor.PutFloat("TestAxialForce", (float)numN_test.Value);

            ctlMaterials.SaveValues();
        }

        /// <summary>
        /// Runs on every change unless suppressed. It stops and clears the results when a visible
        /// input is missing; otherwise it chooses a routine by mode and then by shape.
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

            if (CalculationMode == CalculationModesEnum.CalcReinforcement)
            {
                // Placeholder result, replaced by whichever shape routine runs. It is kept only to
                // carry NotValidDimensions when the shape matches none of the three.
                var result = new AxialBending.AxialBendingResult();
                if (CurrentShape == ShapesEnum.Rectangle)
                {
                    result = AxialBending.CalcReinforcementRect(
                        numM_in.Value, numN_in.Value, numB.Value, numH.Value, numA.Value, numD1.Value, BetaValue,
                        ctlMaterials.Fc, ctlMaterials.FyReduced
                        );
                }
                else if (CurrentShape == ShapesEnum.Tee)
                {
                    result = AxialBending.CalcReinforcementTee(
                        numM_in.Value, numN_in.Value, numB.Value, numH.Value, numBf.Value, numTf.Value,
                        numA.Value, numD1.Value, BetaValue, ctlMaterials.Fc, ctlMaterials.FyReduced
                        );
                }
                else if (CurrentShape == ShapesEnum.Circle)
                {
                    result = AxialBending.CalcReinforcementCircle(
                        numM_in.Value, numN_in.Value, numD.Value, numA.Value, BarCountValue, ctlMaterials.Fc, ctlMaterials.FyReduced
                        );
                }
                else
                    result.State = AxialBending.AxialBendingResultStateEnum.NotValidDimensions;

                ShowInformation(result.State);

                // Outputs are written only for ResultOK; any other state empties them, so no stale
                // numbers stay on screen.
                if (result.State == AxialBending.AxialBendingResultStateEnum.ResultOK)
                {
                    // Upper goes to the As' field and Lower to the As field, the same pairing the
                    // diagram button copies back into numAs1_in and numAs_in.
                    numAs1_out.Value = result.Upper;
                    numAs_out.Value = result.Lower;
                    numTotalAs_out.Value = result.Total;
                    numRatio_out.Value = result.Ratio;
                    numOmega_out.Value = result.Omega;
                }
                else
                    ClearResult();
            }
            //---------------------------------------------------------------------------------------
            else if (CalculationMode == CalculationModesEnum.InteractionDiagram)
            {
                // For rectangle and tee, an As' larger than As is rejected before any diagram
                // work. Circles skip this check because they have no As' input.
                if ((numAs1_in.Value > numAs_in.Value) && (CurrentShape != ShapesEnum.Circle))
                {
                    ShowInformation(AxialBending.AxialBendingResultStateEnum.CompressionMoreThanTension);
                    ClearResult();
                    return;
                }

                // Only rectangle and circle have a diagram; a tee clears the earlier one and shows
                // an error.
                if (CurrentShape == ShapesEnum.Rectangle)
                {
                    // The factor is 0.8 when accidental eccentricity is ticked and 1 otherwise,
                    // and it is passed to the diagram routine.
                    var accEcc = chkAccidentalEcc.Checked ? 0.8 : 1;
                    // Total steel over gross area. For example, As 1000, As' 1000, B 400 and H 600
                    // give 2000 / 240000 ≈ 0.00833.
                    numRatio_in.Value = (numAs_in.Value + numAs1_in.Value) / (numB.Value * numH.Value);
                    AxialBending.FillInteractionDiagramRect(
                        ctlDiagram.Diagram, accEcc, numB.Value, numH.Value, numA.Value, numD1.Value,
                        numAs_in.Value, numAs1_in.Value, ctlMaterials.Fc, ctlMaterials.FyReduced
                        );
                    ShowInformation(AxialBending.AxialBendingResultStateEnum.ResultOK);
                }
                else if (CurrentShape == ShapesEnum.Circle)
                {
                    // Same eccentricity factor rule as for rectangles.
                    var accEcc = chkAccidentalEcc.Checked ? 0.8 : 1;
                    // Steel over the circle area πD²/4. For example, D 500 gives about 196350, and
                    // As 2000 gives a ratio of about 0.0102.
                    numRatio_in.Value = numAs_in.Value / (Math.PI * Math.Pow(numD.Value, 2) / 4);
                    AxialBending.FillInteractionDiagramCircle(
                        ctlDiagram.Diagram, accEcc, numD.Value, numA.Value, BarCountValue,
                        numAs_in.Value, ctlMaterials.Fc, ctlMaterials.FyReduced
                        );
                    ShowInformation(AxialBending.AxialBendingResultStateEnum.ResultOK);
                }
                else
                {
                    ShowInformation(AxialBending.AxialBendingResultStateEnum.UnknownError);
                    ClearResult();
                }
            }
        }

        /// <summary>
        /// Only visible inputs must be valid, so fields hidden by the shape or mode never block a
        /// result, and all material values must be valid too. On failure this method sets the
        /// status, and DoCalculations clears the results.
        /// </summary>
        bool CheckMissingValues()
        {
            if (!(AllInputControls.Where(nc => nc.Visibility == ViewStates.Visible).All(nc => nc.IsValidValue)
                && ctlMaterials.AllHasValidValues))
            {
                ctlStatus.SetTextAndStatus(Resource.String.result_status_missing_values, ResultStatus.StatusEnum.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Only ResultOK gives an OK status; every other state is an error. States without a case
        /// of their own show "-" as text.
        /// </summary>
        void ShowInformation(AxialBending.AxialBendingResultStateEnum resultState)
        {
            //Set Control State
            if (resultState == AxialBending.AxialBendingResultStateEnum.ResultOK)
                ctlStatus.Status = ResultStatus.StatusEnum.OK;
            else
                ctlStatus.Status = ResultStatus.StatusEnum.Error;

            //Set Comment
            switch (resultState)
            {
                case AxialBending.AxialBendingResultStateEnum.ResultOK:
                    ctlStatus.SetTextID(Resource.String.result_status_ResultOK);
                    break;
                case AxialBending.AxialBendingResultStateEnum.NotValidDimensions:
                    ctlStatus.SetTextID(Resource.String.result_status_NotValidDimensions);
                    break;
                case AxialBending.AxialBendingResultStateEnum.CompressionMoreThanTension:
                    ctlStatus.SetTextID(Resource.String.result_status_CompressionMoreThanTension);
                    break;
                case AxialBending.AxialBendingResultStateEnum.UnknownError:
                    ctlStatus.SetTextID(Resource.String.result_status_UnknownError);
                    break;
                default:
                    ctlStatus.Text = "-";
                    break;
            }
        }

        #endregion
    }
}

/*
 * Builds a shear reinforcement design screen for a rectangular concrete section. It reads the
 * section dimensions, spacing, shear force, a spinner ratio and material strengths, and passes
 * them to CalcReinforcement. It then shows the returned values and a status message. Every input
 * edit, spinner pick or material change re-runs DoCalculations. The IgnoreTextChanged flag stops
 * those recalculations while values are set in bulk by clear, default and load, and each of those
 * paths recalculates once at its end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.OS;
using Android.Text;
using Android.Widget;
using Android.Views;
using EvleTix.Controls;
using EvleTix.Library.Concrete.SyrianCode.SectionDesign;
using static EvleTix.Library.Concrete.SyrianCode.SectionDesign.Shear;
namespace EvleTix.Tools
{
    [SmartAssembly.Attributes.DoNotObfuscate]
    internal class EngSectionDesignShearFragment : _BaseToolFragment
    {
        private FigureCardView imgFigure;

        /// <summary>
        /// Geometry and force inputs; numV_in is grouped with these in AllInputControls, so its
        /// edits also trigger recalculation.
        /// </summary>
        private NumericWithUnit numB, numH, numA, numD1, numS;
        Spinner cmbTouTcu;
        private ConcreteMaterials ctlMaterials;
        private NumericWithUnit numV_in, numAst_out, numAstmin_out, numtu_out, numtcu_out, numtou_out, numtumax_out;
        private ResultStatus ctlStatus;

        /// <summary>
        /// Both lists are built in CreateLayout, so ClearData, ResetUnits and the calculation path
        /// depend on the layout having been created first.
        /// </summary>
        private List<NumericWithUnit> AllInputControls, AllOutputControls;
        /// <summary>
        /// While true, DoCalculations returns at once, so bulk assignments do not recalculate once
        /// per changed control.
        /// </summary>
        private bool IgnoreTextChanged;

        public EngSectionDesignShearFragment():base(ToolsEnum.Eng_SectionDesign_Shear)
        {
        }
        protected override string ConfigFileName => "EngSectionDesignShear";

        protected override View CreateLayout(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.eng_section_design_shear_fragment, container, false);

            imgFigure = view.FindViewById<FigureCardView>(Resource.Id.img_figure);
            imgFigure.SetImageResource(Resource.Drawable.eng_section_shear_picture);

            numB = view.FindViewById<NumericWithUnit>(Resource.Id.num_b);
            numH = view.FindViewById<NumericWithUnit>(Resource.Id.num_h);
            numA = view.FindViewById<NumericWithUnit>(Resource.Id.num_a);
            numD1 = view.FindViewById<NumericWithUnit>(Resource.Id.num_d1);
            numS = view.FindViewById<NumericWithUnit>(Resource.Id.num_s);

            ctlMaterials = view.FindViewById<ConcreteMaterials>(Resource.Id.concrete_materials);

            cmbTouTcu = view.FindViewById<Spinner>(Resource.Id.cmb_tou_tcu);

            numV_in = view.FindViewById<NumericWithUnit>(Resource.Id.num_Shear);

            numAst_out = view.FindViewById<NumericWithUnit>(Resource.Id.num_Ast);
            numAstmin_out = view.FindViewById<NumericWithUnit>(Resource.Id.num_Astmin);
            numtu_out = view.FindViewById<NumericWithUnit>(Resource.Id.num_tu);
            numtcu_out = view.FindViewById<NumericWithUnit>(Resource.Id.num_tcu);
            numtou_out = view.FindViewById<NumericWithUnit>(Resource.Id.num_tou);
            numtumax_out = view.FindViewById<NumericWithUnit>(Resource.Id.num_tumax);

            ctlStatus = view.FindViewById<ResultStatus>(Resource.Id.resultStatus);

            // Only these six controls get the TextChanged hook below and the zero and validity
            // checks.
            AllInputControls = new List<NumericWithUnit>() { numB, numH, numA, numD1, numS, numV_in };
            AllOutputControls = new List<NumericWithUnit>() { numAst_out, numAstmin_out, numtu_out, numtcu_out, numtou_out, numtumax_out};

            if (Helper.IsRightToLeft(Context))
            {
                view.FindViewById<TextView>(Resource.Id.textView_info1).Gravity = GravityFlags.Right;
            }

            // The spinner position is cast straight to tou_tcu_Enum, so the order of these titles
            // must match the enum's member order.
            string[] titles = { "0", "0.35", "0.7" };
            cmbTouTcu.Adapter = new ArrayAdapter(Context, Android.Resource.Layout.SimpleListItem1, titles);
            cmbTouTcu.ItemSelected += (o, e) => { TouTcuRatio = (tou_tcu_Enum)e.Position; DoCalculations(); };

            foreach (var item in AllInputControls)
            {
                item.TextChanged += (o, e) => { DoCalculations(); };
            }

            ctlMaterials.ValueChanged += (o, e) => { DoCalculations(); };

            return view;
        }

        /// <summary>
        /// Carries no state of its own: it reads and writes the spinner selection, so the saved int
        /// and the enum value are the same as the item position.
        /// </summary>
        private tou_tcu_Enum TouTcuRatio
        {
            get
            {
                return (tou_tcu_Enum)cmbTouTcu.SelectedItemPosition;
            }
            set
            {
                cmbTouTcu.SetSelection((int)value);
            }
        }

        protected override void ClearData()
        {
            // The previous flag value is saved and restored rather than set to false, so a caller
            // that already suppresses calculation keeps suppressing it.
            var oldIgnoreTextChanged = IgnoreTextChanged;
            IgnoreTextChanged = true;
            AllInputControls.ForEach(item => { item.ClearValue(); });
            AllOutputControls.ForEach(item => { item.ClearValue(); });
            IgnoreTextChanged = oldIgnoreTextChanged;
            DoCalculations();
        }

        private void ClearResult()
        {
            AllOutputControls.ForEach(item => { item.ClearValue(); });
        }

        /// <summary>
        /// Empties inputs that hold 0 unless the control allows zero, so a missing stored value
        /// (read back as 0) shows as blank and fails validation instead of being used.
        /// </summary>
        private void ClearIfZero()
        {
            var oldIgnoreTextChanged = IgnoreTextChanged;
            IgnoreTextChanged = true;
            foreach (var item in AllInputControls)
            {
                if (item.Value == 0 && !item.AllowZero)
                    item.ClearValue();
            }
            IgnoreTextChanged = oldIgnoreTextChanged;
            DoCalculations();
        }

        /// <summary>
        /// ClearData runs first so outputs and the materials control start from a known state
        /// before the defaults are assigned.
        /// </summary>
        protected override void FillDefaultData()
        {
            ClearData();

            var oldIgnoreTextChanged = IgnoreTextChanged;
            IgnoreTextChanged = true;

            numB.Value = 250;
            numH.Value = 500;
            numA.Value = 30;
            numD1.Value = 30;
            numS.Value = 200;
            numV_in.Value = 100000;
            TouTcuRatio = tou_tcu_Enum._0;
            ctlMaterials.LoadValues();
            

            IgnoreTextChanged = oldIgnoreTextChanged;
            DoCalculations();
        }

        internal override void ResetUnits()
        {
            AllInputControls.ForEach(item => { item.ResetUnit(); });
            AllOutputControls.ForEach(item => { item.ResetUnit(); });
            ctlMaterials.ResetUnits();
        }

        /// <summary>
        /// Every key falls back to 0 when absent, and ClearIfZero then blanks those fields. The key
        /// strings must match the ones used in SaveData.
        /// </summary>
        protected override void LoadData(Android.Content.ISharedPreferences prefs)
        {
            IgnoreTextChanged = true;

            numB.Value = prefs.GetFloat("B", 0);
            numH.Value = prefs.GetFloat("H", 0);
            numA.Value = prefs.GetFloat("a", 0);
            numD1.Value = prefs.GetFloat("d'", 0);
            numS.Value = prefs.GetFloat("s", 0);
            numV_in.Value = prefs.GetFloat("ShearForce", 0);

            TouTcuRatio = (tou_tcu_Enum)prefs.GetInt("TouTcuRatio", 0);

            ctlMaterials.LoadValues();

            // The flag is still true here, so the DoCalculations call inside ClearIfZero returns
            // early. The real calculation is the one below, after the flag is cleared.
            ClearIfZero();

            // This sets the flag to false instead of restoring an earlier value, unlike the other
            // bulk-update paths.
            IgnoreTextChanged = false;
            DoCalculations(); 

        }

        /// <summary>
        /// Values are narrowed to float for storage, so they reload as floats rather than the
        /// original double values.
        /// </summary>
        protected override void SaveData(Android.Content.ISharedPreferencesEditor editor)
        {
            editor.PutFloat("B", (float)numB.Value);
            editor.PutFloat("H", (float)numH.Value);
            editor.PutFloat("a", (float)numA.Value);
            editor.PutFloat("d'", (float)numD1.Value);
            editor.PutFloat("s", (float)numS.Value);
            editor.PutFloat("ShearForce", (float)numV_in.Value);
            editor.PutInt("TouTcuRatio", (int)TouTcuRatio);

            ctlMaterials.SaveValues();
        }

        /// <summary>
        /// Validates the inputs, calls CalcReinforcement, and maps the result state onto the
        /// outputs. With ResultOK every output is filled. With SmallSection every output except Ast
        /// is filled. With any other state all outputs are left empty.
        /// </summary>
        internal void DoCalculations()
        {
            if (IgnoreTextChanged)
                return;

            // On invalid input, CheckMissingValues has already set the error text, so the status
            // stays on that message and the outputs are emptied.
            if (!CheckMissingValues())
            {
                ClearResult();
                return;
            }

            var result = CalcReinforcement(
                numV_in.Value,
                numB.Value,
                numH.Value, 
                numA.Value,
                numD1.Value,
                numS.Value,
                TouTcuRatio,
                ctlMaterials.Fc,
                ctlMaterials.Fey);

            ShowInformation(result.State);
            if (result.State == ShearResultStateEnum.ResultOK)
            {
                numAst_out.Value = result.Ast;
            }
            else
            {
                // This also clears the intermediate outputs, but for SmallSection the block below
                // refills them. As a result, only Ast stays blank in that case.
                ClearResult();
            }

            if (result.State == ShearResultStateEnum.ResultOK || result.State == ShearResultStateEnum.SmallSection)
            {
                numAstmin_out.Value = result.Astmin;
                numtu_out.Value = result.tu;
                numtcu_out.Value = result.tcu;
                numtou_out.Value = result.tou;
                numtumax_out.Value = result.tumax;
            }
        }

        private bool CheckMissingValues()
        {
            // Hidden inputs are skipped, so a field whose layout visibility is not Visible never
            // blocks the calculation.
            if (!AllInputControls.Where(nc => nc.Visibility == ViewStates.Visible).All(nc => nc.IsValidValue) ||
                !ctlMaterials.AllHasValidValues)
            {
                ctlStatus.SetTextAndStatus(Resource.String.txtInvalidInputValue, ResultStatus.StatusEnum.Error);
                return false;
            }
            return true;
        }

        private void ShowInformation(ShearResultStateEnum resultState)
        {
            // Status is OK only for ResultOK. SmallSection, NotValidDimensions and any other state
            // are shown as errors.
            if(resultState == ShearResultStateEnum.ResultOK)
                ctlStatus.Status = ResultStatus.StatusEnum.OK;
            else
                ctlStatus.Status = ResultStatus.StatusEnum.Error;

            switch (resultState)
            {
                case ShearResultStateEnum.ResultOK:
                    ctlStatus.SetTextID(Resource.String.InfoResultOK);
                    return;
                case ShearResultStateEnum.SmallSection:
                    ctlStatus.SetTextID(Resource.String.InfoSmallSection);
                    return;
                case ShearResultStateEnum.NotValidDimensions:
                    ctlStatus.SetTextID(Resource.String.InfoInvalidDemensions);
                    return;
            }
            // Any result state not handled by a case above falls through to a placeholder text,
            // still with Error status.
            ctlStatus.Text = "-";
        }
    }
}

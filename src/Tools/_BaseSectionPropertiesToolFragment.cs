/*
 * Provides the shared screen behind every section-properties tool: CreateLayout inflates one
 * common layout, shows the subclass's figure, collects the fifteen result fields and lets the
 * subclass add its inputs through AddInput. Any input change runs PrepareCalculations, which
 * validates all inputs, calls the subclass's DoCalculations, reports the result status and either
 * fills or clears the results. IgnoreTextChanged suppresses recalculation while many inputs are
 * set at once, and input values persist as floats under each control's tag.
 */
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using EvleTix.Controls;
using EvleTix.Library;
using EvleTix.Library.Engineering.SectionProperties;
using System;
using System.Collections.Generic;
using System.Linq;

namespace EvleTix.Tools
{
    [SmartAssembly.Attributes.DoNotObfuscate]
    abstract class _BaseSectionPropertiesToolFragment : _BaseToolFragment
    {
        /// <summary>
        /// Drawable resource id shown in the figure card; each subclass supplies its shape's
        /// drawing.
        /// </summary>
        protected abstract int FigureResource { get; }
        ResultStatus ctlStatus;
        NumericWithUnit numXc, numYc, numArea;
        NumericWithUnit numIx1, numIy1, numIx1y1, numJ1, numIx, numIy, numIxy, numJ, numRx1, numRy1, numRx, numRy;
        LinearLayout inputsLayout;
        /// <summary>
        /// inputControls is filled by AddInput and drives validation, persistence and change
        /// handlers; resultControls lists every output so they can be cleared together.
        /// </summary>
        List<NumericWithUnit> inputControls, resultControls;
        /// <summary>
        /// True while code, not the user, sets several inputs, so TextChanged skips recalculating;
        /// callers set it back to false and then calculate once.
        /// </summary>
        bool IgnoreTextChanged;

        internal _BaseSectionPropertiesToolFragment(ToolsEnum toolID) : base(toolID)
        {
        }

        protected override View CreateLayout(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View root = inflater.Inflate(Resource.Layout.Eng_SectionProperties, container, false);

            ctlStatus = root.FindViewById<ResultStatus>(Resource.Id.ctlStatus);
            root.FindViewById<FigureCardView>(Resource.Id.crdFig).SetImageResource(FigureResource);

            inputsLayout = root.FindViewById<LinearLayout>(Resource.Id.lytInputs);
            numXc = root.FindViewById<NumericWithUnit>(Resource.Id.numXc);
            numYc = root.FindViewById<NumericWithUnit>(Resource.Id.numYc);
            numArea = root.FindViewById<NumericWithUnit>(Resource.Id.numArea);
            numIx1 = root.FindViewById<NumericWithUnit>(Resource.Id.numIx1);
            numIy1 = root.FindViewById<NumericWithUnit>(Resource.Id.numIy1);
            numIx1y1 = root.FindViewById<NumericWithUnit>(Resource.Id.numIx1y1);
            numJ1 = root.FindViewById<NumericWithUnit>(Resource.Id.numJ1);
            numIx = root.FindViewById<NumericWithUnit>(Resource.Id.numIx);
            numIy = root.FindViewById<NumericWithUnit>(Resource.Id.numIy);
            numIxy = root.FindViewById<NumericWithUnit>(Resource.Id.numIxy);
            numJ = root.FindViewById<NumericWithUnit>(Resource.Id.numJ);
            numRx1 = root.FindViewById<NumericWithUnit>(Resource.Id.numRx1);
            numRy1 = root.FindViewById<NumericWithUnit>(Resource.Id.numRy1);
            numRx = root.FindViewById<NumericWithUnit>(Resource.Id.numRx);
            numRy = root.FindViewById<NumericWithUnit>(Resource.Id.numRy);

            inputControls = new List<NumericWithUnit>();
            resultControls = new List<NumericWithUnit>();
            // Fifteen outputs in one list so ClearResult empties all of them in one pass; a new
            // result field must be added here too.
            resultControls.AddRange(new NumericWithUnit[] { numXc, numYc, numArea, numIx1, numIy1, numIx1y1, numJ1, numIx, numIy, numIxy, numJ, numRx1, numRy1, numRx, numRy });

            ResetResultUnits();
            // Must come after inputsLayout and inputControls are set, because AddInput adds to
            // both.
            PrepareInputControls();
            // Attached after the subclass has added its inputs, so every input, and only the
            // inputs, triggers recalculation.
            foreach (NumericWithUnit ctl in inputControls) { ctl.TextChanged += TextChanged; }

            return root;
        }

        private void ResetResultUnits()
        {
            numXc.UnitOverride = this.Unit;
            numYc.UnitOverride = this.Unit;
            numArea.UnitOverride = this.Unit2;
            numIx1.UnitOverride = this.Unit4;
            numIy1.UnitOverride = this.Unit4;
            numIx1y1.UnitOverride = this.Unit4;
            numJ1.UnitOverride = this.Unit4;
            numIx.UnitOverride = this.Unit4;
            numIy.UnitOverride = this.Unit4;
            numIxy.UnitOverride = this.Unit4;
            numJ.UnitOverride = this.Unit4;
            numRx1.UnitOverride = this.Unit;
            numRy1.UnitOverride = this.Unit;
            numRx.UnitOverride = this.Unit;
            numRy.UnitOverride = this.Unit;
        }

        protected NumericWithUnit AddInput(string Title, string Tag, bool allowZeroAndNegative = false)
        {
            NumericWithUnit num = new NumericWithUnit(Context);
            LinearLayout.LayoutParams prms = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.WrapContent);
            num.LayoutParameters = prms;
            num.Title = Title;
            num.TextGravity = GravityFlags.Center;
            // Inputs take the same Unit string as the length results.
            num.UnitOverride = this.Unit;
            // One flag governs both zero and negative values; by default the input refuses both.
            num.AllowNegative = allowZeroAndNegative;
            num.AllowZero = allowZeroAndNegative;
            // The tag becomes the preference key in LoadData and SaveData, so two inputs sharing a
            // tag would share one saved value.
            num.TagString = Tag;
            inputsLayout.AddView(num);
            inputControls.Add(num);

            return num;
        }

        private void TextChanged(object sender, EventArgs e)
        {
            if (IgnoreTextChanged) { return; }
            PrepareCalculations();
        }

        /// <summary>
        /// Each of these is read from the string resources on every access.
        /// </summary>
        protected string Unit => Resources.GetString(Resource.String.Units_StandardMillimitre);
        protected string Unit2 => Resources.GetString(Resource.String.Units_StandardMillimitre2);
        protected string Unit3 => Resources.GetString(Resource.String.Units_StandardMillimitre3);
        protected string Unit4 => Resources.GetString(Resource.String.Units_StandardMillimitre4);

        protected string DegreeSymbol => System.Char.ConvertFromUtf32(0x00B0);
        protected string AlphaSymbol => System.Char.ConvertFromUtf32(0x0251);
        protected string BetaSymbol => System.Char.ConvertFromUtf32(0x03B2);
        protected string GammaSymbol => System.Char.ConvertFromUtf32(0x0263);


        protected override void ClearData()
        {
            IgnoreTextChanged = true;
            // Inputs are cleared under suppression so their change events do not each recalculate;
            // the single PrepareCalculations at the end then updates the status for the emptied
            // inputs.
            foreach (NumericWithUnit ctl in inputControls) { ctl.ClearValue(); }
            IgnoreTextChanged = false;
            ClearResult();
            PrepareCalculations();
        }

        private void ClearResult()
        {
            foreach (NumericWithUnit ctl in resultControls) { ctl.ClearValue(); }
        }

        protected override void FillDefaultData()
        {
            // ClearData runs first and already recalculates once; the defaults are then set under
            // suppression and one more calculation runs.
            ClearData();
            IgnoreTextChanged = true;
            SetDefaultData();
            IgnoreTextChanged = false;
            PrepareCalculations();
        }

        internal override void ResetUnits()
        {
            // Leaves every unit override as set in CreateLayout and AddInput.
            return;
        }

        protected abstract void PrepareInputControls();

        protected abstract void SetDefaultData();

        private void PrepareCalculations()
        {
            // On invalid input CheckMissingValues has already shown the error; results are cleared
            // so stale numbers do not remain.
            if (!CheckMissingValues()) { ClearResult(); return; }

            SectionPropertiesResult res = DoCalculations();

            SetInfoMessage(res.Status);
            // Any non-OK status clears the results after SetInfoMessage has set the error state.
            if (res.Status != SectionPropertiesResultEnum.ResultOK) { ClearResult(); return; }

            numXc.Value = res.Xc;
            numYc.Value = res.Yc;
            numArea.Value = res.Area;

            numIx1.Value = res.Ix1;
            numIy1.Value = res.Iy1;
            numIx1y1.Value = res.Ix1y1;
            numJ1.Value = res.J1;

            numIx.Value = res.Ix;
            numIy.Value = res.Iy;
            numIxy.Value = res.Ixy;
            numJ.Value = res.J;

            numRx1.Value = res.Rx1;
            numRy1.Value = res.Ry1;

            numRx.Value = res.Rx;
            numRy.Value = res.Ry;
        }

        private bool CheckMissingValues()
        {
            // All, not any: one invalid input blocks the calculation, and with no inputs All
            // returns true.
            if (!inputControls.All(nc => nc.IsValidValue))
            {
                ctlStatus.SetTextAndStatus(Resource.String.Messages_MissingValues, ResultStatus.StatusEnum.Error);
                return false;
            }
            return true;
        }

        private void SetInfoMessage(SectionPropertiesResultEnum status)
        {
            if (status == SectionPropertiesResultEnum.ResultOK)
            {
                ctlStatus.SetTextAndStatus(Resource.String.Messages_Waiting, ResultStatus.StatusEnum.OK);
                return;
            }

            // For failures other than NotValidParameters only the status flag changes and the
            // message text stays as it was.
            ctlStatus.Status = ResultStatus.StatusEnum.Error;
            if (status == SectionPropertiesResultEnum.NotValidParameters)
            {
                ctlStatus.SetTextID(Resource.String.Messages_ValueIsNotValid);
            }
        }

        protected override void LoadData(ISharedPreferences prefs)
        {
            IgnoreTextChanged = true;
            // Defaults go in first so each preference lookup falls back to them; for example, with
            // no saved H a C-section shows 20.
            SetDefaultData();
            // Controls with an empty tag are skipped here and in SaveData, so they are never
            // persisted.
            foreach (NumericWithUnit ctl in inputControls.Where(itm => !string.IsNullOrEmpty(itm.TagString)))
            {
                ctl.Value = prefs.GetFloat(ctl.TagString, (float)ctl.Value);
            }
            IgnoreTextChanged = false;
            PrepareCalculations();
        }

        protected override void SaveData(ISharedPreferencesEditor editor)
        {
            foreach (NumericWithUnit ctl in inputControls.Where(itm => !string.IsNullOrEmpty(itm.TagString)))
            {
                // Stored as float to match the GetFloat calls in LoadData.
                editor.PutFloat(ctl.TagString, (float)ctl.Value);
            }
        }

        protected abstract Library.Engineering.SectionProperties.SectionPropertiesResult DoCalculations();
    }
}

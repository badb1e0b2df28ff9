/*
 * Drives a continuous-beam analysis screen. A span grid supplies the input, and every grid change
 * recomputes; the outcome goes to a status control and a diagram view. DoCalculations is the
 * single path: it stops while IgnoreTextChanged is set, or when the grid is empty or holds invalid
 * values. Otherwise it hands the span data and beam type to CalcBeam, then draws or clears the
 * diagrams according to the result state. The clear, load and default routines raise the flag
 * around bulk changes and then run one calculation.
 */
using System;

using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using EvleTix.Controls;
using static EvleTix.Library.Concrete.SyrianCode.Analysis.ContinuousBeam;

using SmartAssembly.Attributes;

namespace EvleTix.Tools
{
    [DoNotObfuscate]
    class EngAnalysisBeamFragment : _BaseToolFragment
    {
        /// <summary>
        /// While true, DoCalculations returns at once, so bulk edits to the grid don't start a
        /// calculation for each value changed.
        /// </summary>
        bool IgnoreTextChanged = false;
        #region Controls
        ContinuousBeamGrid grdSpans = null;
        ResultStatus ctlStatus = null;
        ContinuousBeamView ctlDiagrams = null;
        #endregion

        public EngAnalysisBeamFragment() : base(ToolsEnum.Eng_Analysis_Beam)
        {

        }

        protected override string ConfigFileName
        {
            get { return "EngAnalysisContinuousBeam"; }
        }

        protected override View CreateLayout(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View rslt = inflater.Inflate(Resource.Layout.fmt_eng_analysis_continuous_beam, container, false);

            grdSpans = rslt.FindViewById<ContinuousBeamGrid>(Resource.Id.grdSpans);
            ctlStatus = rslt.FindViewById<ResultStatus>(Resource.Id.ctlStatus);
            ctlDiagrams = rslt.FindViewById<ContinuousBeamView>(Resource.Id.ctlDiagrams);

            // Handlers are attached only after all three controls are looked up, because the
            // ValueChanged handler reaches ctlStatus and ctlDiagrams through DoCalculations.
            SetupEvents();

            return rslt;
        }

        void SetupEvents()
        {
            grdSpans.ValueChanged += (o, e) =>
            {
                DoCalculations();
            };

            grdSpans.BeforeAddSpan += (o, e) =>
            {

            };
        }

        /// <summary>
        /// The beam type is held by the grid, and this property only forwards to it; DoCalculations
        /// reads grdSpans.BeamType directly.
        /// </summary>
        BeamTypeEnum BeamType
        {
            get { return grdSpans.BeamType; }
            set { grdSpans.BeamType = value; }
        }

        protected override void ClearData()
        {
            // The previous value is restored afterwards rather than reset to false, so a call made
            // while suppression is already on leaves it on.
            var oldIgnoreTextChanged = IgnoreTextChanged;
            IgnoreTextChanged = true;

            grdSpans.ClearControls();

            IgnoreTextChanged = oldIgnoreTextChanged;

            // Runs once after the grid is emptied; with zero spans CheckMissingValues fails, so
            // the status shows the missing-parameter error and the diagrams are cleared.
            DoCalculations();
        }

        void ClearResult()
        {
            ctlDiagrams.ClearData();
        }

        protected override void FillDefaultData()
        {
            var oldIgnoreTextChanged = IgnoreTextChanged;
            IgnoreTextChanged = true;



            IgnoreTextChanged = oldIgnoreTextChanged;

            DoCalculations();
        }

        internal override void ResetUnits()
        {
            grdSpans.ResetUnits();
        }

        protected override void LoadData(Android.Content.ISharedPreferences prefs)
        {
            IgnoreTextChanged = true;

            // Passes -1, the same count argument the seismic screen passes to its grid when no
            // story cap applies.
            grdSpans.LoadValues(prefs, -1);

            // Set to false outright rather than restored, so loading always leaves recalculation
            // enabled.
            IgnoreTextChanged = false;

            DoCalculations();
        }

        protected override void SaveData(ISharedPreferencesEditor editor)
        {
            // Only the grid's values are persisted; status and diagrams are rebuilt by
            // DoCalculations after loading.
            grdSpans.SaveValues(editor);
        }

        internal void DoCalculations()
        {
            if (IgnoreTextChanged) return;
            // On failure, CheckMissingValues has already set the error status and cleared the
            // diagrams, so nothing more is done here.
            if (!CheckMissingValues()) return;

            var spansInfo = grdSpans.GetSpansInfo();
            var rslt = CalcBeam(spansInfo, grdSpans.BeamType);
            // The status is set from the result state before drawing, so a failed calculation
            // shows its reason while the diagrams are cleared.
            ShowInformation(rslt.State);
            if (rslt.State == ContinousBeamResultStateEnum.ResultOK)
            {
                // The same spansInfo given to the solver is passed for drawing, so the drawn
                // geometry matches the results.
                ctlDiagrams.DrawBeamResult(spansInfo, rslt);
            }
            else
            {
                ctlDiagrams.ClearData();
            }
        }

        bool CheckMissingValues()
        {
            bool rslt = true;

            // The initial true is overwritten; the check passes only when at least one span exists
            // and every span holds valid values.
            rslt = (grdSpans.ItemCount > 0) && grdSpans.AllHasValidValues;
            if (!rslt)
            {
                ctlStatus.SetTextAndStatus(Resource.String.errXMissedRequiredParameter, ResultStatus.StatusEnum.Error);
                ClearResult();
            }

            return rslt;
        }

        void ShowInformation(ContinousBeamResultStateEnum resultState )
        {
            if (resultState == ContinousBeamResultStateEnum.ResultOK)
            {
                ctlStatus.Status = ResultStatus.StatusEnum.OK;
            }
            else
            {
                ctlStatus.Status = ResultStatus.StatusEnum.Error;
            }

            // States not listed get the text "-" and keep the Error status set above.
            switch (resultState)
            {
                case ContinousBeamResultStateEnum.ResultOK:
                    ctlStatus.SetTextID(Resource.String.okCalcFinishedWithNoErrors);
                    break;
                case ContinousBeamResultStateEnum.NotValidLoads:
                    ctlStatus.SetTextID(Resource.String.errContinuousBeamValidLoads);
                    break;
                case ContinousBeamResultStateEnum.NotValidSpanLength:
                    ctlStatus.SetTextID(Resource.String.errContinuousBeamNotValidLength);
                    break;
                default:
                    ctlStatus.Text = "-";
                    break;
            }
        }
    }
}

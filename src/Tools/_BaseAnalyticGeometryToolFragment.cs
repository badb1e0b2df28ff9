/*
 * Provides the shared base for analytic-geometry tools built from point, line, circle and grid
 * controls. CreateLayout inflates the layout and calls the subclass's PrepareControls, which adds
 * controls through the Add* helpers. Input controls go into inputControls and are subscribed to
 * OnValueChanged. Any input change triggers PrepareCalculations, which runs DoCalculations only
 * when every input is valid and then sets the status line. IgnoreValueChanged suppresses
 * recalculation during bulk updates in ClearData, FillDefaultData and LoadData. The Load/Save
 * helpers store points, lines and circles as float preferences under name-derived keys.
 */
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using EvleTix.Controls;
using EvleTix.Library.Mathematics.AnalyticGeometry;
using System;
using System.Collections.Generic;
using System.Linq;
using SmartAssembly.Attributes;

namespace EvleTix.Tools
{
    [DoNotObfuscate]
    abstract class _BaseAnalyticGeometryToolFragment : _BaseToolFragment
    {
        /// <summary>
        /// While true, value-change events are ignored, so a bulk update triggers at most one
        /// PrepareCalculations afterwards instead of one per control.
        /// </summary>
        protected bool IgnoreValueChanged = false;
        /// <summary>
        /// Holds only controls added as inputs; result-side controls are kept out, so they are not
        /// validated, cleared or subscribed.
        /// </summary>
        private List<IInputControl> inputControls;

        // Controls
        private LinearLayout inputLayout;
        private LinearLayout resultLayout;
        protected ResultStatus ctlStatus;
        protected TextView lblResultInfo;

        internal _BaseAnalyticGeometryToolFragment(ToolsEnum toolID) : base(toolID) { }

        protected override View CreateLayout(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View ret = inflater.Inflate(Resource.Layout.layout_analytic_geometry, container, false);
            inputLayout = ret.FindViewById<LinearLayout>(Resource.Id.layInput);
            resultLayout = ret.FindViewById<LinearLayout>(Resource.Id.layResult);
            ctlStatus = ret.FindViewById<ResultStatus>(Resource.Id.ctlStatus);
            lblResultInfo = ret.FindViewById<TextView>(Resource.Id.lblResultInfo);
            lblResultInfo.Visibility = ViewStates.Gone;
            ret.FindViewById<FigureCardView>(Resource.Id.figureControl)
                .SetImageResource(FigureResource);
            // The list has to exist before PrepareControls, because the Add* helpers append to it
            // during that call.
            inputControls = new List<IInputControl>();
            PrepareControls();
            // Subscribing after PrepareControls gives every input added there exactly one
            // OnValueChanged handler.
            foreach (IInputControl ctrl in inputControls)
                ctrl.ValueChanged += OnValueChanged;
            return ret;
        }

        private void OnValueChanged(object sender, EventArgs e)
        {
            if (!IgnoreValueChanged)
                PrepareCalculations();
        }

        protected TextView AddTextView(string title)
        {
            TextView result = new TextView(Context);
            LinearLayout.LayoutParams Params = new LinearLayout.LayoutParams(
                ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
            // The top margin is 10 dp converted to pixels and truncated by the int cast.
            Params.TopMargin = (int)(10 * dp);
            result.LayoutParameters = Params;
            result.Text = title;
            result.Gravity = GravityFlags.Center;
            inputLayout.AddView(result);
            return result;
        }

        protected AnalyticGeometryPoint AddPointControl(string title, bool isInput)
        {
            AnalyticGeometryPoint result = new AnalyticGeometryPoint(Context);
            LinearLayout.LayoutParams Params = new LinearLayout.LayoutParams(
                ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
            result.LayoutParameters = Params;
            result.Title = title;
            // An output point goes to resultLayout only and never joins inputControls, so changing
            // it triggers no recalculation.
            if (isInput)
            {
                inputLayout.AddView(result);
                inputControls.Add(result);
            }
            else resultLayout.AddView(result);
            result.LayoutDirection = LayoutDirection.Ltr;
            return result;
        }

        protected AnalyticGeometryLine AddLineControl(string title = null)
        {
            // A null or empty title adds no caption; otherwise a centred TextView is placed above
            // the control in the input area.
            if (!String.IsNullOrEmpty(title))
                AddTextView(title);
            AnalyticGeometryLine result = new AnalyticGeometryLine(Context);
            LinearLayout.LayoutParams Params = new LinearLayout.LayoutParams(
                ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
            result.LayoutParameters = Params;
            inputLayout.AddView(result);
            inputControls.Add(result);
            result.LayoutDirection = LayoutDirection.Ltr;
            return result;
        }

        protected AnalyticGeometryCircle AddCircleControl(string title = null)
        {
            if (!String.IsNullOrEmpty(title))
                AddTextView(title);
            AnalyticGeometryCircle result = new AnalyticGeometryCircle(Context);
            LinearLayout.LayoutParams Params = new LinearLayout.LayoutParams(
                ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
            result.LayoutParameters = Params;
            inputLayout.AddView(result);
            inputControls.Add(result);
            result.LayoutDirection = LayoutDirection.Ltr;
            return result;
        }

        protected PointsGrid AddPointsGrid()
        {
            PointsGrid result = new PointsGrid(Context);
            LinearLayout.LayoutParams Params = new LinearLayout.LayoutParams(
                ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
            result.LayoutParameters = Params;
            inputLayout.AddView(result);
            inputControls.Add(result);
            result.LayoutDirection = LayoutDirection.Ltr;
            return result;
        }

        protected NumericWithUnit AddNumericResult(string Title, bool LTRDirection)
        {
            NumericWithUnit result = new NumericWithUnit(Context);
            LinearLayout.LayoutParams Params = new LinearLayout.LayoutParams(
                ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
            result.LayoutParameters = Params;
            result.Title = Title;
            result.UnitType = Library.Units.UnitTypes.None;
            result.UnitVisible = false;
            // Result numerics are read-only, unitless and placed in resultLayout, so they never
            // take part in validation or recalculation.
            result.ReadOnly = true;
            result.TextGravity = GravityFlags.Center;
            if (LTRDirection) result.LayoutDirection = LayoutDirection.Ltr;
            resultLayout.AddView(result);
            return result;
        }

        /// <summary>
        /// The width is MatchParent; the height is 5 dp.
        /// </summary>
        protected View AddMargin(bool toInput)
        {
            View mgn = new View(Context);
            LinearLayout.LayoutParams mgnParams = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, (int)(5 * dp));
            mgn.LayoutParameters = mgnParams;
            // toInput picks the input area; otherwise the spacer goes into the result area.
            if (toInput) inputLayout.AddView(mgn);
            else resultLayout.AddView(mgn);
            return mgn;
        }

        protected float dp => Helper.dpToPx(1, Context);
        protected override void ClearData()
        {
            // Each ClearValue would otherwise raise ValueChanged and recalculate on partly cleared
            // inputs.
            IgnoreValueChanged = true;
            foreach (IInputControl ctrl in inputControls)
            {
                ctrl.ClearValue();
            }
            IgnoreValueChanged = false;
            // Passing false shows the error status and calls ClearResult; ClearResult then runs
            // once more on the next line.
            SetInfoMessage(false);
            ClearResult();
        }

        protected override void FillDefaultData()
        {
            // ClearData runs first, so inputs that SetDefaultData does not set stay cleared, and a
            // single PrepareCalculations follows.
            ClearData();
            IgnoreValueChanged = true;
            SetDefaultData();
            IgnoreValueChanged = false;
            PrepareCalculations();
        }

        protected override void LoadData(ISharedPreferences prefs)
        {
            IgnoreValueChanged = true;
            // Defaults are applied before LoadDataLocal, so any control that LoadDataLocal does
            // not set keeps its default value.
            SetDefaultData();
            LoadDataLocal(prefs);
            IgnoreValueChanged = false;
            PrepareCalculations();
        }

        /// <summary>
        /// A missing key reads as 0. For example, name "A" reads "A_X" and "A_Y", and the point is
        /// (0, 0) if neither key exists.
        /// </summary>
        protected Point LoadPoint(ISharedPreferences prefs, string name) 
            => new Point() { X = prefs.GetFloat(name + "_X", 0), Y = prefs.GetFloat(name + "_Y", 0) };
        /// <summary>
        /// Coordinates are written as single-precision floats, so a reloaded point can differ
        /// slightly from the saved value.
        /// </summary>
        protected void SavePoint(ISharedPreferencesEditor editor, Point point, string name)
        {
            editor.PutFloat(name + "_X", (float)point.X);
            editor.PutFloat(name + "_Y", (float)point.Y);
        }
        /// <summary>
        /// Nested names build keys such as "L_StartPoint_X" and "L_EndPoint_Y" for the name "L".
        /// </summary>
        protected Line LoadLine(ISharedPreferences prefs, string name) 
            => new Line() { StartPoint = LoadPoint(prefs, name + "_StartPoint"), EndPoint = LoadPoint(prefs, name + "_EndPoint") };
        protected void SaveLine(ISharedPreferencesEditor editor, Line line, string name)
        {
            SavePoint(editor, line.StartPoint, name + "_StartPoint");
            SavePoint(editor, line.EndPoint, name + "_EndPoint");
        }
        /// <summary>
        /// For the name "C", the keys are "C_Center_X", "C_Center_Y" and "C_Radius"; a missing
        /// radius reads as 0.
        /// </summary>
        protected Circle LoadCircle(ISharedPreferences prefs, string name) 
            => new Circle() { Center = LoadPoint(prefs, name + "_Center"), Radius = prefs.GetFloat(name + "_Radius", 0) };
        protected void SaveCircle(ISharedPreferencesEditor editor, Circle circle, string name)
        {
            SavePoint(editor, circle.Center, name + "_Center");
            editor.PutFloat(name + "_Radius", (float)circle.Radius);
        }

        /// <summary>
        /// Called by LoadData while IgnoreValueChanged is set, so control updates made here do not
        /// recalculate.
        /// </summary>
        protected abstract void LoadDataLocal(ISharedPreferences prefs);
        protected abstract int FigureResource { get; }

        protected abstract void PrepareControls();

        protected abstract void SetDefaultData();

        /// <summary>
        /// Called only when every input reports IsValidValue; the returned flag chooses between the
        /// ready and error status.
        /// </summary>
        protected abstract bool DoCalculations();

        /// <summary>
        /// Can run more than once in a row (ClearData calls it both directly and through
        /// SetInfoMessage), so it should tolerate repeated calls.
        /// </summary>
        protected abstract void ClearResult();

        private void PrepareCalculations()
        {
            // All returns true on an empty list, so a tool with no input controls still
            // calculates.
            if (inputControls.All(ctrl => ctrl.IsValidValue))
            {
                bool CheckResult = DoCalculations();
                SetInfoMessage(CheckResult);
            }
            else SetInfoMessage(false);
        }

        protected void SetInfoMessage(bool success)
        {
            if (success)
                ctlStatus.SetTextAndStatus(
                    Resource.String.status_ready,
                    ResultStatus.StatusEnum.OK);
            else
            {
                ctlStatus.SetTextAndStatus(
                    Resource.String.status_error,
                    ResultStatus.StatusEnum.Error);
                // Results are cleared whenever the status turns to error, so stale values never
                // sit beside an error message.
                ClearResult();
            }
        }

        protected void SetResultInfo(string info)
        {
            lblResultInfo.Text = info;
            // A null or empty string hides the label entirely rather than leaving a blank line.
            lblResultInfo.Visibility = String.IsNullOrEmpty(info) ? ViewStates.Gone : ViewStates.Visible;
        }

        /// <summary>
        /// Left empty; numeric results here are created with UnitType None, so there are no units
        /// to reset.
        /// </summary>
        internal override void ResetUnits()
        {

        }
    }
}

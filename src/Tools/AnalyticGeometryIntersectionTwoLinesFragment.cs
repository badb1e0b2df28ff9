/*
 * Intersects two lines on the shared analytic-geometry tool fragment. Two line inputs feed
 * DoCalculations, which gets an intersection result from the geometry library and switches on its
 * status. The two statuses that carry a point show it in result A, while the parallel and
 * coincident statuses clear it. Each case sets its own info message. Inputs persist under "Line1"
 * and "Line2".
 */
using Android.Content;
using EvleTix.Controls;
using EvleTix.Library.Mathematics.AnalyticGeometry;
using AnalyticGeometryStatic = EvleTix.Library.Mathematics.AnalyticGeometry.AnalyticGeometry;

namespace EvleTix.Tools {
    [SmartAssembly.Attributes.DoNotObfuscate]
    internal class AnalyticGeometryIntersectionTwoLinesFragment : _BaseAnalyticGeometryToolFragment {

        #region Controls
        AnalyticGeometryLine ctrlLine1;
        AnalyticGeometryLine ctrlLine2;
        AnalyticGeometryPoint ctrlPoint;

        #endregion

        public AnalyticGeometryIntersectionTwoLinesFragment() : base(ToolsEnum.Math_AnalyticGeometry_IntersectionTwoLines) {
        }

        protected override string ConfigFileName => "MathAnalyticGeometryIntersectionTwoLines";

        protected override int FigureResource => Resource.Drawable.AnalyticGeometry_Intersection_Two_Lines;

        protected override void PrepareControls() {
            ctrlLine1 = AddLineControl(Resources.GetString(Resource.String.line) + " 1");
            ctrlLine2 = AddLineControl(Resources.GetString(Resource.String.line) + " 2");
            ctrlLine2.StartPointNumber = 3;
            ctrlPoint = AddPointControl("A", false);
        }

        protected override void SetDefaultData() {
            ctrlLine1.Line = new Line(new Point(4.0, 5.0), new Point(0.0, 8.0));
            ctrlLine2.Line = new Line(new Point(5.0, 4.0), new Point(8.0, 0.0));
        }

        protected override void ClearResult() {
            ctrlPoint.ClearValue();
            // Unlike the circle tools, clearing the result here also empties the info text.
            SetResultInfo(string.Empty);
        }

        protected override bool DoCalculations() {
            var inter = AnalyticGeometryStatic.GetIntersectionTwoLines(ctrlLine1.Line, ctrlLine2.Line);
            // The switch has no default branch, so a status outside these four leaves the point
            // and the message as they were.
            switch (inter.Status) {
            case IntersectionStatueEnum.Inside:
                ctrlPoint.Point = inter.Point.Value; // Will not be null
                SetResultInfo(Resources.GetString(Resource.String.intersectionInside));
                break;
            case IntersectionStatueEnum.Outside:
                ctrlPoint.Point = inter.Point.Value; // Will not be null
                SetResultInfo(Resources.GetString(Resource.String.intersectionOutside));
                break;
            case IntersectionStatueEnum.Parallel:
                ctrlPoint.ClearValue();
                SetResultInfo(Resources.GetString(Resource.String.linesAreParallel));
                break;
            case IntersectionStatueEnum.Coincident:
                ctrlPoint.ClearValue();
                SetResultInfo(Resources.GetString(Resource.String.linesAreCoincident));
                break;
            }
            return true;
        }

        #region Saving/Loading

        protected override void LoadDataLocal(ISharedPreferences prefs) {
            ctrlLine1.Line = LoadLine(prefs, "Line1");
            ctrlLine2.Line = LoadLine(prefs, "Line2");
        }

        protected override void SaveData(ISharedPreferencesEditor editor) {
            SaveLine(editor, ctrlLine1.Line, "Line1");
            SaveLine(editor, ctrlLine2.Line, "Line2");
        }
        #endregion

    }
}

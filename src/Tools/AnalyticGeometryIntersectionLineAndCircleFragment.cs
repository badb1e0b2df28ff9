/*
 * Finds where a line meets a circle, built on the shared analytic-geometry tool fragment. A line
 * input and a circle input feed DoCalculations, which asks the geometry library for the
 * intersections. It maps the number of results onto two result point controls and sets a matching
 * info message. Inputs persist under "Line" and "Circle".
 */
using Android.Content;
using EvleTix.Controls;
using EvleTix.Library.Mathematics.AnalyticGeometry;
using AnalyticGeometryStatic = EvleTix.Library.Mathematics.AnalyticGeometry.AnalyticGeometry;

namespace EvleTix.Tools {
    [SmartAssembly.Attributes.DoNotObfuscate]
    internal class AnalyticGeometryIntersectionLineAndCircleFragment : _BaseAnalyticGeometryToolFragment {

        #region Controls
        AnalyticGeometryLine ctrlLine;
        AnalyticGeometryCircle ctrlCircle;
        AnalyticGeometryPoint ctrlPoint1;
        AnalyticGeometryPoint ctrlPoint2;

        #endregion

        public AnalyticGeometryIntersectionLineAndCircleFragment() : base(ToolsEnum.Math_AnalyticGeometry_IntersectionLineAndCircle) {
        }

        protected override string ConfigFileName => "MathAnalyticGeometryIntersectionLineAndCircle";

        protected override int FigureResource => Resource.Drawable.AnalyticGeometry_Intersection_LineAndCircle;

        protected override void PrepareControls() {
            ctrlLine = AddLineControl(Resources.GetString(Resource.String.line));
            ctrlCircle = AddCircleControl(Resources.GetString(Resource.String.circle));

            // Result
            ctrlPoint1 = AddPointControl("A1", false);
            ctrlPoint2 = AddPointControl("A2", false);
        }

        protected override void SetDefaultData() {
            // With these defaults the circle centre (5, 4) lies |(-4)(-1) - 3(1)| / 5 = 0.2 from
            // the full line through the two points. That is far inside radius 10, so the line
            // crosses the circle twice.
            ctrlLine.Line = new Line(new Point(4.0, 5.0), new Point(0.0, 8.0));
            ctrlCircle.Circle = new Circle(new Point(5.0, 4.0), 10.0);
        }

        protected override void ClearResult() {
            ctrlPoint1.ClearValue();
            ctrlPoint2.ClearValue();
        }

        protected override bool DoCalculations() {
            var inters = AnalyticGeometryStatic.GetIntersectionLineAndCircle(ctrlLine.Line, ctrlCircle.Circle);
            // A null array and an empty array both mean no intersection. One element is reported
            // as a single point; with two or more, only the first two are shown.
            if (inters == null || inters.Length == 0) {
                ctrlPoint1.ClearValue();
                ctrlPoint2.ClearValue();
                SetResultInfo(Resources.GetString(Resource.String.noIntersection));
            } else if (inters.Length == 1) {
                // Each element carries its coordinates in a Point member, which is cast to Point
                // before it is displayed.
                ctrlPoint1.Point = (Point)inters[0].Point;
                ctrlPoint2.ClearValue();
                SetResultInfo(Resources.GetString(Resource.String.onePointsIntersection));
            } else {
                ctrlPoint1.Point = (Point)inters[0].Point;
                ctrlPoint2.Point = (Point)inters[1].Point;
                SetResultInfo(Resources.GetString(Resource.String.twoPointsIntersection));
            }
            return true;
        }

        #region Saving/Loading

        protected override void LoadDataLocal(ISharedPreferences prefs) {
            ctrlLine.Line = LoadLine(prefs, "Line");
            ctrlCircle.Circle = LoadCircle(prefs, "Circle");
        }

        protected override void SaveData(ISharedPreferencesEditor editor) {
            SaveLine(editor, ctrlLine.Line, "Line");
            SaveCircle(editor, ctrlCircle.Circle, "Circle");
        }
        #endregion

    }
}

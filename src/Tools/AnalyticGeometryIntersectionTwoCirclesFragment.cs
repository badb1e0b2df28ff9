/*
 * Finds the intersection points of two circles on the shared analytic-geometry tool fragment. Two
 * circle inputs feed DoCalculations, which first handles circles that compare equal. It then asks
 * the geometry library for the intersections and maps zero, one or two results onto the result
 * points A1 and A2, each with a matching info message. Inputs persist under "Circle1" and
 * "Circle2".
 */
using Android.Content;
using Android.OS;
using Android.Views;
using EvleTix.Controls;
using EvleTix.Library.Mathematics.AnalyticGeometry;
using AnalyticGeometryStatic = EvleTix.Library.Mathematics.AnalyticGeometry.AnalyticGeometry;

namespace EvleTix.Tools {
    [SmartAssembly.Attributes.DoNotObfuscate]
    internal class AnalyticGeometryIntersectionTwoCirclesFragment : _BaseAnalyticGeometryToolFragment {

        #region Controls
        AnalyticGeometryCircle ctrlCircle1;
        AnalyticGeometryCircle ctrlCircle2;
        AnalyticGeometryPoint ctrlPoint1;
        AnalyticGeometryPoint ctrlPoint2;

        #endregion

        public AnalyticGeometryIntersectionTwoCirclesFragment() : base(ToolsEnum.Math_AnalyticGeometry_IntersectionTwoCircles) {
        }

        protected override string ConfigFileName => "MathAnalyticGeometryIntersectionTwoCircles";

        protected override int FigureResource => Resource.Drawable.AnalyticGeometry_Intersection_Two_Circles;

        protected override void PrepareControls() {
            ctrlCircle1 = AddCircleControl(Resources.GetString(Resource.String.circle) + " 1");
            ctrlCircle2 = AddCircleControl(Resources.GetString(Resource.String.circle) + " 2");

            // Result
            ctrlPoint1 = AddPointControl("A1", false);
            ctrlPoint2 = AddPointControl("A2", false);
        }

        protected override void SetDefaultData() {
            // Defaults: the centres (7, 4) and (5, 4) are 2 apart and both radii are 10, so the
            // circles cross twice. The common chord lies at x = 6, one unit from each centre,
            // which gives y = 4 ± sqrt(100 - 1) ≈ 4 ± 9.95.
            ctrlCircle1.Circle = new Circle(new Point(7, 4), 10);
            ctrlCircle2.Circle = new Circle(new Point(5, 4), 10);
        }

        protected override void ClearResult() {
            ctrlPoint1.ClearValue();
            ctrlPoint2.ClearValue();
        }

        protected override bool DoCalculations() {
            // Equal circles share every point, so this case is handled before the library call.
            // The results are cleared, the coincident message is shown and true is returned.
            if (ctrlCircle1.Circle == ctrlCircle2.Circle) {
                ClearResult();
                SetResultInfo(Resources.GetString(Resource.String.circlesAreCoincident));
                return true;
            }
            var inter = AnalyticGeometryStatic.GetIntersectionTwoCircles(ctrlCircle1.Circle, ctrlCircle2.Circle);
            if (inter == null || inter.Length == 0) {
                ctrlPoint1.ClearValue();
                ctrlPoint2.ClearValue();
                SetResultInfo(Resources.GetString(Resource.String.noIntersection));
            } else if (inter.Length == 1) {
                // Unlike the line-and-circle tool, the array elements are points themselves and
                // are assigned without a cast. Any elements past the second are ignored.
                ctrlPoint1.Point = inter[0];
                ctrlPoint2.ClearValue();
                SetResultInfo(Resources.GetString(Resource.String.onePointsIntersection));
            } else {
                ctrlPoint1.Point = inter[0];
                ctrlPoint2.Point = inter[1];
                SetResultInfo(Resources.GetString(Resource.String.twoPointsIntersection));
            }
            return true;
        }

        #region Saving/Loading

        protected override void LoadDataLocal(ISharedPreferences prefs) {
            ctrlCircle1.Circle = LoadCircle(prefs, "Circle1");
            ctrlCircle2.Circle = LoadCircle(prefs, "Circle2");
        }

        protected override void SaveData(ISharedPreferencesEditor editor) {
            SaveCircle(editor, ctrlCircle1.Circle, "Circle1");
            SaveCircle(editor, ctrlCircle2.Circle, "Circle2");
        }
        #endregion

    }
}

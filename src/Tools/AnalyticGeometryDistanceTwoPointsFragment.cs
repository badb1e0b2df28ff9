/*
 * Shows the distance between two points using the shared analytic-geometry tool fragment. Two
 * editable point controls feed DoCalculations, which asks the geometry library for the distance
 * and writes it to a numeric result. Inputs are saved and loaded under the keys "P1" and "P2",
 * which must match in both methods.
 */
using Android.Content;
using EvleTix.Controls;
using EvleTix.Library.Mathematics.AnalyticGeometry;
using AnalyticGeometryStatic = EvleTix.Library.Mathematics.AnalyticGeometry.AnalyticGeometry;

namespace EvleTix.Tools {
    [SmartAssembly.Attributes.DoNotObfuscate]
    class AnalyticGeometryDistanceTwoPointsFragment : _BaseAnalyticGeometryToolFragment {

        #region Controls
        AnalyticGeometryPoint ctrlP1;
        AnalyticGeometryPoint ctrlP2;
        NumericWithUnit numDistance;

        #endregion

        public AnalyticGeometryDistanceTwoPointsFragment() : base(ToolsEnum.Math_AnalyticGeometry_DistanceTwoPoints) {
        }

        protected override string ConfigFileName => "MathAnalyticGeometryDistanceTwoPoints";

        protected override int FigureResource => Resource.Drawable.AnalyticGeometry_Distance_Two_Points;

        protected override void PrepareControls() {
            // Data
            ctrlP1 = AddPointControl("P1", true);
            ctrlP2 = AddPointControl("P2", true);

            // Result
            numDistance = AddNumericResult(Resources.GetString(Resource.String.distance), false);
        }

        protected override void SetDefaultData() {
            // The defaults differ by dx = 4 and dy = -6, so the Euclidean distance is sqrt(16 +
            // 36) = sqrt(52) ≈ 7.21.
            ctrlP1.Point = new Point(3.0, 2.0);
            ctrlP2.Point = new Point(7.0, -4.0);
        }

        protected override void ClearResult() {
            numDistance.ValueString = string.Empty;
        }

        protected override bool DoCalculations() {
            // Unlike the point-to-line tool, this method makes no NaN check. Whatever the library
            // returns is shown, and true is returned in every case.
            double d = AnalyticGeometryStatic.GetDistanceTwoPoints(ctrlP1.Point, ctrlP2.Point);
            numDistance.Value = d;
            return true;
        }

        #region Saving/Loading

        protected override void LoadDataLocal(ISharedPreferences prefs) {
            ctrlP1.Point = LoadPoint(prefs, "P1");
            ctrlP2.Point = LoadPoint(prefs, "P2");
        }

        protected override void SaveData(ISharedPreferencesEditor editor) {
            SavePoint(editor, ctrlP1.Point, "P1");
            SavePoint(editor, ctrlP2.Point, "P2");
        }
        #endregion

    }
}

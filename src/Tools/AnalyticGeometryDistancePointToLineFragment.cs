/*
 * Shows the distance from a point to a line by overriding the hooks of the shared
 * analytic-geometry tool fragment. PrepareControls builds one point input, one line input and a
 * numeric result. SetDefaultData or LoadDataLocal fills the inputs, and DoCalculations passes them
 * to the geometry library and writes the returned distance. SaveData and LoadDataLocal share the
 * keys "Point" and "Line", so renaming a key on one side loses the stored input.
 */
using Android.Content;
using EvleTix.Controls;
using EvleTix.Library.Mathematics.AnalyticGeometry;
using AnalyticGeometryStatic = EvleTix.Library.Mathematics.AnalyticGeometry.AnalyticGeometry;

namespace EvleTix.Tools {
    [SmartAssembly.Attributes.DoNotObfuscate]
    internal class AnalyticGeometryDistancePointToLineFragment : _BaseAnalyticGeometryToolFragment {

        #region Controls
        AnalyticGeometryPoint ctrlP;
        AnalyticGeometryLine ctrlLine;
        NumericWithUnit numDistance;

        #endregion

        public AnalyticGeometryDistancePointToLineFragment() : base(ToolsEnum.Math_AnalyticGeometry_DistancePointToLine) {
        }

        protected override string ConfigFileName => "MathAnalyticGeometryDistancePointToLine";

        protected override int FigureResource => Resource.Drawable.AnalyticGeometry_Distance_Point_To_Line;

        protected override void PrepareControls() {
            // Data
            ctrlP = AddPointControl("P", true);
            ctrlLine = AddLineControl(Resources.GetString(Resource.String.line));

            // Result
            numDistance = AddNumericResult(Resources.GetString(Resource.String.distance), false);
        }

        protected override void SetDefaultData() {
            // Defaults: the line runs from (4, 5) to (0, 8), so its direction is (-4, 3) with
            // length 5. P is offset (-1, -3) from (4, 5), so its perpendicular distance to the
            // full line is |(-4)(-3) - 3(-1)| / 5 = 15 / 5 = 3.
            ctrlP.Point = new Point(3.0, 2.0);
            ctrlLine.Line = new Line(new Point(4.0, 5.0), new Point(0.0, 8.0));
        }

        protected override void ClearResult() {
            numDistance.ValueString = string.Empty;
        }

        protected override bool DoCalculations() {
            double d = AnalyticGeometryStatic.GetDistancePointToLine(ctrlP.Point, ctrlLine.Line);
            // A NaN distance is never written to the result field; false is returned instead.
            if (double.IsNaN(d)) return false;
            numDistance.Value = d;
            return true;
        }

        #region Saving/Loading

        protected override void LoadDataLocal(ISharedPreferences prefs) {
            ctrlP.Point = LoadPoint(prefs, "Point");
            ctrlLine.Line = LoadLine(prefs, "Line");
        }

        protected override void SaveData(ISharedPreferencesEditor editor) {
            SavePoint(editor, ctrlP.Point, "Point");
            SaveLine(editor, ctrlLine.Line, "Line");
        }
        #endregion

    }
}

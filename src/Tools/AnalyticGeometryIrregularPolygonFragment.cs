/*
 * Computes the perimeter and area of a polygon entered as a grid of points, using the shared
 * analytic-geometry tool fragment. DoCalculations reads the grid's points and passes them to the
 * geometry library once there are at least three. The grid saves and loads its own values, so this
 * fragment defines no preference keys of its own.
 */
using Android.Content;
using EvleTix.Controls;
using EvleTix.Library.Mathematics.AnalyticGeometry;
using System.Linq;
using AnalyticGeometryStatic = EvleTix.Library.Mathematics.AnalyticGeometry.AnalyticGeometry;

namespace EvleTix.Tools {
    [SmartAssembly.Attributes.DoNotObfuscate]
    internal class AnalyticGeometryIrregularPolygonFragment : _BaseAnalyticGeometryToolFragment {

        #region Controls
        PointsGrid grdPoints;
        NumericWithUnit numArea;
        NumericWithUnit numPerimeter;
        #endregion

        public AnalyticGeometryIrregularPolygonFragment() : base(ToolsEnum.Math_AnalyticGeometry_IrregularPolygon) {
        }

        protected override string ConfigFileName => "MathAnalyticGeometryIrregularPolygon";

        protected override int FigureResource => Resource.Drawable.AnalyticGeometry_Irregular_Polygon;

        protected override void PrepareControls() {
            grdPoints = AddPointsGrid();

            numPerimeter = AddNumericResult(Resources.GetString(Resource.String.perimeter), false);
            numArea = AddNumericResult(Resources.GetString(Resource.String.area), false);
        }

        /// <summary>
        /// There is no default polygon; the grid is left as it is.
        /// </summary>
        protected override void SetDefaultData() {
        }

        protected override void ClearResult() {
            numPerimeter.ValueString = string.Empty;
            numArea.ValueString = string.Empty;
        }

        protected override bool DoCalculations() {
            var pts = grdPoints.GetPoints();
            // Fewer than three points cannot form a polygon, so false is returned and neither
            // result is written.
            if (pts.Count() < 3) return false;
            var res = AnalyticGeometryStatic.CalculateIrregularPolygon(pts);
            numPerimeter.Value = res.Perimeter;
            numArea.Value = res.Area;
            return true;
        }

        #region Saving/Loading

        protected override void LoadDataLocal(ISharedPreferences prefs) {
            grdPoints.LoadValues(prefs);
        }

        protected override void SaveData(ISharedPreferencesEditor editor) {
            grdPoints.SaveValues(editor);
        }
        #endregion

    }
}

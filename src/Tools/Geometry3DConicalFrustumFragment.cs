/*
 * Connects a conical frustum form to the ConicalFrustum solver. Four length fields (r1, r2, h, l)
 * feed the calculation. Five area and volume fields, with separate top and bottom base areas, are
 * filled from the result. SetDefaultData checks r1, r2 and h with the values 4, 6 and 7.
 * DoCalculations writes fields back only when the result is OK and returns its Status either way.
 */
using Android.Views;
using EvleTix.Library.Mathematics.Geometry;
using SmartAssembly.Attributes;

namespace EvleTix.Tools
{
    [DoNotObfuscate]
    class Geometry3DConicalFrustumFragment : _BaseGeometryToolFragment
    {
        /// <summary>
        /// Only r1, r2, h and l are passed to Calculate; the remaining five fields are outputs
        /// taken from the result.
        /// </summary>
        private Controls.CheckedNumeric r1, r2, h, l, larea, bareatop, bareabottom, area, volume;
        private ConicalFrustum MyTool = new ConicalFrustum();

        public Geometry3DConicalFrustumFragment() : base(ToolsEnum.Math_Geometry3D_ConicalFrustum)
        {

        }

        protected override string ConfigFileName
        {
            get { return "MathGeometry3DConicalFrustum"; }
        }

        protected override int FigureResource
        {
            get { return Resource.Drawable.Geometry3D_conical_frustum_Light; }
        }

        protected override int IndependentCount
        {
            get { return MyTool.IndependentCount; }
        }

        protected override void PrepareInputControls()
        {
            r1 = AddCheckedNumeric("r1", Unit, true, "r1");
            r2 = AddCheckedNumeric("r2", Unit, true, "r2");
            h = AddCheckedNumeric("h", Unit, true, "h");
            l = AddCheckedNumeric("l", Unit, true, "l");
            AddMargin();
            larea = AddCheckedNumeric(Resources.GetString(Resource.String.geometry_lateralarea), Unit2);
            bareatop = AddCheckedNumeric(Resources.GetString(Resource.String.geometry_basearea_top), Unit2);
            bareabottom = AddCheckedNumeric(Resources.GetString(Resource.String.geometry_basearea_bottom), Unit2);
            area = AddCheckedNumeric(Resources.GetString(Resource.String.geometry_area), Unit2);
            volume = AddCheckedNumeric(Resources.GetString(Resource.String.geometry_volume), Unit3);
        }

        protected override void SetDefaultData()
        {
            r1.Checked = true;
            r2.Checked = true;
            h.Checked = true;
            r1.Value = 4;
            r2.Value = 6;
            h.Value = 7;
        }

        protected override GeometryResultEnum DoCalculations()
        {
            // The argument order r1, r2, h, l has to match ConicalFrustum.Calculate. With the
            // defaults, r1=4, r2=6 and h=7 are checked and l is left for the solver.
            ConicalFrustum.Result res = MyTool.Calculate(r1.ValueIfChecked, r2.ValueIfChecked, h.ValueIfChecked, l.ValueIfChecked);
            if (res.OK)
            {
                r1.SetValueIfNotChecked(res.r1);
                r2.SetValueIfNotChecked(res.r2);
                h.SetValueIfNotChecked(res.h);
                l.SetValueIfNotChecked(res.l);
                larea.SetValueIfNotChecked(res.LateralArea);
                // The top and bottom controls read BaseAreaTop and BaseAreaBottom respectively;
                // swapping them would show each area under the other's label.
                bareatop.SetValueIfNotChecked(res.BaseAreaTop);
                bareabottom.SetValueIfNotChecked(res.BaseAreaBottom);
                // Total area and volume are assigned directly, so they always show the latest OK
                // result.
                area.Value = res.Area;
                volume.Value = res.Volume;
            }
            return res.Status;
        }
    }
}

/*
 * Connects a pyramidal frustum form to the PyramidalFrustum solver. It has a side count n, two
 * edges a1 and a2, two radii r_out1 and r_out2, a height h, and five area and volume fields with
 * separate top and bottom base areas. n and h are Required, and n accepts only integers.
 * SetDefaultData checks n, a1, a2 and h. DoCalculations writes outputs back only when the result
 * is OK and returns its Status either way.
 */
using Android.Views;
using EvleTix.Library.Mathematics.Geometry;
using SmartAssembly.Attributes;

namespace EvleTix.Tools
{
    [DoNotObfuscate]
    class Geometry3DPyramidalFrustumFragment : _BaseGeometryToolFragment
    {
        /// <summary>
        /// Six of these feed Calculate (n, a1, a2, r_out1, r_out2, h); the five area and volume
        /// fields are outputs only.
        /// </summary>
        private Controls.CheckedNumeric n, a1, a2, r_out1, r_out2, h, area, larea, bareatop, bareabottom, volume;
        private PyramidalFrustum MyTool = new PyramidalFrustum();

        public Geometry3DPyramidalFrustumFragment() : base(ToolsEnum.Math_Geometry3D_PyramidalFrustum)
        {

        }

        protected override string ConfigFileName
        {
            get { return "MathGeometry3DPyramidalFrustum"; }
        }

        protected override int FigureResource
        {
            get { return Resource.Drawable.Geometry3D_pyramidal_frustum_Light; }
        }

        protected override int IndependentCount
        {
            get { return MyTool.IndependentCount; }
        }

        protected override void PrepareInputControls()
        {
            n = AddCheckedNumeric("n", Sides, true, "n");
            a1 = AddCheckedNumeric("a1", Unit, true, "a1");
            a2 = AddCheckedNumeric("a2", Unit, true, "a2");
            r_out1 = AddCheckedNumeric("R1", Unit, true, "r_out1");
            r_out2 = AddCheckedNumeric("R2", Unit, true, "r_out2");
            h = AddCheckedNumeric("h", Unit, true, "h");
            AddMargin();
            larea = AddCheckedNumeric(Resources.GetString(Resource.String.geometry_lateralarea), Unit2);
            bareatop = AddCheckedNumeric(Resources.GetString(Resource.String.geometry_basearea_top), Unit2);
            bareabottom = AddCheckedNumeric(Resources.GetString(Resource.String.geometry_basearea_bottom), Unit2);
            area = AddCheckedNumeric(Resources.GetString(Resource.String.geometry_area), Unit2);
            volume = AddCheckedNumeric(Resources.GetString(Resource.String.geometry_volume), Unit3);

            n.Required = true;
            // n is cast to int? before it is passed on, so restricting it to integers keeps a
            // value like 7.9 from being truncated to 7.
            n.OnlyInteger = true;
            h.Required = true;
        }

        protected override void SetDefaultData()
        {
            n.Checked = true;
            a1.Checked = true;
            a2.Checked = true;
            h.Checked = true;
            // The defaults are n=8, a1=4, a2=6 and h=7, which leaves r_out1 and r_out2 unchecked
            // for the solver to fill.
            n.Value = 8;
            a1.Value = 4;
            a2.Value = 6;
            h.Value = 7;
        }

        protected override GeometryResultEnum DoCalculations()
        {
            // The argument order has to match PyramidalFrustum.Calculate: n, a1, a2, r_out1,
            // r_out2, h.
            PyramidalFrustum.Result res = MyTool.Calculate((int?)n.ValueIfChecked, a1.ValueIfChecked, a2.ValueIfChecked, 
                r_out1.ValueIfChecked, r_out2.ValueIfChecked, h.ValueIfChecked);
            if (res.OK)
            {
                a1.SetValueIfNotChecked(res.a1);
                a2.SetValueIfNotChecked(res.a2);
                r_out1.SetValueIfNotChecked(res.r_out1);
                r_out2.SetValueIfNotChecked(res.r_out2);
                // The areas and volume are assigned unconditionally on an OK result, so the top
                // and bottom base areas always reflect the latest calculation.
                larea.Value = res.LateralArea;
                bareatop.Value = res.BaseAreaTop;
                bareabottom.Value = res.BaseAreaBottom;
                area.Value = res.Area;
                volume.Value = res.Volume;
            }
            return res.Status;
        }
    }
}

/*
 * Connects a pyramid form to the Pyramid solver. It has a side count n, lengths a, r_in, r_out and
 * h, and four area and volume fields. n and h are marked Required, and n is limited to integers.
 * SetDefaultData checks n, a and h with the values 8, 4 and 3. DoCalculations casts n to int? for
 * the solver and copies results back only when the result is OK.
 */
using Android.Views;
using EvleTix.Library.Mathematics.Geometry;
using SmartAssembly.Attributes;

namespace EvleTix.Tools
{
    [DoNotObfuscate]
    class Geometry3DPyramidFragment : _BaseGeometryToolFragment
    {
        private Controls.CheckedNumeric n, a, r_in, r_out, h, area, larea, barea, volume;
        private Pyramid MyTool = new Pyramid();

        public Geometry3DPyramidFragment() : base(ToolsEnum.Math_Geometry3D_Pyramid)
        {

        }

        protected override string ConfigFileName
        {
            get { return "MathGeometry3DPyramid"; }
        }

        protected override int FigureResource
        {
            get { return Resource.Drawable.Geometry3D_pyramid_Light; }
        }

        protected override int IndependentCount
        {
            get { return MyTool.IndependentCount; }
        }

        protected override void PrepareInputControls()
        {
            // n uses the Sides unit rather than a length; the labels "r" and "R" belong to the
            // r_in and r_out controls.
            n = AddCheckedNumeric("n", Sides, true, "n");
            a = AddCheckedNumeric("a", Unit, true, "a");
            r_in = AddCheckedNumeric("r", Unit, true, "r_in");
            r_out = AddCheckedNumeric("R", Unit, true, "r_out");
            h = AddCheckedNumeric("h", Unit, true, "h");
            AddMargin();
            larea = AddCheckedNumeric(Resources.GetString(Resource.String.geometry_lateralarea), Unit2);
            barea = AddCheckedNumeric(Resources.GetString(Resource.String.geometry_basearea), Unit2);
            area = AddCheckedNumeric(Resources.GetString(Resource.String.geometry_area), Unit2);
            volume = AddCheckedNumeric(Resources.GetString(Resource.String.geometry_volume), Unit3);

            n.Required = true;
            // Keeping n integral matters because DoCalculations casts it to int?, and that cast
            // truncates a fractional value such as 8.7 to 8.
            n.OnlyInteger = true;
            h.Required = true;
        }

        protected override void SetDefaultData()
        {
            n.Checked = true;
            a.Checked = true;
            h.Checked = true;
            // With the defaults, r_in and r_out stay unchecked and are the lengths the solver is
            // expected to fill.
            n.Value = 8;
            a.Value = 4;
            h.Value = 3;
        }

        protected override GeometryResultEnum DoCalculations()
        {
            // The argument order n, a, r_in, r_out, h has to match Pyramid.Calculate.
            Pyramid.Result res = MyTool.Calculate((int?)n.ValueIfChecked, 
                a.ValueIfChecked, r_in.ValueIfChecked, r_out.ValueIfChecked, h.ValueIfChecked);
            if (res.OK)
            {
                a.SetValueIfNotChecked(res.a);
                a.SetValueIfNotChecked(res.a);
                r_in.SetValueIfNotChecked(res.r_in);
                r_out.SetValueIfNotChecked(res.r_out);
                // The lateral, base and total areas and the volume are assigned directly from the
                // result.
                larea.Value = res.LateralArea;
                barea.Value = res.BaseArea;
                area.Value = res.Area;
                volume.Value = res.Volume;
            }
            return res.Status;
        }
    }
}

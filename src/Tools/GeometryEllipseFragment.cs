/*
 * Connects an ellipse form to the Ellipse solver. Three length fields a, b and c feed
 * Ellipse.Calculate, and area and perimeter are filled from the result. SetDefaultData gives a and
 * b as the known pair. Fields are written back only when the result is OK, and the Status is
 * returned either way.
 */
using Android.Views;
using EvleTix.Library.Mathematics.Geometry;
using SmartAssembly.Attributes;

namespace EvleTix.Tools
{
    [DoNotObfuscate]
    class GeometryEllipseFragment : _BaseGeometryToolFragment
    {
        private Controls.CheckedNumeric a, b, c, area, perimeter;
        private Ellipse MyTool = new Ellipse();

        public GeometryEllipseFragment() : base(ToolsEnum.Math_Geometry_Ellipse)
        {

        }

        protected override string ConfigFileName
        {
            get { return "MathGeometryEllipse"; }
        }

        protected override int FigureResource
        {
            get { return Resource.Drawable.Geometry_ellipse_Light; }
        }

        protected override int IndependentCount
        {
            get { return MyTool.IndependentCount; }
        }

        protected override void PrepareInputControls()
        {
            a = AddCheckedNumeric("a", Unit, true, "a");
            b = AddCheckedNumeric("b", Unit, true, "b");
            c = AddCheckedNumeric("c", Unit, true, "c");
            AddMargin();
            area = AddCheckedNumeric(Resources.GetString(Resource.String.geometry_area), Unit2);
            // Perimeter uses the length unit Unit, while area uses the squared unit Unit2.
            perimeter = AddCheckedNumeric(Resources.GetString(Resource.String.geometry_perimeter), Unit);
        }

        protected override void SetDefaultData()
        {
            a.Checked = true;
            b.Checked = true;
            // c is explicitly unchecked so that a=4 and b=3 are the given pair and c comes from
            // the result.
            c.Checked = false;
            a.Value = 4;
            b.Value = 3;
        }

        protected override GeometryResultEnum DoCalculations()
        {
            // The argument order a, b, c has to match Ellipse.Calculate.
            Ellipse.Result res = MyTool.Calculate(a.ValueIfChecked, b.ValueIfChecked, c.ValueIfChecked);
            if (res.OK)
            {
                a.SetValueIfNotChecked(res.a);
                b.SetValueIfNotChecked(res.b);
                c.SetValueIfNotChecked(res.c);
                // Area and perimeter are assigned outright rather than through
                // SetValueIfNotChecked.
                area.Value = res.Area;
                perimeter.Value = res.Perimeter;
            }
            return res.Status;
        }
    }
}

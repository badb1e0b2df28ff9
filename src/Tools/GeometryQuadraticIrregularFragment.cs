/*
 * Connects an irregular four-sided figure form to the QuadraticIrregular solver. It has four side
 * lengths a to d and two lengths d1 and d2. Area and perimeter are filled from the result.
 * SetDefaultData checks five of the six lengths. DoCalculations copies values back only when the
 * result is OK and returns its Status in every case.
 */
using Android.Views;
using EvleTix.Library.Mathematics.Geometry;
using SmartAssembly.Attributes;

namespace EvleTix.Tools
{
    [DoNotObfuscate]
    class GeometryQuadraticIrregularFragment : _BaseGeometryToolFragment
    {
        /// <summary>
        /// The first six are passed to Calculate in the order a, b, c, d, d1, d2; area and
        /// perimeter are outputs only.
        /// </summary>
        private Controls.CheckedNumeric a, b, c, d, d1, d2, area, perimeter;
        private QuadraticIrregular MyTool = new QuadraticIrregular();

        public GeometryQuadraticIrregularFragment() : base(ToolsEnum.Math_Geometry_QuadraticIrregular)
        {

        }

        protected override string ConfigFileName
        {
            get { return "MathGeometryQuadraticIrregular"; }
        }

        protected override int FigureResource
        {
            get { return Resource.Drawable.Geometry_quadratic_irregular_Light; }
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
            d = AddCheckedNumeric("d", Unit, true, "d");
            d1 = AddCheckedNumeric("d1", Unit, true, "d1");
            d2 = AddCheckedNumeric("d2", Unit, true, "d2");
            AddMargin();
            area = AddCheckedNumeric(Resources.GetString(Resource.String.geometry_area), Unit2);
            perimeter = AddCheckedNumeric(Resources.GetString(Resource.String.geometry_perimeter), Unit);
        }

        protected override void SetDefaultData()
        {
            // The defaults check a=4, b=5, c=6, d=3 and d1=7, leaving d2 as the one length for the
            // solver to fill.
            a.Checked = true;
            b.Checked = true;
            c.Checked = true;
            d.Checked = true;
            d1.Checked = true;
            a.Value = 4;
            b.Value = 5;
            c.Value = 6;
            d.Value = 3;
            d1.Value = 7;
        }

        protected override GeometryResultEnum DoCalculations()
        {
            // The argument order has to match QuadraticIrregular.Calculate, because swapping d1
            // and d2 would feed the wrong lengths.
            QuadraticIrregular.Result res = MyTool.Calculate(a.ValueIfChecked, b.ValueIfChecked, 
                c.ValueIfChecked, d.ValueIfChecked, d1.ValueIfChecked, d2.ValueIfChecked);
            if (res.OK)
            {
                a.SetValueIfNotChecked(res.a);
                b.SetValueIfNotChecked(res.b);
                c.SetValueIfNotChecked(res.c);
                d.SetValueIfNotChecked(res.d);
                d1.SetValueIfNotChecked(res.d1);
                d2.SetValueIfNotChecked(res.d2);
                // Area and perimeter are assigned directly, so they always show the latest OK
                // result.
                area.Value = res.Area;
                perimeter.Value = res.Perimeter;
            }
            return res.Status;
        }
    }
}

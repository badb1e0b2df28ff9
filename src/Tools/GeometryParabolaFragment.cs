/*
 * Connects a parabola form to the Parabola solver. Two length fields a and h are forced to stay
 * checked and are passed to Parabola.Calculate. Area, arc length and perimeter are filled from the
 * result. SetDefaultData gives a=4 and h=3. The returned Status reports success or failure.
 */
using Android.Views;
using Android.Widget;
using EvleTix.Library.Mathematics.Geometry;
using SmartAssembly.Attributes;

namespace EvleTix.Tools
{
    [DoNotObfuscate]
    class GeometryParabolaFragment : _BaseGeometryToolFragment
    {
        /// <summary>
        /// Only a and h are inputs; area, perimeter and arcLength are filled from the result.
        /// </summary>
        private Controls.CheckedNumeric a, h, area, perimeter, arcLength;
        private Parabola MyTool = new Parabola();

        public GeometryParabolaFragment() : base(ToolsEnum.Math_Geometry_Parabola)
        {

        }

        protected override string ConfigFileName
        {
            get { return "MathGeometryParabola"; }
        }

        protected override int FigureResource
        {
            get { return Resource.Drawable.Geometry_parabola_Light; }
        }

        protected override int IndependentCount
        {
            get { return MyTool.IndependentCount; }
        }

        protected override void PrepareInputControls()
        {
            a = AddCheckedNumeric("a", Unit, true, "a");
            h = AddCheckedNumeric("h", Unit, true, "h");
            AddMargin();
            area = AddCheckedNumeric(Resources.GetString(Resource.String.geometry_area), Unit2);
            arcLength = AddCheckedNumeric(Resources.GetString(Resource.String.geometry_arclength), Unit);
            perimeter = AddCheckedNumeric(Resources.GetString(Resource.String.geometry_perimeter), Unit);
        }

        /// <summary>
        /// Re-checks a or h as soon as the user unchecks it, so both always remain inputs;
        /// checked-state changes from any other control are not acted on here.
        /// </summary>
        protected override void ControlCheckedChanged(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            // Setting Checked back to true happens inside the handler for the uncheck, so the
            // control ends up checked again.
            if (sender.Equals(a) && !e.IsChecked) a.Checked = true;
            else if (sender.Equals(h) && !e.IsChecked) h.Checked = true;
        }

        protected override void SetDefaultData()
        {
            a.Checked = true;
            h.Checked = true;
            a.Value = 4;
            h.Value = 3;
        }

        protected override GeometryResultEnum DoCalculations()
        {
            // With the defaults, this call receives a=4 and h=3.
            Parabola.Result res = MyTool.Calculate(a.ValueIfChecked, h.ValueIfChecked);
            // On failure the base class clears the outputs; the returned status drives the error
            // display.
            if (res.OK)
            {
                a.SetValueIfNotChecked(res.a);
                h.SetValueIfNotChecked(res.h);
                // Arc length and perimeter are both lengths and use Unit, while area uses Unit2.
                area.Value = res.Area;
                arcLength.Value = res.ArcLength;
                perimeter.Value = res.Perimeter;
            }
            return res.Status;
        }
    }
}

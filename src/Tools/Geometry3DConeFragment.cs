/*
 * Connects a cone form to the Cone solver. PrepareInputControls builds three length fields (r, h,
 * l) and four area and volume fields, and SetDefaultData checks r and h with the values 4 and 2.
 * DoCalculations passes each length field's ValueIfChecked to Cone.Calculate. Fields are written
 * back only when the result is OK, and the result's Status is returned in every case.
 */
using Android.Views;
using EvleTix.Library.Mathematics.Geometry;
using SmartAssembly.Attributes;

namespace EvleTix.Tools
{
    [DoNotObfuscate]
    class Geometry3DConeFragment : _BaseGeometryToolFragment
    {
        /// <summary>
        /// Only r, h and l feed Calculate; the four area and volume fields are filled from the
        /// result.
        /// </summary>
        private Controls.CheckedNumeric r, h, l, larea, barea, area, volume;
        private Cone MyTool = new Cone();

        public Geometry3DConeFragment() : base(ToolsEnum.Math_Geometry3D_Cone)
        {

        }

        protected override string ConfigFileName
        {
            get { return "MathGeometry3DCone"; }
        }

        protected override int FigureResource
        {
            get { return Resource.Drawable.Geometry3D_cone_Light; }
        }

        protected override int IndependentCount
        {
            // Comes straight from the solver instance, so the base class always reports the
            // solver's own count.
            get { return MyTool.IndependentCount; }
        }

        protected override void PrepareInputControls()
        {
            r = AddCheckedNumeric("r", Unit, true, "r");
            h = AddCheckedNumeric("h", Unit, true, "h");
            l = AddCheckedNumeric("l", Unit, true, "l");
            AddMargin();
            larea = AddCheckedNumeric(Resources.GetString(Resource.String.geometry_lateralarea), Unit2);
            barea = AddCheckedNumeric(Resources.GetString(Resource.String.geometry_basearea), Unit2);
            area = AddCheckedNumeric(Resources.GetString(Resource.String.geometry_area), Unit2);
            volume = AddCheckedNumeric(Resources.GetString(Resource.String.geometry_volume), Unit3);
        }

        protected override void SetDefaultData()
        {
            r.Checked = true;
            h.Checked = true;
            r.Value = 4;
            h.Value = 2;
        }

        protected override GeometryResultEnum DoCalculations()
        {
            // With the defaults, r=4 and h=2 are checked and l is not, so l is the length left for
            // the solver to supply.
            Cone.Result res = MyTool.Calculate(r.ValueIfChecked, h.ValueIfChecked, l.ValueIfChecked);
            if (res.OK)
            {
                r.SetValueIfNotChecked(res.r);
                h.SetValueIfNotChecked(res.h);
                l.SetValueIfNotChecked(res.l);
                larea.SetValueIfNotChecked(res.LateralArea);
                barea.SetValueIfNotChecked(res.BaseArea);
                // Area and volume are assigned outright, unlike the other outputs, which go
                // through SetValueIfNotChecked.
                area.Value = res.Area;
                volume.Value = res.Volume;
            }
            return res.Status;
        }
    }
}

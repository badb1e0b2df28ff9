/*
 * Circular sector tool with three ticked inputs and two outputs. The inputs are r, the angle alpha
 * in degrees and a; the outputs are area and perimeter. The defaults tick r at 4 and alpha at 30,
 * leaving a for the calculation to fill. Unlike the circle and cube tools, it overrides no tick
 * handler, so ticking one input here does not untick another.
 */
using EvleTix.Controls;
using EvleTix.Library;
using EvleTix.Library.Mathematics.Geometry;
using SmartAssembly.Attributes;

namespace EvleTix.Tools
{
	[DoNotObfuscate]
	internal class GeometryCircleSectorFragment : _BaseGeometryToolFragment
	{
		#region Variables

		private CheckedNumeric r, alpha, a;
		private CheckedNumeric area, perimeter;

		private readonly CircleSector MyTool = new();

		#endregion


		#region Constructor

		public GeometryCircleSectorFragment() : base(ToolsEnum.Math_Geometry_CircleSector) { }

		#endregion


		#region Base properties

		protected override string ConfigFileName => "MathGeometryCircleSector";

		protected override int FigureResource => Resource.Drawable.figure_circle_sector;

		protected override int IndependentCount => MyTool.IndependentCount;

		#endregion


		#region Base methods

		protected override void PrepareInputControls()
		{
			r = AddCheckedNumeric(MathNames.r, Unit, true, nameof(r));
			// The angle takes the degree symbol as its unit instead of the length unit.
			alpha = AddCheckedNumeric(AlphaSymbol, DegreeSymbol, true, nameof(alpha));
			a = AddCheckedNumeric(MathNames.a, Unit, true, nameof(a));

			AddMargin();

			area = AddCheckedNumeric(Resources.GetString(Resource.String.Area), Unit2);
			perimeter = AddCheckedNumeric(Resources.GetString(Resource.String.Perimeter), Unit);
		}

		protected override void SetDefaultData()
		{
			r.Checked = true;
			alpha.Checked = true;

			r.Value = 4;
			alpha.Value = 30;
		}

		protected override GeometryResultEnum DoCalculations()
		{
			// Arguments go in the order r, alpha, a.
			var result = MyTool.Calculate(r.ValueIfChecked, alpha.ValueIfChecked, a.ValueIfChecked);

			if (result.OK)
			{
				// All three inputs go back through SetValueIfNotChecked, while area and perimeter
				// are always overwritten on OK.
				r.SetValueIfNotChecked(result.r);
				alpha.SetValueIfNotChecked(result.alpha);
				a.SetValueIfNotChecked(result.a);

				area.Value = result.Area;
				perimeter.Value = result.Perimeter;
			}

			return result.Status;
		}

		#endregion
	}
}

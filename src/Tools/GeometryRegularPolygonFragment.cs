/*
 * Runs the regular polygon screen. It creates fields for the side count n, the side a, and the two
 * radii r_in and r_out, plus alpha, area and perimeter outputs. n is marked Required and
 * OnlyInteger. DoCalculations converts n to an integer before calling the RegularPolygon solver,
 * and on success fills unticked inputs and overwrites the outputs.
 */
using AndroidX.Preference;
using EvleTix.Controls;
using EvleTix.Library;
using EvleTix.Library.Mathematics.Geometry;
using SmartAssembly.Attributes;

namespace EvleTix.Tools
{
	[DoNotObfuscate]
	internal class GeometryRegularPolygonFragment : _BaseGeometryToolFragment
	{
		#region Variables

		private CheckedNumeric n, a, r_in, r_out;
		private CheckedNumeric alpha;
		private CheckedNumeric area, perimeter;

		private readonly RegularPolygon MyTool = new();

		#endregion


		#region Constructor

		public GeometryRegularPolygonFragment() : base(ToolsEnum.Math_Geometry_RegularPolygon) { }

		#endregion


		#region Base properties

		protected override string ConfigFileName => "MathGeometryRegularPolygon";

		protected override int FigureResource => Resource.Drawable.figure_regular_polygon;

		protected override int IndependentCount => MyTool.IndependentCount;

		#endregion


		#region Base methods

		protected override void PrepareInputControls()
		{
			// The side count uses the Sides label as its unit instead of a length unit.
			n = AddCheckedNumeric(MathNames.n, Sides, true, nameof(n));
			a = AddCheckedNumeric(MathNames.a, Unit, true, nameof(a));
			// The field names r_in and r_out stay distinct even though their labels, r and R,
			// differ only in case.
			r_in = AddCheckedNumeric(MathNames.r, Unit, true, nameof(r_in));
			r_out = AddCheckedNumeric(MathNames.R, Unit, true, nameof(r_out));
			// Created with the short overload like the outputs, and only ever assigned in
			// DoCalculations, never read as an input.
			alpha = AddCheckedNumeric(AlphaSymbol, DegreeSymbol);

			AddMargin();

			area = AddCheckedNumeric(Resources.GetString(Resource.String.Area), Unit2);
			perimeter = AddCheckedNumeric(Resources.GetString(Resource.String.Perimeter), Unit);

			n.Required = true;
			n.OnlyInteger = true;
		}

		protected override void SetDefaultData()
		{
			n.Checked = true;
			a.Checked = true;

			// An octagon with side 4 gives perimeter 8·4 = 32 and area 2(1 + √2)·16 ≈ 77.25.
			n.Value = 8;
			a.Value = 4;
		}

		protected override GeometryResultEnum DoCalculations()
		{
			// The cast to int? keeps null when n is unticked and drops any fractional part
			// otherwise; for example, 8.9 becomes 8.
			var result = MyTool.Calculate((int?)n.ValueIfChecked, a.ValueIfChecked, r_in.ValueIfChecked,
				r_out.ValueIfChecked);

			if (result.OK)
			{
				n.SetValueIfNotChecked(result.n);
				a.SetValueIfNotChecked(result.a);
				r_in.SetValueIfNotChecked(result.r_in);
				r_out.SetValueIfNotChecked(result.r_out);
				// alpha is written directly, like area and perimeter, because it is never passed
				// to the solver.
				alpha.Value = result.alpha;
				area.Value = result.Area;
				perimeter.Value = result.Perimeter;
			}

			return result.Status;
		}

		#endregion
	}
}

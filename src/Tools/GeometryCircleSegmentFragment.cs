/*
 * Backs the circle segment screen. PrepareInputControls creates fields for r, the angle alpha, a,
 * b and h, then area and perimeter. DoCalculations passes the ticked values to the CircleSegment
 * solver. On success, solver values fill only the fields left unticked, while area and perimeter
 * are overwritten on every call. The solver's status is returned either way, so the caller decides
 * how a failed solve is shown.
 */
using AndroidX.Preference;
using EvleTix.Controls;
using EvleTix.Library;
using EvleTix.Library.Mathematics.Geometry;
using SmartAssembly.Attributes;

namespace EvleTix.Tools
{
	[DoNotObfuscate]
	internal class GeometryCircleSegmentFragment : _BaseGeometryToolFragment
	{
		#region Variables

		private CheckedNumeric r, alpha, a, b, h;
		private CheckedNumeric area, perimeter;

		private readonly CircleSegment MyTool = new();

		#endregion


		#region Constructor

		public GeometryCircleSegmentFragment() : base(ToolsEnum.Math_Geometry_CircleSegment) { }

		#endregion


		#region Base properties

		protected override string ConfigFileName => "MathGeometryCircleSegment";

		protected override int FigureResource => Resource.Drawable.figure_circle_segment;

		protected override int IndependentCount => MyTool.IndependentCount;

		#endregion


		#region Base methods

		protected override void PrepareInputControls()
		{
			r = AddCheckedNumeric(MathNames.r, Unit, true, nameof(r));
			// The angle is labeled with the alpha symbol and measured in degrees, not in the
			// length unit the other inputs use.
			alpha = AddCheckedNumeric(AlphaSymbol, DegreeSymbol, true, nameof(alpha));

			a = AddCheckedNumeric(MathNames.a, Unit, true, nameof(a));
			b = AddCheckedNumeric(MathNames.b, Unit, true, nameof(b));
			h = AddCheckedNumeric(MathNames.h, Unit, true, nameof(h));

			AddMargin();

			area = AddCheckedNumeric(Resources.GetString(Resource.String.Area), Unit2);
			perimeter = AddCheckedNumeric(Resources.GetString(Resource.String.Perimeter), Unit);
		}

		protected override void SetDefaultData()
		{
			// Radius 4 and a 30° angle are ticked as the starting pair; a, b and h start unticked
			// and are filled by the first solve.
			r.Checked = true;
			alpha.Checked = true;

			r.Value = 4;
			alpha.Value = 30;
		}

		protected override GeometryResultEnum DoCalculations()
		{
			// The order r, alpha, a, b, h must match the solver's signature, because swapping two
			// arguments would quietly mix a length with an angle.
			var result = MyTool.Calculate(r.ValueIfChecked, alpha.ValueIfChecked,
				a.ValueIfChecked, b.ValueIfChecked, h.ValueIfChecked);

			if (result.OK)
			{
				r.SetValueIfNotChecked(result.r);
				alpha.SetValueIfNotChecked(result.alpha);

				a.SetValueIfNotChecked(result.a);
				b.SetValueIfNotChecked(result.b);
				h.SetValueIfNotChecked(result.h);

				area.Value = result.Area;
				perimeter.Value = result.Perimeter;
			}

			return result.Status;
		}

		#endregion
	}
}

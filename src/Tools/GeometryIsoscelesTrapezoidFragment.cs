/*
 * Drives the isosceles trapezoid screen. It builds fields for a, b, c, d and h, then area and
 * perimeter outputs. DoCalculations hands the ticked values to the IsoscelesTrapezoid solver and
 * copies its result back into the unticked fields. The number of inputs the base class expects
 * comes from the solver through IndependentCount, so changing what the solver accepts changes this
 * screen too.
 */
using AndroidX.Preference;
using EvleTix.Controls;
using EvleTix.Library;
using EvleTix.Library.Mathematics.Geometry;
using SmartAssembly.Attributes;

namespace EvleTix.Tools
{
	[DoNotObfuscate]
	internal class GeometryIsoscelesTrapezoidFragment : _BaseGeometryToolFragment
	{
		#region Variables

		private CheckedNumeric a, b, c, d, h;
		private CheckedNumeric area, perimeter;

		private readonly IsoscelesTrapezoid MyTool = new();

		#endregion


		#region Constructor

		public GeometryIsoscelesTrapezoidFragment() : base(ToolsEnum.Math_Geometry_IsoscelesTrapezoid) { }

		#endregion


		#region Base properties

		protected override string ConfigFileName => "MathGeometryIsoscelesTrapezoid";

		protected override int FigureResource => Resource.Drawable.figure_isosceles_trapezoid;

		protected override int IndependentCount => MyTool.IndependentCount;

		#endregion


		#region Base methods

		protected override void PrepareInputControls()
		{
			a = AddCheckedNumeric(MathNames.a, Unit, true, nameof(a));
			b = AddCheckedNumeric(MathNames.b, Unit, true, nameof(b));
			c = AddCheckedNumeric(MathNames.c, Unit, true, nameof(c));
			d = AddCheckedNumeric(MathNames.d, Unit, true, nameof(d));
			h = AddCheckedNumeric(MathNames.h, Unit, true, nameof(h));

			AddMargin();

			// Area is shown in the squared unit and perimeter in the plain length unit.
			area = AddCheckedNumeric(Resources.GetString(Resource.String.Area), Unit2);
			perimeter = AddCheckedNumeric(Resources.GetString(Resource.String.Perimeter), Unit);
		}

		protected override void SetDefaultData()
		{
			a.Checked = true;
			b.Checked = true;
			// Three values are ticked by default: a = 5, b = 4 and h = 3. From these the area is
			// (5 + 4) / 2 · 3 = 13.5, and c and d are left for the solver.
			h.Checked = true;

			a.Value = 5;
			b.Value = 4;
			h.Value = 3;
		}

		protected override GeometryResultEnum DoCalculations()
		{
			// The order a, b, c, d, h must match the solver's parameters.
			var result = MyTool.Calculate(a.ValueIfChecked, b.ValueIfChecked, c.ValueIfChecked, d.ValueIfChecked,
				h.ValueIfChecked);

			// Fields are filled only on success; after a failed solve the base class clears the
			// unticked ones.
			if (result.OK)
			{
				a.SetValueIfNotChecked(result.a);
				b.SetValueIfNotChecked(result.b);
				c.SetValueIfNotChecked(result.c);
				d.SetValueIfNotChecked(result.d);
				h.SetValueIfNotChecked(result.h);
				// Area and perimeter are written on every successful solve, whatever their
				// previous content.
				area.Value = result.Area;
				perimeter.Value = result.Perimeter;
			}

			return result.Status;
		}

		#endregion
	}
}

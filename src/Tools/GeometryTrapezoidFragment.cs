/*
 * Runs the trapezoid screen. It has three fields, a, b and h, plus an area output and no
 * perimeter. All three inputs are marked Required. DoCalculations hands the ticked values to the
 * Trapezoid solver and writes area, and any unticked inputs, back on success. The solver's status
 * is returned either way.
 */
using AndroidX.Preference;
using EvleTix.Controls;
using EvleTix.Library;
using EvleTix.Library.Mathematics.Geometry;
using SmartAssembly.Attributes;

namespace EvleTix.Tools
{
	[DoNotObfuscate]
	internal class GeometryTrapezoidFragment : _BaseGeometryToolFragment
	{
		#region Variables

		private CheckedNumeric a, b, h;
		private CheckedNumeric area;

		private readonly Trapezoid MyTool = new();

		#endregion


		#region Constructor

		public GeometryTrapezoidFragment() : base(ToolsEnum.Math_Geometry_Trapezoid) { }

		#endregion


		#region Base properties

		protected override string ConfigFileName => "MathGeometryTrapezoid";

		protected override int FigureResource => Resource.Drawable.figure_trapezoid;

		protected override int IndependentCount => MyTool.IndependentCount;

		#endregion


		#region Base methods

		protected override void PrepareInputControls()
		{
			a = AddCheckedNumeric(MathNames.a, Unit, true, nameof(a));
			b = AddCheckedNumeric(MathNames.b, Unit, true, nameof(b));
			h = AddCheckedNumeric(MathNames.h, Unit, true, nameof(h));

			// Unlike the other geometry screens, no margin separates the area output from the
			// inputs.
			area = AddCheckedNumeric(Resources.GetString(Resource.String.Area), Unit2);

			// Every input is marked Required, so in this tool only area can be an output.
			a.Required = true;
			b.Required = true;
			h.Required = true;
		}

		protected override void SetDefaultData()
		{
			a.Checked = true;
			b.Checked = true;
			h.Checked = true;

			// With a = 4, b = 5 and h = 3, the area is (4 + 5) / 2 · 3 = 13.5.
			a.Value = 4;
			b.Value = 5;
			h.Value = 3;
		}

		protected override GeometryResultEnum DoCalculations()
		{
			// The order a, b, h must match the solver's parameters.
			var result = MyTool.Calculate(a.ValueIfChecked, b.ValueIfChecked, h.ValueIfChecked);

			if (result.OK)
			{
				a.SetValueIfNotChecked(result.a);
				b.SetValueIfNotChecked(result.b);
				h.SetValueIfNotChecked(result.h);
				area.Value = result.Area;
			}

			return result.Status;
		}

		#endregion
	}
}

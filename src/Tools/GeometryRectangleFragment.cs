/*
 * Handles the rectangle screen. It creates fields for a, b and d, then area and perimeter.
 * DoCalculations passes the ticked values to the Rectangle solver and fills the unticked fields
 * from its result when it succeeds. The solver's status is returned whether or not the solve
 * worked.
 */
using AndroidX.Preference;
using EvleTix.Controls;
using EvleTix.Library;
using EvleTix.Library.Mathematics.Geometry;
using SmartAssembly.Attributes;

namespace EvleTix.Tools
{
	[DoNotObfuscate]
	internal class GeometryRectangleFragment : _BaseGeometryToolFragment
	{
		#region Variables

		private CheckedNumeric a, b, d;
		private CheckedNumeric area, perimeter;

		private readonly Rectangle MyTool = new();

		#endregion


		#region Constructor

		public GeometryRectangleFragment() : base(ToolsEnum.Math_Geometry_Rectangle) { }

		#endregion


		#region Base properties

		protected override string ConfigFileName => "MathGeometryRectangle";

		protected override int FigureResource => Resource.Drawable.figure_rectangle;

		protected override int IndependentCount => MyTool.IndependentCount;

		#endregion


		#region Base methods

		protected override void PrepareInputControls()
		{
			a = AddCheckedNumeric(MathNames.a, Unit, true, nameof(a));
			b = AddCheckedNumeric(MathNames.b, Unit, true, nameof(b));
			d = AddCheckedNumeric(MathNames.d, Unit, true, nameof(d));

			AddMargin();

			area = AddCheckedNumeric(Resources.GetString(Resource.String.Area), Unit2);
			perimeter = AddCheckedNumeric(Resources.GetString(Resource.String.Perimeter), Unit);
		}


		protected override void SetDefaultData()
		{
			a.Checked = true;
			// Only a and b are ticked by default, so d is the value the solver derives.
			b.Checked = true;

			// Sides 4 and 3 give a diagonal of √(16 + 9) = 5, area 12 and perimeter 14.
			a.Value = 4;
			b.Value = 3;
		}

		protected override GeometryResultEnum DoCalculations()
		{
			// The argument order a, b, d must match the solver's parameters.
			var result = MyTool.Calculate(a.ValueIfChecked, b.ValueIfChecked, d.ValueIfChecked);

			if (result.OK)
			{
				a.SetValueIfNotChecked(result.a);
				b.SetValueIfNotChecked(result.b);
				d.SetValueIfNotChecked(result.d);
				area.Value = result.Area;
				perimeter.Value = result.Perimeter;
			}

			return result.Status;
		}

		#endregion
	}
}

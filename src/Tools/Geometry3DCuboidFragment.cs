/*
 * Runs the cuboid screen. PrepareInputControls creates fields for a, b, c and d, then area and
 * volume. DoCalculations sends the ticked values to the Cuboid solver and writes the answer back.
 * PrepareInputControls must run before SetDefaultData or DoCalculations, because both use the
 * fields it assigns, and those fields are null until then.
 */
using AndroidX.Preference;
using EvleTix.Controls;
using EvleTix.Library;
using EvleTix.Library.Mathematics.Geometry;
using SmartAssembly.Attributes;

namespace EvleTix.Tools
{
	[DoNotObfuscate]
	internal class Geometry3DCuboidFragment : _BaseGeometryToolFragment
	{
		#region Variables

		private CheckedNumeric a, b, c, d;
		private CheckedNumeric area, volume;

		private readonly Cuboid MyTool = new();

		#endregion


		#region Constructor

		public Geometry3DCuboidFragment() : base(ToolsEnum.Math_Geometry3D_Cuboid) { }

		#endregion


		#region Base properties

		protected override string ConfigFileName => "MathGeometry3DCuboid";

		protected override int FigureResource => Resource.Drawable.figure_3d_cuboid;

		/// <summary>
		/// Read from the solver instead of being fixed here, so it follows whatever count the
		/// Cuboid class reports.
		/// </summary>
		protected override int IndependentCount => MyTool.IndependentCount;

		#endregion


		#region Base methods

		protected override void PrepareInputControls()
		{
			a = AddCheckedNumeric(MathNames.a, Unit, true, nameof(a));
			b = AddCheckedNumeric(MathNames.b, Unit, true, nameof(b));
			c = AddCheckedNumeric(MathNames.c, Unit, true, nameof(c));
			d = AddCheckedNumeric(MathNames.d, Unit, true, nameof(d));

			AddMargin();

			area = AddCheckedNumeric(Resources.GetString(Resource.String.Area), Unit2);
			volume = AddCheckedNumeric(Resources.GetString(Resource.String.Volume), Unit3);
		}

		protected override void SetDefaultData()
		{
			a.Checked = true;
			b.Checked = true;
			c.Checked = true;

			// Taking these three as edges, the solve gives volume 4·5·6 = 120 and surface 2(20 +
			// 30 + 24) = 148.
			a.Value = 4;
			b.Value = 5;
			c.Value = 6;
		}

		protected override GeometryResultEnum DoCalculations()
		{
			// The argument order a, b, c, d must match the solver's parameters.
			var result = MyTool.Calculate(a.ValueIfChecked, b.ValueIfChecked, c.ValueIfChecked, d.ValueIfChecked);

			if (result.OK)
			{
				// Only unticked fields get solver values, so anything the user typed stays; area
				// and volume are assigned outright.
				a.SetValueIfNotChecked(result.a);
				b.SetValueIfNotChecked(result.b);
				c.SetValueIfNotChecked(result.c);
				d.SetValueIfNotChecked(result.d);
				area.Value = result.Area;
				volume.Value = result.Volume;
			}

			return result.Status;
		}

		#endregion
	}
}

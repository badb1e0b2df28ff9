/*
 * Cube tool on the shared geometry screen: a and d are inputs with a tick, and area and volume are
 * outputs. PrepareInputControls builds the rows, and SetDefaultData ticks a with the value 4.
 * DoCalculations hands the ticked values to Cube.Calculate; on an OK result it writes a and d back
 * through SetValueIfNotChecked and fills area and volume. The status goes back to the base class
 * either way.
 */
using Android.Widget;
using EvleTix.Controls;
using EvleTix.Library;
using EvleTix.Library.Mathematics.Geometry;
using SmartAssembly.Attributes;

namespace EvleTix.Tools
{
	[DoNotObfuscate]
	internal class Geometry3DCubeFragment : _BaseGeometryToolFragment
	{
		#region Variables

		private CheckedNumeric a, d;
		private CheckedNumeric area, volume;

		private readonly Cube MyTool = new();

		#endregion


		#region Constructor

		public Geometry3DCubeFragment() : base(ToolsEnum.Math_Geometry3D_Cube) { }

		#endregion


		#region Base properties

		protected override string ConfigFileName => "MathGeometry3DCube";

		protected override int FigureResource => Resource.Drawable.figure_3d_cube;

		/// <summary>
		/// Taken from the Cube object, so the number of inputs the tool needs stays with the math
		/// class.
		/// </summary>
		protected override int IndependentCount => MyTool.IndependentCount;

		#endregion


		#region Base methods

		protected override void PrepareInputControls()
		{
			a = AddCheckedNumeric(MathNames.a, Unit, true, nameof(a));
			d = AddCheckedNumeric(MathNames.d, Unit, true, nameof(d));

			AddMargin();

			// The outputs have no tick flag and no name argument; area uses the squared unit and
			// volume the cubed unit.
			area = AddCheckedNumeric(Resources.GetString(Resource.String.Area), Unit2);
			volume = AddCheckedNumeric(Resources.GetString(Resource.String.Volume), Unit3);
		}

		/// <summary>
		/// Ticking a or d unticks the other, because d = a*sqrt3 makes them redundant together.
		/// </summary>
		protected override void ControlCheckedChanged(object sender, CompoundButton.CheckedChangeEventArgs e)
		{
			if (sender.Equals(a) && e.IsChecked && d.Checked)
				d.Checked = false;
			else if (sender.Equals(d) && e.IsChecked && a.Checked)
				a.Checked = false;
		}

		protected override void SetDefaultData()
		{
			a.Checked = true;

			// Only a is ticked here, so d is left for Calculate to derive.
			a.Value = 4;
		}

		protected override GeometryResultEnum DoCalculations()
		{
			var result = MyTool.Calculate(a.ValueIfChecked, d.ValueIfChecked);

			// On a status other than OK no box is written, so the last values stay on screen.
			if (result.OK)
			{
				a.SetValueIfNotChecked(result.a);
				d.SetValueIfNotChecked(result.d);
				area.Value = result.Area;
				volume.Value = result.Volume;
			}

			return result.Status;
		}

		#endregion
	}
}

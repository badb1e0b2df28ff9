/*
 * Circle tool on the shared geometry screen: r and d are inputs with a tick, and area and
 * perimeter are outputs. By default only r is ticked, at 4. DoCalculations passes the ticked
 * values to Circle.Calculate; on an OK result it writes r and d back through SetValueIfNotChecked
 * and sets area and perimeter. The status is returned either way.
 */
using Android.Widget;
using EvleTix.Controls;
using EvleTix.Library;
using EvleTix.Library.Mathematics.Geometry;
using SmartAssembly.Attributes;

namespace EvleTix.Tools
{
	[DoNotObfuscate]
	internal class GeometryCircleFragment : _BaseGeometryToolFragment
	{
		#region Variables

		private CheckedNumeric r, d;
		private CheckedNumeric area, perimeter;

		private readonly Circle MyTool = new();

		#endregion


		#region Constructor

		public GeometryCircleFragment() : base(ToolsEnum.Math_Geometry_Circle) { }

		#endregion


		#region Base properties

		protected override string ConfigFileName => "MathGeometryCircle";

		protected override int FigureResource => Resource.Drawable.figure_circle;

		protected override int IndependentCount => MyTool.IndependentCount;

		#endregion


		#region Base methods

		protected override void PrepareInputControls()
		{
			r = AddCheckedNumeric(MathNames.r, Unit, true, nameof(r));
			d = AddCheckedNumeric(MathNames.d, Unit, true, nameof(d));

			AddMargin();

			area = AddCheckedNumeric(Resources.GetString(Resource.String.Area), Unit2);
			// Perimeter is a length, so it takes Unit and not Unit2.
			perimeter = AddCheckedNumeric(Resources.GetString(Resource.String.Perimeter), Unit);
		}

		/// <summary>
		/// Ticking r or d unticks the other, because d = 2r makes them redundant together.
		/// </summary>
		protected override void ControlCheckedChanged(object sender, CompoundButton.CheckedChangeEventArgs e)
		{
			// Only ticking a box matters here; unticking one leaves the other as it is.
			if (sender.Equals(r) && e.IsChecked && d.Checked)
				d.Checked = false;
			else if (sender.Equals(d) && e.IsChecked && r.Checked)
				r.Checked = false;
		}

		protected override void SetDefaultData()
		{
			r.Checked = true;

			// With r = 4 ticked, d is the box the calculation fills, 8 by d = 2r.
			r.Value = 4;
		}

		protected override GeometryResultEnum DoCalculations()
		{
			var result = MyTool.Calculate(r.ValueIfChecked, d.ValueIfChecked);

			// On a failed status the fields keep their previous values.
			if (result.OK)
			{
				r.SetValueIfNotChecked(result.r);
				d.SetValueIfNotChecked(result.d);
				area.Value = result.Area;
				perimeter.Value = result.Perimeter;
			}

			return result.Status;
		}

		#endregion
	}
}

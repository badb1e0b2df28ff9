/*
 * Backs the square screen. It creates fields for the side a and the diagonal d, then area and
 * perimeter. ControlCheckedChanged lets only one of a or d be ticked. DoCalculations passes both
 * ticked values to the Square solver and, on success, fills whichever of the two was left unticked
 * and overwrites area and perimeter.
 */
using Android.Widget;
using AndroidX.Preference;
using EvleTix.Controls;
using EvleTix.Library;
using EvleTix.Library.Mathematics.Geometry;
using SmartAssembly.Attributes;

namespace EvleTix.Tools
{
	[DoNotObfuscate]
	internal class GeometrySquareFragment : _BaseGeometryToolFragment
	{
		#region Variables

		private CheckedNumeric a, d;
		private CheckedNumeric area, perimeter;

		private readonly Square MyTool = new();

		#endregion


		#region Constructor

		public GeometrySquareFragment() : base(ToolsEnum.Math_Geometry_Square) { }

		#endregion


		#region Base properties

		protected override string ConfigFileName => "MathGeometrySquare";

		protected override int FigureResource => Resource.Drawable.figure_square;

		protected override int IndependentCount => MyTool.IndependentCount;

		#endregion


		#region Base methods

		protected override void PrepareInputControls()
		{
			a = AddCheckedNumeric(MathNames.a, Unit, true, nameof(a));
			d = AddCheckedNumeric(MathNames.d, Unit, true, nameof(d));

			AddMargin();

			area = AddCheckedNumeric(Resources.GetString(Resource.String.Area), Unit2);
			perimeter = AddCheckedNumeric(Resources.GetString(Resource.String.Perimeter), Unit);
		}

		/// <summary>
		/// Ticking a while d is ticked unticks d, and the reverse, so the solver gets at most one
		/// of the two lengths. The handler acts only when e.IsChecked is true.
		/// </summary>
		protected override void ControlCheckedChanged(object? sender, CompoundButton.CheckedChangeEventArgs e)
		{
			if (sender.Equals(a) && e.IsChecked && d.Checked)
				d.Checked = false;
			else if (sender.Equals(d) && e.IsChecked && a.Checked)
				a.Checked = false;
		}

		protected override void SetDefaultData()
		{
			a.Checked = true;

			// A side of 4 gives diagonal 4√2 ≈ 5.66, area 16 and perimeter 16.
			a.Value = 4;
		}

		protected override GeometryResultEnum DoCalculations()
		{
			// The order a, d must match the solver's parameters.
			var result = MyTool.Calculate(a.ValueIfChecked, d.ValueIfChecked);

			if (result.OK)
			{
				a.SetValueIfNotChecked(result.a);
				d.SetValueIfNotChecked(result.d);
				area.Value = result.Area;
				perimeter.Value = result.Perimeter;
			}

			return result.Status;
		}

		#endregion
	}
}

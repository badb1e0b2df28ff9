/*
 * Runs the right triangle screen. It creates fields for a, b, c and h, then alpha and beta, then
 * area and perimeter, with margins between the groups. DoCalculations passes all six ticked values
 * to the RightTriangle solver and fills the unticked ones on success. ControlCheckedChanged lets
 * at most one of the two angles be ticked.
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
	internal class GeometryRightTriangleFragment : _BaseGeometryToolFragment
	{
		#region Variables

		private CheckedNumeric a, b, c, h, alpha, beta;
		private CheckedNumeric area, perimeter;

		private readonly RightTriangle MyTool = new();

		#endregion


		#region Constructor

		public GeometryRightTriangleFragment() : base(ToolsEnum.Math_Geometry_RightTriangle) { }

		#endregion


		#region Base properties

		protected override string ConfigFileName => "MathGeometryRightTriangle";

		protected override int FigureResource => Resource.Drawable.figure_right_triangle;

		protected override int IndependentCount => MyTool.IndependentCount;

		#endregion


		#region Base methods

		protected override void PrepareInputControls()
		{
			a = AddCheckedNumeric(MathNames.a, Unit, true, nameof(a));
			b = AddCheckedNumeric(MathNames.b, Unit, true, nameof(b));
			c = AddCheckedNumeric(MathNames.c, Unit, true, nameof(c));
			h = AddCheckedNumeric(MathNames.h, Unit, true, nameof(h));

			AddMargin();

			// Both angles are in degrees and grouped apart from the lengths.
			alpha = AddCheckedNumeric(AlphaSymbol, DegreeSymbol, true, nameof(alpha));
			beta = AddCheckedNumeric(BetaSymbol, DegreeSymbol, true, nameof(beta));

			AddMargin();

			area = AddCheckedNumeric(Resources.GetString(Resource.String.Area), Unit2);
			perimeter = AddCheckedNumeric(Resources.GetString(Resource.String.Perimeter), Unit);
		}

		/// <summary>
		/// Ticking alpha while beta is ticked unticks beta, and the reverse, so at most one of the
		/// two angles is an input at a time. The handler only reacts to a tick, not to an untick.
		/// </summary>
		protected override void ControlCheckedChanged(object? sender, CompoundButton.CheckedChangeEventArgs e)
		{
			if (sender.Equals(alpha) && e.IsChecked && beta.Checked)
				beta.Checked = false;
			else if (sender.Equals(beta) && e.IsChecked && alpha.Checked)
				alpha.Checked = false;
		}

		protected override void SetDefaultData()
		{
			a.Checked = true;
			b.Checked = true;

			// With a = 3 and b = 4 taken as the legs, the solve gives c = 5, area 6, perimeter 12
			// and h = 3·4 / 5 = 2.4.
			a.Value = 3;
			b.Value = 4;
		}

		protected override GeometryResultEnum DoCalculations()
		{
			// The order a, b, c, h, alpha, beta must match the solver's parameters.
			var result = MyTool.Calculate(a.ValueIfChecked, b.ValueIfChecked, c.ValueIfChecked, h.ValueIfChecked,
				alpha.ValueIfChecked, beta.ValueIfChecked);

			if (result.OK)
			{
				a.SetValueIfNotChecked(result.a);
				b.SetValueIfNotChecked(result.b);
				c.SetValueIfNotChecked(result.c);
				h.SetValueIfNotChecked(result.h);
				alpha.SetValueIfNotChecked(result.alpha);
				beta.SetValueIfNotChecked(result.beta);
				// Area and perimeter are overwritten after every successful solve.
				area.Value = result.Area;
				perimeter.Value = result.Perimeter;
			}

			return result.Status;
		}

		#endregion
	}
}

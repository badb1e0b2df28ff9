/*
 * Runs the parallelogram screen. It creates sides, diagonals and height, then the two angles, then
 * area and perimeter, with a margin between the groups. DoCalculations sends every field's ticked
 * value to the Parallelogram solver and writes the solution into the unticked ones.
 * ControlCheckedChanged keeps alpha and beta from being ticked together. a is marked Required.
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
	internal class GeometryParallelogramFragment : _BaseGeometryToolFragment
	{
		#region Variables

		private CheckedNumeric a, b, d1, d2, ha, alpha, beta;
		private CheckedNumeric area, perimeter;

		private readonly Parallelogram MyTool = new();

		#endregion


		#region Constructor

		public GeometryParallelogramFragment() : base(ToolsEnum.Math_Geometry_Parallelogram) { }

		#endregion


		#region Base properties

		protected override string ConfigFileName => "MathGeometryParallelogram";

		protected override int FigureResource => Resource.Drawable.figure_parallelogram;

		protected override int IndependentCount => MyTool.IndependentCount;

		#endregion


		#region Base methods

		protected override void PrepareInputControls()
		{
			a = AddCheckedNumeric(MathNames.a, Unit, true, nameof(a));
			b = AddCheckedNumeric(MathNames.b, Unit, true, nameof(b));
			d1 = AddCheckedNumeric(MathNames.d1, Unit, true, nameof(d1));
			d2 = AddCheckedNumeric(MathNames.d2, Unit, true, nameof(d2));
			ha = AddCheckedNumeric(MathNames.ha, Unit, true, nameof(ha));

			AddMargin();

			// The angles form their own group in degrees, set apart from the lengths by the
			// margins on either side.
			alpha = AddCheckedNumeric(AlphaSymbol, DegreeSymbol, true, nameof(alpha));
			beta = AddCheckedNumeric(BetaSymbol, DegreeSymbol, true, nameof(beta));

			AddMargin();

			area = AddCheckedNumeric(Resources.GetString(Resource.String.Area), Unit2);
			perimeter = AddCheckedNumeric(Resources.GetString(Resource.String.Perimeter), Unit);

			a.Required = true; //the longer side is required.
		}

		/// <summary>
		/// Ticking alpha while beta is ticked unticks beta, and the reverse, so at most one angle
		/// is ever an input. The handler acts only when e.IsChecked is true, so the unticking it
		/// does never sets off another change through it.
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
			// With a = 5, b = 4 and 45°, the area is 5·4·sin 45° ≈ 14.14, the perimeter is 2(5 +
			// 4) = 18, and the other angle is 135°.
			alpha.Checked = true;

			a.Value = 5;
			b.Value = 4;
			alpha.Value = 45;
		}

		protected override GeometryResultEnum DoCalculations()
		{
			// All seven values go in, in the order a, b, d1, d2, ha, alpha, beta, which must match
			// the solver.
			var result = MyTool.Calculate(a.ValueIfChecked, b.ValueIfChecked, d1.ValueIfChecked, d2.ValueIfChecked,
				ha.ValueIfChecked,
				alpha.ValueIfChecked, beta.ValueIfChecked);

			if (result.OK)
			{
				a.SetValueIfNotChecked(result.a);
				b.SetValueIfNotChecked(result.b);
				d1.SetValueIfNotChecked(result.d1);
				d2.SetValueIfNotChecked(result.d2);
				ha.SetValueIfNotChecked(result.ha);
				alpha.SetValueIfNotChecked(result.alpha);
				beta.SetValueIfNotChecked(result.beta);

				// Area and perimeter are replaced on each success. On failure every field keeps
				// what it had before this call.
				area.Value = result.Area;
				perimeter.Value = result.Perimeter;
			}

			return result.Status;
		}

		#endregion
	}
}

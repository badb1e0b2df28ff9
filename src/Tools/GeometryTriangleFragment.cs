/*
 * Drives the general triangle screen. It creates the three sides, then the three angles, then the
 * three heights ha, hb and hc, then area and perimeter. DoCalculations passes only the sides and
 * angles to the Triangle solver, and on success fills unticked sides and angles and overwrites the
 * heights, area and perimeter. ControlCheckedChanged prevents all three angles from being ticked
 * together.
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
	internal class GeometryTriangleFragment : _BaseGeometryToolFragment
	{
		#region Variables

		private CheckedNumeric a, b, c, ha, hb, hc, alpha, beta, gamma;
		private CheckedNumeric area, perimeter;

		private readonly Triangle MyTool = new();

		#endregion


		#region Constructor

		public GeometryTriangleFragment() : base(ToolsEnum.Math_Geometry_Triangle) { }

		#endregion


		#region Base properties

		protected override string ConfigFileName => "MathGeometryTriangle";

		protected override int FigureResource => Resource.Drawable.figure_triangle;

		protected override int IndependentCount => MyTool.IndependentCount;

		#endregion


		#region Base methods

		protected override void PrepareInputControls()
		{
			a = AddCheckedNumeric(MathNames.a, Unit, true, nameof(a));
			b = AddCheckedNumeric(MathNames.b, Unit, true, nameof(b));
			c = AddCheckedNumeric(MathNames.c, Unit, true, nameof(c));

			alpha = AddCheckedNumeric(AlphaSymbol, DegreeSymbol, true, nameof(alpha));
			beta = AddCheckedNumeric(BetaSymbol, DegreeSymbol, true, nameof(beta));
			gamma = AddCheckedNumeric(GammaSymbol, DegreeSymbol, true, nameof(gamma));

			// The heights use the short overload and are never passed to the solver, so they work
			// only as outputs.
			ha = AddCheckedNumeric(MathNames.ha, Unit);
			hb = AddCheckedNumeric(MathNames.hb, Unit);
			hc = AddCheckedNumeric(MathNames.hc, Unit);

			AddMargin();

			area = AddCheckedNumeric(Resources.GetString(Resource.String.Area), Unit2);
			perimeter = AddCheckedNumeric(Resources.GetString(Resource.String.Perimeter), Unit);
		}

		/// <summary>
		/// When a tick would make all three angles ticked, one is removed: gamma if alpha or beta
		/// was just ticked, and beta if gamma was just ticked. For example, with alpha and gamma
		/// ticked, ticking beta unticks gamma. Unticking never changes another field here.
		/// </summary>
		protected override void ControlCheckedChanged(object? sender, CompoundButton.CheckedChangeEventArgs e)
		{
			if (sender.Equals(alpha) && e.IsChecked && beta.Checked && gamma.Checked)
				gamma.Checked = false;
			else if (sender.Equals(beta) && e.IsChecked && alpha.Checked && gamma.Checked)
				gamma.Checked = false;
			else if (sender.Equals(gamma) && e.IsChecked && alpha.Checked && beta.Checked)
				beta.Checked = false;
		}

		protected override void SetDefaultData()
		{
			a.Checked = true;
			b.Checked = true;
			c.Checked = true;

			// An equilateral default of 4 gives perimeter 12, area 4√3 ≈ 6.93 and every height 2√3
			// ≈ 3.46.
			a.Value = 4;
			b.Value = 4;
			c.Value = 4;
		}

		protected override GeometryResultEnum DoCalculations()
		{
			// The order a, b, c, alpha, beta, gamma must match the solver's parameters, and the
			// heights are left out.
			var result = MyTool.Calculate(a.ValueIfChecked, b.ValueIfChecked, c.ValueIfChecked,
				alpha.ValueIfChecked, beta.ValueIfChecked, gamma.ValueIfChecked);

			if (result.OK)
			{
				a.SetValueIfNotChecked(result.a);
				b.SetValueIfNotChecked(result.b);
				c.SetValueIfNotChecked(result.c);

				alpha.SetValueIfNotChecked(result.alpha);
				beta.SetValueIfNotChecked(result.beta);
				gamma.SetValueIfNotChecked(result.gamma);

				// The heights are assigned directly, like area and perimeter, since they are never
				// solver inputs.
				ha.Value = result.ha;
				hb.Value = result.hb;
				hc.Value = result.hc;
				area.Value = result.Area;
				perimeter.Value = result.Perimeter;
			}

			return result.Status;
		}

		#endregion
	}
}

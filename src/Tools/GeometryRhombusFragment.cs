/*
 * Drives the rhombus screen. It creates the side, both diagonals and the height, then the angles
 * alpha and beta, then area and perimeter. ControlCheckedChanged keeps the two angles from being
 * ticked at once. DoCalculations passes all six ticked values to the Rhombus solver and writes its
 * answer into the unticked fields. Area and perimeter are overwritten on each successful call.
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
	internal class GeometryRhombusFragment : _BaseGeometryToolFragment
	{
		#region Variables

		private CheckedNumeric a, d1, d2, h, alpha, beta;
		private CheckedNumeric area, perimeter;

		private readonly Rhombus MyTool = new();

		#endregion


		#region Constructor

		public GeometryRhombusFragment() : base(ToolsEnum.Math_Geometry_Rhombus) { }

		#endregion


		#region Base properties

		protected override string ConfigFileName => "MathGeometryRhombus";

		protected override int FigureResource => Resource.Drawable.figure_rhombus;

		protected override int IndependentCount => MyTool.IndependentCount;

		#endregion


		#region Base methods

		protected override void PrepareInputControls()
		{
			a = AddCheckedNumeric(MathNames.a, Unit, true, nameof(a));
			d1 = AddCheckedNumeric(MathNames.d1, Unit, true, nameof(d1));
			d2 = AddCheckedNumeric(MathNames.d2, Unit, true, nameof(d2));
			h = AddCheckedNumeric(MathNames.h, Unit, true, nameof(h));

			AddMargin();

			// The angles sit in their own group in degrees, after the lengths.
			alpha = AddCheckedNumeric(AlphaSymbol, DegreeSymbol, true, nameof(alpha));
			beta = AddCheckedNumeric(BetaSymbol, DegreeSymbol, true, nameof(beta));

			AddMargin();

			area = AddCheckedNumeric(Resources.GetString(Resource.String.Area), Unit2);
			perimeter = AddCheckedNumeric(Resources.GetString(Resource.String.Perimeter), Unit);
		}

		/// <summary>
		/// Ticking one angle while the other is ticked unticks the other one, so alpha and beta
		/// never both reach the solver as inputs. Unticking does nothing here, because every branch
		/// requires e.IsChecked.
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
			// The defaults tick only the two diagonals, so the side, height and angles all come
			// from the solver.
			d1.Checked = true;
			d2.Checked = true;

			// Diagonals 6 and 4 give area 6·4 / 2 = 12 and side √(3² + 2²) = √13 ≈ 3.61, so the
			// perimeter is about 14.42.
			d1.Value = 6;
			d2.Value = 4;
		}

		protected override GeometryResultEnum DoCalculations()
		{
			// The order a, d1, d2, h, alpha, beta must match the solver's parameters.
			var result = MyTool.Calculate(a.ValueIfChecked, d1.ValueIfChecked, d2.ValueIfChecked, h.ValueIfChecked,
				alpha.ValueIfChecked, beta.ValueIfChecked);

			if (result.OK)
			{
				a.SetValueIfNotChecked(result.a);
				d1.SetValueIfNotChecked(result.d1);
				d2.SetValueIfNotChecked(result.d2);
				h.SetValueIfNotChecked(result.h);
				alpha.SetValueIfNotChecked(result.alpha);
				beta.SetValueIfNotChecked(result.beta);
				area.Value = result.Area;
				perimeter.Value = result.Perimeter;
			}

			return result.Status;
		}

		#endregion
	}
}

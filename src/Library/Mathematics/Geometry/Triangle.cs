/*
 * Solves a triangle from exactly three of its six values: sides a, b, c and angles alpha, beta,
 * gamma in degrees, with at least one side. Calculate validates the input and completes the third
 * angle when two are given. It then picks an SSA, SAS, AAS or ASA solver by which values are
 * present. Finally it fills any still missing angle by the law of cosines and computes the heights
 * and Heron's area. Failures are reported through Result.Status.
 */
using System;

namespace EvleTix.Library.Mathematics.Geometry
{
	/// <summary>
	/// A class representing triangle geometry.
	/// </summary>
	internal class Triangle
	{
		#region Result Structure

		/// <summary>
		/// A structure representing the result of a calculation.
		/// </summary>
		internal struct Result
		{
			/// <summary>
			/// Each side is opposite the angle with the matching letter (a opposite alpha), which
			/// the solver calls rely on. ha, hb and hc are the heights onto sides a, b and c;
			/// outputs are only filled when Status is ResultOK.
			/// </summary>
			internal double a;
			internal double b;
			internal double c;

			internal double ha;
			internal double hb;
			internal double hc;

			internal double alpha;
			internal double beta;
			internal double gamma;

			internal double Area;
			internal double Perimeter;

			internal GeometryResultEnum Status;
			internal bool OK => Status == GeometryResultEnum.ResultOK;
		}

		#endregion
		#region Variables

		/// <summary>
		/// Gets the number of independent variables used to do calculations
		/// </summary>
		internal int IndependentCount
		{
			get
			{
				// Three values fix a triangle, but CheckIfAppropriate also rejects three angles,
				// which fix only the shape.
				return 3;
			}
		}

		#endregion

		#region Calculating methods

		/// <summary>
		/// A method to calculate a triangle with 3 given parameters.
		/// </summary>
		/// <param name="a">Side length</param>
		/// <param name="b">Side length</param>
		/// <param name="c">Side length</param>
		/// <returns>Triangle result</returns>
		internal Result Calculate(double? a, double? b, double? c, double? alpha = null, double? beta = null, double? gamma = null)
		{
			Result result = new Result();
			
			result.Status = CheckIfAppropriate(a, b, c, alpha, beta, gamma);
			if (result.Status != GeometryResultEnum.ResultOK)
			{
				return result;
			}

			double ha = 0;
			double hb = 0;
			double hc = 0;

			// Completing the third angle first lets two angles and any side reach a solver. E.g.
			// a, beta, gamma becomes a, alpha, beta, gamma and matches the AAS branch.
			if (Helper.AllHasValue(alpha, beta))
			{
				gamma = 180 - alpha.Value - beta.Value;
			}
			else if (Helper.AllHasValue(alpha, gamma))
			{
				beta = 180 - alpha.Value - gamma.Value;
			}
			else if (Helper.AllHasValue(beta, gamma))
			{
				alpha = 180 - beta.Value - gamma.Value;
			}

			// The first matching branch wins. Three given sides match no branch and go straight to
			// the law of cosines below.
			if (Helper.AllHasValue(a, b, alpha))
			{
				SolveSSA(a.Value, b.Value, alpha.Value, out c, out beta, out gamma);
			}
			else if (Helper.AllHasValue(a, b, beta))
			{
				SolveSSA(b.Value, a.Value, beta.Value, out c, out alpha, out gamma);
			}
			else if (Helper.AllHasValue(a, b, gamma))
			{
				SolveSAS(a.Value, gamma.Value, b.Value, out c, out alpha, out beta);
			}
			else if (Helper.AllHasValue(a, c, alpha))
			{
				SolveSSA(a.Value, c.Value, alpha.Value, out b, out gamma, out beta);
			}
			else if (Helper.AllHasValue(a, c, beta))
			{
				SolveSAS(a.Value, beta.Value, c.Value, out b, out alpha, out gamma);
			}
			else if (Helper.AllHasValue(a, c, gamma))
			{
				SolveSSA(c.Value, a.Value, gamma.Value, out b, out alpha, out beta);
			}
			else if (Helper.AllHasValue(a, alpha, beta))
			{
				SolveAAS(alpha.Value, beta.Value, a.Value, out b, out c, out gamma);
			}
			else if (Helper.AllHasValue(b, c, alpha))
			{
				SolveSAS(b.Value, alpha.Value, c.Value, out a, out beta, out gamma);
			}
			else if (Helper.AllHasValue(b, c, beta))
			{
				SolveSSA(b.Value, c.Value, beta.Value, out a, out gamma, out alpha);
			}
			else if (Helper.AllHasValue(b, c, gamma))
			{
				SolveSSA(c.Value, b.Value, gamma.Value, out a, out beta, out alpha);
			}
			else if (Helper.AllHasValue(b, alpha, beta))
			{
				SolveAAS(beta.Value, alpha.Value, b.Value, out a, out c, out gamma);
			}
			else if (Helper.AllHasValue(c, alpha, beta))
			{
				SolveASA(alpha.Value, c.Value, beta.Value, out a, out b, out gamma);
			}
				
			try
			{
				// A side still null here makes .Value throw, which the catch turns into
				// UnknownCase. E.g. sides 3, 4, 5: alpha = acos(32/40) ≈ 36.87, beta = acos(18/30)
				// ≈ 53.13, gamma = 90.
				if (!alpha.HasValue)
				{
					alpha = Helper.AcosDeg((Square(b.Value) + Square(c.Value) - Square(a.Value)) / (2.0f * b.Value * c.Value));
				}
				if (!beta.HasValue)
				{
					beta = Helper.AcosDeg((Square(a.Value) + Square(c.Value) - Square(b.Value)) / (2.0f * a.Value * c.Value));
				}
				if (!gamma.HasValue)
				{
					gamma = 180.0 - alpha - beta;
				}

				// The height onto a side is an adjacent side times the sine of the angle they
				// enclose, e.g. ha = b·sin(gamma) = 4 for sides 3, 4, 5.
				ha = b.Value * Helper.SinDeg(gamma.Value);
				hb = c.Value * Helper.SinDeg(alpha.Value);
				hc = a.Value * Helper.SinDeg(beta.Value);
			}
			catch (Exception)
			{
				result.Status = GeometryResultEnum.UnknownCase;
			}

			// This check runs after the catch, so Overflow overrides UnknownCase; the heights are
			// not checked.
			if(Helper.AnyNANorInfinity(a, b, c, alpha, beta, gamma))
			{
				result.Status = GeometryResultEnum.Overflow;
			}
			if (result.Status == GeometryResultEnum.ResultOK)
			{
				// Heron's formula with semiperimeter s: for 3, 4, 5, s = 6, area = √(6·3·2·1) = 6
				// and perimeter 12.
				double semiperimeter = (a.Value + b.Value + c.Value) / 2;

				result.a = a.Value;
				result.b = b.Value;
				result.c = c.Value;

				result.ha = ha;
				result.hb = hb;
				result.hc = hc;

				result.alpha = alpha.Value;
				result.beta = beta.Value;
				result.gamma = gamma.Value;
				result.Area = Sqrt(semiperimeter * (semiperimeter - a.Value) * (semiperimeter - b.Value) * (semiperimeter - c.Value));

				result.Perimeter = 2 * semiperimeter;
			}
			
			return result;
		}

		#endregion

		#region Private functions
		/// <summary>
		/// A method to check if the geometry given by the user is correct or not.
		/// </summary>
		private GeometryResultEnum CheckIfAppropriate(double? a, double? b, double? c, double? alpha, double? beta, double? gamma)
		{
			// Missing values are null, so the lifted comparisons and sums below are false for them
			// and only given values are tested.
			if (Helper.ValueCount(a, b, c, alpha, beta, gamma) != IndependentCount)
			{
				return GeometryResultEnum.WrongParamCount;
			}
			if(Helper.AllHasValue(alpha, beta, gamma))
			{
				return GeometryResultEnum.WrongParamCount;
			}
			if (!Helper.AllPositive(a, b, c, alpha, beta, gamma))
			{
				return GeometryResultEnum.NegativeValueOrZero;
			}
			if (alpha >= 180 || beta >= 180 || gamma >= 180)
			{
				return GeometryResultEnum.OutOfRange;
			}
					
			if(Helper.AllHasValue(alpha, beta) && alpha + beta >= 180)
			{
				return GeometryResultEnum.NotValidParameters;
			}
			if (Helper.AllHasValue(alpha, gamma) && alpha + gamma >= 180)
			{
				return GeometryResultEnum.NotValidParameters;
			}
			if (Helper.AllHasValue(beta, gamma) && beta + gamma >= 180)
			{
				return GeometryResultEnum.NotValidParameters;
			}

			if(Helper.AllHasValue(a, b, c))
			{
				// Strict triangle inequality, so degenerate sides such as 1, 2, 3 fail.
				if(a + b <= c || a + c <= b || b + c <= a)
				{
					return GeometryResultEnum.NotValidParameters;
				}
			}
					
			return GeometryResultEnum.ResultOK;
		}
				
		private void SolveSSA(double s1, double s2, double angle1, 
			out double? s3, out double? angle2, out double? angle3)
		{
			// Law of sines, with s1 opposite angle1 and s2 opposite angle2. A sine just above 1
			// from rounding is clamped to keep the right-angle case inside the arcsine's domain.
			// E.g. s1 = 5, s2 = 4, angle1 = 90: angle2 ≈ 53.13, angle3 ≈ 36.87, s3 = 3.
			double sinAngle2 = s2 * Helper.SinDeg(angle1) / s1;
			if (sinAngle2 > 1 && sinAngle2 < 1.0000001)
			{
				sinAngle2 = 1;
			}

			angle2 = Helper.AsinDeg(sinAngle2);
			angle3 = 180.0 - angle1 - angle2;
			// An obtuse angle1 opposite the shorter side leaves no room for angle3: no triangle,
			// reported as Overflow like the NaN of an impossible arcsine.
			if (angle3 <= 0)
			{
				angle3 = double.NaN;
			}
			s3 = Helper.SinDeg(angle3.Value) * s1 / Helper.SinDeg(angle1);
		}

		private void SolveSAS(double s1, double angle3, double s2,
			out double? s3, out double? angle1, out double? angle2)
		{

			// angle3 lies between s1 and s2, so the law of cosines gives the opposite side s3. The
			// arcsine is applied to the angle opposite the shorter of s1 and s2, which cannot be
			// obtuse, and the other angle follows from the 180 sum. E.g. 3, 90, 4 gives s3 = 5,
			// angle1 ≈ 36.87.
			s3 = Sqrt(Square(s1) + Square(s2) - 2 * s1 * s2 * Helper.CosDeg(angle3));

			if (s1 < s2)
			{
				angle1 = Helper.AsinDeg(s1 * Helper.SinDeg(angle3) / s3.Value);
				angle2 = 180 - angle1 - angle3;
			}
			else
			{
				angle2 = Helper.AsinDeg(s2 * Helper.SinDeg(angle3) / s3.Value);
				angle1 = 180 - angle2 - angle3;
			}
		}

		private void SolveAAS(double angle1, double angle2, double s1,
			out double? s2, out double? s3, out double? angle3)
		{
			// s1 is opposite angle1. The ratio s1 / sin(angle1) turns the sines of the other
			// angles into their opposite sides.
			angle3 = 180 - angle1 - angle2;
			s2 = s1 / Helper.SinDeg(angle1) * Helper.SinDeg(angle2);
			s3 = s1 / Helper.SinDeg(angle1) * Helper.SinDeg(angle3.Value);
		}

		private void SolveASA(double angle1, double s3, double angle2,
			out double? s1, out double? s2, out double? angle3)
		{
			// s3 lies between angle1 and angle2 and is opposite the derived angle3, so the ratio
			// uses sin(angle3).
			angle3 = 180 - angle1 - angle2;
			s1 = s3 / Helper.SinDeg(angle3.Value) * Helper.SinDeg(angle1);
			s2 = s3 / Helper.SinDeg(angle3.Value) * Helper.SinDeg(angle2);
		}

		private double Square(double no)
		{
			return Math.Pow(no, 2);
		}

		/// <summary>
		/// Math.Sqrt of a negative value returns NaN rather than throwing.
		/// </summary>
		private double Sqrt(double no)
		{
			return Math.Sqrt(no);
		}

		#endregion

	}

}

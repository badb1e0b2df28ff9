/*
 * Computes end moments, end shears and the peak positive moment for a beam of span l carrying a
 * concentrated moment m at distance a from the left end. Calculate picks one closed-form routine
 * by support type, and any other type yields a default result. Each routine fills a fresh result
 * and places the peak at the load point a, where the moment diagram jumps by m.
 */
using System;

namespace EvleTix.Library.Engineering.FixedEndForces
{
	internal static class ConcentratedMoment
	{
		internal static FixedEndForcesResult Calculate(BeamSupportTypes beamType, double l, double a, double m)
		{
			switch (beamType)
			{
				case BeamSupportTypes.FixedTwoEnds:
					return CalculateFixedTwoEnds(l, a, m);
				case BeamSupportTypes.FixedOneEnd:
					return CalculateFixedOneEnd(l, a, m);
				case BeamSupportTypes.SimplySupported:
					return CalculateSimplySupported(l, a, m);
				case BeamSupportTypes.Cantilever:
					return CalculateCantilever(l, a, m);
				default:
					return new FixedEndForcesResult();
			}
		}

		private static FixedEndForcesResult CalculateFixedTwoEnds(double l, double a, double m)
		{
			FixedEndForcesResult Result = new FixedEndForcesResult();

			// b is the distance from the load to the right end; with l = 10, a = 5, m = 10 this
			// gives b = 5, Ma = -2.5, Mb = 2.5 and Va = 60 · 25 / 1000 = 1.5.
			double b = l - a;
			double l3 = Math.Pow(l, 3);

			Result.Ma = -m * b / l * (2 - 3 * b / l);
			Result.Mb = m * a / l * (2 - 3 * a / l);
			Result.Va = 6 * m * a * b / l3;
			Result.Vb = Result.Va;

			// maximum positive moment
			Result.Mpos = Result.Ma + Result.Va * a - ((m < 0) ? m : 0);
			Result.Xpos = a;

			return Result;
		}

		private static FixedEndForcesResult CalculateFixedOneEnd(double l, double a, double m)
		{
			FixedEndForcesResult Result = new FixedEndForcesResult();

			double b = l - a;
			double l3 = Math.Pow(l, 3);

			Result.Va = 3 * m * a * (l + b) / (2 * l3);
			Result.Vb = Result.Va;
			// Ma is built from Result.Rb, the reaction -Vb of the shear set just above.
			Result.Ma = Result.Rb * l + m;
			Result.Mb = 0;

			// maximum positive moment
			Result.Mpos = Result.Ma + Result.Va * a - ((m < 0) ? m : 0);
			Result.Xpos = a;

			return Result;
		}

		private static FixedEndForcesResult CalculateSimplySupported(double l, double a, double m)
		{
			FixedEndForcesResult Result = new FixedEndForcesResult();

			Result.Ma = 0;
			Result.Mb = 0;
			// With l = 4 and m = 8 both shears come out as 2.
			Result.Va = m / l;
			Result.Vb = Result.Va;

			// maximum positive moment
			Result.Mpos = Result.Va * a - ((m < 0) ? m : 0);
			Result.Xpos = a;

			return Result;
		}

		private static FixedEndForcesResult CalculateCantilever(double l, double a, double m)
		{
			FixedEndForcesResult Result = new FixedEndForcesResult();

			Result.Ma = m;
			Result.Mb = 0;
			Result.Va = 0;
			Result.Vb = 0;

			// maximum positive moment
			Result.Mpos = 0;
			Result.Xpos = 0;

			return Result;
		}
	}

}

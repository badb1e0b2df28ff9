/*
 * Computes a circular segment's properties from radius r and central angle alpha in degrees, with
 * Xc measured from the circle's center along the symmetry axis.
 */
using System;

namespace EvleTix.Library.Engineering.SectionProperties
{
	internal class CircleSegment
	{
		public static SectionPropertiesResult Calculate(double r, double alpha)
		{
			SectionPropertiesResult Result = new SectionPropertiesResult();

			// Angles outside the open range 0 to 360 degrees are rejected before any trigonometry.
			if (alpha <= 0 || alpha >= 360)
			{
				Result.Status = SectionPropertiesResultEnum.NotValidParameters;
				return Result;
			}

			double R2 = Math.Pow(r, 2);
			double a = Math.PI * alpha / 180 / 2;
			double sa = Math.Sin(a);
			double s2a = Math.Sin(2 * a);
			// den equals a − sin a·cos a; alpha = 180 gives den = π/2, so the segment is a half
			// disk of area πr²/2.
			double den = a - 0.5 * s2a;

			Result.Xc = 2 * r * Math.Pow(sa, 3) / (3 * den);
			Result.Yc = 0;
			Result.Area = R2 * den;
			Result.Ix1 = Result.Area * R2 / 4 * (1 - Math.Pow(sa, 2) * s2a / (3 * den));
			Result.Iy1 = Result.Area * R2 / 4 * (1 + Math.Pow(sa, 2) * s2a / den) - Result.Area * Math.Pow(Result.Xc, 2);
			Result.Ix1y1 = 0;

			Result.Status = SectionPropertiesResultEnum.ResultOK;

			return Result;
		}
	}
}

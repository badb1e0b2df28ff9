/*
 * Computes a circular sector's properties from radius r and opening angle alpha in degrees, with
 * Xc measured from the circle's center along its symmetry axis.
 */
using System;

namespace EvleTix.Library.Engineering.SectionProperties
{
	internal class CircleSector
	{
		public static SectionPropertiesResult Calculate(double r, double alpha)
		{
			SectionPropertiesResult Result = new SectionPropertiesResult();
			if (alpha <= 0 || alpha >= 360)
			{
				Result.Status = SectionPropertiesResultEnum.NotValidParameters;
				return Result;
			}

			double R2 = Math.Pow(r, 2);
			// a is half the opening in radians; alpha = 180 gives a = π/2, Xc = 4r/(3π) and Area =
			// πr²/2.
			double a = Math.PI * alpha / 180 / 2;
			double sa = Math.Sin(a);
			double ca = Math.Cos(a);

			Result.Xc = 2 * r * sa / (3 * a);
			Result.Yc = 0;
			Result.Area = R2 * a;
			Result.Ix1 = Result.Area * R2 * (a - sa * ca) / (4 * a);
			Result.Iy1 = Result.Area * (R2 * (a + sa * ca) / (4 * a) - Math.Pow(Result.Xc, 2));
			Result.Ix1y1 = 0;

			Result.Status = SectionPropertiesResultEnum.ResultOK;

			return Result;
		}
	}
}

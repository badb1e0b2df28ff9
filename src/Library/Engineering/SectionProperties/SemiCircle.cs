/*
 * Gives a half disk's properties with Xc = r and Yc = 4r/(3π); Ix1 is the inertia about the
 * diameter moved to the centroid, and Iy1 is πr⁴/8.
 */
using System;

namespace EvleTix.Library.Engineering.SectionProperties
{
	internal class SemiCircle
	{
		public static SectionPropertiesResult Calculate(double r)
		{
			SectionPropertiesResult Result = new SectionPropertiesResult();

			double R2 = Math.Pow(r, 2);
			double PI2 = Math.Pow(Math.PI, 2);

			Result.Xc = r;
			Result.Yc = (double)4 / 3 * r / Math.PI;
			Result.Area = Math.PI * R2 / 2;
			Result.Ix1 = Result.Area * R2 * (9 * PI2 - 64) / (36 * PI2);
			Result.Iy1 = Result.Area * R2 / 4;
			Result.Ix1y1 = 0;

			Result.Status = SectionPropertiesResultEnum.ResultOK;

			return Result;
		}
	}
}

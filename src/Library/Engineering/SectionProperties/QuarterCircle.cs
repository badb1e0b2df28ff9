/*
 * Gives a quarter disk's properties with both centroid coordinates at 4r/(3π); Ix1 equals Iy1, and
 * the inertias and product scale with r to the fourth through fixed coefficients.
 */
using System;

namespace EvleTix.Library.Engineering.SectionProperties
{
	internal class QuarterCircle
	{
		public static SectionPropertiesResult Calculate(double r)
		{
			SectionPropertiesResult Result = new SectionPropertiesResult();

			double R2 = Math.Pow(r, 2);
			double R4 = Math.Pow(r, 4);

			Result.Xc = (double)4 / 3 * r / Math.PI;
			Result.Yc = Result.Xc;
			Result.Area = Math.PI * R2 / 4;
			Result.Ix1 = 0.054878480323232864 * R4;
			Result.Iy1 = Result.Ix1;
			Result.Ix1y1 = -0.01647106052612919 * R4;

			Result.Status = SectionPropertiesResultEnum.ResultOK;

			return Result;
		}
	}
}

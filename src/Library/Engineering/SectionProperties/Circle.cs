/*
 * Gives a solid circle's properties with the origin at the corner of its bounding square, so the
 * centroid is at (r, r) and Ix1 = Iy1 = πr⁴/4.
 */
using System;

namespace EvleTix.Library.Engineering.SectionProperties
{
	internal class Circle
	{
		public static SectionPropertiesResult Calculate(double r)
		{
			SectionPropertiesResult Result = new SectionPropertiesResult();

			double R2 = Math.Pow(r, 2);

			Result.Xc = r;
			Result.Yc = r;
			Result.Area = Math.PI * R2;
			Result.Ix1 = Result.Area * R2 / 4;
			Result.Iy1 = Result.Ix1;
			Result.Ix1y1 = 0;

			Result.Status = SectionPropertiesResultEnum.ResultOK;

			return Result;
		}
	}
}

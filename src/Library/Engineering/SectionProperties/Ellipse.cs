/*
 * Gives a solid ellipse's properties with semi-axis r1 along x and r2 along y and the centroid at
 * (r1, r2); Ix1 grows with r2 cubed and Iy1 with r1 cubed.
 */
using System;

namespace EvleTix.Library.Engineering.SectionProperties
{
	internal class Ellipse
	{
		public static SectionPropertiesResult Calculate(double r1, double r2)
		{
			SectionPropertiesResult Result = new SectionPropertiesResult();

			double R13 = Math.Pow(r1, 3);
			double R23 = Math.Pow(r2, 3);

			Result.Xc = r1;
			Result.Yc = r2;
			Result.Area = Math.PI * r1 * r2;
			Result.Ix1 = Math.PI * r1 * R23 / 4;
			Result.Iy1 = Math.PI * r2 * R13 / 4;
			Result.Ix1y1 = 0;

			Result.Status = SectionPropertiesResultEnum.ResultOK;

			return Result;
		}
	}
}

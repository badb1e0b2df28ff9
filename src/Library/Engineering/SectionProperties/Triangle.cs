/*
 * Gives a triangle's properties from base b, height h and apex position a; b = 6, h = 3, a = 3
 * gives centroid (3, 1), area 9 and, since 2a = b, a zero product of inertia.
 */
using System;

namespace EvleTix.Library.Engineering.SectionProperties
{
	internal class Triangle
	{
		public static SectionPropertiesResult Calculate(double b, double h, double a)
		{
			SectionPropertiesResult Result = new SectionPropertiesResult();

			double B2 = Math.Pow(b, 2);
			double H2 = Math.Pow(h, 2);
			double A2 = Math.Pow(a, 2);

			Result.Xc = (b + a) / 3;
			Result.Yc = h / 3;
			Result.Area = b * h / 2;
			Result.Ix1 = Result.Area * H2 / 18;
			Result.Iy1 = Result.Area * (B2 + A2 - a * b) / 18;
			Result.Ix1y1 = b * H2 / 72 * (2 * a - b);

			Result.Status = SectionPropertiesResultEnum.ResultOK;

			return Result;
		}
	}
}

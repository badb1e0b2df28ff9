/*
 * Gives a parallelogram's properties from base b, height h and horizontal offset a of the top
 * edge; the offset moves Xc to (b + a)/2 and yields a nonzero product of inertia.
 */
using System;

namespace EvleTix.Library.Engineering.SectionProperties
{
	internal class Parallelogram
	{
		public static SectionPropertiesResult Calculate(double b, double h, double a)
		{
			SectionPropertiesResult Result = new();

			double B2 = Math.Pow(b, 2);
			double H2 = Math.Pow(h, 2);
			double A2 = Math.Pow(a, 2);

			Result.Xc = (b + a) / 2;
			Result.Yc = h / 2;
			Result.Area = b * h;
			Result.Ix1 = Result.Area * H2 / 12;
			Result.Iy1 = Result.Area * (B2 + A2) / 12;
			Result.Ix1y1 = a * b * H2 / 12;

			Result.Status = SectionPropertiesResultEnum.ResultOK;
			return Result;
		}
	}
}

/*
 * Gives a symmetric trapezoid's properties from base b, parallel side a and height h, with Yc
 * measured from base b; when a equals b, Yc reduces to h/2.
 */
using System;

namespace EvleTix.Library.Engineering.SectionProperties
{
	internal class IsoscelesTrapezoid
	{
		public static SectionPropertiesResult Calculate(double b, double a, double h)
		{
			SectionPropertiesResult Result = new SectionPropertiesResult();

			double B2 = Math.Pow(b, 2);
			double A2 = Math.Pow(a, 2);
			double H2 = Math.Pow(h, 2);

			Result.Xc = b / 2;
			Result.Yc = h / 3 * (2 * a + b) / (a + b);
			Result.Area = h * (a + b) / 2;
			Result.Ix1 = Result.Area * H2 * (A2 + 4 * a * b + B2) / (18 * Math.Pow(a + b, 2));
			Result.Iy1 = h * (a + b) * (A2 + B2) / 48;
			Result.Ix1y1 = 0;

			Result.Status = SectionPropertiesResultEnum.ResultOK;

			return Result;
		}
	}
}

/*
 * Gives a trapezoid's properties in closed form from parallel sides b and a, the length c and
 * height h, with d = b − (a + c) as a derived length.
 */
using System;

namespace EvleTix.Library.Engineering.SectionProperties
{
	internal class Trapezoid
	{
		public static SectionPropertiesResult Calculate(double b, double a, double c, double h)
		{
			SectionPropertiesResult Result = new SectionPropertiesResult();

			double B2 = Math.Pow(b, 2);
			double B3 = Math.Pow(b, 3);
			double B4 = Math.Pow(b, 4);
			double A2 = Math.Pow(a, 2);
			double A3 = Math.Pow(a, 3);
			double A4 = Math.Pow(a, 4);
			double C2 = Math.Pow(c, 2);
			double H2 = Math.Pow(h, 2);
			double H3 = Math.Pow(h, 3);

			double d = b - (a + c);

            // For a = b and c = 0, d is 0 and Xc = (4b² − b²) / (6b) = b/2, while Yc becomes h/2,
            // which matches a rectangle.
            Result.Xc = 1 / (3 * (b + a)) * (2 * B2 + 2 * b * a - d * b - 2 * a * d - A2);
            Result.Yc = h / 3 * (2 * a + b) / (a + b);
			Result.Area = h * (a + b) / 2;
			Result.Ix1 = H3 / 36 * ((B2 + 4 * b * a + A2) / (b + a));
			Result.Iy1 = h / (36 * (b + a)) * (B4 + A4 + 2 * b * a * (B2 + A2) - c * (B3 + 3 * B2 * a - 3 * b * A2 - A3) + C2 * (B2 + 4 * b * a + A2));
			Result.Ix1y1 = H2 / (72 * (b + a)) * (a * (3 * B2 - 3 * b * a - A2) + B3 - d * (2 * B2 + 8 * b * a + 2 * A2));

			Result.Status = SectionPropertiesResultEnum.ResultOK;

			return Result;
		}
	}
}

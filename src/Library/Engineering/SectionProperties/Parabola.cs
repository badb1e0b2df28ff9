/*
 * Gives a parabolic area's properties from base width b and height h, with B2 as the half width;
 * the area is 4/3 · (b/2) · h, two thirds of the bounding rectangle.
 */
using System;

namespace EvleTix.Library.Engineering.SectionProperties
{
	internal class Parabola
	{
		public static SectionPropertiesResult Calculate(double b, double h)
		{
			SectionPropertiesResult Result = new SectionPropertiesResult();
			
			double B2 = b / 2;
			double B23 = Math.Pow(B2, 3);
			double H3 = Math.Pow(h, 3);

			Result.Xc = B2;
			Result.Yc = 2 * h / 5;
			Result.Area = (double)4 / 3 * B2 * h;
			Result.Ix1 = (double)16 / 175 * B2 * H3;
			Result.Iy1 = (double)4 / 15 * B23 * h;
			Result.Ix1y1 = 0;

			Result.Status = SectionPropertiesResultEnum.ResultOK;

			return Result;
		}
	}
}

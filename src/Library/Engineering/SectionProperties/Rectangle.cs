/*
 * Gives a b by h rectangle's properties with a corner at the origin, and is the piece the
 * composite sections add and subtract; b = 100, h = 200 gives Ix1 ≈ 6.67e7.
 */
using System;
using System.Drawing;

namespace EvleTix.Library.Engineering.SectionProperties
{
	internal class Rectangle
	{
		public static SectionPropertiesResult Calculate(double b, double h)
		{
			SectionPropertiesResult Result = new SectionPropertiesResult();

			double B3 = Math.Pow(b, 3);
			double H3 = Math.Pow(h, 3);

			Result.Xc = b / 2;
			Result.Yc = h / 2;
			Result.Area = b * h;
			Result.Ix1 = b * H3 / 12;
			Result.Iy1 = h * B3 / 12;
			Result.Ix1y1 = 0;

			Result.Status = SectionPropertiesResultEnum.ResultOK;
			return Result;
		}
	}
}

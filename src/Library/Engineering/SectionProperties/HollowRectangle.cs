/*
 * Computes a rectangular tube by subtracting a centered inner rectangle, 2·t2 narrower and 2·t1
 * lower, from the outer one.
 */
namespace EvleTix.Library.Engineering.SectionProperties
{
	internal class HollowRectangle
	{
		public static SectionPropertiesResult Calculate(double b, double h, double t1, double t2)
		{
			SectionPropertiesResult Result = new SectionPropertiesResult();

			if (b <= 2 * t2 || h <= 2 * t1)
			{
				Result.Status = SectionPropertiesResultEnum.NotValidParameters;
				return Result;
			}

			Result.Xc = b / 2;
			Result.Yc = h / 2;

			var largeRectangle = Rectangle.Calculate(b, h);
			var smallRectangle = Rectangle.Calculate(b - (2 * t2), h - (2 * t1));
			Result.Area = largeRectangle.Area - smallRectangle.Area;
			// Both rectangles share a centroid, so their centroidal inertias subtract directly; b
			// = 100, h = 200, t1 = t2 = 10 gives Area = 20000 − 14400 = 5600.
			Result.Ix1 = largeRectangle.Ix1 - smallRectangle.Ix1;
			Result.Iy1 = largeRectangle.Iy1 - smallRectangle.Iy1;
			Result.Ix1y1 = 0;

			Result.Status = SectionPropertiesResultEnum.ResultOK;

			return Result;
		}
	}
}

/*
 * Computes a channel section by cutting a (b − t2) by (h − 2·t1) opening, starting at x = t2, out
 * of a b by h rectangle.
 */
namespace EvleTix.Library.Engineering.SectionProperties
{
    internal class CSection
    {
        public static SectionPropertiesResult Calculate(double b, double h, double t1, double t2)
        {
            SectionPropertiesResult Result = new();

            // The web must be narrower than b, and the two flanges together must be thinner than
            // h.
            if (b <= t2 || h <= 2 * t1)
            {
                Result.Status = SectionPropertiesResultEnum.NotValidParameters;
                return Result;
            }

            var RectA = Rectangle.Calculate(b, h);
            var RectB = Rectangle.Calculate(b - t2, h - 2 * t1);

            Result.Area = RectA.Area - RectB.Area;
            Result.Xc = (RectA.Area * b / 2 - RectB.Area * (t2 + (b - t2) / 2)) / Result.Area;
            Result.Yc = h / 2;
            Result.Ix1 = RectA.Ix1 - RectB.Ix1;
            // The opening's own axes start at x = t2, so the section's centroid axis lies at Xc −
            // t2 in its coordinates.
            Result.Iy1 = RectA.CalcIy(Result.Xc) - RectB.CalcIy(Result.Xc - t2);
            Result.Ix1y1 = 0;

            Result.Status = SectionPropertiesResultEnum.ResultOK;

            return Result;
        }
    }
}

/*
 * Builds a T section from a b by h rectangle, minus a b by (h − t1) block, plus a t2 by (h − t1)
 * stem; all three start at y = 0, so the flange is left on top.
 */
namespace EvleTix.Library.Engineering.SectionProperties
{
    internal class TSection
    {
        public static SectionPropertiesResult Calculate(double b, double h, double t1, double t2)
        {
            SectionPropertiesResult Result = new();

            if (b <= t2 || h <= t1)
            {
                Result.Status = SectionPropertiesResultEnum.NotValidParameters;
                return Result;
            }

            var RectA = Rectangle.Calculate(b, h);
            var RectB = Rectangle.Calculate(b, h - t1);
            var RectC = Rectangle.Calculate(t2, h - t1);

            Result.Area = RectA.Area - RectB.Area + RectC.Area;
            Result.Xc = b / 2;
            // b = h = 100 and t1 = t2 = 10 give Area = 1900 and Yc = 135500 / 1900 ≈ 71.3.
            Result.Yc = (RectA.Area * RectA.Yc - RectB.Area * RectB.Yc + RectC.Area * RectC.Yc) / Result.Area;
            // Each piece is shifted to the common Yc before combining, while about y the pieces
            // are summed as centroidal values.
            Result.Ix1 = RectA.CalcIx(Result.Yc) - RectB.CalcIx(Result.Yc) + RectC.CalcIx(Result.Yc);
            Result.Iy1 = RectA.Iy1 - RectB.Iy1 + RectC.Iy1;
            Result.Ix1y1 = 0;

            Result.Status = SectionPropertiesResultEnum.ResultOK;

            return Result;
        }
    }
}

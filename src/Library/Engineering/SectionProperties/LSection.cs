/*
 * Computes an angle section as an l1 by l2 rectangle minus an (l1 − t2) by (l2 − t1) cutout whose
 * corner sits at (t2, t1).
 */
namespace EvleTix.Library.Engineering.SectionProperties
{
    internal class LSection
    {
        public static SectionPropertiesResult Calculate(double l1, double l2, double t1, double t2)
        {
            SectionPropertiesResult Result = new();

            if (l1 <= t2 || l2 <= t1)
            {
                Result.Status = SectionPropertiesResultEnum.NotValidParameters;
                return Result;
            }

            var RectA = Rectangle.Calculate(l1, l2);
            var RectB = Rectangle.Calculate(l1 - t2, l2 - t1);

            Result.Area = RectA.Area - RectB.Area;
            // l1 = l2 = 100 and t1 = t2 = 10 give Area = 1900 and Xc = 54500 / 1900 ≈ 28.7.
            Result.Xc = (RectA.Area * l1 / 2 - RectB.Area * (t2 + (l1 - t2) / 2)) / Result.Area;
            Result.Yc = (RectA.Area * l2 / 2 - RectB.Area * (t1 + (l2 - t1) / 2)) / Result.Area;
            Result.Ix1 = RectA.CalcIx(Result.Yc) - RectB.CalcIx(Result.Yc - t1);
            Result.Iy1 = RectA.CalcIy(Result.Xc) - RectB.CalcIy(Result.Xc - t2);
            // Axes are moved by the cutout's offset (t2, t1) before the parallel-axis step, and
            // the unsymmetric shape gives a nonzero product.
            Result.Ix1y1 = RectA.CalcIxy(Result.Xc, Result.Yc) - RectB.CalcIxy(Result.Xc - t2, Result.Yc - t1);

            Result.Status = SectionPropertiesResultEnum.ResultOK;

            return Result;
        }
    }
}

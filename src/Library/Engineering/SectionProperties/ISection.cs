namespace EvleTix.Library.Engineering.SectionProperties
{
    internal class ISection
    {
        public static SectionPropertiesResult Calculate(double b, double h, double t1, double t2)
        {
            SectionPropertiesResult Result = new();

            if( b <= t2 || h <= 2 * t1)
            {
                Result.Status = SectionPropertiesResultEnum.NotValidParameters;
                return Result;
            }

            Result.Xc = b / 2;
            Result.Yc = h / 2;

            var RectA = Rectangle.Calculate(b, h);
            var RectB = Rectangle.Calculate(b, h - 2 * t1);
            var RectC = Rectangle.Calculate(t2, h - 2 * t1);

            // All three pieces share the centroid (b/2, h/2), so centroidal values combine
            // directly; b = 100, h = 200, t1 = 10, t2 = 6 gives Area = 20000 − 18000 + 1080 =
            // 3080.
            Result.Area = RectA.Area - RectB.Area + RectC.Area;
            Result.Ix1 = RectA.Ix1 - RectB.Ix1 + RectC.Ix1;
            Result.Iy1 = RectA.Iy1 - RectB.Iy1 + RectC.Iy1;
            Result.Ix1y1 = 0;

            Result.Status = SectionPropertiesResultEnum.ResultOK;

            return Result;
        }
    }
}

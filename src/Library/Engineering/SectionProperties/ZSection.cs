/*
 * Builds a Z section from a t2 by h web and two (b − t2) by t1 flanges, and shifts the flanges'
 * centroidal values to the section centroid.
 */
using System.Drawing;

namespace EvleTix.Library.Engineering.SectionProperties
{
    internal class ZSection
    {
        public static SectionPropertiesResult Calculate(double b, double h, double t1, double t2)
        {
            SectionPropertiesResult Result = new();

            if(b <= t2 || h <= 2 * t1)
            {
                Result.Status = SectionPropertiesResultEnum.NotValidParameters;
                return Result;
            }

            var RectA = Rectangle.Calculate(t2, h);
            var RectB = Rectangle.Calculate(b - t2, t1);

            Result.Area = RectA.Area + 2 * RectB.Area;
            Result.Xc = b - t2 / 2;
            Result.Yc = h / 2;
            // Moving the flange's own axes by h/2 and −t2/2 puts its centroid (h − t1)/2 and b/2
            // from the section centroid, so for positive inputs the product comes out negative.
            Result.Ix1 = RectA.Ix1 + 2 * RectB.CalcIx(h / 2);
            Result.Iy1 = RectA.Iy1 + 2 * RectB.CalcIy(-t2 / 2);
            Result.Ix1y1 = 2 * RectB.CalcIxy(-t2 / 2, h / 2);

            Result.Status = SectionPropertiesResultEnum.ResultOK;

            return Result;
        }
    }
}

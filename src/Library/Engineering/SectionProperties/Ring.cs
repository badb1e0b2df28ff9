/*
 * Computes an annulus as a circle of radius r1 minus a concentric circle of radius r2, with its
 * centroid set at (r1, r1).
 */
namespace EvleTix.Library.Engineering.SectionProperties
{
    internal class Ring
    {
        public static SectionPropertiesResult Calculate(double r1, double r2)
        {
            SectionPropertiesResult Result = new();

            // An inner radius equal to or above the outer one is rejected, since the subtraction
            // would give zero or negative area.
            if (r2 >= r1)
            {
                Result.Status = SectionPropertiesResultEnum.NotValidParameters;
                return Result;
            }

            Result.Xc = r1;
            Result.Yc = r1;

            var outerCircle = Circle.Calculate(r1);
            var innerCircle = Circle.Calculate(r2);

            Result.Area = outerCircle.Area - innerCircle.Area;
            Result.Ix1 = outerCircle.Ix1 - innerCircle.Ix1;
            Result.Iy1 = Result.Ix1;
            Result.Ix1y1 = 0;

            Result.Status = SectionPropertiesResultEnum.ResultOK;

            return Result;
        }
    }
}

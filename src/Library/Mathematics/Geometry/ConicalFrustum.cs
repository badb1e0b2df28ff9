/*
 * Solves a frustum of a right circular cone from exactly three of radii r1 and r2, height h and
 * slant edge l, then derives both base areas, the lateral and total area, and the volume. The
 * slant edge is the hypotenuse of a right triangle with legs h and |r1 − r2|, so Calculate fills
 * in whichever length is missing from that triangle. After CheckIfAppropriate passes, it flags NaN
 * or infinity as Overflow and writes the result only on ResultOK. For r1 = 1, r2 = 2, h = 3: l =
 * √10 and Volume = 7π.
 */
using System;

namespace EvleTix.Library.Mathematics.Geometry
{
    internal class ConicalFrustum
    {
        internal int IndependentCount { get { return 3; } }
        internal struct Result
        {
            internal double r1, r2, h, l, LateralArea, BaseAreaTop, BaseAreaBottom, Area, Volume;
            internal GeometryResultEnum Status;
            internal bool OK { get { return Status == GeometryResultEnum.ResultOK; } }
        }
        internal Result Calculate(double? r1, double? r2, double? h, double? l)
        {
            Result result = new Result();
            result.Status = CheckIfAppropriate(r1, r2, h, l);
            if (result.Status != GeometryResultEnum.ResultOK)
                return result;
            if (Helper.AllHasValue(r1, r2, h))
                l = Math.Sqrt(Math.Pow(r1.Value - r2.Value, 2) + Math.Pow(h.Value, 2));
            else if (Helper.AllHasValue(r1, r2, l))
                h = Math.Sqrt(Math.Pow(l.Value, 2) - Math.Pow(r1.Value - r2.Value, 2));
            else if (Helper.AllHasValue(r1, h, l))
                r2 = r1 + Math.Sqrt(Math.Pow(l.Value, 2) - Math.Pow(h.Value, 2));
            else if (Helper.AllHasValue(r2, h, l))
            {
                r1 = r2 - Math.Sqrt(Math.Pow(l.Value, 2) - Math.Pow(h.Value, 2));
                // Subtracting first keeps r1 as the smaller radius, and only a negative outcome
                // switches to adding. For r2 = 1, h = 3, l = 5 the offset is 4, giving r1 = −3, so
                // r1 becomes 5. An outcome of exactly zero is kept.
                if (r1.Value < 0)
                    r1 = r2 + Math.Sqrt(Math.Pow(l.Value, 2) - Math.Pow(h.Value, 2));
            }
            // Check progress result
            if (Helper.AnyNANorInfinity(r1, r2, h, l))
                result.Status = GeometryResultEnum.Overflow;
            if (result.Status == GeometryResultEnum.ResultOK)
            {
                result.r1 = r1.Value;
                result.r2 = r2.Value;
                result.h = h.Value;
                result.l = l.Value;
                result.LateralArea = Math.PI * (r1.Value + r2.Value) * l.Value;
                result.BaseAreaTop = Math.PI * Math.Pow(r1.Value, 2);
                result.BaseAreaBottom = Math.PI * Math.Pow(r2.Value, 2);
                result.Area = result.BaseAreaTop + result.BaseAreaBottom + result.LateralArea;
                result.Volume = Math.PI * (r1.Value * r1.Value + r2.Value * r2.Value + r1.Value * r2.Value) * h.Value / 3;
            }
            return result;
        }
        /// <summary>
        /// Check if the parameters are appropriate for calculation. 
        /// Check counts, then values, then consistency
        /// </summary>
        /// <param name="r1">r1 -> Base radius: Smaller</param>
        /// <param name="r2">r2 -> Base radius: Bigger</param>
        /// <param name="h">h -> Outer height</param>
        /// <param name="l">l -> Edge lenght</param>
        private GeometryResultEnum CheckIfAppropriate(double? r1, double? r2, double? h, double? l)
        {
            if (Helper.ValueCount(r1, r2, h, l) != IndependentCount)
                return GeometryResultEnum.WrongParamCount;
            if (!Helper.AllPositive(r1, r2, h, l))
                return GeometryResultEnum.NegativeValueOrZero;
            if (Helper.AllHasValue(h, l) && l <= h)
                return GeometryResultEnum.NotValidParameters;
            // l must exceed the radius difference; otherwise the height formula takes the square
            // root of zero or a negative number.
            if (Helper.AllHasValue(r1, r2, l) && l <= Math.Abs(r1.Value - r2.Value))
                return GeometryResultEnum.NotValidParameters;
            return GeometryResultEnum.ResultOK;
        }
    }
}

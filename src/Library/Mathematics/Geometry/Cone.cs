/*
 * Solves a right circular cone from exactly two of base radius r, height h and slant edge l, then
 * derives its areas and volume. CheckIfAppropriate rejects a wrong count, non-positive values, and
 * an edge that is not longer than the other given length. Calculate then fills in the third length
 * from l² = r² + h², flags NaN or infinity as Overflow, and writes the result only on ResultOK.
 * For r = 3 and h = 4: l = 5, LateralArea = 15π, BaseArea = 9π, Area = 24π and Volume = 12π.
 */
using System;

namespace EvleTix.Library.Mathematics.Geometry
{
    internal class Cone
    {
        internal int IndependentCount { get { return 2; } }
        internal struct Result
        {
            internal double r, h, l, LateralArea, BaseArea, Area, Volume;
            internal GeometryResultEnum Status;
            internal bool OK { get { return Status == GeometryResultEnum.ResultOK; } }
        }
        internal Result Calculate(double? r, double? h, double? l)
        {
            Result result = new Result();
            result.Status = CheckIfAppropriate(r, h, l);
            if (result.Status != GeometryResultEnum.ResultOK)
                return result;
            // Exactly two inputs are present after validation, so exactly one branch runs. The
            // branches that subtract squares rely on the checks below keeping l the longest
            // length.
            if (Helper.AllHasValue(r, h))
                l = Math.Sqrt(Math.Pow(r.Value, 2) + Math.Pow(h.Value, 2));
            else if (Helper.AllHasValue(r, l))
                h = Math.Sqrt(Math.Pow(l.Value, 2) - Math.Pow(r.Value, 2));
            else if (Helper.AllHasValue(h, l))
                r = Math.Sqrt(Math.Pow(l.Value, 2) - Math.Pow(h.Value, 2));
            // Check progress result
            if (Helper.AnyNANorInfinity(r, h, l))
                result.Status = GeometryResultEnum.Overflow;
            if (result.Status == GeometryResultEnum.ResultOK)
            {
                result.r = r.Value;
                result.h = h.Value;
                result.l = l.Value;
                result.LateralArea = Math.PI * r.Value * l.Value;
                result.BaseArea = Math.PI * Math.Pow(r.Value, 2);
                result.Area = result.BaseArea + result.LateralArea;
                result.Volume = result.BaseArea * h.Value / 3;
            }
            return result;
        }
        /// <summary>
        /// Check if the parameters are appropriate for calculation. 
        /// Check counts, then values, then consistency
        /// </summary>
        /// <param name="r">r -> Base radius</param>
        /// <param name="h">h -> Outer height</param>
        /// <param name="l">l -> Edge lenght</param>
        private GeometryResultEnum CheckIfAppropriate(double? r, double? h, double? l)
        {
            if (Helper.ValueCount(r, h, l) != IndependentCount)
                return GeometryResultEnum.WrongParamCount;
            if (!Helper.AllPositive(r, h, l))
                return GeometryResultEnum.NegativeValueOrZero;
            // If l equals h, the derived radius would be zero; if l is below h, the square root of
            // a negative number gives NaN.
            if (Helper.AllHasValue(h, l) && l <= h)
                return GeometryResultEnum.NotValidParameters;
            if (Helper.AllHasValue(r, l) && l <= r)
                return GeometryResultEnum.NotValidParameters;
            return GeometryResultEnum.ResultOK;
        }
    }
}

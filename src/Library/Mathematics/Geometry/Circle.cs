/*
 * Derives a circle's radius, diameter, area and perimeter from exactly one given measure, either
 * radius or diameter. Calculate first runs CheckIfAppropriate and returns that status at once if
 * it fails. It then fills in the missing measure, turns an exception into UnknownCase and a NaN or
 * infinite value into Overflow, and writes the numbers only while the status is still ResultOK.
 * For d = 10 it gives r = 5, Area = 25π ≈ 78.54 and Perimeter = 10π ≈ 31.42.
 */
using System;

namespace EvleTix.Library.Mathematics.Geometry
{
    internal class Circle
    {
        internal int IndependentCount { get { return 1; } }
        internal struct Result
        {
            internal double r, d, Area, Perimeter;
            internal GeometryResultEnum Status;
            /// <summary>
            /// A failed Result keeps its numeric fields at the default of zero, so callers should
            /// test OK before reading them.
            /// </summary>
            internal bool OK { get { return Status == GeometryResultEnum.ResultOK; } }
        }
        internal Result Calculate(double? r, double? d)
        {
            Result result = new Result();
            result.Status = CheckIfAppropriate(r, d);
            if (result.Status != GeometryResultEnum.ResultOK)
                return result;
            try
            {
                if (r == null)
                    r = d.Value / 2;
                if (d == null)
                    d = r.Value * 2;
            }
            catch (Exception)
            {
                result.Status = GeometryResultEnum.UnknownCase;
            }
            // Catches a doubled radius that leaves the double range: r = double.MaxValue makes d
            // infinite.
            if (Helper.AnyNANorInfinity(r, d))
                result.Status = GeometryResultEnum.Overflow;
            if (result.Status == GeometryResultEnum.ResultOK)
            {
                result.r = r.Value;
                result.d = d.Value;
                result.Area = Math.PI * Math.Pow(result.r, 2);
                result.Perimeter = Math.PI * result.d;
            }
            return result;
        }
        /// <summary>
        /// Check if the parameters are appropriate for calculation. 
        /// Check count (max 1), then values
        /// </summary>
        /// <param name="r">r: circle radius</param>
        /// <param name="d">d: circle diameter</param>
        private GeometryResultEnum CheckIfAppropriate(double? r, double? d)
        {
            if (Helper.ValueCount(r, d) != IndependentCount)
                return GeometryResultEnum.WrongParamCount;
            if (!Helper.AllPositive(r, d))
                return GeometryResultEnum.NegativeValueOrZero;
            return GeometryResultEnum.ResultOK;
        }
    }
}

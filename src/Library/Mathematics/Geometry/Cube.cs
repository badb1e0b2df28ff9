/*
 * Derives a cube's edge a, space diagonal d, surface area and volume from exactly one of a or d,
 * using d² = 3a². Calculate validates the input with CheckIfAppropriate and fills in the missing
 * length. It maps an exception to UnknownCase and a NaN or infinite length to Overflow, and writes
 * the numbers only on ResultOK. For a = 2: d = √12 ≈ 3.464, Area = 24 and Volume = 8.
 */
using System;

namespace EvleTix.Library.Mathematics.Geometry
{
    internal class Cube
    {
        internal int IndependentCount { get { return 1; } }
        internal struct Result
        {
            internal double a, d, Area, Volume;
            internal GeometryResultEnum Status;
            internal bool OK { get { return Status == GeometryResultEnum.ResultOK; } }
        }
        internal Result Calculate(double? a, double? d)
        {
            Result result = new Result();
            result.Status = CheckIfAppropriate(a, d);
            if (result.Status != GeometryResultEnum.ResultOK)
                return result;
            try
            {
                // After validation exactly one of a and d holds a value, so the else branch always
                // has a.
                if (a == null)
                    a = Math.Sqrt(Math.Pow(d.Value, 2) / 3);
                else
                    d = Math.Sqrt(3 * Math.Pow(a.Value, 2));
            }
            catch (Exception)
            {
                result.Status = GeometryResultEnum.UnknownCase;
            }
            // Squaring a very large edge can reach infinity, so the derived diagonal is checked
            // along with the input.
            if (Helper.AnyNANorInfinity(a, d))
                result.Status = GeometryResultEnum.Overflow;
            if (result.Status == GeometryResultEnum.ResultOK)
            {
                result.a = a.Value;
                result.d = d.Value;
                result.Area = 6 * Math.Pow(a.Value, 2);
                result.Volume = Math.Pow(a.Value, 3);
            }
            return result;
        }
        /// <summary>
        /// Check if the parameters are appropriate for calculation. 
        /// Check counts, then values
        /// </summary>
        /// <param name="a">a: Edge lenght</param>
        /// <param name="d">d: Space diagonal lenght of the cube</param>
        private GeometryResultEnum CheckIfAppropriate(double? a, double? d)
        {
            if (Helper.ValueCount(a, d) != IndependentCount)
                return GeometryResultEnum.WrongParamCount;
            if (!Helper.AllPositive(a, d))
                return GeometryResultEnum.NegativeValueOrZero;
            return GeometryResultEnum.ResultOK;
        }
    }
}

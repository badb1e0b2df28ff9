/*
 * Solves an ellipse from exactly two of semi-major axis a, semi-minor axis b and focus-to-center
 * distance c, which are linked by a² = b² + c², then derives its area and perimeter.
 * CheckIfAppropriate rejects a wrong count, non-positive axes, a negative c, and values that break
 * a > b or c < a. Calculate fills in a or b first and c last. For a = 5, b = 3: c = 4, Area = 15π
 * and Perimeter ≈ 25.53.
 */
using System;

namespace EvleTix.Library.Mathematics.Geometry
{
    internal class Ellipse
    {
        internal int IndependentCount { get { return 2; } }
        internal struct Result
        {
            internal double a, b, c, Area, Perimeter;
            internal GeometryResultEnum Status;
            internal bool OK { get { return Status == GeometryResultEnum.ResultOK; } }
        }
        internal Result Calculate(double? a, double? b, double? c)
        {
            Result result = new Result();
            result.Status = CheckIfAppropriate(a, b, c);
            if (result.Status != GeometryResultEnum.ResultOK)
                return result;
            if (Helper.AllHasValue(a, c))
                b = Math.Sqrt(Math.Pow(a.Value, 2) - Math.Pow(c.Value, 2));
            else if (Helper.AllHasValue(b, c))
                a = Math.Sqrt(Math.Pow(b.Value, 2) + Math.Pow(c.Value, 2));
            if (result.Status == GeometryResultEnum.ResultOK)
            {
                // c is filled in here, once a and b are known, because in the a,b case neither
                // branch above runs.
                if (c == null)
                    c = Math.Sqrt(Math.Pow(a.Value, 2) - Math.Pow(b.Value, 2));
                result.a = a.Value;
                result.b = b.Value;
                result.c = c.Value;
                result.Area = Math.PI * result.a * result.b;
                double p = Math.Pow(result.a + result.b, 2);
                double q = Math.Pow(result.a - result.b, 2);
                // Ramanujan's second approximation, with q/p = ((a−b)/(a+b))². For a = 5 and b = 3
                // this ratio is 0.0625, giving a factor of about 1.0157.
                result.Perimeter = Math.PI * (result.a + result.b) * (1 + (3 * (q / p)) / (10 + Math.Sqrt(4 - ((3 * q / p)))));
            }
            return result;
        }
        /// <summary>
        /// Check if the parameters are appropriate for calculation. 
        /// Check counts, then values
        /// </summary>
        /// <param name="a">a: Half Major</param>
        /// <param name="b">b: Half Minor</param>
        /// <param name="c">c: Focus-Center distance</param>
        private GeometryResultEnum CheckIfAppropriate(double? a, double? b, double? c)
        {
            if (Helper.ValueCount(a, b, c) != IndependentCount)
                return GeometryResultEnum.WrongParamCount;
            // c may be zero, in which case b equals a. A null c compares false against zero and
            // passes this check.
            if (!Helper.AllPositive(a, b) || c < 0)
                return GeometryResultEnum.NegativeValueOrZero;
            if (Helper.AllHasValue(a, b) && (b >= a))
                return GeometryResultEnum.NotValidParameters;
            if (Helper.AllHasValue(a, c) && (c >= a))
                return GeometryResultEnum.NotValidParameters;
            return GeometryResultEnum.ResultOK;
        }
    }
}

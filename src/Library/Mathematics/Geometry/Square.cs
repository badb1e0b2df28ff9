/*
 * Solves a square from exactly one of side a or diagonal d and returns both with area and
 * perimeter; CheckIfAppropriate must pass before any value is computed.
 */
using System;

namespace EvleTix.Library.Mathematics.Geometry
{
    internal class Square
    {
        /// <summary>
        /// Only one value is accepted, since either length fixes the square.
        /// </summary>
        internal int IndependentCount => 1;

        internal Result Calculate(double? a = null, double? d = null)
        {
            Result result = new Result();

            result.Status = CheckIfAppropriate(a, d);            

            if (result.Status != GeometryResultEnum.ResultOK)
            {
                return result;
            }

            if (a != null)
            {
                // d = a·√2; example: a = 2 gives d ≈ 2.828.
                d = Math.Sqrt(2.0 * Math.Pow((double)a, 2));
            }
            else if (d != null)
            { 
                // Inverse of the step above: d = 2.828 gives a ≈ 2.
                a = Math.Sqrt(Math.Pow((double)d, 2) / 2.0);
            }

            if (result.Status == GeometryResultEnum.ResultOK)
            {
                result.a = (double)a;
                result.d = (double)d;
                result.Area = result.a * result.a;
                result.Perimeter = 4.0 * result.a;
            }

            return result;
        }

        /// <summary>
        /// The count is checked first, so two given values yield WrongParamCount even when one of
        /// them is negative.
        /// </summary>
        private GeometryResultEnum CheckIfAppropriate(double? a, double? d)
        {
            if (Helper.ValueCount(a, d) != IndependentCount)
            {
                return GeometryResultEnum.WrongParamCount;
            }

            if (!Helper.AllPositive(a, d))
            {
                return GeometryResultEnum.NegativeValueOrZero;
            }

            return GeometryResultEnum.ResultOK;
        }

        internal struct Result
        {
            internal double a;
            internal double d;
            internal double Area;
            internal double Perimeter;
            internal GeometryResultEnum Status;
            internal bool OK => Status == GeometryResultEnum.ResultOK;
        }
    }
}

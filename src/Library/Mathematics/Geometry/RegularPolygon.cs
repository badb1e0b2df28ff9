/*
 * Solves a regular n-gon from n plus one of side a, inradius r_in or circumradius r_out, returning
 * all three lengths, the interior angle, area and perimeter. Calculate validates first, turns a
 * given radius into a side, then derives whichever radii are missing from the side and half the
 * central angle.
 */
using System;

namespace EvleTix.Library.Mathematics.Geometry
{
    internal class RegularPolygon
    {
        /// <summary>
        /// n counts toward the two values, so exactly one length goes with it.
        /// </summary>
        internal int IndependentCount => 2;

        internal Result Calculate(int? n = null,
                                  double? a = null, 
                                  double? r_in = null, 
                                  double? r_out = null)
        {
            Result result = new Result();

            result.Status = CheckIfAppropriate(n, a, r_in, r_out);

            if (result.Status != GeometryResultEnum.ResultOK)
            { 
                return result;
            }

            // Interior angle in degrees; example: n = 6 gives 120.
            double alpha = 180.0 * ((int)n - 2) / (int)n;
            // Half the central angle in degrees; n = 6 gives 30.
            var beta = 180.0 / (double)n;

            if (r_in != null)
            {
                a = 2 * r_in * Helper.TanDeg(beta);
            }
            else if (r_out != null)
            {
                a = 2 * r_out * Helper.SinDeg(beta);
            }

            // Example: n = 6 and a = 2 give r_in = 1 / tan 30 ≈ 1.732 and r_out = 1 / sin 30 = 2.
            // Casting a still-null value throws InvalidOperationException, which is reported as
            // UnknownCase.
            try
            {
                if (r_in == null)
                {
                    r_in = (0.5 * (double)a) / Helper.TanDeg(beta);
                }

                if (r_out == null)
                {
                    r_out = (0.5 * (double)a) / Helper.SinDeg(beta);
                }
            }
            catch (Exception)
            {
                result.Status = GeometryResultEnum.UnknownCase;
            }

            // A NaN or infinite value in any of the four is reported as Overflow, replacing any
            // earlier status.
            if (Helper.AnyNANorInfinity(n,
                                        a,
                                        r_in,
                                        r_out))
            {
                result.Status = GeometryResultEnum.Overflow;
            }

            if (result.Status == GeometryResultEnum.ResultOK)
            {
                result.n = (int)n;
                result.a = (double)a;
                result.r_in = (double)r_in;
                result.r_out = (double)r_out;
                result.alpha = alpha;
                // n triangles with base a and height r_in; for n = 6 and a = 2 this is about
                // 10.39.
                result.Area = 0.5 * (double)a * (double)r_in * (int)n;
                result.Perimeter = (int)n * (double)a;
            }

            return result;
        }

        private GeometryResultEnum CheckIfAppropriate(int? n,
                                                      double? a,
                                                      double? r_in,
                                                      double? r_out)
        {
            if (n == null)
            {
                return GeometryResultEnum.MissingRequired;
            }

            if (Helper.ValueCount(n, a, r_in, r_out) != IndependentCount)
            {
                return GeometryResultEnum.WrongParamCount;
            }

            // Fewer than three sides cannot form a polygon.
            if (n < 3)
            {
                return GeometryResultEnum.OutOfRange;
            }

            if (!Helper.AllPositive(a, r_in, r_out))
            {
                return GeometryResultEnum.NegativeValueOrZero;
            }

            return GeometryResultEnum.ResultOK;
        }

        internal struct Result
        {
            internal int n;
            internal double a;
            internal double r_in;
            internal double r_out;
            internal double alpha;
            internal double Area;
            internal double Perimeter;
            internal GeometryResultEnum Status;
            internal bool OK => Status == GeometryResultEnum.ResultOK;
        }
    }
}

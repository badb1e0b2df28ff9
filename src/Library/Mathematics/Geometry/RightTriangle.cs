/*
 * Solves a right triangle from exactly two of legs a and b, hypotenuse c, height h on the
 * hypotenuse and the acute angles alpha and beta, returning all of them plus area and perimeter.
 * After validation the known pair is turned into both legs, then c, h and any missing angle follow
 * from the legs in one shared tail. In these formulas alpha is opposite a (tan alpha = a/b), and
 * alpha + beta = 90.
 */
using System;

namespace EvleTix.Library.Mathematics.Geometry
{
    internal class RightTriangle
    {
        internal int IndependentCount => 2;

        internal Result Calculate(double? a = null,
                                  double? b = null,
                                  double? c = null,
                                  double? h = null,
                                  double? alpha = null,
                                  double? beta = null)
        {
            Result result = new Result();

            result.Status = CheckIfAppropriate(a, b, c, h, alpha, beta);

            if (result.Status != GeometryResultEnum.ResultOK)
            {
                return result;
            }

            if (alpha != null)
            {
                beta = 90.0 - (double)alpha;
            }
            else if (beta != null)
            {
                alpha = 90.0 - (double)beta;
            }

            // Each branch leaves both legs set; the angle branches rely on tan alpha = a/b.
            if (Helper.AllHasValue(a, c))
            {
                b = Sqrt(Square((double)c) - Square((double)a)); // a and c are known
            }
            else if (Helper.AllHasValue(b, c))
            {
                a = Sqrt(Square((double)c) - Square((double)b)); // b and c are known
            }
            else if (Helper.AllHasValue(a, h))
            {
                // h and a bound a right triangle with angle beta, so sin beta = h/a; example: a =
                // 3 and h = 2.4 give beta ≈ 53.13 and b = 4.
                beta = Helper.AsinDeg((double)h / (double)a);
                b = (double)a * Helper.TanDeg((double)beta);
            }
            else if (Helper.AllHasValue(b, h))
            {
                alpha = Helper.AsinDeg((double)h / (double)b);
                a = (double)b * Helper.TanDeg((double)alpha);
            }
            else if (Helper.AllHasValue(c, h))
            {
                // Calc_a returns the longer leg, so a ≥ b here; example: c = 5 and h = 2.4 give a
                // = 4 and b = 5·2.4/4 = 3.
                a = Calc_a((double)c, (double)h);
                b = (double)c * (double)h / (double)a;
            }
            else if (Helper.AllHasValue(a, alpha)) // a and alpha are known
            {
                b = (double)a / Helper.TanDeg((double)alpha); 
            }
            else if (Helper.AllHasValue(b, alpha)) // b and alpha are known
            {
                a = (double)b * Helper.TanDeg((double)alpha);
            }
            else if(Helper.AllHasValue(c, alpha)) // c and alpha are known
            {
                a = (double)c * Helper.SinDeg((double)alpha);
                b = (double)c * Helper.CosDeg((double)alpha);
            }
            else if (Helper.AllHasValue(h, alpha)) // h and alpha are known
            {
                // h equals both a·cos alpha and b·sin alpha, which these lines invert.
                a = (double)h / Helper.CosDeg((double)alpha);
                b = (double)h / Helper.SinDeg((double)alpha);
            }

            // Casting a value that is still null throws InvalidOperationException, which is
            // reported as UnknownCase.
            try
            {
                if (c == null)
                {
                    c = Sqrt(Square((double)a) + Square((double)b));
                }

                if (h == null)
                {
                    // The area equals both a·b/2 and c·h/2; legs 3 and 4 give c = 5 and h = 2.4.
                    h = (double)a * (double)b / (double)c;
                }

                if (alpha == null)
                {
                    alpha = Helper.AtanDeg((double)a / (double)b);
                }

                if (beta == null)
                {
                    beta = 90.0 - (double)alpha;
                }
            }
            catch (Exception)
            {
                result.Status = GeometryResultEnum.UnknownCase;
            }

            // NaN or infinity from a square root of a negative number or a division by zero is
            // reported as Overflow.
            if (Helper.AnyNANorInfinity(a, b, c, h, alpha, beta))
            {
                result.Status = GeometryResultEnum.Overflow;
            }

            if (result.Status == GeometryResultEnum.ResultOK)
            {
                result.a = (double)a;
                result.b = (double)b;
                result.c = (double)c;
                result.h = (double)h;
                result.alpha = (double)alpha;
                result.beta = (double)beta;
                result.Area = 0.5 * result.a * result.b;
                result.Perimeter = result.a + result.b + result.c;
            }

            return result;
        }

        private GeometryResultEnum CheckIfAppropriate(double? a, 
                                                      double? b, 
                                                      double? c, 
                                                      double? h, 
                                                      double? alpha, 
                                                      double? beta)
        {
            if (Helper.AllHasValue(alpha, 
                                   beta)) // else Triangle sum is not 180 degree
            {
                return GeometryResultEnum.WrongParamCount; // equality would also require a, b, c or h
            }

            if (Helper.ValueCount(a, b, c, h, alpha, beta) != IndependentCount)
            {
                return GeometryResultEnum.WrongParamCount;
            }

            if (!Helper.AllPositive(a, b, c, h, alpha, beta))
            {
                return GeometryResultEnum.NegativeValueOrZero;
            }

            // The other acute angle must stay positive, so each given angle must be under 90.
            if ((alpha.HasValue && alpha >= 90.0) || (beta.HasValue && beta >= 90.0))
            {
                return GeometryResultEnum.OutOfRange;
            }

            if (Helper.AllHasValue(a, c) && a >= c)
            {
                return GeometryResultEnum.NotValidParameters;
            }

            if (Helper.AllHasValue(b, c) && b >= c)
            {
                return GeometryResultEnum.NotValidParameters;
            }

            if (Helper.AllHasValue(a, h) && h >= a)
            {
                return GeometryResultEnum.NotValidParameters;
            }

            if (Helper.AllHasValue(b, h) && h >= b)
            {
                return GeometryResultEnum.NotValidParameters;
            }

            // The height on the hypotenuse peaks at c/2 when the legs are equal; this bound also
            // keeps the discriminant in Calc_a non-negative.
            if (Helper.AllHasValue(c,h) && h > 0.5 * c)
            {
                return GeometryResultEnum.NotValidParameters;
            }

            return GeometryResultEnum.ResultOK;
        }

        /// <summary>
        /// From a² + b² = c² and a·b = c·h, a² solves x² − c²x + c²h² = 0, and the larger root is
        /// taken. Example: c = 5 and h = 2.4 give dscr = 625 − 576 = 49 and a² = (25 + 7)/2 = 16. A
        /// negative discriminant returns -1.
        /// </summary>
        private double Calc_a(double c, double h)
        {
            var dscr = Math.Pow(c, 4) - 4 * Math.Pow(c, 2) * Math.Pow(h, 2);

            if (dscr < 0)
            {
                return -1;
            }

            return Math.Sqrt((Math.Pow(c, 2) + Math.Sqrt(dscr)) / 2);
        }

        private double Square(double no)
        {
            return Math.Pow(no, 2);
        }

        private double Sqrt(double no)
        {
            return Math.Sqrt(no);
        }

        internal struct Result
        {
            internal double a;
            internal double b;
            internal double c;
            internal double h;
            internal double alpha;
            internal double beta;
            internal double Area;
            internal double Perimeter;
            internal GeometryResultEnum Status;
            internal bool OK => Status == GeometryResultEnum.ResultOK;
        }
    }
}

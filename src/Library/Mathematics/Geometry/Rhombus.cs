/*
 * Solves a rhombus from exactly two of side a, diagonals d1 and d2, height h and the angles alpha
 * and beta, returning all of them with area and perimeter. Calculate validates, fills in the
 * partner angle, then works each known pair into the diagonals. A shared tail derives a, h and any
 * missing angle from the diagonals, and any NaN or infinity turns the status to Overflow. In the
 * formulas d1 is the diagonal opposite alpha.
 */
using System;

namespace EvleTix.Library.Mathematics.Geometry
{
    internal class Rhombus
    {
        /// <summary>
        /// Exactly two values are taken; none of them is required on its own.
        /// </summary>
        internal int IndependentCount => 2;
        
        internal Result Calculate(double? a = null, double? d1 = null, double? d2 = null, double? h = null, double? alpha = null, double? beta = null) 
        { 
            Result result = new Result();

            result.Status = CheckIfAppropriate(a, d1, d2, h, alpha, beta);

            if (result.Status != GeometryResultEnum.ResultOK)
            {
                return result;
            }

            if (alpha != null)
            {
                beta = 180.0 - (double)alpha;
            }
            else if (beta != null)
            {
                alpha = 180.0 - (double)beta;
            }

            if (Helper.AllHasValue(a, d1))
            {
                // Diagonals meet at right angles and halve each other, so (d1/2)² + (d2/2)² = a²;
                // example: a = 5 and d1 = 6 give d2 = 8.
                d2 = 2 * Math.Sqrt(Math.Pow((double)a, 2.0) - Math.Pow((double)d1 / 2.0, 2.0)); // a and d1 are known
            }
            else if (Helper.AllHasValue(a, d2))
            {
                d1 = 2 * Math.Sqrt(Math.Pow((double)a, 2.0) - Math.Pow((double)d2 / 2.0, 2.0)); // a and d2 are known
            }
            else if (Helper.AllHasValue(a, h))
            {
                // alpha holds radians until the conversion below; h over a is its sine, and
                // Math.Asin returns the acute solution.
                alpha = Math.Asin((double)h / (double)a);
                d1 = 2.0 * (double)a * Math.Sin((double)alpha / 2.0);
                d2 = 2.0 * (double)a * Math.Cos((double)alpha / 2.0);
                alpha = Helper.RadToDeg((double)alpha);
            }
            else if (Helper.AllHasValue(a, alpha))
            {
                d1 = 2 * (double)a * Math.Sin(Helper.DegToRad((double)alpha) / 2.0); // a and alpha are known
                d2 = 2 * (double)a * Math.Cos(Helper.DegToRad((double)alpha) / 2.0); // a and alpha are known
            }
            else
            {  
                // Cases without side a; a is found from the diagonals in the tail below.
                if (Helper.AllHasValue(d1, h))
                {
                    alpha = 2 * Math.Acos((double)h / (double)d1);
                    // tan(alpha/2) is d1/2 over d2/2, so d2 = d1 / tan(alpha/2).
                    d2 = d1 / Math.Tan((double)alpha / 2.0); // d1 and h are known
                    alpha = Helper.RadToDeg((double)alpha);
                }
                else if (Helper.AllHasValue(d2, h))
                {
                    alpha = 2 * Math.Asin((double)h / (double)d2);
                    d1 = d2 * Math.Tan((double)alpha / 2.0); // d2 and h are known
                    alpha = Helper.RadToDeg((double)alpha);
                }
                else if (Helper.AllHasValue(d1, alpha)) // d1 and alpha are known
                {
                    d2 = d1 / Math.Tan(Helper.DegToRad((double)alpha) / 2.0);
                }
                else if (Helper.AllHasValue(d2, alpha)) // d2 and alpha are known
                {
                    d1 = d2 * Math.Tan(Helper.DegToRad((double)alpha) / 2.0);
                }
                else if (Helper.AllHasValue(h, alpha)) // h and alpha are known
                {
                    // Both diagonals come from h and half of alpha.
                    d1 = (double)h / Math.Cos(Helper.DegToRad((double)alpha) / 2.0);
                    d2 = (double)h / Math.Sin(Helper.DegToRad((double)alpha) / 2.0);
                }
            }

            // Casting a value that is still null throws InvalidOperationException, which is
            // reported as UnknownCase.
            try
            {
                if (a == null)
                {
                    // Example: d1 = 6 and d2 = 8 give a = 5.
                    a = Math.Sqrt(Math.Pow((double)d1 / 2.0, 2.0) + Math.Pow((double)d2 / 2.0, 2.0));
                }

                if (h == null)
                {
                    // The area equals both d1·d2/2 and a·h; with 6, 8 and 5 this gives h = 4.8.
                    h = (double)d1 * (double)d2 / (2.0 * (double)a);
                }

                if (alpha == null)
                {
                    // Example: 2·atan2(6, 8) ≈ 2·36.87 = 73.74 degrees.
                    alpha = 2.0 * Helper.RadToDeg(Math.Atan2((double)d1, (double)d2));
                }

                if (beta == null)
                {
                    beta = 180.0 - (double)alpha;
                }
            }
            catch(Exception)
            {
                result.Status = GeometryResultEnum.UnknownCase;
            }

            // A square root of a negative number or a division by zero above gives NaN or infinity
            // rather than an exception, so it is caught here.
            if (Helper.AnyNANorInfinity(a, d1, d2, h, alpha, beta))
            {
                result.Status = GeometryResultEnum.Overflow;
            }

            if (result.Status == GeometryResultEnum.ResultOK)
            {
                result.a = (double)a;
                result.d1 = (double)d1;
                result.d2 = (double)d2;
                result.h = (double)h;
                result.alpha = (double)alpha;
                result.beta = (double)beta;
                result.Area = result.a * result.h;
                result.Perimeter = 4.0 * result.a;
            }

            return result;
        }

        private GeometryResultEnum CheckIfAppropriate(double? a, 
                                                      double? d1, 
                                                      double? d2, 
                                                      double? h, 
                                                      double? alpha, 
                                                      double? beta)
        {
            // Checked before the count, so a pair of angles alone yields WrongParamCount.
            if (Helper.AllHasValue(alpha,
                                   beta))
            {
                return GeometryResultEnum.WrongParamCount; // equality would also require a, d1, d2 or h
            }

            if (Helper.ValueCount(a, d1, d2, h, alpha, beta) != IndependentCount)
            {
                return GeometryResultEnum.WrongParamCount;
            }

            if (!Helper.AllPositive(a, d1, d2, h, alpha, beta))
            {
                return GeometryResultEnum.NegativeValueOrZero;
            }

            if ((alpha.HasValue && alpha >= 180.0) || (beta.HasValue && beta >= 180.0))
            {
                return GeometryResultEnum.OutOfRange;
            }

            // A diagonal is shorter than two sides; at 2a the other diagonal would be zero.
            if (Helper.AllHasValue(a,d1) && d1 >= 2.0 * a)
            {
                return GeometryResultEnum.NotValidParameters;
            }

            if (Helper.AllHasValue(a, d2) && d2 >= 2.0 * a)
            {
                return GeometryResultEnum.NotValidParameters;
            }

            if (Helper.AllHasValue(h, d1) && h >= d1)
            {
                return GeometryResultEnum.NotValidParameters;
            }

            if (Helper.AllHasValue(h, d2) && h >= d2)
            {
                return GeometryResultEnum.NotValidParameters;
            }

            // h equal to a is allowed: alpha is then 90 and the rhombus is a square.
            if (Helper.AllHasValue(a, h) && h > a)
            {
                return GeometryResultEnum.NotValidParameters;
            }

            return GeometryResultEnum.ResultOK;
        }

        internal struct Result
        {
            internal double a;
            internal double d1;
            internal double d2;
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

/*
 * Solves a parallelogram from side a plus exactly two other values, filling in side b, both
 * diagonals, the height on a, both angles, area and perimeter. Calculate first runs
 * CheckIfAppropriate and returns at once on any status other than ResultOK. It then reduces the
 * inputs to one usable pair (b with ha, b with alpha, or ha with alpha), solving helper triangles
 * through Triangle.Calculate where needed. Finally it derives the diagonals from sides a and b
 * with the angle between them. Result fields are filled only when the status is still ResultOK at
 * the end; otherwise they stay zero.
 */
using System;

namespace EvleTix.Library.Mathematics.Geometry
{
    internal class Parallelogram
    {
        /// <summary>
        /// Number of values Calculate accepts, side a included; CheckIfAppropriate rejects any
        /// other count.
        /// </summary>
        internal int IndependentCount => 3;

        internal Result Calculate(double? a = null,
                                  double? b = null, 
                                  double? d1 = null, 
                                  double? d2 = null, 
                                  double? ha = null,  
                                  double? alpha = null, 
                                  double? beta = null)
        { 
            Result result = new Result();

            result.Status = CheckIfAppropriate(a, b, d1, d2, ha, alpha, beta);

            if (result.Status != GeometryResultEnum.ResultOK)
            {
                return result;
            }

            // A triangle that cannot be solved gives side c = 0, so b = 0 below means no
            // parallelogram.
            Triangle triangle = new Triangle();

            // The two angles are supplementary, so one given angle fixes the other, and the
            // branches below may test for either of them.
            if (alpha != null)
            {
                beta = 180.0 - (double)alpha;
            }
            else if (beta != null)
            {
                alpha = 180.0 - (double)beta;
            }

            if (Helper.AllHasValue(b,d1))
            {
                // The triangle with sides a, b and d1 is solved, and the angle it returns as gamma
                // is taken as alpha.
                alpha = triangle.Calculate(a,b,d1).gamma; // a, b and d1 are known
            }
            else if (Helper.AllHasValue(b, d2))
            {
                beta = triangle.Calculate(a, b, d2).gamma; // a, b and d2 are known
            }
            else if (Helper.AllHasValue(ha, d1))
            {
                // ha over d1 is the sine of the angle the diagonal d1 makes with side a; that
                // angle and the two lengths go to Triangle.Calculate, whose c becomes b.
                var tempalpha = Helper.AsinDeg((double)ha / (double)d1); //d with alpha
                b = triangle.Calculate(a, d1, null, null,null,tempalpha).c;
            }
            else if (Helper.AllHasValue(ha, d2))
            {
                var tempalpha = Helper.AsinDeg((double)ha / (double)d2); //d with beta
                b = triangle.Calculate(a, d2, null,null,null,tempalpha).c;
            }
            else if (Helper.AllHasValue(d1, d2))
            {
                // The diagonals bisect each other, so a, d1/2 and d2/2 form a triangle; the ha it
                // returns is doubled, and its gamma with a and d1 gives b.
                var tempResult = triangle.Calculate(a,(double)d1 / 2.0, (double)d2 / 2.0);
                ha = 2 * tempResult.ha;
                double gamma = tempResult.gamma;
                b = triangle.Calculate(a, d1, null,null,null, gamma).c;
            }
            else if (Helper.AllHasValue(d1, alpha))
            {
                b = triangle.Calculate(a, d1, null, null, alpha, null).c;
            }
            else if (Helper.AllHasValue(d2, beta))
            {
                b = triangle.Calculate(a, d2, null, null, beta, null).c;
            }

            // When no branch above set b, it is still null here; the lifted comparison is then
            // false and the status is kept.
            if (b <= 0)
            {
                result.Status = GeometryResultEnum.NotValidParameters;
            }

            // Repeated because the triangle branches may have just set alpha or beta.
            if (alpha != null)
            {
                beta = 180.0 - (double)alpha;
            }
            else if (beta != null)
            {
                alpha = 180.0 - (double)beta;
            }

            // Only the first matching pair is used; with none, UnknownCase is set, and the
            // diagonal steps below still run but their output is discarded.
            if(Helper.AllHasValue(b, ha))
            {
                alpha = Helper.RadToDeg(Math.Asin((double)ha / (double)b));
                // The arcsine is acute; a given d1 longer (or d2 shorter) than the right angle's
                // diagonal makes alpha obtuse.
                if (d1 * d1 > a * a + b * b || d2 * d2 < a * a + b * b)
                {
                    // Example: a = 3 and b = 4 give a² + b² = 25; a given d1 = 6 yields 36 > 25,
                    // so alpha becomes obtuse. A null d1 or d2 makes its half of the test false.
                    alpha = 180 - alpha;
                }
                beta = 180 - alpha;
            }
            else if(Helper.AllHasValue(b, alpha))
            {
                // Example: b = 4 and alpha = 30 give ha = 2.
                ha = (double)b * Math.Sin(Helper.DegToRad((double)alpha)); // b and alpha are known
            }
            else if(Helper.AllHasValue(ha, alpha))
            {
                b = ha / Math.Sin(Helper.DegToRad((double)alpha)); // ha and alpha are known
            }
            else
            {
                result.Status = GeometryResultEnum.UnknownCase;
            }

            if (d1 == null)
            {
                // d1 comes from sides a and b with alpha between them, d2 with beta; a given
                // diagonal is kept as is.
                d1 = triangle.Calculate(a, b, null, null, null, alpha).c;
            }

            if (d2 == null)
            {
                d2 = triangle.Calculate(a, b, null, null, null, beta).c;
            }

            // On any failure status the struct keeps its default zeros.
            if(result.Status == GeometryResultEnum.ResultOK)
            { 
                result.a = (double)a;
                result.b = (double)b;
                result.d1 = (double)d1;
                result.d2 = (double)d2;
                result.ha = (double)ha;
                result.alpha = (double)alpha;
                result.beta = (double)beta;
                // Base a times the height on it.
                result.Area = result.a * result.ha;
                result.Perimeter = 2.0 * (result.a + result.b);
            }

            return result;
        }

        /// <summary>
        /// Checks run in a fixed order and the first failing one sets the status, so reordering
        /// them changes which status a bad input gets.
        /// </summary>
        private GeometryResultEnum CheckIfAppropriate(double? a, 
                                                      double? b, 
                                                      double? d1, 
                                                      double? d2, 
                                                      double? ha,  
                                                      double? alpha, 
                                                      double? beta)
          {
                if (a == null) // else it is not possible to calculate a parallelogram
                {
                    return GeometryResultEnum.MissingRequired;
                }

            // The three values include a, which leaves exactly two others.
            if (Helper.ValueCount(a, b, d1, d2, ha, alpha, beta) != IndependentCount)
            {
                return GeometryResultEnum.WrongParamCount;
            }

            // With a, alpha and beta the count is three, but the angles fix each other, so this
            // case is turned away.
            if (Helper.AllHasValue(alpha,
                                   beta)) // else they are connected, IndependentCount must be increased. Or hb is defined, but here would make it more complicated
            {
                return GeometryResultEnum.WrongParamCount;
            }

            if (!Helper.AllPositive(a, b, d1, d2, ha, alpha, beta))
            {
                return GeometryResultEnum.NegativeValueOrZero;
            }

            if ((alpha.HasValue && alpha >= 180.0) || (beta.HasValue && beta >= 180.0))
            {
                return GeometryResultEnum.OutOfRange;
            }

            // The height on a is a leg of a right triangle whose hypotenuse is b, so it cannot
            // exceed b.
            if (Helper.AllHasValue(b, ha) && b < ha)
            {
                return GeometryResultEnum.NotValidParameters;
            }

            if (Helper.AllHasValue(b, d1) && !IsValidTriangle((double)a, (double)b, (double)d1))
            {
                return GeometryResultEnum.NotValidParameters;
            }

            if (Helper.AllHasValue(b, d2) && !IsValidTriangle((double)a, (double)b, (double)d2))
            {
                return GeometryResultEnum.NotValidParameters;
            }

            // The halved diagonals and a form a triangle; example: a = 5, d1 = 6, d2 = 8 gives 5,
            // 3 and 4, which passes.
            if (Helper.AllHasValue(d1, d2) && !IsValidTriangle((double)a, (double)d1 / 2.0, (double)d2 / 2.0))
            {
                return GeometryResultEnum.NotValidParameters;
            }

            if (Helper.AllHasValue(d1, ha) && ha >= d1)
            {
                return GeometryResultEnum.NotValidParameters;
            }

            if (Helper.AllHasValue(d2, ha) && ha >= d2)
            {
                return GeometryResultEnum.NotValidParameters;
            }

            return GeometryResultEnum.ResultOK;
        }

        /// <summary>
        /// The inequalities are strict, so a flat triangle such as 1, 2, 3 fails.
        /// </summary>
        private bool IsValidTriangle(double a, double b, double c)
        {
            return (a + b > c) && (a + c > b) && (b + c > a);
        }

        internal struct Result
        {
            internal double a;
            internal double b;
            internal double d1;
            internal double d2;
            internal double ha;
            internal double alpha;
            internal double beta;
            internal double Area;
            internal double Perimeter;
            internal GeometryResultEnum Status;
            internal bool OK => Status == GeometryResultEnum.ResultOK;
        }
    }
}

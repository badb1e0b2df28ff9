/*
 * Reduces a given fraction by the GCD of its terms, and turns a double into a numerator over the
 * smallest matching denominator; both return the integer pair with the decimal value.
 */
using System;

namespace EvleTix.Library.Mathematics.Algebra
{
    internal static class Fraction
    {

        internal struct Result
        {
            internal long Numerator;
            internal long Denominator;
            internal double Value;
        }

        internal static Result SimplifyFraction(long Numerator, long Denominator)
        {
            Result result;

            var gcd = GCD_LCM.Calculate(Numerator, Denominator).GCD;

            result.Numerator = Numerator / gcd;
            result.Denominator = Denominator / gcd;
            // Value is taken from the unreduced inputs, which gives the same ratio as the reduced
            // pair.
            result.Value = (double)Numerator / Denominator;

            return result;
        }
        internal static Result GetFraction(double no)
        {
            Result result = new();

            if (no == Math.Truncate(no))
            {
                result.Numerator = (long)no;
                result.Denominator = 1;
                result.Value = no;
            }
            else
            {
                // If no denominator up to 10000 matches, the truncated numerator over 10000 is
                // kept.
                int denominatorLimit = 10000;

                result.Denominator = denominatorLimit;
                result.Numerator = (long)(no * denominatorLimit);

                for (int i = 2; i <= denominatorLimit; i++)
                {
                    double temp = no * i;

                    // A multiple counts when it is an integer to four decimals: 0.75 first matches
                    // at i = 4 as 3/4, and 0.3333… matches at i = 3 because 0.99999… rounds to 1.
                    if (Math.Round(temp, 4) == Math.Round(temp, 0))
                    {
                        result.Numerator = (long)Math.Round(temp, 0);
                        result.Denominator = i;
                        break;
                    }
                }

                result.Value = (double)result.Numerator / result.Denominator;
            }

            return result;
        }
    }
}

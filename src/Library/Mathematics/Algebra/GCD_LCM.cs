using System;

namespace EvleTix.Library.Mathematics.Algebra
{
    internal static class GCD_LCM
    {
        internal struct Result
        {
            internal long No1;
            internal long No2;
            internal long GCD;
            internal long LCM;
        }

        /// <summary>
        /// Returns both the GCD and the LCM. When both inputs are zero, both are set to 0 and no
        /// division is done.
        /// </summary>
        internal static Result Calculate(long No1, long No2)
        {
            Result result = new Result();

            result.No1 = No1;
            result.No2 = No2;

            if (No1 == 0 && No2 == 0)
            {
                result.GCD = 0;
                result.LCM = 0;
            }
            else
            {
                result.GCD = Math.Abs(CalcGCM(No1, No2));
                // Divides by the GCD, which is nonzero here because at least one input is nonzero,
                // before multiplying, so the product does not overflow.
                result.LCM = Math.Abs(No1 / result.GCD * No2);
            }

            return result;
        }

        /// <summary>
        /// Euclid's algorithm, e.g. (12, 18) goes to (18, 12), (12, 6), (6, 0) and returns 6.
        /// </summary>
        private static long CalcGCM(long no1, long no2)
        {
            if (no2 == 0)
            {
                return no1;
            }

            return CalcGCM(no2, no1 % no2);
        }
    }
}

/*
 * Lists a number's prime factors by trial division, with repeats and in ascending order for
 * positive input, returning an empty array for 0 or 1.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace EvleTix.Library.Mathematics.Algebra
{
    internal static class PrimeFactors
    {
        internal static long[] GetPrimeFactors(long no)
        {
            List<long> primeFactorsList = new();

            if (no != 0)
            {
                while (no % 2 == 0)
                {
                    primeFactorsList.Add(2);
                    no /= 2;
                }

                // The bound Math.Sqrt(no) is re-evaluated as no shrinks; 60 yields 2, 2 and then
                // 3, leaving 5, which is above the bound and added last.
                for (long i = 3; i <= Math.Sqrt(no); i += 2)
                {
                    while (no % i == 0)
                    {
                        primeFactorsList.Add(i);
                        no /= i;
                    }
                }

                if (no > 2)
                {
                    primeFactorsList.Add(no);
                }
            }

            return primeFactorsList.ToArray();
        }
    }
}

/*
 * Derives a set of concrete values from one fc input through fixed ratios and square-root
 * formulas, and returns them together in Result.
 */
using System;

namespace EvleTix.Library.Concrete.SyrianCode
{
    internal static class ConcreteProperties
    {
        internal static Result CalcProperties(double fc)
        {
            Result result = new Result();
            result.Cubic150 = fc / 0.8f;
            // Example: fc = 25 gives fct = 2.2, fcb = 3.5, Eco = 28500, Ec = 9500 and G about 9500
            // / 2.4, which is roughly 3958.
            result.fct = 0.44 * Math.Sqrt(fc);
            result.fcb = 0.7 * Math.Sqrt(fc);
            result.Eco = 5700 * Math.Sqrt(fc);
            result.Ec = result.Eco / 3;
            result.nu = 0.2f;
            result.G = result.Ec / (2 * (1 + result.nu));
            return result;
        }

        internal struct Result
        {
            internal double Cubic150;
            internal double fct;
            internal double fcb;
            internal double Eco;
            internal double Ec;
            internal double nu;
            internal double G;
        }
    }
}

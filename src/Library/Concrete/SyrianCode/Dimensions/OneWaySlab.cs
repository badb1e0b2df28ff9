/*
 * Minimum one-way slab thickness is the largest of 80 and each span over its divisor; e.g. a 3000
 * simply supported span gives 3000/25 = 120.
 */
using System;
using System.Linq;

namespace EvleTix.Library.Concrete.SyrianCode.Dimensions
{
    internal static class OneWaySlab
    {
        internal static double CalcMinimumThickness(double simplySupported, double oneEndContinuous, double twoEndsContinuous, double cantilever)
        {
            return Math.Max(Math.Max(Math.Max(Math.Max(80, simplySupported / 25), oneEndContinuous / 27), twoEndsContinuous / 30), cantilever / 10);
        }
    }
}

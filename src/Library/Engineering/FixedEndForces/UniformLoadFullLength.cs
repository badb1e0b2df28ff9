/*
 * Returns the standard end moments, shears and span maximum for a uniform load q over the full
 * span l, with one formula set per support type and an all-zero result for an unrecognised type.
 */
using System;

namespace EvleTix.Library.Engineering.FixedEndForces
{
    internal static class UniformLoadFullLength
    {
        internal static FixedEndForcesResult Calculate(BeamSupportTypes beamType, double l, double q)
        {
            switch (beamType)
            {
                case BeamSupportTypes.FixedTwoEnds:
                    return CalculateFixedTwoEnds(l, q);
                case BeamSupportTypes.FixedOneEnd:
                    return CalculateFixedOneEnd(l, q);
                case BeamSupportTypes.SimplySupported:
                    return CalculateSimplySupported(l, q);
                case BeamSupportTypes.Cantilever:
                    return CalculateCantilever(l, q);
                default:
                    return new FixedEndForcesResult();
            }
        }

        private static FixedEndForcesResult CalculateFixedTwoEnds(double l, double q)
        {
            FixedEndForcesResult res = new FixedEndForcesResult();
            var l2 = Math.Pow(l, 2);
            res.Ma = -q * l2 / 12;
            res.Mb = res.Ma;
            res.Va = q * l / 2;
            res.Vb = -res.Va;
            // The mid-span value q times l squared over 8, minus the end moment q times l squared
            // over 12.
            res.Mpos = q * l2 / 24;
            res.Xpos = l / 2;
            return res;
        }

        private static FixedEndForcesResult CalculateFixedOneEnd(double l, double q)
        {
            FixedEndForcesResult res = new FixedEndForcesResult();
            double l2 = Math.Pow(l, 2);

            res.Ma = -q * l2 / 8;
            res.Mb = 0;
            // Adding back Ma/l gives Va = 5ql/8, and the maximum lies at the zero-shear point
            // Va/q. Example: l = 8 and q = 2 give Ma = -16, Va = 10, Vb = -6, Xpos = 5 and Mpos =
            // -16 + 25 = 9.
            res.Va = q * l / 2 - res.Ma / l;
            res.Vb = res.Va - q * l;
            res.Xpos = res.Va / q;
            res.Mpos = res.Ma + 0.5 * res.Va * res.Xpos;
            return res;
        }

        private static FixedEndForcesResult CalculateSimplySupported(double l, double q)
        {
            FixedEndForcesResult res = new FixedEndForcesResult();
            double l2 = Math.Pow(l, 2);
            res.Ma = 0;
            res.Mb = 0;
            res.Va = q * l / 2;
            res.Vb = -res.Va;
            res.Mpos = q * l2 / 8;
            res.Xpos = l / 2;
            return res;
        }

        private static FixedEndForcesResult CalculateCantilever(double l, double q)
        {
            FixedEndForcesResult res = new FixedEndForcesResult();
            double l2 = Math.Pow(l, 2);

            // End A is fixed and carries the moment and shear of the whole load; there is no span
            // maximum.
            res.Ma = -q * l2 / 2;
            res.Mb = 0;
            res.Va = q * l;
            res.Vb = 0;
            res.Mpos = 0;
            res.Xpos = 0;
            return res;
        }
    }

}

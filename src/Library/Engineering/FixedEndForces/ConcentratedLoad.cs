/*
 * Computes end moments, end shears and the moment under a single point load p placed at distance a
 * from end A on a span l, with one formula set per BeamSupportTypes value. Nonzero end moments
 * come out negative for positive p, and in every case Va minus Vb equals p. Mpos is the moment
 * under the load, at Xpos = a.
 */
using System;

namespace EvleTix.Library.Engineering.FixedEndForces
{
    internal static class ConcentratedLoad
    {
        internal static FixedEndForcesResult Calculate(BeamSupportTypes beamType,double l, double a, double p)
        {
            switch (beamType)
            {
                case BeamSupportTypes.FixedTwoEnds:
                    return CalculateFixedTwoEnds(l, a, p);
                case BeamSupportTypes.FixedOneEnd:
                    return CalculateFixedOneEnd(l, a, p);
                case BeamSupportTypes.SimplySupported:
                    return CalculateSimplySupported(l, a, p);
                case BeamSupportTypes.Cantilever:
                    return CalculateCantilever(l, a, p);
                // An unrecognised support type yields an all-zero result.
                default:
                    return new FixedEndForcesResult();
            }
        }

        private static FixedEndForcesResult CalculateFixedTwoEnds(double l, double a, double p)
        {
            FixedEndForcesResult res = new FixedEndForcesResult();
            var b = l - a;
            var l2 = Math.Pow(l, 2);
            var l3 = Math.Pow(l, 3);
            var a2 = Math.Pow(a, 2);
            var b2 = Math.Pow(b, 2);

            // Example: l = 6, a = 2 and p = 9 give b = 4, Ma = -8, Mb = -4, Va of about 6.667, Vb
            // of about -2.333 and Mpos of about 5.333.
            res.Ma = -p * b2 * a / l2;
            res.Mb = -p * a2 * b / l2;
            res.Va = p * b2 * (l + 2 * a) / l3;
            res.Vb = -p * a2 * (l + 2 * b) / l3;
            res.Mpos = res.Ma + res.Va * a;
            res.Xpos = a;
            return res;
        }

        private static FixedEndForcesResult CalculateFixedOneEnd(double l, double a, double p)
        {
            FixedEndForcesResult res = new FixedEndForcesResult();
            double b = l - a;
            double l2 = Math.Pow(l, 2);
            double l3 = Math.Pow(l, 3);

            res.Ma = -p * a * b / l2 * (b + a / 2);
            res.Mb = 0;
            res.Va = p * (b / l + a * b / l3 * (b + a / 2));
            res.Vb = -p * (a / l - a * b / l3 * (b + a / 2));
            // Mb is zero here, so the moment under the load is taken from the right side, as the B
            // reaction -Vb times b.
            res.Mpos = -res.Vb * b;
            res.Xpos = a;
            return res;
        }

        private static FixedEndForcesResult CalculateSimplySupported(double l, double a, double p)
        {
            FixedEndForcesResult res = new FixedEndForcesResult();
            double b = l - a;

            res.Ma = 0;
            res.Mb = 0;
            res.Va = p * b / l;
            res.Vb = -p * a / l;
            res.Mpos = res.Va * a;
            res.Xpos = a;
            return res;
        }

        private static FixedEndForcesResult CalculateCantilever(double l, double a, double p)
        {
            FixedEndForcesResult res = new FixedEndForcesResult();

            // End A is the fixed end and the load sits a from it. The other end carries no shear
            // or moment, and Mpos and Xpos stay zero.
            res.Ma = -p * a;
            res.Mb = 0;
            res.Va = p;
            res.Vb = 0;
            res.Mpos = 0;
            res.Xpos = 0;
            return res;
        }
    }

}

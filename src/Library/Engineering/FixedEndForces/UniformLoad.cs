/*
 * Computes end forces for a uniform load q over length d, starting at distance a from end A on a
 * span l, with one formula set per support type. In the supported cases, the span maximum is taken
 * at the zero-shear point a + Va/q. There the moment equals Ma + Va times a + Va times xpos/2,
 * because the load over xpos equals Va.
 */
using System;

namespace EvleTix.Library.Engineering.FixedEndForces
{
    internal static class UniformLoad
    {
        internal static FixedEndForcesResult Calculate(BeamSupportTypes beamType,double l, double a, double d, double q)
        {
            switch (beamType)
            {
                case BeamSupportTypes.FixedTwoEnds:
                    return CalculateFixedTwoEnds(l, a, d, q);
                case BeamSupportTypes.FixedOneEnd:
                    return CalculateFixedOneEnd(l, a, d, q);
                case BeamSupportTypes.SimplySupported:
                    return CalculateSimplySupported(l, a, d, q);
                case BeamSupportTypes.Cantilever:
                    return CalculateCantilever(l, a, d, q);
                default:
                    return new FixedEndForcesResult();
            }
        }

        private static FixedEndForcesResult CalculateFixedTwoEnds(double l, double a, double d, double q)
        {
            FixedEndForcesResult res = new FixedEndForcesResult();
            // Here x is the distance from A to the load's centre, and b is the distance from that
            // centre to B, not the clear length past the load.
            double x = a + d / 2;
            double b = l - x;
            double l2 = Math.Pow(l, 2);
            double l3 = Math.Pow(l, 3);
            double x2 = Math.Pow(x, 2);
            double b2 = Math.Pow(b, 2);
            double d2 = Math.Pow(d, 2);
            res.Ma = -q * d / l2 * (x * b2 + (x - 2 * b) * d2 / 12);
            res.Mb = -q * d / l2 * (x2 * b + (b - 2 * x) * d2 / 12);
            res.Va = q * d / l3 * ((2 * x + l) * b2 + (x - b) / 4 * d2);
            res.Vb = -q * d / l3 * ((2 * b + l) * x2 - (x - b) / 4 * d2);
            // Inside the load, shear falls at rate q, so it reaches zero Va/q past a, provided
            // that point lies within the loaded length.
            var xpos = res.Va / q;
            res.Mpos = res.Ma + res.Va * a + 0.5 * res.Va * xpos;
            res.Xpos = a + xpos;
            return res;
        }

        private static FixedEndForcesResult CalculateFixedOneEnd(double l,double a, double d, double q)
        {
            FixedEndForcesResult res = new FixedEndForcesResult();
            // Here b is the clear length from the end of the load to B. Va comes from moments
            // about B and includes the Ma term.
            double b = l - d - a;
            double l2 = Math.Pow(l, 2);
            double b2 = Math.Pow(b, 2);
            double d2 = Math.Pow(d, 2);
            res.Ma = -q * d * (d + 2 * b) * (2 * (l2 - b2 - d * b) - d2) / (8 * l2);
            res.Mb = 0;
            res.Va = q * d * (d / 2 + b) / l - res.Ma / l;
            res.Vb = res.Va - q * d;
            var xpos = res.Va / q;
            res.Mpos = res.Ma + res.Va * a + 0.5 * res.Va * xpos;
            res.Xpos = a + xpos;
            return res;
        }

        private static FixedEndForcesResult CalculateSimplySupported(double l,double a, double d, double q)
        {
            FixedEndForcesResult res = new FixedEndForcesResult();
            double b = l - d - a;
            res.Ma = 0;
            res.Mb = 0;
            // Example: l = 10, a = 2, d = 4 and q = 3 give b = 4, Va = 7.2, Vb = -4.8, xpos = 2.4
            // and Mpos = 23.04 at Xpos = 4.4.
            res.Va = q * d * (d / 2 + b) / l;
            res.Vb = res.Va - q * d;
            var xpos = res.Va / q;
            res.Mpos = res.Va * a + 0.5 * res.Va * xpos;
            res.Xpos = a + xpos;
            return res;
        }

        private static FixedEndForcesResult CalculateCantilever(double l, double a, double d, double q)
        {
            FixedEndForcesResult res = new FixedEndForcesResult();
            var d2 = Math.Pow(d, 2);
            // The moment of the load q times d about fixed end A, taken at the load's centre, a +
            // d/2.
            res.Ma = -q * d2 / 2 - q * d * a;
            res.Mb = 0;
            res.Va = q * d;
            res.Vb = 0;
            res.Mpos = 0;
            res.Xpos = 0;
            return res;
        }
    }

}

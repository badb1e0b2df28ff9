/*
 * Computes end forces for a load that varies linearly from q1 at distance a to q2 at a+d on a span
 * l, with one formula set per support type. When calcPosMoment is true, the supported cases also
 * build moment and shear functions of position and hand them to MaximumMomentCalculator for Mpos
 * and Xpos. When it is false, those two stay zero; the composite loaders pass false because they
 * compute their own maximum.
 */
using System;

namespace EvleTix.Library.Engineering.FixedEndForces
{
    internal static class TrapezoidalLoad
    {
        internal static FixedEndForcesResult Calculate(BeamSupportTypes beamType, double l, double a, double d, double q1, double q2,bool calcPosMoment = true)
        {
            switch (beamType)
            {
                case BeamSupportTypes.FixedTwoEnds:
                    return CalculateFixedTwoEnds(l, a, d, q1, q2,calcPosMoment);
                case BeamSupportTypes.FixedOneEnd:
                    return CalculateFixedOneEnd(l, a, d, q1, q2,calcPosMoment);
                case BeamSupportTypes.SimplySupported:
                    return CalculateSimplySupported(l, a, d, q1, q2, calcPosMoment);
                case BeamSupportTypes.Cantilever:
                    return CalculateCantilever(l, a, d, q1, q2);
                default:
                    return new FixedEndForcesResult();
            }
        }

        /// <summary>
        /// qa is the mean intensity and qd the rise across the load, so the total load is qa times
        /// d. b is the unloaded length beyond the load, and w, x, y and z are intermediate
        /// polynomial terms of the closed-form result.
        /// </summary>
        private static FixedEndForcesResult CalculateFixedTwoEnds(double l, double a, double d, double q1, double q2,bool calcPosMoment)
        {
            FixedEndForcesResult res = new FixedEndForcesResult();
            double b = l - a - d;
            double l2 = Math.Pow(l, 2);
            double l3 = Math.Pow(l, 3);
            double a2 = Math.Pow(a, 2);
            double a3 = Math.Pow(a, 3);
            double b2 = Math.Pow(b, 2);
            double d2 = Math.Pow(d, 2);
            double d3 = Math.Pow(d, 3);
            double qa = (q1 + q2) / 2;
            double qd = q2 - q1;
            double w = 10 *
            ((l2 + a2) * (l + a) - (a2 + b2) * (a - b) - l * b * (l + b) - a3);
            double x = d * (l * (2 * l + a + b) - 3 * Math.Pow(a - b, 2) - 2 * a * b);
            double y = 120 * a * b * (a + d) + 10 * d * (6 * a2 + 4 * l * d - 3 * d2);
            double z = 10 * l * d2 - 10 * d * a * (l - 3 * b) - 9 * d3;
            res.Vb = -d * (w * qa + x * qd) / (20 * l3);
            // Vertical equilibrium: the end shears differ by the total load, qa times d.
            res.Va = qa * d + res.Vb;
            res.Mb = -d * (y * qa + z * qd) / (120 * l2);
            // Moment equilibrium about end A. The load's moment about A is a times d times qa,
            // plus d squared times (q1+2q2)/6, which places the q1 block at a+d/2 and the triangle
            // at a+2d/3.
            res.Ma = res.Mb - res.Vb * l - a * d * qa - d2 * (2 * q2 + q1) / 6;
            if (calcPosMoment)
            {
                Func<double, double> M = GetMomentFunction(res.Ma, res.Va, l, a, d, q1, q2);
                Func<double, double> V = GetShearFunction(res.Va, l, a, d, q1, q2);
                (res.Mpos, res.Xpos) = MaximumMomentCalculator.CalculateMaximumMoment(M,V,l);
            }
            return res;
        }

        private static FixedEndForcesResult CalculateFixedOneEnd(double l, double a, double d, double q1, double q2,bool calcPosMoment)
        {
            FixedEndForcesResult res = new FixedEndForcesResult();
            double b = l - a - d;
            double l2 = Math.Pow(l, 2);
            double l3 = Math.Pow(l, 3);
            double a2 = Math.Pow(a, 2);
            double d2 = Math.Pow(d, 2);
            double qa = (q1 + q2) / 2;
            double qd = q2 - q1;
            double m = 40 * l * (2 * l2 - d2) + 10 * d * (d2 - 2 * a2) - 40 * a * (l - b) * (2 * l + b);
            double p = d * (3 * d2 - 10 * l * (d + 2 * a) + 10 * a * (a + d));
            // Va comes from its own closed form. Vb then follows from vertical equilibrium, and Ma
            // from moments about A with Mb taken as zero.
            res.Va = d * (m * qa + p * qd) / (80 * l3);
            res.Vb = res.Va - qa * d;
            res.Ma = -res.Vb * l - a * d * qa - d2 * (2 * q2 + q1) / 6;
            res.Mb = 0;
            if (calcPosMoment)
            {
                Func<double, double> M = GetMomentFunction(res.Ma, res.Va, l, a, d, q1, q2);
                Func<double, double> V = GetShearFunction(res.Va, l, a, d, q1, q2);
                (res.Mpos, res.Xpos) = MaximumMomentCalculator.CalculateMaximumMoment(M, V, l);
            }
            return res;
        }

        private static FixedEndForcesResult CalculateSimplySupported(double l, double a, double d, double q1, double q2, bool calcPosMoment)
        {
            FixedEndForcesResult res = new FixedEndForcesResult();
            double b = l - a - d;
            res.Ma = 0;
            res.Mb = 0;
            // Moments about B: the q1 block acts at b+d/2 from B, and the triangle of height q2-q1
            // acts at b+d/3 from B.
            res.Va = (q1 * d * (b + d / 2) + 0.5 * (q2 - q1) * d * (b + d / 3)) / l;
            res.Vb = res.Va - (q1 + q2) * d / 2;
            if (calcPosMoment)
            {
                Func<double, double> M = GetMomentFunction(res.Ma, res.Va, l, a, d, q1, q2);
                Func<double, double> V = GetShearFunction(res.Va, l, a, d, q1, q2);
                (res.Mpos, res.Xpos) = MaximumMomentCalculator.CalculateMaximumMoment(M, V, l);
            }
            return res;
        }

        private static FixedEndForcesResult CalculateCantilever(double l, double a, double d, double q1, double q2)
        {
            FixedEndForcesResult res = new FixedEndForcesResult();
            // The moment of the whole load about fixed end A, taken as negative; Va is the total
            // load.
            res.Ma = - q1 * d * (a + d / 2) - (q2 - q1) * d / 2 * (a + 2.0 / 3 * d);
            res.Mb = 0;
            res.Va = (q1 + q2) * d / 2;
            res.Vb = 0;
            res.Mpos = 0;
            res.Xpos = 0;
            return res;
        }

        /// <summary>
        /// Before a, only the end values act. Inside the load, a point c past a carries a q1 block,
        /// with moment q1 times c squared over 2, and a triangle reaching q = (q2-q1)c/d, with
        /// moment q times c squared over 6. Past the load, both resultants act at their centroids,
        /// a+d/2 and a+2d/3.
        /// </summary>
        private static Func<double, double> GetMomentFunction(double Ma, double Va, double l, double a, double d, double q1, double q2)
        {
            return (x) =>
            {
                double M = Ma + Va * x;

                if (x > a && x <= a + d)
                {
                    var c = x - a;
                    double q = (q2 - q1) * c / d;
                    M -= q1 * Math.Pow(c,2) / 2 + q * Math.Pow(c, 2) / 6;
                }
                else if (x > a + d)
                {
                    M -= q1 * d * (x - a - d / 2) + (q2 - q1) * d / 2 * (x - a - 2.0 * d / 3);
                }
                return M;
            };
        }

        private static Func<double,double> GetShearFunction(double Va,double l, double a, double d, double q1, double q2)
        {
            return (x) =>
            {
                var V = Va;
                // Example: q1 = 2, q2 = 6, d = 4 and c = 2 give q = 2. The code then subtracts 4 +
                // 2 = 6, which is the area under the load from a to a+2, where the intensity has
                // reached 4.
                if (x > a && x <= a + d)
                {
                    var c = x - a;
                    double q = (q2 - q1) * c / d;
                    V -= q1 * (x -a) + q * c / 2;
                }
                else if (x > a + d)
                {
                    V -= (q1 + q2)* d / 2;
                }
                return V;
            };
        }
    }
}

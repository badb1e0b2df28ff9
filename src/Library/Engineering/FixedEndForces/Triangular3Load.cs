/*
 * Handles a triangle that rises from zero at a to q at a+d/2, then falls back to zero at a+d. End
 * forces are the sums of a rising and a falling TrapezoidalLoad half, each computed without its
 * own span maximum. MaximumMomentCalculator then finds the span maximum from moment and shear
 * functions written for the whole load.
 */
using System;

namespace EvleTix.Library.Engineering.FixedEndForces
{
    internal static class Triangular3Load
    {
        internal static FixedEndForcesResult Calculate(BeamSupportTypes beamType, double l, double a, double d, double q)
        {
            FixedEndForcesResult res;
            FixedEndForcesResult triSym1 = TrapezoidalLoad.Calculate(beamType, l, a, d / 2, 0, q,false);
            FixedEndForcesResult triSym2 = TrapezoidalLoad.Calculate(beamType, l, a + d / 2, d / 2, q, 0,false);
            res = new FixedEndForcesResult();
            res.Ma = triSym1.Ma + triSym2.Ma;
            res.Mb = triSym1.Mb + triSym2.Mb;
            res.Va = triSym1.Va + triSym2.Va;
            res.Vb = triSym1.Vb + triSym2.Vb;

            Func<double, double> M = GetMomentFunction(res.Ma, res.Va, l, a, d, q);
            Func<double, double> V = GetShearFunction(res.Va, l, a, d, q);
            (res.Mpos, res.Xpos) = MaximumMomentCalculator.CalculateMaximumMoment(M, V, l);
            return res;
        }


        /// <summary>
        /// Inside the load, the intensity is a ramp of slope 2q/d starting at a, plus, from a+d/2
        /// on, a ramp of twice that slope with the opposite sign. So the intensity peaks at q and
        /// is zero at a+d. A ramp of length c adds its intensity times c squared over 6. Past the
        /// load, the resultant q times d/2 acts at a+d/2.
        /// </summary>
        private static Func<double, double> GetMomentFunction(double Ma, double Va, double l, double a, double d, double q)
        {
            return (x) =>
            {
                var M = Ma + Va * x;
                if (x > a && x <= a + d)
                {
                    var c = x - a;
                    var q1 = q * c / (d / 2);
                    M -= q1 * Math.Pow(c, 2) / 6;

                    if (x > a + d / 2)
                    {
                        c = x - a - d / 2;
                        q1 = 2 * q * c / (d / 2);
                        M += q1 * Math.Pow(c, 2) / 6;
                    }
                }
                else if (x > a + d)
                {
                    M -= q * d / 2 * (x - a - d / 2);
                }
                return M;
            };
        }

        private static Func<double, double> GetShearFunction(double Va, double l, double a, double d, double q)
        {
            return (x) =>
            {
                var V = Va;
                // Uses the same ramps, each contributing its intensity times c/2.
                if (x > a && x <= a + d)
                {
                    var c = x - a;
                    var q1 = q * c / (d / 2);
                    V -= q1 * c / 2;

                    if (x > a + d / 2)
                    {
                        c = x - a - d / 2;
                        q1 = 2 * q * c / (d / 2);
                        V += q1 * c / 2;
                    }
                }
                else if (x > a + d)
                {
                    V -= q * d / 2;
                }
                return V;
            };
        }
    }

}

/*
 * Handles a load that rises from zero at a to q over length b, stays at q over length d, then
 * falls back to zero over another b. End forces come from adding two TrapezoidalLoad triangles and
 * one UniformLoad, each called without its own span maximum. MaximumMomentCalculator then finds
 * the span maximum from moment and shear functions written for the whole load.
 */
using System;

namespace EvleTix.Library.Engineering.FixedEndForces
{
    internal static class SymmetricalTrapezoidalLoad
    {
        internal static FixedEndForcesResult Calculate(BeamSupportTypes beamType, double l, double a, double b, double d, double q)
        {
            FixedEndForcesResult res;
            FixedEndForcesResult trap1 = TrapezoidalLoad.Calculate(beamType, l, a, b, 0, q,false);
            FixedEndForcesResult uniform = UniformLoad.Calculate(beamType, l, a + b, d, q);
            FixedEndForcesResult trap2 = TrapezoidalLoad.Calculate(beamType, l, a + b + d, b, q, 0,false);
            res = new FixedEndForcesResult();
            res.Ma = trap1.Ma + uniform.Ma + trap2.Ma;
            res.Mb = trap1.Mb + uniform.Mb + trap2.Mb;
            res.Va = trap1.Va + uniform.Va + trap2.Va;
            res.Vb = trap1.Vb + uniform.Vb + trap2.Vb;
            Func<double, double> M = GetMomentFunction(res.Ma, res.Va, l, a, b, d, q);
            Func<double, double> V = GetShearFunction(res.Va, l, a, b, d, q);
            (res.Mpos, res.Xpos) = MaximumMomentCalculator.CalculateMaximumMoment(M, V, l);

            return res;
        }

        /// <summary>
        /// Inside the loaded zone, the intensity is built from three ramps of slope q/b that start
        /// at a, a+b and a+b+d. The last two ramps enter with the opposite sign, so the intensity
        /// reaches q at a+b, stays flat, and is zero at a+2b+d. A ramp that has run a length c past
        /// its start adds its current intensity times c squared over 6. Past the load, the whole
        /// resultant q(b+d) acts at the centre, a+b+d/2.
        /// </summary>
        private static Func<double,double> GetMomentFunction(double Ma, double Va, double l, double a, double b, double d, double q)
        {
            return (x) =>
            {
                var M = Ma + Va * x;
                if (x > a && x <= a + 2 * b + d)
                {
                    var c = x - a;
                    var q1 = q * c / b;
                    M -= q1 * Math.Pow(c, 2) / 6;

                    if (x > a + b)
                    {
                        c = x - a - b;
                        q1 = (b + d) / b * q - q;
                        q1 = q1 * c / d;
                        M += q1 * Math.Pow(c, 2) / 6;
                    }
                    if (x > a + b + d)
                    {
                        c = x - a - b - d;
                        q1 = q * c / b;
                        M += q1 * Math.Pow(c, 2) / 6;
                    }
                }
                else if (x > a + 2 * b + d)
                {
                    M -= q * (b + d) * (x - a - b - d / 2);
                }
                return M;
            };
        }

        /// <summary>
        /// Uses the same three ramps, each contributing its intensity times c/2, and past a+2b+d
        /// subtracts the full load q(b+d).
        /// </summary>
        private static Func<double,double> GetShearFunction(double Va, double l, double a, double b, double d, double q)
        {
            return (x) =>
            {
                var V = Va;
                if (x > a && x <= a + 2 * b + d)
                {
                    var c = x - a;
                    var q1 = q * c / b;
                    V -= q1 * c / 2;
                    if (x > a + b)
                    {
                        c = x - a - b;
                        q1 = (b + d) / b * q - q;
                        q1 = q1 * c / d;
                        V += q1 * c / 2;
                    }
                    if (x > a + b + d)
                    {
                        c = x - a - b - d;
                        q1 = q * c / b;
                        V += q1 * c / 2;
                    }
                }
                else if (x > a + 2 * b + d)
                {
                    V -= q * (b + d);
                }
                return V;
            };
        }
    }
}

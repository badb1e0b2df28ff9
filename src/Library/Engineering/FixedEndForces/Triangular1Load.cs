/*
 * Treats a load rising from zero at a to q at a+d as a TrapezoidalLoad, with the span maximum
 * computed.
 */
namespace EvleTix.Library.Engineering.FixedEndForces
{
    internal static class Triangular1Load
    {
        internal static FixedEndForcesResult Calculate(BeamSupportTypes beamType, double l, double a, double d, double q)
        {
            return TrapezoidalLoad.Calculate(beamType, l, a, d, 0, q,true);
        }
    }

}

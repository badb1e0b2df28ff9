/*
 * Treats a load falling from q at a to zero at a+d as a TrapezoidalLoad, with the span maximum
 * computed.
 */
namespace EvleTix.Library.Engineering.FixedEndForces
{
    internal static class Triangular2Load
    {
        internal static FixedEndForcesResult Calculate(BeamSupportTypes beamType, double l, double a, double d, double q)
        {
            return TrapezoidalLoad.Calculate(beamType, l, a, d, q, 0,true);
        }
    }

}

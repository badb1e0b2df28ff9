/*
 * Four beam support cases, implicitly numbered 0 to 3 in declaration order.
 */
namespace EvleTix.Library.Engineering.FixedEndForces
{
    enum BeamSupportTypes
    {
        FixedTwoEnds,
        FixedOneEnd,
        SimplySupported,
        Cantilever
    }
}

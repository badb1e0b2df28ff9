/*
 * Holds one load case's end moments, end shears and span moment peak. Rb flips the sign of Vb, so
 * Vb = -2 gives Rb = 2.
 */
namespace EvleTix.Library.Engineering.FixedEndForces
{
    internal struct FixedEndForcesResult
    {
        internal double Ma;
        internal double Va;
        internal double Mb;
        internal double Vb;
        internal double Mpos;
        internal double Xpos;

        internal double Ra
        {
            get { return Va; }
        }

        internal double Rb
        {
            get { return -Vb; }
        }
    }

}

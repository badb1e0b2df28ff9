/*
 * Plain value holder for three float material values, fc, fy and fey, which its constructor sets
 * together.
 */
namespace EvleTix.Library.Concrete
{
    internal struct Materials
    {
        internal float fc;
        internal float fy;
        internal float fey;

        internal Materials(float fc, float fy, float fey)
        {
            this.fc = fc;
            this.fy = fy;
            this.fey = fey;
        }
    }
}

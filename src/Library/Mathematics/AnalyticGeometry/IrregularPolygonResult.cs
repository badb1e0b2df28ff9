/*
 * Perimeter and area pair held by value; both default to 0.
 */
namespace EvleTix.Library.Mathematics.AnalyticGeometry
{
    public struct IrregularPolygonResult
    {
        public double Perimeter;
        public double Area;
    }
}

/*
 * Value-type circle given by a center point and a radius.
 */
namespace EvleTix.Library.Mathematics.AnalyticGeometry
{
    public record struct Circle(Point Center, double Radius);
}

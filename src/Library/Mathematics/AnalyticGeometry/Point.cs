/*
 * Value-type 2D point with component equality, printed as (X, Y).
 */
namespace EvleTix.Library.Mathematics.AnalyticGeometry
{
    public record struct Point(double X, double Y)
    {
        public override string ToString() => $"({X}, {Y})";
    }
}

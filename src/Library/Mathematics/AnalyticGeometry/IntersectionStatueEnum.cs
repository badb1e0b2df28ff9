/*
 * Four intersection cases, implicitly numbered 0 to 3 in declaration order.
 */
namespace EvleTix.Library.Mathematics.AnalyticGeometry
{
    enum IntersectionStatueEnum
    {
        Inside,
        Outside,
        Parallel,
        Coincident
    }
}

/*
 * Minimum two-way slab thickness is the panel perimeter, less 0.24 of each continuous edge's
 * length, divided by 140. E.g. a 5000 × 4000 panel with all edges continuous gives (18000 − 2400 −
 * 1920)/140 ≈ 97.7.
 */
namespace EvleTix.Library.Concrete.SyrianCode.Dimensions
{
    internal static class TwoWaySlab
    {
        internal static double CalcMinimumThickness(double lengthX, double lengthY, bool continousTop, bool continousLeft, bool continousBottom, bool continousRight)
        {
            double continuousEdgeReduction = 0.24;
            double fOuter = 2 * (lengthX + lengthY);
            if (continousTop) 
            { 
                fOuter -= continuousEdgeReduction * lengthX; 
            }
            if (continousBottom) 
            { 
                fOuter -= continuousEdgeReduction * lengthX; 
            }
            if (continousLeft) 
            { 
                fOuter -= continuousEdgeReduction * lengthY; 
            }
            if (continousRight) 
            { 
                fOuter -= continuousEdgeReduction * lengthY; 
            }
            return fOuter / 140;
        }
    }
}

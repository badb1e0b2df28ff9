/*
 * Computes the minimum inner and outer thicknesses of a two-way ribbed slab panel. A
 * wall-supported panel divides a reduced perimeter by a divisor set by rib spacing and gives one
 * value for both thicknesses. A panel on hidden beams uses the mean side length instead, with
 * divisors set by rib spacing and by whether drop panels exist.
 */
namespace EvleTix.Library.Concrete.SyrianCode.Dimensions
{
    internal static class TwoWayRibbedSlab
    {
        internal enum SupportTypesEnum
        {
            Wall = 0,
            HiddenBeam = 1
        }
        internal enum AxesDistanceEnum
        {
            OneMeterOrLess = 0,
            MoreThanOneMeter = 1
        }
        internal struct TwoWayRibbedSlabResult
        {
            internal double InnerThickness;
            internal double OuterThickness;
        }
        internal static TwoWayRibbedSlabResult CalcMinimumThickness(AxesDistanceEnum axesDistance, SupportTypesEnum supportType, bool DropPanelsExist, double lengthX, double lengthY, bool continousTop, bool continousLeft, bool continousBottom, bool continousRight)
        {
            TwoWayRibbedSlabResult result = new TwoWayRibbedSlabResult();
            if (supportType == SupportTypesEnum.Wall)
            {
                double continuousEdgeReduction = 0.24;
                // Each continuous edge removes 0.24 of its own length from the full perimeter.
                // E.g. a 5000 × 4000 panel with top and left continuous gives 18000 − 1200 − 960 =
                // 15840, and 15840/120 = 132.
                double fOuter = 2 * (lengthX + lengthY);
                if (continousTop) { fOuter -= continuousEdgeReduction * lengthX; }
                if (continousBottom) { fOuter -= continuousEdgeReduction * lengthX; }
                if (continousLeft) { fOuter -= continuousEdgeReduction * lengthY; }
                if (continousRight) { fOuter -= continuousEdgeReduction * lengthY; }
                if (axesDistance == AxesDistanceEnum.OneMeterOrLess)
                {
                    result.InnerThickness = fOuter / 120;
                }
                else
                {
                    result.InnerThickness = fOuter / 90;
                }
                result.OuterThickness = result.InnerThickness;
            }
            else
            {
                // This branch ignores the four edge flags. E.g. a 5000 × 4000 panel gives 4500, so
                // without drop panels and with ribs at most one meter apart the inner value is
                // 4500/27 ≈ 166.7 and the outer is 4500/24 = 187.5.
                double fInner = (lengthX + lengthY) / 2;
                if (axesDistance == AxesDistanceEnum.OneMeterOrLess)
                {
                    if (!DropPanelsExist)
                    {
                        result.InnerThickness = fInner / 27;
                        result.OuterThickness = fInner / 24;
                    }
                    else
                    {
                        result.InnerThickness = fInner / 30;
                        result.OuterThickness = fInner / 27;
                    }
                }
                else
                {
                    if (!DropPanelsExist)
                    {
                        result.InnerThickness = fInner / 22;
                        result.OuterThickness = fInner / 20;
                    }
                    else
                    {
                        result.InnerThickness = fInner / 24;
                        result.OuterThickness = fInner / 22;
                    }
                }
            }
            return result;
        }
    }
}

namespace EvleTix.Library.Concrete.SyrianCode.Dimensions
{
    internal static class TwoWaySlab
    {
        /// <summary>
        /// Minimum two-way slab thickness: reduced perimeter / 140. For example, 4000 × 5000 with
        /// no continuous edges gives 18000 / 140 ≈ 129.
        /// </summary>
        internal static double CalcMinimumThickness(double lengthX, double lengthY, bool continousTop, bool continousLeft, bool continousBottom, bool continousRight)
        {
            double SEQUENCE = 0.24;
            double fOuter = 2 * (lengthX + lengthY);
            if (continousTop) 
            { 
                fOuter -= SEQUENCE * lengthX; 
            }
            if (continousBottom) 
            { 
                fOuter -= SEQUENCE * lengthX; 
            }
            if (continousLeft) 
            { 
                fOuter -= SEQUENCE * lengthY; 
            }
            if (continousRight) 
            { 
                fOuter -= SEQUENCE * lengthY; 
            }
            return fOuter / 140;
        }
    }
}

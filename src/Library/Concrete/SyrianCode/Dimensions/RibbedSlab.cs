using System;
using System.Linq;

namespace EvleTix.Library.Concrete.SyrianCode.Dimensions
{
    /// <summary>
    /// Minimum thickness of a one-way ribbed slab, from span/ratio limits. Spans not present can be
    /// passed as 0.
    /// </summary>
    internal static class RibbedSlab
    {
        #region Declarations //********************************************************************************
        internal enum SupportTypesEnum
        {
            Wall = 0,
            HiddenBeam = 1
        }
        #endregion //********************************************************************************

        #region Interface //********************************************************************************

        /// <summary>
        /// Calculate the minimum thickness of a one way ribbed concrete slab based on the Syrian Code of Reinforced Concrete Design.
        /// </summary>
        /// <param name="supportType">The type of the slab supports</param>
        /// <param name="simplySupported">Span of the Simply Supported spans</param>
        /// <param name="oneEndContinuous">Span of the spans having only one end continuous</param>
        /// <param name="twoEndsContinuous">Span of the spans having two ends continuous</param>
        /// <param name="cantilever">Span of the Cantilever spans</param>
        /// <returns>The minimum thickness</returns>
        internal static double CalcMinimumThickness(SupportTypesEnum supportType, double simplySupported, double oneEndContinuous, double twoEndsContinuous, double cantilever)
        {
            double h = 0;
            // Wall supports allow larger divisors, which means thinner slabs, than hidden beams.
            // The cantilever ratio is 8 for both.
            if (supportType == SupportTypesEnum.Wall)
            {
                h = Math.Max(h, simplySupported / 20);
                h = Math.Max(h, oneEndContinuous / 22);
                h = Math.Max(h, twoEndsContinuous / 25);
                h = Math.Max(h, cantilever / 8);
            }
            else
            {
                h = Math.Max(h, simplySupported / 16);
                h = Math.Max(h, oneEndContinuous / 18);
                h = Math.Max(h, twoEndsContinuous / 20);
                h = Math.Max(h, cantilever / 8);
            }
            return h;
        }

        #endregion //********************************************************************************

    }
}

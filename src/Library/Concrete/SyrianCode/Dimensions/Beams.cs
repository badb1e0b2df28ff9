/*
 * Returns the minimum beam depth as the largest value of each span length divided by a divisor.
 * The divisor is chosen by beam type and a concrete-strength flag. A span passed as zero adds
 * nothing, so all zeros give 0.
 */
using System;
using System.Linq;

namespace EvleTix.Library.Concrete.SyrianCode.Dimensions
{
    internal static class Beams
    {
        #region Declarations

        internal enum BeamTypesEnum
        {
            DroppedBeam = 0,
            HiddenBeam = 1,
        }

        #endregion

        internal static double CalcMinimumDepth(BeamTypesEnum beamType, bool fcLessThan20, double simplySupported, double oneEndContinuous, double twoEndsContinuous, double cantilever)
        {
            double h = 0;
            if (beamType == BeamTypesEnum.DroppedBeam)
            {
                // ChooseValue returns its second argument when fcLessThan20 is false and its third
                // when it is true. E.g. a dropped beam with a 6000 simply supported span needs
                // 6000/14 ≈ 428.6, or 6000/12 = 500 when the flag is set.
                h = Math.Max(h, simplySupported / ChooseValue(fcLessThan20, 14, 12));
                h = Math.Max(h, oneEndContinuous / ChooseValue(fcLessThan20, 15, 13));
                h = Math.Max(h, twoEndsContinuous / ChooseValue(fcLessThan20, 16, 14));
                h = Math.Max(h, cantilever / ChooseValue(fcLessThan20, 6, 6));
            }
            else
            {
                h = Math.Max(h, simplySupported / ChooseValue(fcLessThan20, 16, 14));
                h = Math.Max(h, oneEndContinuous / ChooseValue(fcLessThan20, 18, 16));
                h = Math.Max(h, twoEndsContinuous / ChooseValue(fcLessThan20, 20, 18));
                h = Math.Max(h, cantilever / ChooseValue(fcLessThan20, 8, 8));
            }
            return h;
        }

        private static double ChooseValue(bool fcLessThan20, double moreThen20Value, double lessThan20Value)
        {
            if(fcLessThan20)
            {
                return lessThan20Value;
            }
            else
            {
                return moreThen20Value;
            }
        }
    }
}

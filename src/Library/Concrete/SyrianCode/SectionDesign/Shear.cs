/*
 * Sizes shear reinforcement for a rectangular section. Vu becomes a nominal stress on b * d, which
 * is rejected above 0.65 * sqrt(fc). Otherwise the area per spacing s carries the stress left
 * after subtracting a chosen fraction of the concrete stress 0.23 * sqrt(fc), with 0.35 * b * s /
 * fey as a floor. The computed stresses are returned alongside the areas.
 */
using System;
using System.Linq;

namespace EvleTix.Library.Concrete.SyrianCode.SectionDesign
{
    internal static class Shear
    {
        internal enum ShearResultStateEnum
        {
            ResultOK,
            NotValidDimensions,
            SmallSection
        }

        internal enum tou_tcu_Enum
        {
            _0,
            _35,
            _7
        }

        internal struct ShearResult
        {
            internal double Ast;
            internal double Step;
            internal double Astmin;
            internal double tu;
            internal double tcu;
            internal double tou;
            internal double tumax;
            internal ShearResultStateEnum State;
        }

        private const double OMEGA_SH = 0.85;

        private static double Calc_must_min(double fey)
        {
            return 0.35 / fey;
        }

        internal static ShearResult CalcReinforcement(double Vu, double b, double h,
            double a, double d1, double s, tou_tcu_Enum tou_tcu, double fc, double fey)
        {
            ShearResult result = new ShearResult();
            if ((d1 + a >= h) || (b <= 0) || (h <= 0) || a <= 0 || d1 <= 0)
            {
                result.State = ShearResultStateEnum.NotValidDimensions;
                return result;
            }
            double sqrtfc = Math.Sqrt(fc);
            // Effective depth subtracts the larger of the two covers.
            double d = h - Math.Max(a, d1);
            //'Elastic
            double Must_min = Calc_must_min(fey) * b * s;
            //'Ultimate
            double tu = Vu / (OMEGA_SH * b * d);
            double tcu = 0.23 * sqrtfc;
            double tumax = 0.65 * sqrtfc;
            double tou = GetTouTcuRatio(tou_tcu) * tcu;

            // A SmallSection result leaves Ast and Step zero but still reports the stresses and
            // the minimum area.
            if (tu > tumax)
            {
                result.State = ShearResultStateEnum.SmallSection;
            }
            else
            {
                // Example: fc = 25 gives tcu = 1.15 and, with the 0.7 option, tou = 0.805; tu = 2,
                // b = 300, s = 150 and fey = 240 then give Ast = 224, above the minimum 65.6.
                double Must = (tu - tou) * b / fey * s;
                if (Must < Must_min)
                {
                    Must = Must_min;
                }
                // Below tcu only the minimum is provided, whatever subtraction was chosen.
                if ((Must > Must_min) && (tu < tcu))
                {
                    Must = Must_min;
                }
                result.Ast = Must;
                result.Step = s;
            }
            result.Astmin = Must_min;
            result.tu = tu;
            result.tcu = tcu;
            result.tou = tou;
            result.tumax = tumax;
            return result;
        }

        /// <summary>
        /// _0 and any other value give 0, so the concrete stress is not subtracted.
        /// </summary>
        private static double GetTouTcuRatio(tou_tcu_Enum tou_tcu)
        {
            switch (tou_tcu)
            {
                case tou_tcu_Enum._35:
                    return 0.35;
                case tou_tcu_Enum._7:
                    return 0.7;
                default:
                    return 0;
            }
        }
    }
}

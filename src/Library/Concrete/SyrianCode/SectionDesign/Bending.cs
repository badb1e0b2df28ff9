/*
 * Designs and checks flexural steel for rectangular and T-shaped concrete sections with a 0.85 fc
 * stress block and a 0.9 strength factor. The design methods turn a factored moment into tension
 * steel, adding compression steel when the moment exceeds what the capped singly reinforced
 * section carries. The Tee design either treats the compressed flange as a wide rectangle or
 * strips off the flange overhang and sends the web through the same rectangular routine with a
 * reduced steel limit. The strength methods go the other way: they solve force equilibrium for the
 * neutral-axis depth from given steel areas and return the resisting moment. Failures come back as
 * State values in BendingResult.
 */
using System;
using System.Linq;

namespace EvleTix.Library.Concrete.SyrianCode.SectionDesign
{
    internal static class Bending
    {
        /// <summary>
        /// Tension and Compression are steel areas set only by the design methods, while Moment is
        /// set by both kinds; on a failed state they stay zero.
        /// </summary>
        internal struct BendingResult
        {
            internal double Tension;
            internal double Compression;
            internal double Moment;
            internal double Asmax;
            internal double Asmin;
            internal BendingResultStateEnum State;
        }

        internal enum BendingResultStateEnum
        {
            ResultOK,
            NegativeMoment,
            NotValidDimensions,
            SmallSection,
            SteelMoreThanMaximum,
            SteelLessThanMinimum
        }

        internal enum SectionTypeEnum
        {
            Beam,
            Slab,
            Footing
        }

        private const double OMEGA_M = 0.9;

        /// <summary>
        /// Stress-block factor: 0.85 up to fc = 30, then down 0.15 per 21 units, for example 0.779
        /// at fc = 40, and held at 0.65 from fc = 58.
        /// </summary>
        internal static double YFactor(double fc)
        {
            if (fc > 30)
            {
                return Math.Max(0.85 - (0.15 / 21) * (fc - 30), 0.65);
            }
            else
            {
                return 0.85;
            }
        }

        private static double Calc_mumin(SectionTypeEnum sectionType, double fy)
        {
            if (sectionType == SectionTypeEnum.Footing)
            {
                return 0.001;
            }
            else if (sectionType == SectionTypeEnum.Slab)
            {
                return 0.0012;
            }
            else
            {
                return OMEGA_M / fy;
            }
        }

        private static double Calc_mumax(double mub)
        {
            return 0.5 * mub;
        }

        private static double Calc_Asmax(double Asb)
        {
            return 0.5 * Asb;
        }

        /// <summary>
        /// Balanced ratio: fc = 25, fy = 400 gives 0.85 * 535.5 / 1030 * 25 / 400 = 0.0276, so the
        /// design limit is half of it, 0.0138.
        /// </summary>
        private static double Calc_mub_Rect(double fc, double fy)
        {
            return YFactor(fc) * 535.5 / (630.0 + fy) * fc / fy;
        }

        private static double Calc_mub_Tee(double b, double d,
            double bf, double tf, bool accordingToFlange, double fc, double fy)
        {
            double retValue;
            // A flange thinner than the balanced block depth YFactor * 630 / (630 + fy) * d adds
            // its overhang to the web's balanced steel; a thicker flange behaves as a rectangle.
            if (tf < YFactor(fc) * 630.0 / (630.0 + fy) * d)
            {
                retValue = Calc_mub_Rect(fc, fy) * b / bf + 0.85 * fc / fy * (bf - b) * tf / (bf * d);
            }
            else
            {
                retValue = Calc_mub_Rect(fc, fy);
            }
            // The ratio is relative to bf * d; scaling by bf / b expresses it over the web area b
            // * d instead.
            if (accordingToFlange)
            {
                return retValue;
            }
            else
            {
                return retValue * bf / b;
            }
        }

        private static bool IsTeeWorkLikeRectangleInMoment(double d, double tf)
        {
            return tf < d / 10 || tf < 60;
        }

        private static double CalcTeeEffectiveFlangeDepth(double bf)
        {
            return bf;
        }

        internal static BendingResult CalcReinforcementRect(double Mu, double b, double h,
            double a, double d1, SectionTypeEnum sectionType, double fc, double fy)
        {
            return CalcReinforcementRectWithOptions(Mu, b, h, a, d1, sectionType,
                -1, true, true, -1, fc, fy);
        }

        private static BendingResult CalcReinforcementRectWithOptions(double Mu, double b, double h,
            double a, double d1, SectionTypeEnum sectionType,
            double muMax, bool checkMinimum, bool checkMaximum,
            double minimumReinforcementWidth, double fc, double fy)
        {
            BendingResult result = new BendingResult();
            if (Mu < 0)
            {
                result.State = BendingResultStateEnum.NegativeMoment;
                return result;
            }
            if ((d1 + a >= h) || (b <= 0) || (h <= 0) || a <= 0 || d1 <= 0)
            {
                result.State = BendingResultStateEnum.NotValidDimensions;
                return result;
            }
            // A non-positive muMax or a negative minimum width means the defaults apply: half the
            // balanced ratio and the section width b.
            if (muMax <= 0)
            {
                muMax = Calc_mumax(Calc_mub_Rect(fc, fy));
            }
            if (minimumReinforcementWidth < 0)
            {
                minimumReinforcementWidth = b;
            }
            double retValueDown = 0;
            double retValueUp = 0;
            double d = h - a;
            result.State = BendingResultStateEnum.ResultOK;
            double Mumax;
            double Qb = 0.85 * fc;
            double Pumin;

            // Minimum steel: slabs use a moment-dependent rule; beams take the ratio over d,
            // footings over the full h.
            if (sectionType == SectionTypeEnum.Slab)
            {
                Pumin = GetSlabMinimumReinforcement(Mu, b, h, fc, fy);
            }
            else
            {
                double depth = sectionType == SectionTypeEnum.Beam ? d : h;
                Pumin = Calc_mumin(sectionType, fy) * minimumReinforcementWidth * depth;
            }
            // omegUmax is the mechanical ratio at the steel limit and Pub the matching moment
            // coefficient, so Mumax is the largest moment that singly reinforced steel may carry.
            double omegUmax = muMax * fy / Qb;
            double alfaUb = 1 - omegUmax / 2;
            double Pub = omegUmax * alfaUb;
            Mumax = OMEGA_M * Pub * b * Math.Pow(d, 2) * Qb;
            // Singly reinforced: the coefficient is solved for omega and the lever arm. With b =
            // 300, d = 500, fc = 25, fy = 400 and Mu = 100e6, Mumax is about 324e6, omega =
            // 0.0723, alfa = 0.964 and As = 576, above the minimum 337.5.
            if (Mu <= Mumax)
            {
                Pub = Mu / (OMEGA_M * b * Math.Pow(d, 2) * Qb);
                omegUmax = 1 - Math.Sqrt(1 - 2 * Pub);
                alfaUb = 1 - omegUmax / 2;
                retValueDown = Mu / (OMEGA_M * alfaUb * d * fy);
                // The minimum is applied only on this branch and only when requested; Tee designs
                // pass false and apply it themselves.
                if (checkMinimum)
                {
                    if (retValueDown < Pumin)
                    {
                        retValueDown = Pumin;
                    }
                }
            }
            // Above Mumax the section takes the limit steel plus extra tension steel Mu1 for the
            // excess moment, acting over the lever d - d1.
            if (Mu > Mumax)
            {
                retValueDown = muMax * b * d;
                double Mu1 = (Mu - Mumax) / (OMEGA_M * fy * (d - d1));
                retValueDown += Mu1;

                // Compression steel stress, falling as d1 grows relative to omega * d and capped
                // at fy; a lower stress raises the compression area above Mu1.
                double d1_hat = ((630 * omegUmax * d) - 535.5 * d1) / (omegUmax * d);
                if (d1_hat > fy)
                {
                    d1_hat = fy;
                }
                retValueUp = Mu1 * fy / d1_hat;
                if (checkMaximum)
                {
                    // With checks on, tension above 1.5 times the limit steel or compression
                    // exceeding tension marks the section too small.
                    if (retValueDown > 1.5 * muMax * b * d || retValueUp > retValueDown)
                    {
                        result.State = BendingResultStateEnum.SmallSection;
                    }
                }
            }
            // A negative d1_hat, from d1 too deep for the compressed zone, yields negative
            // compression steel and also marks the section too small.
            if (retValueUp < 0)
            {
                result.State = BendingResultStateEnum.SmallSection;
            }
            // Only a successful design copies steel and moment; the limits below are filled in
            // every case that got past validation.
            if (result.State == BendingResultStateEnum.ResultOK)
            {
                result.Tension = retValueDown;
                result.Compression = retValueUp;
                result.Moment = Mu;
            }
            result.Asmin = Pumin;
            result.Asmax = muMax * b * d;
            return result;
        }

        /// <summary>
        /// Slab minimum: x is the effective depth at which the upper ratio would just carry Mu, and
        /// that ratio over b * x competes with the lower ratio over b * h. The ratio pair switches
        /// at fy = 240, and Mu = 0 leaves only the b * h term.
        /// </summary>
        private static double GetSlabMinimumReinforcement(double Mu, double b, double h, double fc, double fy)
        {
            double PumaxPercentage;
            double PuminPercentage;
            if (fy <= 240)
            {
                PumaxPercentage = 0.0025;
                PuminPercentage = 0.0015;
            }
            else
            {
                PumaxPercentage = 0.002;
                PuminPercentage = 0.0012;
            }
            double omegaPumax = PumaxPercentage * fy / (0.85 * fc);
            double alfaPumax = omegaPumax * (1 - 0.5 * omegaPumax);
            double x = Math.Sqrt(Mu / (OMEGA_M * b * alfaPumax * 0.85 * fc));
            double valueDerivedFromY = PumaxPercentage * b * x;
            double valueFromMinPercentage = PuminPercentage * b * h;
            return Math.Max(valueDerivedFromY, valueFromMinPercentage);
        }

        internal static BendingResult CalcReinforcementTee(double Mu, double b, double h,
            double bf, double tf, double a, double d1, double fc, double fy)
        {
            BendingResult result = new BendingResult();
            if (Mu < 0)
            {
                result.State = BendingResultStateEnum.NegativeMoment;
                return result;
            }
            // Besides the rectangular rules, the compression steel must sit within the flange, the
            // flange must clear the cover, and bf must exceed b.
            if ((d1 + a >= h) || (d1 >= tf) || (tf + a >= h) || (b >= bf) || (b <= 0) || (h <= 0) || bf <= 0 || tf <= 0 || a <= 0 || d1 <= 0)
            {
                result.State = BendingResultStateEnum.NotValidDimensions;
                return result;
            }
            double Qb = 0.85 * fc;

            double d = h - a;

            double effectiveFlange = Formulas.GetEffectiveFlangeWidthForStrength(b, bf, tf);
            double Mumax;
            double Pumin = Calc_mumin(SectionTypeEnum.Beam, fy) * b * d;
            // If the full effective flange, stressed to 0.85 fc, resists Mu, the block stays in
            // the flange, and the section is designed as a rectangle of flange width with the Tee
            // limit ratio relative to that width.
            if (OMEGA_M * Qb * tf * effectiveFlange * (d - tf / 2) >= Mu)
            {
                Mumax = Calc_mumax(Calc_mub_Tee(b, d, effectiveFlange, tf, true, fc, fy));
                result = CalcReinforcementRectWithOptions(Mu, effectiveFlange, h, a, d1,
                    SectionTypeEnum.Beam, Mumax, false, true, -1, fc, fy);
            }
            else
            {
                Mumax = Calc_mumax(Calc_mub_Tee(b, d, effectiveFlange, tf, false, fc, fy));
                // Otherwise the overhang carries Mu1 at lever d - tf / 2, balanced by steel As1;
                // the web designs the rest with its limit ratio reduced by As1 / (b * d), without
                // its own checks.
                double Mu1 = OMEGA_M * Qb * (effectiveFlange - b) * tf * (d - tf / 2);
                double As1 = Mu1 / (OMEGA_M * fy * (d - tf / 2));
                result = CalcReinforcementRectWithOptions(Mu - Mu1, b, h, a, d1, SectionTypeEnum.Beam,
                    Mumax - As1 / (b * d), false, false, -1, fc, fy);
                result.Tension += As1;
                result.Asmax = Mumax * b * d;
                // The flange steel alone using up the limit leaves the web none: the section is small.
                if (Mumax - As1 / (b * d) <= 0 || (result.Tension / (b * d) > 1.5 * Mumax) || result.Compression > result.Tension)
                {
                    result.Compression = 0;
                    result.Tension = 0;
                    result.State = BendingResultStateEnum.SmallSection;
                }
            }
            // The web minimum b * d applies to both branches here, after the rectangular design
            // has run without it.
            if (result.State == BendingResultStateEnum.ResultOK)
            {
                if (result.Tension < Pumin)
                {
                    result.Tension = Pumin;
                }
                result.Moment = Mu;
            }
            result.Asmin = Pumin;
            return result;
        }

        internal static BendingResult CalcFlexuralStrengthRect(double tension, double compression,
            double b, double h, double a, double d1, SectionTypeEnum sectionType, double fc, double fy)
        {
            return CalcFlexuralStrengthRect(tension, compression, b, h, a, d1, sectionType, true, fc, fy);
        }

        internal static BendingResult CalcFlexuralStrengthRect(double tension, double compression,
            double b, double h, double a, double d1, SectionTypeEnum sectionType,
            bool checkMinimum, double fc, double fy)
        {
            BendingResult result = new BendingResult();
            if ((d1 + a >= h) || (b <= 0) || (h <= 0) || a <= 0 || d1 <= 0)
            {
                result.State = BendingResultStateEnum.NotValidDimensions;
                return result;
            }

            double d = h - a;
            // Limits: Asmax is half the balanced steel Asb; net tension above it, or gross tension
            // above 0.75 Asb, is rejected before any strength is computed.
            double Asb = Calc_mub_Rect(fc, fy) * b * d;
            double Asmax = Calc_Asmax(Asb);
            double Es = Formulas.E_Steel;

            double tensionMinDepth = (sectionType == SectionTypeEnum.Beam) ? d : h;
            double Asmin = Calc_mumin(sectionType, fy) * b * tensionMinDepth;

            if ((tension - compression > Asmax) || (tension > 0.75 * Asb))
            {
                result.State = BendingResultStateEnum.SteelMoreThanMaximum;
                return result;
            }
            // Light steel counts less: with Asmin = 337.5, tension below 225 counts as zero and
            // tension of 300 counts as 225.
            if (checkMinimum)
            {
                if (tension < Asmin)
                {
                    if (tension < (2.0 / 3.0) * Asmin)
                    {
                        tension = 0;
                    }
                    else
                    {
                        tension = 0.75 * tension;
                    }
                }
            }
            // Example with no compression steel: tension 600, b = 300, d = 500, d1 = 40, fc = 25,
            // fy = 400 gives x = 44.3 and y = 37.6, so Moment = 0.9 * 240000 * 481.2, about 104e6.
            if (tension > 0)
            {
                double Yfactor = YFactor(fc);
                double Qb = 0.85 * fc;
                double compressionStress;
                // Solves force equilibrium for the neutral-axis depth with elastic compression
                // steel; if it falls above d1 or the steel yields, the block depth is recomputed
                // from simpler equilibrium. Here y is the block depth.
                double x = CalcCFromQuadricEquation(Qb * b * Yfactor,
                     0.003 * Es * compression - tension * fy, -0.003 * Es * compression * d1);
                double y;
                if (x < d1)
                {
                    compressionStress = 0;
                    y = tension * fy / (Qb * b);
                    x = y / Yfactor;
                }
                else
                {
                    compressionStress = (x - d1) / x * 0.003 * Es;
                    if (compressionStress > fy)
                    {
                        compressionStress = fy;
                        y = (tension - compression) * fy / (Qb * b);
                        x = y / Yfactor;
                    }
                    else
                    {
                        y = Yfactor * x;
                    }
                }
                // Both forces are taken about the tension steel: the concrete at lever d - y / 2,
                // the compression steel at d - d1.
                result.Moment = OMEGA_M * (Qb * b * y * (d - y / 2) + compression * compressionStress * (d - d1));
            }
            else
            {
                // With no counted tension steel, for instance after the minimum reduction, the
                // strength is zero.
                result.Moment = 0;
            }
            result.Asmin = Asmin;
            result.Asmax = Asmax;
            return result;
        }

        internal static BendingResult CalcFlexuralStrengthTee(double tension, double compression,
            double b, double h, double bf, double tf, double a, double d1, double fc, double fy)
        {
            BendingResult result = new BendingResult();

            if ((d1 + a >= h) || (d1 >= tf) || (tf + a >= h) || (b >= bf) || (b <= 0) || (h <= 0) || bf <= 0 || tf <= 0 || a <= 0 || d1 <= 0)
            {
                result.State = BendingResultStateEnum.NotValidDimensions;
                return result;
            }

            double d = h - a;

            // The balanced steel uses the Tee ratio expressed over the web area, times b * d.
            double Asb = Calc_mub_Tee(b, d, Formulas.GetEffectiveFlangeWidthForStrength(b, bf, tf), tf, false, fc, fy) * b * d;
            double Asmax = Calc_Asmax(Asb);
            double Asmin = Calc_mumin(SectionTypeEnum.Beam, fy) * b * d;
            double Es = Formulas.E_Steel;
            if ((tension - compression > Asmax) || (tension > 0.75 * Asb))
            {
                result.State = BendingResultStateEnum.SteelMoreThanMaximum;
                return result;
            }
            // As in the rectangular check, steel under two thirds of Asmin is ignored and otherwise
            // only 75% is counted.
            if (tension < Asmin)
            {
                if (tension < (2.0 / 3.0) * Asmin)
                {
                    tension = 0;
                }
                else
                {
                    tension = 0.75 * tension;
                }
            }
            double Yfactor = YFactor(fc);
            double Qb = 0.85 * fc;
            double compressionStress;
            double effectiveFlange = Formulas.GetEffectiveFlangeWidthForStrength(b, bf, tf);
            // The quadratic adds the overhang force Qb * tf * (bf - b) as a fixed compression,
            // assuming the block reaches below the flange.
            double x = CalcCFromQuadricEquation(Qb * b * Yfactor,
                0.003 * Es * compression - tension * fy + Qb * tf * (effectiveFlange - b), -0.003 * Es * compression * d1);
            double y;
            if (x < d1)
            {
                compressionStress = 0;
                // With the neutral axis above d1, the compression steel is ignored and the block
                // is taken over the full effective flange width.
                y = tension * fy / (Qb * effectiveFlange);
                x = y / Yfactor;
            }
            else
            {
                compressionStress = (x - d1) / x * 0.003 * Es;
                if (compressionStress > fy)
                {
                    compressionStress = fy;
                    // Yielded compression steel: the web block carries what the tension steel
                    // leaves after the compression steel and the overhang.
                    y = ((tension - compression) * fy - Qb * (effectiveFlange - b) * tf) / (Qb * b);
                    x = y / Yfactor;
                }
                else
                {
                    y = Yfactor * x;
                }
            }
            // A block at least as deep as the flange sums the overhang, web and compression steel
            // moments; a shallower one is recomputed as a rectangle of flange width.
            if (y >= tf)
            {
                result.Moment = OMEGA_M * (Qb * ((effectiveFlange - b) * tf * (d - tf / 2) + b * y * (d - y / 2)) + compression * compressionStress * (d - d1));
            }
            else
            {
                // checkMinimum is false because tension was already reduced above; the rectangle's
                // limits are replaced by the Tee ones right after.
                result = CalcFlexuralStrengthRect(tension, compression, effectiveFlange, h, a, d1,
                    SectionTypeEnum.Beam, false, fc, fy);
            }
            result.Asmin = Asmin;
            result.Asmax = Asmax;
            return result;
        }


        private static double CalcCFromQuadricEquation(double aq, double bq, double cq)
        {
                // Larger root of aq x^2 + bq x + cq = 0; with aq > 0 and cq not positive, as with
                // non-negative compression steel, it is never negative.
                double delta = bq * bq - 4 * aq * cq;
            return (-bq + Math.Sqrt(delta)) / (2 * aq);
        }

    }
}

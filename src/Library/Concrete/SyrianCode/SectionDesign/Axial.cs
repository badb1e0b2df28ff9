/*
 * Designs and checks longitudinal steel for axially loaded sections. CalcReinforcement turns a
 * factored force Nu into a steel area, held between ratio limits that depend on fc. When even the
 * maximum ratio is not enough, it sizes a transverse steel area Asp for a core of diameter dk.
 * CalcAxialStrength works the other way, from a given steel area to an axial capacity, and flags
 * ratios outside the limits.
 */
using System.Drawing; //PointF

namespace EvleTix.Library.Concrete.SyrianCode.SectionDesign
{
    static class Axial
    {
        internal enum AxialResultStateEnum
        {
            ResultOK,
            NotValidDimensions,
            SmallSection,
            SteelMoreThanMaximum,
            SteelLessThanMinimum
        }
        internal struct AxialResult
        {
            internal double As, AsRatio, Asp, Dk, NormalForce;
            internal AxialResultStateEnum State;
            /// <summary>
            /// Spreads Asp over the core circumference π·Dk per spacing s; gives zero when no Asp
            /// was computed.
            /// </summary>
            internal double Calc_as(double s) => Asp == 0 ? 0 : Asp * s / (System.Math.PI * Dk);
        }


        ///7.2.3.1
        internal const double OMEGA_N = 0.65; //L
        ///7.2.3.2.1-a
        internal const double OMEGA_N_SPIRAL = 0.65; //L


        ///8.1.2.3
        static double Calc_mumin(bool normal) => normal ? 0.01d : 0.006d;

        ///8.1.2.2
        internal static double Calc_mumax(double fc) => fc < 30d ? 0.025d : 0.035d;


        /// <summary>
        /// Example: Nu=2e6, area=200000, fc=20, fy=400, dk=0. As=(3846154-3400000)/400=1115 is
        /// under As_min=2000, so As_calc=3846154/21=183150 and As rises to 0.01*183150=1831.5. That
        /// is above the 0.006 floor of 1200, so AsRatio ends near 0.0092.
        /// </summary>
        internal static AxialResult CalcReinforcement(double Nu, double area, double dk, double fc, double fy, double fyp)
        {
            AxialResult Output = new AxialResult();
            double dk_area = System.Math.PI * System.Math.Pow(dk, 2) / 4d;
            // dk_area is zero when dk is zero, so a section with no core passes this check as long
            // as its area is positive.
            if (area <= 0 || dk_area >= area)
            {
                Output.State = AxialResultStateEnum.NotValidDimensions;
                return Output;
            }
            Output.State = AxialResultStateEnum.ResultOK;
            double mu_max = Calc_mumax(fc);
            double mu_min = Calc_mumin(true);
            double mu_min_ps = Calc_mumin(false);
            double As_max = mu_max * area;
            double As_min = mu_min * area;
            double As = Nu / 0.52 - 85d / 100d * fc * area;
            As /= fy;
            double As_calc;
            if (As < As_min)
            {
                //8.1.2.3
                As_calc = Nu / 0.52 / (85d / 100d * fc + mu_min * fy);
                if (As < mu_min * As_calc)
                    As = mu_min * As_calc;
                if (As < mu_min_ps * area)
                    As = mu_min_ps * area;
            }
            else if (As > As_max)
            {
                // Without a core diameter and its steel strength no Asp can be sized, so the
                // section is reported small. As keeps its value above As_max and is still written
                // out.
                if (dk > 0 && fyp > 0)
                {
                    Output.Dk = dk;
                    double As_dash = mu_max * area;
                                                   //8.1.2.2 and 8.1.2.3
                    double Nu_capacity = 0.52 * (85d / 100d * fc * area + fy * As_dash);
                    if (Nu > 1.5d * Nu_capacity)
                        Output.State = AxialResultStateEnum.SmallSection;
                    else
                    {
                        // 7.2.5.1-b and 8.1.2.6
                        double asp_min = 0.45 * (area / dk_area - 1) * (fc / fyp) * dk_area;
                        As = As_dash;
                        As_calc = (Nu / .5525 - 85d / 100d * fc * dk_area - fy * As) / (2.5 * fyp);
                        if (As_calc < asp_min)
                            As_calc = asp_min;
                        Output.Asp = As_calc;
                    }
                }
                else
                    Output.State = AxialResultStateEnum.SmallSection;
            }
            Output.As = As;
            Output.AsRatio = As / area;
            return Output;
        }

        internal static AxialResult CalcAxialStrength(double steel_area, double area, double fc, double fy)
        {
            AxialResult Output = new AxialResult();
            Output.State = AxialResultStateEnum.ResultOK;
            Output.AsRatio = steel_area / area;
            double mu_max = Calc_mumax(fc);
            double mu_min = Calc_mumin(true);
            double mu_min_ps = Calc_mumin(false);
            double As_max = mu_max * area;
            double As_min = mu_min * area;
            double As_min_ps = mu_min_ps * area;
            if (steel_area < As_min_ps)
                Output.State = AxialResultStateEnum.SteelLessThanMinimum;
            else if (steel_area > As_max)
                Output.State = AxialResultStateEnum.SteelMoreThanMaximum;
            else
                if (steel_area < As_min)
                area = steel_area / Calc_mumin(true);
            // Out-of-range states still get a capacity, computed from the full area.
            double Nu = (steel_area * fy + 85d / 100d * fc * area) * 0.8d * 0.65d;
            Output.NormalForce = Nu;
            return Output;

        }


    }
}

/*
 * Designs the longitudinal steel of a rectangular concrete column from its factored axial load,
 * section, effective length L0 and place in the frame. A static table gives a factor Ke by story
 * and position, and the load times Ke is designed as concentric through Axial. If the slenderness
 * ratio exceeds 34, a minimum-eccentricity moment is magnified and designed through AxialBending,
 * and the larger steel area of the two designs is kept. Outcomes, failures included, come back in
 * the State field of the returned struct, with the slender-check values attached.
 */
using System;
using System.Linq;
using EvleTix.Library.Concrete.SyrianCode.SectionDesign;

namespace EvleTix.Library.Concrete.SyrianCode.ElementDesign
{
    internal static class Column
    {
        /// <summary>
        /// Member order matters: CalcKe adds one to the value to pick the Ke table column, so
        /// Internal through CornerWithCantilever read columns 1 to 5, and the story values read
        /// rows 1 to 3 the same way.
        /// </summary>
        internal enum ColumnPositionEnum
        {
            Internal,
            Edge,
            Corner,
            EdgeWithCantilever,
            CornerWithCantilever
        }

        internal enum ColumnResultStateEnum
        {
            ResultOK,
            NotValidDimensions,
            SmallSection,
            Buckled,
            VeryTall,
            NotValidBetaValue,
            UnknownDesignCase
        }
        internal enum StoryNumberEnum
        {
            FirstFromTop,
            SecondFromTop,
            Other
        }

        /// <summary>
        /// State defaults to ResultOK, its zero value, so a path that never assigns State reports
        /// success; As and AsRatio stay zero in every failure state.
        /// </summary>
        internal struct ColumnResult
        {
            internal double As;
            internal double AsRatio;
            internal bool IsSlender;
            internal double Lamda;
            internal double Ke;
            internal SlenderColumnParams SlenderParams;
            internal ColumnResultStateEnum State;
        }

        internal struct SlenderColumnParams
        {
            internal double Ec;
            internal double emin;
            internal double Ig;
            internal double Pu;
            internal double Pc;
            internal double M2;
            internal double Mu;
            internal double Beta;
            internal double Cm;
            internal double Delta;
        }

        private const double ALLOWED_LAMDA = 100;

        private static ValueTable KeTable;

        static Column()
        {
            // Three story rows by five position columns, filled by 1-based row number to match the
            // +1 lookup in CalcKe.
            KeTable = new ValueTable(3, 5);
            KeTable.SetColumnsHeader(new double[] { 0, 1, 2, 3, 4 });
            KeTable.SetRowsHeader(new double[] { 0, 1, 2 });
            KeTable.SetRowValues(1, new double[] { 1.3, 1.6, 2, 1.5, 1.6 });
            KeTable.SetRowValues(2, new double[] { 1.1, 1.4, 1.7, 1.3, 1.4 });
            KeTable.SetRowValues(3, new double[] { 1.0, 1.15, 1.3, 1.1, 1.2 });
        }

        internal static ColumnResult DesignColumn(double Nu, double beta, double b, double h,
            double a, double L0,
            ColumnPositionEnum position, StoryNumberEnum storyNo,
            double fc, double fy)
        {
            ColumnResult result = new ColumnResult();
            // Beta must lie in (0, 1]; it only enters the slender stiffness through 1 + beta, but
            // the input is rejected before any design.
            if (beta <= 0 || beta > 1)
            {
                result.State = ColumnResultStateEnum.NotValidBetaValue;
                return result;
            }
            result.Ke = CalcKe(position, storyNo);
            result.Lamda = CalcLamdaRect(b, h, L0);
            if (result.Lamda > ALLOWED_LAMDA)
            {
                result.State = ColumnResultStateEnum.VeryTall;
                result.IsSlender = true;
            }
            else
            {
                // Concentric design uses the load magnified by Ke on the gross area b*h; its As
                // also serves as the lower bound in the slender case.
                Axial.AxialResult finalAxialColumnResult
                    = Axial.CalcReinforcement(Nu * result.Ke, b * h, 0, fc, fy, 0);
                if (finalAxialColumnResult.State == Axial.AxialResultStateEnum.NotValidDimensions)
                {
                    result.State = ColumnResultStateEnum.NotValidDimensions;
                }
                else if (finalAxialColumnResult.State == Axial.AxialResultStateEnum.SmallSection)
                {
                    result.State = ColumnResultStateEnum.SmallSection;
                }
                else
                {
                    // Slender means Lamda above 34: b = 300, h = 400, L0 = 3000 gives rMin = 86.6
                    // and Lamda = 34.6, so the slender branch runs.
                    result.IsSlender = IsSlender(result.Lamda);
                    if (!result.IsSlender)
                    {
                        result.As = finalAxialColumnResult.As;
                        result.AsRatio = finalAxialColumnResult.AsRatio;
                        result.State = ColumnResultStateEnum.ResultOK;
                    }
                    else
                    {
                        SlenderColumnParams slenderParams = new SlenderColumnParams();
                        slenderParams.Ec = ConcreteProperties.CalcProperties(fc).Eco;
                        // The slender check works on the plain Nu, not on Nu * Ke.
                        slenderParams.Pu = Nu;
                        // Minimum eccentricity grows with the shorter side: b = 300, h = 400 gives
                        // 15 + 9 = 24, so M2 = 24 * Nu.
                        slenderParams.emin = Calc_emin_Rect(b, h);
                        slenderParams.M2 = Nu * slenderParams.emin;
                        slenderParams.Ig = CalcIgminRect(b, h);
                        slenderParams.Beta = beta;
                        // Effective stiffness is 0.4 Ec Ig reduced by 1 + Beta, and Pc is the
                        // Euler load pi^2 EI / L0^2 with that stiffness.
                        double EIc = 0.4 * slenderParams.Ec * slenderParams.Ig / (1 + slenderParams.Beta);
                        slenderParams.Pc = Math.Pow(Math.PI, 2) * EIc / Math.Pow(L0, 2);
                        slenderParams.Cm = 1.0;
                        // Loads at or above 0.75 Pc leave the column Buckled with no steel. Below
                        // it the moment is magnified by Cm / (1 - Pu / 0.75 Pc): Pu at half of
                        // 0.75 Pc gives Delta = 2.
                        if (slenderParams.Pu < 0.75 * slenderParams.Pc)
                        {
                            slenderParams.Delta = slenderParams.Cm / (1 - slenderParams.Pu / (0.75 * slenderParams.Pc));
                            if (slenderParams.Delta < 1)
                            {
                                // Delta is floored at 1 so the magnification never reduces M2.
                                slenderParams.Delta = 1;
                            }
                            slenderParams.Mu = slenderParams.Delta * slenderParams.M2;
                            // The magnified moment and the unmagnified load go to a rectangular
                            // axial-bending design with the longer side passed first, the shorter
                            // second and the same a for both covers.
                            AxialBending.AxialBendingResult finalSlenderColumnResult
                                = AxialBending.CalcReinforcementRect(slenderParams.Mu, slenderParams.Pu,
                                Math.Max(b, h), Math.Min(b, h), a, a, 1, fc, fy);
                            if (finalSlenderColumnResult.State == AxialBending.AxialBendingResultStateEnum.UnknownError)
                            {
                                result.State = ColumnResultStateEnum.UnknownDesignCase;
                            }
                            else if (finalSlenderColumnResult.Ratio > Axial.Calc_mumax(fc))
                            {
                                result.State = ColumnResultStateEnum.SmallSection;
                            }
                            else
                            {
                                // The larger of the concentric and slender steel governs; State
                                // keeps its default ResultOK here.
                                if (finalAxialColumnResult.As < finalSlenderColumnResult.Total)
                                {
                                    result.As = finalSlenderColumnResult.Total;
                                }
                                else
                                {
                                    result.As = finalAxialColumnResult.As;
                                }
                                result.AsRatio = result.As / (b * h);
                            }
                        }
                        else
                        {
                            result.State = ColumnResultStateEnum.Buckled;
                        }
                        // The slender values are stored even for a Buckled result, so callers
                        // still get Pu and Pc.
                        result.SlenderParams = slenderParams;
                    }
                }
            }
            return result;
        }

        internal static double CalcKe(ColumnPositionEnum position, StoryNumberEnum storyNo)
        {
            // Edge with Other story reads row 3, column 2, giving Ke = 1.15; Corner with
            // FirstFromTop reads row 1, column 3, giving 2.
            return KeTable.GetValue((int)storyNo + 1, (int)position + 1);
        }

        private static double CalcLamdaRect(double b, double h, double L0)
        {
            double rMin = Math.Min(b, h) / Math.Sqrt(12);
            return L0 / rMin;
        }

        private static bool IsSlender(double Lamda)
        {
            return Lamda > 34;
        }

        private static double Calc_emin_Rect(double b, double h)
        {
            return 15 + 0.03 * Math.Min(b, h);
        }

        private static double CalcIgminRect(double b, double h)
        {
            return Math.Max(b, h) * Math.Pow(Math.Min(b, h), 3) / 12;
        }

    }
}

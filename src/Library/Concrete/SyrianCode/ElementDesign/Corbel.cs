/*
 * Designs a corbel's main tension steel As and horizontal steel Ah from the factored vertical
 * force Vu and horizontal force Nu. Inputs pass geometry and force checks, then a shear-stress
 * limit. The steel is the largest of a shear-based area, a moment-based area and a percentage
 * minimum, and it is rejected above 2% of b*h. Whichever of the first two areas is larger sets the
 * design mode and the rule for Ah.
 */
using System;
using System.Linq;

namespace EvleTix.Library.Concrete.SyrianCode.ElementDesign
{
    internal static class Corbel
    {
        internal enum CorbelResultStateEnum
        {
            ResultOK,
            NotValidDimensions,
            NotCorbel,
            NotValidForces,
            SmallSection
        }

        internal enum CorbelDesignMode
        {
            Corbel,
            ShortCantilever
        }

        internal struct CorbelResult
        {
            internal double As;
            internal double Ah;
            internal CorbelDesignMode DesignMode;
            internal CorbelResultStateEnum State;
        }

        internal static CorbelResult DesignCorbel(double Vu, double Nu, double L,
            double h, double b, double a, double av, double fc, double fy)
        {
            CorbelResult result = new CorbelResult();
            double d = h - a;
            // Checks run in order and the first failure is returned; av beyond the effective depth
            // d means the element is not treated as a corbel.
            if (a > h || av > L)
            {
                result.State = CorbelResultStateEnum.NotValidDimensions;
            }
            else if (av > d)
            {
                result.State = CorbelResultStateEnum.NotCorbel;
            }
            else if (Nu > Vu)
            {
                result.State = CorbelResultStateEnum.NotValidForces;
            }
            else
            {
                double teta = 0.75;
                double lamda = 1.40;
                double tou_u_max = Vu / (teta * b * d);
                // The stress cap is 0.2 fc up to 5.5: fc = 25 allows 5, and any fc from 27.5 up
                // allows 5.5.
                double tou_c_max = Math.Min(0.2 * fc, 5.5);
                if (tou_u_max > tou_c_max)
                {
                    result.State = CorbelResultStateEnum.SmallSection;
                }
                else
                {
                    double Vu_min = Vu / (teta * fy * lamda);
                    double leverArm = 0.85 * d;
                    // h - d equals a, so Nu contributes the moment Nu * a next to Vu * av, over a
                    // lever arm of 0.85 d.
                    double Mu_min = (Vu * av + Nu * (h - d)) / (teta * fy * leverArm);
                    double Nu_min = Nu / (teta * fy);
                    double Asmin1 = (2.0 / 3.0) * Vu_min + Nu_min;
                    double Asmin2 = Mu_min + Nu_min;
                    double AsCorbel = (0.04 * fc / fy) * b * d;
                    double Asmin = Math.Max(Asmin1, Asmin2);
                    Asmin = Math.Max(Asmin, AsCorbel);
                    double AsMax = 0.02 * b * h;
                    if (Asmin > AsMax)
                    {
                        result.State = CorbelResultStateEnum.SmallSection;
                    }
                    else
                    {
                        CorbelDesignMode designMode;
                        double ah;
                        // A tie goes to ShortCantilever; in Corbel mode Ah is a third of the
                        // shear-based area, otherwise half of the moment-based area.
                        if (Asmin1 > Asmin2)
                        {
                            ah = Vu_min / 3;
                            designMode = CorbelDesignMode.Corbel;
                        }
                        else
                        {

                            ah = Mu_min / 2;
                            designMode = CorbelDesignMode.ShortCantilever;
                        }
                        result.As = Asmin;
                        result.Ah = ah;
                        result.DesignMode = designMode;
                        result.State = CorbelResultStateEnum.ResultOK;
                    }
                }
            }
            return result;
        }
    }
}

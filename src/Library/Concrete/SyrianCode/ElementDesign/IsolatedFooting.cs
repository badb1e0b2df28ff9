/*
 * Sizes and checks a rectangular isolated footing under an axial column load.
 * CalcFootingDimensions repeats a cycle: plan area from the net allowable soil pressure, height
 * from punching, one-way shear and projection rules, then a stress check, with each height fed
 * into the next plan size. CheckFootingAndCalcReinforcement takes given dimensions, compares the
 * service stress and required heights, and records every failure as a bit in CheckResult. It then
 * gets steel for the cantilever moments in both directions from Bending. Both paths share the
 * height and pressure helpers, so a rule changed there affects sizing and checking alike.
 */
using System;
using System.Linq;

using Bending = EvleTix.Library.Concrete.SyrianCode.SectionDesign.Bending;

namespace EvleTix.Library.Concrete.SyrianCode.ElementDesign
{
    internal static class IsolatedFooting
    {
        #region Declarations

        /// <summary>
        /// Unit weights multiplied by a height or depth to give a pressure that is added to, or
        /// subtracted from, BearingCapacity.
        /// </summary>
        private const double REINF_CONC_VOLUME_WEIGHT = 2.5e-5;
        private const double PLAIN_CONC_VOLUME_WEIGHT = 2.0e-5;
        /// <summary>
        /// Divisor factor applied to the punching shear in SuggestSlabOrFoundationDepthPunching.
        /// </summary>
        private const double OMEGA_SH = 0.85;

        internal struct IsolatedFootingDimensions
        {
            public double Length;
            public double Width;
            public double Height;
            public double Cover;

            public IsolatedFootingDimensions(double length, double width, double height, double cover)
            {
                Length = length;
                Width = width;
                Height = height;
                Cover = cover;
            }
            public double Area { get { return Length * Width; } }
            /// <summary>
            /// Effective depth is total height less cover, and it is passed as the depth D that
            /// places the critical shear sections.
            /// </summary>
            public double D { get { return Height - Cover; } }
        }

        internal struct ColumnDimensions
        {
            public double Length;
            public double Width;
            public ColumnDimensions(double length, double width)
            {
                Length = length;
                Width = width;
            }
        }

        internal struct SoilProperties
        {
            public double BearingCapacity;
            /// <summary>
            /// Level is negated to give the depth of the footing bottom below ground; see
            /// CalcPressureFromSoilPlainConcreteAndExtraLoads.
            /// </summary>
            public double Level;
            public double VolumeWeight;
            public double ExtraLoad;
            public double PlainConcreteDepth;
            public SoilProperties(double bearingCapacity, double level, double volumeWeight, double extraLoad, double plainConcreteDepth)
            {
                BearingCapacity = bearingCapacity;
                Level = level;
                VolumeWeight = volumeWeight;
                ExtraLoad = extraLoad;
                PlainConcreteDepth = plainConcreteDepth;
            }
        }

        internal enum IsolatedFootingResultStates
        {
            ResultOK,
            NotValidDimensions,
            InvalidLoadFactor,
            CheckFailed
        }

        /// <summary>
        /// The flags combine, so one result can report several failed checks, and AllOk means none
        /// failed.
        /// </summary>
        [Flags]
        internal enum CheckResult
        {
            AllOk = 0b_0000_0000, //value = 0
            Stress = 0b_0000_0001, //value = 1
            Punching = 0b_0000_0010, //value = 2
            ShearOneWay = 0b_0000_0100, //value = 4
            Stiffness = 0b_0000_1000, //value = 8
            Reinforcement = 0b_0001_0000, //value = 16
        }

        internal struct IsolatedFootingResult
        {
            public double AsL;
            public double AsW;
            public double AsLPerMeter;
            public double AsWPerMeter;
            public double Stress;
            public IsolatedFootingResultStates State;
            public CheckResult Check;
        }

        #endregion

        #region Interface

        /// <summary>
        /// The load factor must exceed 1 because the service load is Nu/loadFactor, and the cover
        /// must be below the height so the effective depth stays positive. State keeps its default
        /// ResultOK unless a check fails, and Stress and the per-meter steel are filled in either
        /// case.
        /// </summary>
        internal static IsolatedFootingResult CheckFootingAndCalcReinforcement(double Nu, double loadFactor, ColumnDimensions colDim, IsolatedFootingDimensions footingDim, SoilProperties soil, double fc, double fy)
        {
            IsolatedFootingResult result = new IsolatedFootingResult();
            if (loadFactor <= 1)
            {
                //Load factor is invalid
                result.State = IsolatedFootingResultStates.InvalidLoadFactor;
                return result;
            }
            if (footingDim.Cover >= footingDim.Height)
            {
                //footing heigh is too small selected
                result.State = IsolatedFootingResultStates.NotValidDimensions;
                return result;
            }
            double Ns = Nu / loadFactor;
            // Pru is the factored pressure from the column load alone, without self weight, and it
            // drives the shear and moment checks. Stress uses the service load plus soil, plain
            // concrete, extra load and footing weight, and it is compared with the bearing
            // capacity.
            double Pru = Nu / footingDim.Area;
            double Stress = Ns / footingDim.Area + CalcPressureFromSoilPlainConcreteAndExtraLoads(footingDim.Height, soil, true);

            double L1 = (footingDim.Length - colDim.Length) / 2;
            double W1 = (footingDim.Width - colDim.Width) / 2;
            // The required heights are evaluated at the given effective depth with no iteration,
            // so each check compares the chosen height with what that depth demands.
            double stiffnessHeight = CalcHeightFromGeometry(Math.Max(L1, W1));
            double punchingHeight = CalcHeightFromTwoWayShear(Nu, Pru, footingDim, colDim, footingDim.D, fc);
            double oneWayHeight = CalcHeightFromOneWayShear(Pru, footingDim, colDim, footingDim.D, fc);

            CheckResult check = CheckResult.AllOk;

            if (Stress > soil.BearingCapacity)
            {
                check |= CheckResult.Stress;
            }
            if (footingDim.Height < stiffnessHeight)
            {
                check |= CheckResult.Stiffness;
            }
            if (footingDim.Height < punchingHeight)
            {
                check |= CheckResult.Punching;
            }
            if (footingDim.Height < oneWayHeight)
            {
                check |= CheckResult.ShearOneWay;
            }

            // Cantilever moment at the column face over the full crossing dimension is pressure ×
            // width × projection²/2.
            double MbL = Pru * footingDim.Width * Math.Pow(L1, 2) / 2;
            double MbW = Pru * footingDim.Length * Math.Pow(W1, 2) / 2;

            var reinfL = Bending.CalcReinforcementRect(MbL, footingDim.Width, footingDim.Height, footingDim.Cover, footingDim.Cover, Bending.SectionTypeEnum.Footing, fc, fy);
            var reinfW = Bending.CalcReinforcementRect(MbW, footingDim.Length, footingDim.Height, footingDim.Cover, footingDim.Cover, Bending.SectionTypeEnum.Footing, fc, fy);

            // A failed Bending state or any need for compression steel sets the Reinforcement flag
            // and leaves that direction's area at 0.
            if (reinfL.State == Bending.BendingResultStateEnum.ResultOK && reinfL.Compression == 0)
            {
                result.AsL = reinfL.Tension;
            }
            else
            {
                check |= CheckResult.Reinforcement;
            }

            if (reinfW.State == Bending.BendingResultStateEnum.ResultOK && reinfW.Compression == 0)
            {
                result.AsW = reinfW.Tension;
            }
            else
            {
                check |= CheckResult.Reinforcement;
            }

            if (check != CheckResult.AllOk)
            {
                result.State = IsolatedFootingResultStates.CheckFailed;
            }
            // Areas are spread over 1000 units of the crossing dimension; e.g. AsL = 2400 on a
            // footing 2000 wide gives 1200.
            result.AsLPerMeter = result.AsL / footingDim.Width * 1000;
            result.AsWPerMeter = result.AsW / footingDim.Length * 1000;
            result.Stress = Stress;
            result.Check = check;

            return result;
        }

        internal static IsolatedFootingDimensions CalcFootingDimensions(double Nu, double loadFactor, ColumnDimensions colDim, double cover, SoilProperties soil, double fc)
        {
            double Ns = Nu / loadFactor;
            // The starting height of 200 only seeds the first plan size; each pass then recomputes
            // the height and rounds it up to a multiple of 10.
            double height = 200;
            IsolatedFootingDimensions dim;

            int i = 0;
            // The loop runs at most five passes. If the stress still exceeds the bearing capacity,
            // the last trial is returned anyway, so it must be confirmed with
            // CheckFootingAndCalcReinforcement.
            do
            {
                dim = CalcFootingLengthAndWidth(Ns, height, colDim, soil);
                dim.Cover = cover;

                double Pru = Nu / dim.Area;
                height = RoundToInteger(CalcHeightFromShearAndGeometry(Nu, Pru, dim, colDim, fc), 10);
                double stress = Ns / dim.Area + CalcPressureFromSoilPlainConcreteAndExtraLoads(height, soil, true);
                if (stress <= soil.BearingCapacity)
                {
                    break;
                }
                i++;
            } while (i < 5);

            // CalcFootingLengthAndWidth stored the trial height it was given, so the latest
            // computed height replaces it.
            dim.Height = height;
            return dim;
        }

        #endregion

        #region Helpers



        private static IsolatedFootingDimensions CalcFootingLengthAndWidth(double Ns, double Height, ColumnDimensions colDim, SoilProperties soil)
        {
            IsolatedFootingDimensions result = new IsolatedFootingDimensions();

            double minimumDimension = GetMinimumDimension(soil.BearingCapacity);

            double netPressure = soil.BearingCapacity - CalcPressureFromSoilPlainConcreteAndExtraLoads(Height, soil, true);
            // Adds a 1% margin to the service load. A negative net pressure makes requiredArea
            // negative, which falls through to the 200 minimum projection.
            double requiredArea = Ns * 1.01 / netPressure;

            double projection = 0;
            if (requiredArea > colDim.Length * colDim.Width)
            {
                // Solves (a + 2p)(b + 2p) = A for an equal projection p on all sides. E.g. a 400 ×
                // 400 column with A = 4,000,000 gives (−1600 + 8000)/8 = 800, so a 2000 × 2000
                // footing.
                projection = (-2 * (colDim.Length + colDim.Width) + Math.Sqrt(4 * Math.Pow(colDim.Length + colDim.Width, 2) - 16 * (colDim.Length * colDim.Width - requiredArea))) / 8;
                if (projection < 200)
                {
                    projection = 200;
                }
            }
            else
            {
                projection = 200;
            }

            // Sizes are rounded up to multiples of 50 and then raised to the soil-dependent
            // minimum of 1000 or 1200.
            double length = RoundToInteger(colDim.Length + projection * 2, 50);
            double width = RoundToInteger(colDim.Width + projection * 2, 50);

            result.Length = Math.Max(length, minimumDimension);
            result.Width = Math.Max(width, minimumDimension);
            result.Height = Height;

            return result;
        }

        private static double CalcPressureFromSoilPlainConcreteAndExtraLoads(double height, SoilProperties soil, bool addFootingWeight)
        {
            double bottomDepth = -soil.Level;
            double result = 0;

            // Soil weight above the footing counts only when the bottom lies deeper than the
            // footing height, so a footing reaching the surface carries none.
            if (bottomDepth > height)
            {
                result = (bottomDepth - height) * soil.VolumeWeight;
            }

            result += soil.PlainConcreteDepth * PLAIN_CONC_VOLUME_WEIGHT;
            result += soil.ExtraLoad;

            if (addFootingWeight)
            {
                result += height * REINF_CONC_VOLUME_WEIGHT;
            }

            return result;
        }

        private static double GetMinimumDimension(double bearingCapacity)
        {
            return bearingCapacity > 0.30 ? 1000 : 1200;
        }

        private static double CalcHeightFromShearAndGeometry(double Nu, double Pru, IsolatedFootingDimensions footing, ColumnDimensions col, double fc)
        {
            double heightFromGeometry = CalcHeightFromGeometry(Math.Max((footing.Length - col.Length) / 2, (footing.Width - col.Width) / 2));
            double h0 = heightFromGeometry - footing.Cover;
            int i = 0;
            bool converge = false;
            // Searches for a stable effective depth; each pass takes the largest of the shear and
            // geometry heights at the current depth. A step that has not converged is averaged
            // with the previous value to damp oscillation. Once the new value lies within (0.97,
            // 1.0001] of the old one, one more undamped pass runs before exit, and the loop allows
            // at most 21 passes.
            while (i <= 20)
            {
                double hOld = h0;
                double heightFromShear = CalcHeightFromTwoWayShear(Nu, Pru, footing, col, h0, fc);
                double heightFromOneWayShear = CalcHeightFromOneWayShear(Pru, footing, col, h0, fc);
                h0 = Math.Max(Math.Max(heightFromShear, heightFromOneWayShear), heightFromGeometry) - footing.Cover;
                if (converge)
                {
                    break;
                }
                if (h0 <= hOld * 1.0001 && h0 > 0.97 * hOld)
                {
                    converge = true;
                }
                else
                {
                    h0 = (h0 + hOld) / 2;
                }
                i++;
            }
            return h0 + footing.Cover;
        }

        private static double CalcHeightFromGeometry(double projection)
        {
            // The height is at least half the larger projection and never below 250.
            return Math.Max(projection / 2, 250);
        }

        private static double CalcHeightFromTwoWayShear(double Nu, double Pru, IsolatedFootingDimensions footing, ColumnDimensions col, double D, double fc)
        {
            double h;
            double PunchingPerimeter = 0;
            int nL = 2;
            int nW = 2;
            double L3 = CriticalPunchingDistanceFromColumn(D);
            double L1 = (footing.Length - col.Length) / 2;
            double W1 = (footing.Width - col.Width) / 2;

            double L = L1;
            double W = W1;
            // If the overhang on a side does not reach D/2, the faces on that side are dropped
            // from the perimeter. E.g. a 400 × 400 column on a 2000 × 2000 footing with D = 500
            // keeps all four faces at 900 each, for a perimeter of 3600.
            if (L > L3)
            {
                L = L3;
            }
            else
            {
                nL = 0;
            }
            if (W > L3)
            {
                W = L3;
            }
            else
            {
                nW = 0;
            }
            double b0 = 2 * L + col.Length;
            double d0 = 2 * W + col.Width;

            PunchingPerimeter = nL * d0 + nW * b0;
            // Load inside the critical area is subtracted from Nu; with no net shear or no
            // perimeter, the required height is 0.
            double ShearActual = Nu - Pru * b0 * d0;
            if (ShearActual > 0 && PunchingPerimeter > 0)
            {
                h = SuggestSlabOrFoundationDepthPunching(ShearActual, PunchingPerimeter, footing.Cover, col, fc);
            }
            else
            {
                h = 0;
            }
            return h;
        }

        private static double CalcHeightFromOneWayShear(double Pru, IsolatedFootingDimensions footing, ColumnDimensions col, double D, double fc)
        {
            double lv = CriticalShearDistanceFromColumn(D);
            double L1 = (footing.Length - col.Length) / 2 - lv;
            double W1 = (footing.Width - col.Width) / 2 - lv;
            // Uses a 1000-wide strip on the side whose overhang beyond D/2 is larger.
            double L = Math.Max(L1, W1);
            if (L > 0)
            {
                return SuggestSlabOrFoundationDepthOneWayShear(Pru * 1000 * L, 1000, footing.Cover, fc);
            }
            else
            {
                return 0;
            }
        }

        private static double SuggestSlabOrFoundationDepthOneWayShear(double Shear, double Width, double Cover, double fc)
        {
            double r = Shear / (0.1955 * Math.Sqrt(fc) * Width);

            return r + Cover;
        }

        private static double SuggestSlabOrFoundationDepthPunching(double Shear, double b0, double Cover, ColumnDimensions col, double fc)
        {
            // cr is the short column side over the long one, so it is at most 1. The first limit
            // governs only below cr = 0.45, so a square column uses 0.31·√fc.
            double cr = Math.Min(col.Length, col.Width) /
                        Math.Max(col.Length, col.Width);

            double sh_max = Math.Min((0.16 + cr / 3) * Math.Sqrt(fc),
                                     0.31 * Math.Sqrt(fc));

            // Depth is shear / (0.85 × perimeter × allowed stress), and cover is added to give a
            // total height.
            double r = Shear / (OMEGA_SH * b0 * sh_max);

            return r + Cover;
        }

        private static double CriticalShearDistanceFromColumn(double D)
        {
            return D / 2;
        }

        private static double CriticalPunchingDistanceFromColumn(double D)
        {
            return D / 2;
        }

        private static int RoundToInteger(double No, int ToNumber, bool Up = true)
        {
            // Rounds to the nearest multiple and steps up if the result is below the input, which
            // acts as a ceiling. E.g. 432 → 430 → 440, and 445 rounds to the even 440, then steps
            // up to 450.
            int r = (int)Math.Round(No / ToNumber) * ToNumber;
            if (Up)
            {
                if (r < No)
                {
                    r += ToNumber;
                }
            }
            return r;
        }

        #endregion
    }
}

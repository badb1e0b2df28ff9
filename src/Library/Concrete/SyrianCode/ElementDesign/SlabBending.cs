/*
 * Designs a slab or footing strip for an applied moment while crediting tension steel already
 * present. CalculateSlab asks Bending for the capacity of the existing steel and for the steel
 * required, merges the two states, and reports only the extra tension steel needed.
 */
using Bending = EvleTix.Library.Concrete.SyrianCode.SectionDesign.Bending;

namespace EvleTix.Library.Concrete.SyrianCode.ElementDesign
{
    internal static class SlabBending
    {
        #region Declarartions

        internal enum SlabBendingResultStates
        {
            ResultOK = 0,
            NegativeMoment = 1,
            NotValidDimensions = 2,
            SmallSection = 3,
            SteelMoreThanMaximum = 4
        }

        internal enum SectionTypeEnum
        {
            Slab = 0,
            Footing,
        }

        internal struct SlabBendingResult
        {
            public double TensionAdditional;
            public double TensionTotal;
            public double Compression;
            public double Moment;
            public double Asmax, Asmin;
            public SlabBendingResultStates State;
        }

        #endregion

        #region Interface

        internal static SlabBendingResult CalculateSlab(double b, double h, double a, double d1, SectionTypeEnum sectionType, double fc, double fy, double tensionExist, double momentApplied)
        {
            SlabBendingResult FR = new SlabBendingResult();

            // Maps this enum onto Bending.SectionTypeEnum by adding 1, so Slab becomes 1 and
            // Footing becomes 2 there.
            Bending.SectionTypeEnum sType = (Bending.SectionTypeEnum)((int)sectionType + 1);
            Bending.BendingResult existingSectionMoment = Bending.CalcFlexuralStrengthRect(tensionExist, 0, b, h, a, d1, sType, fc, fy);
            Bending.BendingResult reinforcement = Bending.CalcReinforcementRect(momentApplied, b, h, a, d1, sType, fc, fy);

            // Existing steel below the minimum is treated as giving no moment rather than as an
            // error.
            if (existingSectionMoment.State == Bending.BendingResultStateEnum.SteelLessThanMinimum)
            {
                existingSectionMoment.Moment = 0;
                existingSectionMoment.State = Bending.BendingResultStateEnum.ResultOK;
            }
            else if (existingSectionMoment.State != Bending.BendingResultStateEnum.ResultOK)
            {
                // States are cast by number, so Bending's state values must line up with
                // SlabBendingResultStates. A reinforcement failure below overrides this one.
                FR.State = (SlabBendingResultStates)existingSectionMoment.State;
            }
            //check reinforcement state
            if (reinforcement.State != Bending.BendingResultStateEnum.ResultOK)
            {
                FR.State = (SlabBendingResultStates)reinforcement.State;
            }

            if (FR.State == SlabBendingResultStates.ResultOK)
            {
                FR.Moment = existingSectionMoment.Moment;
                FR.Compression = reinforcement.Compression;
                FR.TensionTotal = reinforcement.Tension;
                // Extra steel is the required amount minus the existing amount, floored at 0; e.g.
                // 600 needed with 400 present gives 200.
                FR.TensionAdditional = reinforcement.Tension > tensionExist ? reinforcement.Tension - tensionExist : 0;
            }

            // The limits are copied even when another check failed, as long as the dimensions were
            // valid.
            if (reinforcement.State != Bending.BendingResultStateEnum.NotValidDimensions)
            {
                FR.Asmin = reinforcement.Asmin;
                FR.Asmax = reinforcement.Asmax;
            }

            return FR;
        }

        #endregion
    }
}

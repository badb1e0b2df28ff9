/*
 * Converts a uniform slab load on a panel with sides L1 and L2 into equivalent uniform beam loads,
 * one pair for moment and one for shear. CalcLoads orders the sides so the ratio is at least 1 and
 * reads coefficients from two single-row tables that the static constructor fills once. It then
 * scales the coefficients by w·L2/2 and swaps the outputs back if it reordered the sides.
 */
namespace EvleTix.Library.Concrete.SyrianCode.Analysis
{
    internal static class EquivalentBeamLoads
    {
        #region Declarations

        /// <summary>
        /// Shared lookup tables keyed by the long/short side ratio from 1.0 to 2.0; alpha gives the
        /// W1 moment coefficient and beta gives the W1 shear coefficient.
        /// </summary>
        internal static ValueTable alphaTable;
        internal static ValueTable betaTable;

        static EquivalentBeamLoads()
        {
            alphaTable = new ValueTable(1, 11);
            alphaTable.SetColumnsHeader(new double[]   { 1.0, 1.1, 1.2, 1.3, 1.4, 1.5, 1.6, 1.7, 1.8, 1.9, 2.0 });
            alphaTable.SetRowsHeader(new double[]      { 0 });
            alphaTable.SetRowValues(1, new double[]    { 0.667, 0.725, 0.767, 0.802, 0.830, 0.851, 0.870, 0.885, 0.897, 0.908, 0.917 });

            betaTable = new ValueTable(1, 11);
            betaTable.SetColumnsHeader(new double[]    { 1.0, 1.1, 1.2, 1.3, 1.4, 1.5, 1.6, 1.7, 1.8, 1.9, 2.0 });
            betaTable.SetRowsHeader(new double[]       { 0 });
            betaTable.SetRowValues(1, new double[]     { 0.500, 0.545, 0.583, 0.615, 0.642, 0.667, 0.688, 0.706, 0.722, 0.737, 0.750 });
        }

        internal struct EquivalentBeamLoadsResult
        {
            public double W1M;
            public double W2M;
            public double W1V;
            public double W2V;
        }

        #endregion

        #region Interface

        internal static EquivalentBeamLoadsResult CalcLoads(double L1, double L2, double w)
        {
            EquivalentBeamLoadsResult result = new EquivalentBeamLoadsResult();
            double w1M = 0, w2M = 0, w1V = 0, w2V = 0;
            bool isSwapped = false;

            if (L1 < L2)
            {
                isSwapped = true;
                SwapValues(ref L1, ref L2);
            }

            double ratio = L1 / L2;

            // Above a ratio of 2 the whole load goes to W1 and W2 is zero. Otherwise, e.g. L1 = 6,
            // L2 = 4 and w = 10 give a ratio of 1.5, so W1M = 0.851 × 20 = 17.02 and W2M = 0.667 ×
            // 20 = 13.34.
            if (ratio > 2)
            {
                w1M = 1;
                w1V = 1;
                w2M = 0;
                w2V = 0;
            }
            else
            {
                w1M = alphaTable.GetValue(0, ratio);
                w1V = betaTable.GetValue(0, ratio);
                w2M = 0.667;
                w2V = 0.5;
            }

            result.W1M = w1M * w * L2 / 2;
            result.W1V = w1V * w * L2 / 2;
            result.W2M = w2M * w * L2 / 2;
            result.W2V = w2V * w * L2 / 2;

            // Restores the caller's order, so W1 always corresponds to the L1 argument.
            if (isSwapped)
            {
                SwapValues(ref result.W1M, ref result.W2M);
                SwapValues(ref result.W1V, ref result.W2V);
            }
            return result;
        }

        #endregion

        #region Helpers

        internal static void SwapValues(ref double v1, ref double v2)
        {
            double temp = v1;
            v1 = v2;
            v2 = temp;
        }

        #endregion
    }
}

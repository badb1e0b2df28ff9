/*
 * Holds material constants and closed-form section formulas for the section-design classes. It
 * also holds a lookup table, built once in the static constructor, that maps a steel yield
 * strength and a concrete strength to a reduced yield value.
 */
namespace EvleTix.Library.Concrete.SyrianCode
{
    static class Formulas
    {
        // Codes: R: Reinforcement, W: Wireless Mesh, P: Prestressed

        // 8.3.2.3-b
        static ValueTable ReducedFyTable;
        static Formulas()
        {
            ReducedFyTable = new ValueTable(7, 3);
            ReducedFyTable.SetRowsHeader(new double[] { 0, 240, 280, 300, 360, 400, 1000 });
            ReducedFyTable.SetColumnsHeader(new double[] { 15, 16.5, 18 });
            ReducedFyTable.SetRowValues(1, new double[] { 0, 0, 0 });
            ReducedFyTable.SetRowValues(2, new double[] { 240, 240, 240 });
            ReducedFyTable.SetRowValues(3, new double[] { 240, 250, 280 });
            ReducedFyTable.SetRowValues(4, new double[] { 250, 260, 300 });
            ReducedFyTable.SetRowValues(5, new double[] { 300, 300, 360 });
            ReducedFyTable.SetRowValues(6, new double[] { 360, 360, 400 });
            ReducedFyTable.SetRowValues(7, new double[] { 900, 900, 1000 });
        }

        internal static double E_Steel => 210 * 1e3; //N/mm^2


        /// <summary>
        /// The looked-up table value is rounded to a whole number before it is returned.
        /// </summary>
        internal static double GetReducedFy(double fc, double fy)
            => System.Math.Round(ReducedFyTable.GetValue(fy, fc), 0);

        //8.2.3-R //8.2.4.1-3
        internal static double CalcConcreteModulusOfRuptureFcb(double fc) => 0.7 * System.Math.Sqrt(fc);
        //8.2.2-R
        internal static double CalcConcreteYoungModulus(double fc) => 5700 * System.Math.Sqrt(fc);
        //8.4.4.1-R //8.4.4.6-R
        internal static double Calc_tcu(double fc) => 0.23 * System.Math.Sqrt(fc);
        //8.4.2.10.3
        internal static double GetEffectiveFlangeWidthForStrength(double b, double bf, double tf)
            => System.Math.Min(bf, 12 * tf + b);
    }
}

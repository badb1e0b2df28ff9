namespace EvleTix.Library.Concrete.BarCalculator
{
    /// <summary>
    /// Up to two kinds of bars (count and diameter). A kind with no bars takes no part in the text
    /// or in equality, so the same bars from different diameter pairs compare equal.
    /// </summary>
    internal struct BarsGroup
    {
        internal int No1, No2;
        internal BarDiameter Kind1, Kind2;

        internal BarsGroup(int n1, int d1, int n2, int d2)
        {
            No1 = n1; Kind1 = new BarDiameter(d1);
            No2 = n2; Kind2 = new BarDiameter(d2);
        }

        internal double TotalArea => No1 * Kind1.Area + No2 * Kind2.Area;
        internal int BarsCount => No1 + No2;
        internal bool HasOddBars => No1 % 2 != 0 || No2 % 2 != 0;
        internal bool TwoKindAreOdd => No1 % 2 != 0 && No2 % 2 != 0;

        public override string ToString()
        {
            var s1 = No1 > 0 ? No1 + "Ø" + Kind1 : "";
            var s2 = No2 > 0 ? No2 + "Ø" + Kind2 : "";
            return s1 != "" && s2 != "" ? s1 + " + " + s2 : s1 + s2;
        }

        public static bool operator ==(BarsGroup g1, BarsGroup g2) => g1.ToString() == g2.ToString();
        public static bool operator !=(BarsGroup g1, BarsGroup g2) => !(g1 == g2);
        public override bool Equals(object obj) => obj is BarsGroup g && this == g;
        public override int GetHashCode() => ToString().GetHashCode();
    }
}

/*
 * A value type that wraps an integer bar diameter and derives its area and perimeter plus its
 * suitability for stirrups or spirals. Ordering, equality and hashing all go by Diameter alone, so
 * instances sort and act as keys by size.
 */
using System;

namespace EvleTix.Library.Concrete.BarCalculator
{
    /// <summary>
    /// Bar Calculator
    /// </summary>
    internal struct BarDiameter : IComparable<BarDiameter>
    {

        internal int Diameter;
        internal double Area
        {
            get
            {
                // Circle area πd²/4; for example, 16 gives 201.06.
                return Math.PI * Diameter * Diameter / 4.0;
            }
        }


        internal double Perimeter
        {
            get
            {
                return Math.PI * Diameter;
            }
        }

        internal bool SuitableForStirrups
        {
            get
            {
                // The bound of 12 matches the largest entry returned by
                // BarCalculator.GetIntStirrupDiameters.
                return Diameter <= 12;
            }
        }
        internal bool SuitableForSpiral
        {
            get
            {
                return Diameter >= 8;
            }
        }

        public BarDiameter(int diameter)
        {
            Diameter = diameter;
        }

        public override string ToString()
        {
            return Diameter.ToString();
        }

        public static bool operator <(BarDiameter val1, BarDiameter val2)
        {
            return val1.Diameter < val2.Diameter;
        }

        public static bool operator >(BarDiameter val1, BarDiameter val2)
        {
            return val1.Diameter > val2.Diameter;
        }

        public static bool operator ==(BarDiameter val1, BarDiameter val2)
        {
            return val1.Diameter == val2.Diameter;
        }

        public static bool operator !=(BarDiameter val1, BarDiameter val2)
        {
            return !(val1.Diameter == val2.Diameter);
        }

        public override bool Equals(object obj)
        {
            try
            {
                // Unboxing null or an object of another type throws, and the catch turns that into
                // false.
                return this == (BarDiameter)obj;
            }
            catch
            {
                return false;
            }

        }
        public override int GetHashCode()
        {
            // Returns the diameter itself, which stays consistent with == because == compares only
            // Diameter.
            return Diameter;
        }

        public int CompareTo(BarDiameter other)
        {
            if (this < other)
                return -1;
            if (this == other)
                return 0;
            return 1;

        }
    }


}

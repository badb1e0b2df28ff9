/*
 * Finds where a beam's shear crosses zero by bisection on [0, l] and returns the moment there as
 * the peak moment together with its position.
 */
using System;

namespace EvleTix.Library.Engineering.FixedEndForces
{
    internal static class MaximumMomentCalculator
    {
        public static (double maxMoment, double location) CalculateMaximumMoment(Func<double, double> momentFunction, Func<double, double> shearFunction, double l)
        {
            double tolerance = 1e-6;
            double start = 0;
            double end = l;

            double Shear1 = shearFunction(start);
            double Shear2 = shearFunction(end);

            // An end whose shear is already within 1e-6 of zero is returned at once, checking the
            // left end first.
            if (Math.Abs(Shear1) < tolerance)
                return (momentFunction(start), start);

            if (Math.Abs(Shear2) < tolerance)
                return (momentFunction(end), end);

            while (true)
            {
                double mid = (start + end) / 2.0;
                double Shear = shearFunction(mid);

                if (Math.Abs(Shear) < tolerance)
                    return (momentFunction(mid), mid);

                // Keeps the half whose end shear differs in sign from the midpoint; if neither end
                // differs, the loop stops and (0, 0) is returned.
                if (Math.Sign(Shear1) != Math.Sign(Shear))
                {
                    end = mid;
                    Shear2 = Shear;
                }
                else if (Math.Sign(Shear2) != Math.Sign(Shear))
                {
                    start = mid;
                    Shear1 = Shear;
                }
                else break;
            }
            return (0, 0);
        }
    }
}

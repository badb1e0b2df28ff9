/*
 * Computes the area, arc length and perimeter of a parabolic segment from a base width a and a
 * height h. Calculate first asks CheckIfAppropriate to check how many values were given and
 * whether they are positive. It then returns a Result whose Status carries the outcome, and the
 * measures are filled only when that Status is ResultOK.
 */
using System;

namespace EvleTix.Library.Mathematics.Geometry
{
    class Parabola
    {
        /// <summary>
        /// When Status is not ResultOK, all numeric fields stay at zero.
        /// </summary>
        internal struct Result
        {
            internal double a;
            internal double h;
            internal double ArcLength;
            internal double Area;
            internal double Perimeter;

            internal GeometryResultEnum Status;

            internal bool OK
            {
                get
                {
                    return Status == GeometryResultEnum.ResultOK;
                }
            }
        }

        internal int IndependentCount
        {
            get { return 2; }
        }

        internal Result Calculate(double? a, double? h)
        {
            Result result = new Result();
            result.Status = CheckIfAppropriate(a, h);
            if (result.Status != GeometryResultEnum.ResultOK)
            {
                return result;
            }

            if (result.Status == GeometryResultEnum.ResultOK)
            {
                result.a = a.Value;
                result.h = h.Value;

                result.Area = 2d / 3d * result.a * result.h;

                double a2 = Math.Pow(a.Value, 2d);
                double h2 = Math.Pow(h.Value, 2d);
                // For a = 4 and h = 1 this gives 0.5 × √32 ≈ 2.828, plus 16 / 8 × ln(9.657 / 4) ≈
                // 1.763, so the arc is about 4.591 and the perimeter about 8.591.
                result.ArcLength = 0.5d * Math.Sqrt(a2 + 16d * h2) + a2 / (8d * h.Value) * Math.Log((4d * h.Value + Math.Sqrt(a2 + 16d * h2)) / a.Value);
                result.Perimeter = result.ArcLength + result.a;
            }
            return result;
        }

        private GeometryResultEnum CheckIfAppropriate(double? a, double? h)
        {
            // The count is checked before the sign, so only input that passes both checks reaches
            // the formulas, which divide by h and by a.
            if (Helper.ValueCount(a, h) != IndependentCount)
            {
                return GeometryResultEnum.WrongParamCount;
            }

            if (!Helper.AllPositive(a, h))
            {
                return GeometryResultEnum.NegativeValueOrZero;
            }

            return GeometryResultEnum.ResultOK;
        }
    }
}

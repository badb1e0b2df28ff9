/*
 * Computes a regular frustum of a pyramid from side count n, height h and, for each base, either
 * its side length or its circumradius. Each base is solved separately by RegularPolygon.Calculate
 * with the same n. The first failing status, lower base before upper, becomes the result's status,
 * and numbers are written only on ResultOK. The lateral area and volume are then built from the
 * two polygons' perimeters, inradii and areas.
 */
using System;

namespace EvleTix.Library.Mathematics.Geometry
{
    internal class PyramidalFrustum
    {
        internal int IndependentCount { get { return 4; } }
        internal struct Result
        {
            internal int n;
            internal double a1, a2, r_out1, r_out2, h, Area, LateralArea, BaseAreaTop, BaseAreaBottom, Volume;
            internal GeometryResultEnum Status;
            internal bool OK { get { return Status == GeometryResultEnum.ResultOK; } }
        }
        /// <summary>
        /// Source: https://hu.wikipedia.org/wiki/Szab%C3%A1lyos_csonkag%C3%BAla
        /// </summary>
        /// <param name="n">n -> Number of sides</param>
        /// <param name="a1">a1 -> Side-lenght of lower base polygon</param>
        /// <param name="a2">a2 -> Side-lenght of upper base polygon</param>
        /// <param name="r_out1">r_out1 -> Outer radius unit: O -> I, where lower base applies</param>
        /// <param name="r_out2">r_out2 -> Outer radius unit: O -> I, where upper base applies</param>
        /// <param name="h">h -> Outer height</param>
        internal Result Calculate(int? n, double? a1, double? a2, double? r_out1, double? r_out2, double? h)
        {
            Result result = new Result();
            // h is validated here because RegularPolygon never sees it.
            if (h == null)
            {
                result.Status = GeometryResultEnum.MissingRequired;
                return result;
            }
            if (h <= 0)
            {
                result.Status = GeometryResultEnum.NegativeValueOrZero;
                return result;
            }
            RegularPolygon polygon = new RegularPolygon();
            // The inradius argument is null, so each base is defined only by its side length or
            // circumradius.
            RegularPolygon.Result res1 = polygon.Calculate(n, a1, null, r_out1);
            RegularPolygon.Result res2 = polygon.Calculate(n, a2, null, r_out2);
            if (res1.Status != GeometryResultEnum.ResultOK)
                result.Status = res1.Status;
            else if (res2.Status != GeometryResultEnum.ResultOK)
                result.Status = res2.Status;
            if (result.Status == GeometryResultEnum.ResultOK)
            {
                result.n = n.Value;
                result.a1 = res1.a;
                result.a2 = res2.a;
                result.r_out1 = res1.r_out;
                result.r_out2 = res2.r_out;
                result.h = h.Value;
                // Each lateral face is a trapezoid whose height g is the hypotenuse of h and the
                // difference of the base inradii. Squaring the difference makes the order of
                // subtraction irrelevant.
                double g = Math.Sqrt(Math.Pow(res2.r_in - res1.r_in, 2) + Math.Pow(result.h, 2));
                // Summing n trapezoids with parallel sides a1 and a2 gives n(a1 + a2)g/2, which
                // equals the sum of the perimeters times g over 2.
                result.LateralArea = (res1.Perimeter + res2.Perimeter) * g / 2;
                result.BaseAreaTop = res2.Area;
                result.BaseAreaBottom = res1.Area;
                result.Area = result.BaseAreaTop + result.BaseAreaBottom + result.LateralArea;
                // Uses V = h(T + B + √(TB))/3. Bases of area 16 and 4 with h = 3 give (16 + 4 +
                // 8)·3/3 = 28.
                result.Volume = (result.BaseAreaTop + result.BaseAreaBottom + Math.Sqrt(result.BaseAreaTop * result.BaseAreaBottom)) * h.Value / 3;
            }
            return result;
        }
    }
}

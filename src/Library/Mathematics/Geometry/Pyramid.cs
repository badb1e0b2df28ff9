using System;

namespace EvleTix.Library.Mathematics.Geometry
{
    /// <summary>
    /// Right regular pyramid. The base polygon is solved by RegularPolygon from n and one of a,
    /// r_in, r_out, and h is always required.
    /// </summary>
    internal class Pyramid
    {
        internal int IndependentCount { get { return 3; } }
        internal struct Result
        {
            internal int n;
            internal double a, r_in, r_out, h, Area, LateralArea, BaseArea, Volume;
            internal GeometryResultEnum Status;
            internal bool OK { get { return Status == GeometryResultEnum.ResultOK; } }
        }
        /// <summary>
        /// Perimeter = n*a
        /// r_in = a / (2 * TAN(180/n))
        /// LatAera = Perimeter * LatHeight / 2
        /// g² = h² + r_in²
        /// </summary>
        /// <param name="n">n -> Number of sides</param>
        /// <param name="a">a -> Side-lenght of base polygon</param>
        /// <param name="r_in">r_in -> Inner radius unit: O -> M</param>
        /// <param name="r_out">r_out -> Outer radius unit: O -> I</param>
        /// <param name="h">h -> Pyramid height unit: O -> K </param>
        internal Result Calculate(int? n, double? a, double? r_in, double? r_out, double? h)
        {
            Result result = new Result();
            // h is checked before the polygon, so a missing height is reported even when the base
            // input is also bad.
            if (h == null)
            {
                result.Status = GeometryResultEnum.MissingRequired;
                return result;
            }
            RegularPolygon polygon = new RegularPolygon();
            RegularPolygon.Result res = polygon.Calculate(n, a, r_in, r_out);
            result.Status = res.Status;
            if (result.Status == GeometryResultEnum.ResultOK)
            {
                result.n = res.n;
                result.a = res.a;
                result.r_in = res.r_in;
                result.r_out = res.r_out;
                result.h = h.Value;
                // g is the slant height of a face, measured from apex to base edge midpoint.
                // Example: r_in=3, h=4 gives g=5.
                double g = Math.Sqrt(Math.Pow(result.r_in, 2) + Math.Pow(result.h, 2));
                result.LateralArea = res.Perimeter * g / 2;
                result.BaseArea = res.Area;
                result.Area = result.BaseArea + result.LateralArea;
                result.Volume = result.BaseArea * h.Value / 3;
            }
            return result;
        }
    }
}

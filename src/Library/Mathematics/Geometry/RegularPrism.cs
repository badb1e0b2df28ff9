/*
 * Computes a right prism over a regular polygon. The height is checked here, while the side count,
 * side and radii are solved by RegularPolygon.Calculate, whose status becomes this result's
 * status. Lateral area is the base perimeter times the height, total area adds two bases, and
 * volume is base area times height.
 */
namespace EvleTix.Library.Mathematics.Geometry;

/// <summary>
///     Правильная призма
/// </summary>
internal class RegularPrism
{
    internal struct Result
    {
        internal int n;
        internal double a;
        internal double r_in;
        internal double r_out;
        internal double h;
        internal double Area;
        internal double LateralArea;
        internal double BaseArea;
        internal double Volume;
        internal GeometryResultEnum Status;
        internal bool OK => Status == GeometryResultEnum.ResultOK;
    }

    internal int IndependentCount => 3;

    /// <summary>
    ///      Расчёт
    /// </summary>
    /// <param name="n">Количество углов основания призмы</param>
    /// <param name="a">Длина стороны правильного многоугольника</param>
    /// <param name="r_in">Радиус вписанной окружности (апофема)</param>
    /// <param name="r_out">Радиус описанной окружности</param>
    /// <param name="h">Высота призмы</param>
    /// <returns></returns>
    internal Result Calculate(int? n, double? a, double? r_in, double? r_out, double? h)
    {
        var res = new Result();
        // The height is checked before the polygon, so a missing or non-positive height is
        // reported even when the base inputs are also wrong.
        if (h.HasValue == false)
        {
            res.Status = GeometryResultEnum.MissingRequired;
            return res;
        }
        if (h <= 0)
        {
            res.Status = GeometryResultEnum.NegativeValueOrZero;
            return res;
        }

        var rp = new RegularPolygon();
        var calc_rp = rp.Calculate(n, a, r_in, r_out);
        res.Status = calc_rp.Status;

        // The numeric fields stay zero unless the polygon was solved with ResultOK.
        if (res.Status == GeometryResultEnum.ResultOK)
        {
            res.n = calc_rp.n;
            res.a = calc_rp.a;
            res.r_in = calc_rp.r_in;
            res.r_out = calc_rp.r_out;
            res.h = h.Value;
            res.LateralArea = calc_rp.Perimeter * h.Value;
            res.BaseArea = calc_rp.Area;
            res.Area = 2 * res.BaseArea + res.LateralArea;
            res.Volume = res.BaseArea * h.Value;
        }
        return res;
    }
}

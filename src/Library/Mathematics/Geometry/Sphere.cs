/*
 * Solves a sphere from exactly one of radius or diameter, deriving the other by halving or
 * doubling. Surface area and volume are filled when Status stays ResultOK.
 */
using System;

namespace EvleTix.Library.Mathematics.Geometry;

/// <summary>
///     Сфера
/// </summary>
internal class Sphere
{
    internal struct Result
    {
        internal double r;
        internal double d;
        internal double Area;
        internal double Volume;
        internal GeometryResultEnum Status;
        internal bool OK => Status == GeometryResultEnum.ResultOK;
    }

    internal int IndependentCount => 1;

    /// <summary>
    ///     Расчёт
    /// </summary>
    /// <param name="r">Радиус сферы</param>
    /// <param name="d">Диаметр сферы</param>
    /// <returns></returns>
    internal Result Calculate(double? r, double? d)
    {
        var res = new Result();
        res.Status = CheckIfAppropriate(r, d);
        if (res.Status != GeometryResultEnum.ResultOK) // Ошибка входных параметров
            return res;

        try
        {
            // Validation leaves exactly one of the two set, so only one of these assignments runs.
            if (r.HasValue == false)
                r = d!.Value / 2;

            if (d.HasValue == false)
                d = r!.Value * 2;
        }
        catch (Exception)
        {
            res.Status = GeometryResultEnum.UnknownCase;
        }

        if (Helper.AnyNANorInfinity(r, d))
            res.Status = GeometryResultEnum.Overflow;

        if (res.Status == GeometryResultEnum.ResultOK)
        {
            res.r = r!.Value;
            res.d = d!.Value;
            // d = 2 gives r = 1, area 4π and volume 4π/3.
            res.Area = 4 * Math.PI * Math.Pow(res.r, 2);
            res.Volume = 4.0 / 3 * Math.PI * Math.Pow(r.Value, 3);
        }
        return res;
    }

    /// <summary>
    /// With IndependentCount at one, passing both radius and diameter is rejected rather than
    /// checked for consistency.
    /// </summary>
    private GeometryResultEnum CheckIfAppropriate(double? r, double? d)
    {
        /* Ввод 3-х и более полей */
        if (Helper.ValueCount(r, d) != IndependentCount)
            return GeometryResultEnum.WrongParamCount;

        if (!Helper.AllPositive(r, d))
            return GeometryResultEnum.NegativeValueOrZero;

        return GeometryResultEnum.ResultOK;
    }
}

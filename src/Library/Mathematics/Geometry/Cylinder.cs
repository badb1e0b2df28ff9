/*
 * Computes a right circular cylinder's lateral, base and total areas and its volume from radius
 * and height. Both values must be supplied and positive.
 */
using System;

namespace EvleTix.Library.Mathematics.Geometry;

/// <summary>
///     Цилиндр
/// </summary>
internal class Cylinder
{
    internal struct Result
    {
        internal double r;
        internal double h;
        internal double LateralArea;
        internal double BaseArea;
        internal double Area;
        internal double Volume;
        internal GeometryResultEnum Status;
        internal bool OK => Status == GeometryResultEnum.ResultOK;
    }

    internal int IndependentCount => 2;

    /// <summary>
    ///     Расчёт
    /// </summary>
    /// <param name="r">Радиус основания цилиндра</param>
    /// <param name="h">Высота цилиндра</param>
    /// <returns></returns>
    internal Result Calculate(double? r, double? h)
    {
        var res = new Result();
        res.Status = CheckIfAppropriate(r, h);
        if (res.Status != GeometryResultEnum.ResultOK) // Ошибка входных параметров
            return res;

        // Nothing is derived in this class, so this test only catches infinite or NaN inputs that
        // got past validation.
        if (Helper.AnyNANorInfinity(r, h))
            res.Status = GeometryResultEnum.Overflow;

        if (res.Status == GeometryResultEnum.ResultOK)
        {
            res.r = r!.Value;
            res.h = h!.Value;
            res.LateralArea = 2 * Math.PI * r.Value * h.Value;
            res.BaseArea = Math.PI * Math.Pow(r.Value, 2);
            // Two bases plus the side. For r = 1 and h = 2 this gives 4π lateral, π per base, 6π
            // in total and a volume of 2π.
            res.Area = 2 * res.BaseArea + res.LateralArea;
            res.Volume = res.BaseArea * h.Value;
        }
        return res;
    }

    private GeometryResultEnum CheckIfAppropriate(double? r, double? h)
    {
        /* Ввод 3-х и более полей */
        if (Helper.ValueCount(r, h) != IndependentCount)
            return GeometryResultEnum.WrongParamCount;

        if (!Helper.AllPositive(r, h))
            return GeometryResultEnum.NegativeValueOrZero;

        return GeometryResultEnum.ResultOK;
    }
}

/*
 * Solves a circular sector from any two of radius, central angle in degrees and arc length,
 * derives the missing value, then fills area and perimeter. Calculate first runs
 * CheckIfAppropriate and returns at once on any status other than ResultOK. Otherwise it returns a
 * Result whose Status tells whether its numeric fields were filled.
 */
using System;

namespace EvleTix.Library.Mathematics.Geometry;

internal class CircleSector
{
    /// <summary>
    /// The numeric fields are assigned only when Status is ResultOK; otherwise they keep their
    /// default of zero.
    /// </summary>
    internal struct Result
    {
        internal double r;
        internal double alpha; // в градусах
        internal double a;
        internal double Area;
        internal double Perimeter;
        internal GeometryResultEnum Status;
        internal bool OK => Status == GeometryResultEnum.ResultOK;
    }

    internal int IndependentCount => 2;

    /// <summary>
    ///     Расчёт
    /// </summary>
    /// <param name="r">Радиус окружности</param>
    /// <param name="alpha">Угол, в градусах</param>
    /// <param name="a">Длина дуги</param>
    /// <returns></returns>
    internal Result Calculate(double? r, double? alpha, double? a)
    {
        var res = new Result();
        res.Status = CheckIfAppropriate(r, alpha, a);
        if (res.Status != GeometryResultEnum.ResultOK) // Ошибка входных параметров
            return res;

        // Radius and arc give the angle as a/r radians, so r = 2 and a = π give 90 degrees. A full
        // turn or more is rejected here because the validator never sees an angle for this pair.
        if (Helper.AllHasValue(r, a))
        {
            alpha = Helper.RadToDeg(a!.Value / r!.Value);
            if (alpha >= 360)
            {
                res.Status = GeometryResultEnum.NotValidParameters;
                return res;
            }
        }
        else if (Helper.AllHasValue(alpha, a))
        {
            r = a!.Value / Helper.DegToRad(alpha!.Value);
        }

        try
        {
            // Only the radius-and-angle pair arrives here with no arc, because neither branch
            // above ran for it.
            if (a.HasValue == false)
                a = r!.Value * Helper.DegToRad(alpha!.Value);
        }
        catch (Exception)
        {
            res.Status = GeometryResultEnum.UnknownCase;
        }

        if (Helper.AnyNANorInfinity(r, alpha, a))
            res.Status = GeometryResultEnum.Overflow;

        if (res.Status == GeometryResultEnum.ResultOK)
        {
            res.r = r!.Value;
            res.alpha = alpha!.Value;
            res.a = a!.Value;
            // Sector area is r²θ/2 with θ in radians. For r = 2 and 90 degrees that is π, and the
            // perimeter is 4 + π.
            res.Area = Math.Pow(r.Value, 2) * Helper.DegToRad(alpha.Value) / 2;
            res.Perimeter = 2 * r.Value + a.Value;
        }
        return res;
    }

    private GeometryResultEnum CheckIfAppropriate(double? r, double? alpha, double? a)
    {
        /* Ввод 3-х и более полей */
        if (Helper.ValueCount(r, alpha, a) != IndependentCount)
            return GeometryResultEnum.WrongParamCount;

        if (!Helper.AllPositive(r, a))
            return GeometryResultEnum.NegativeValueOrZero;

        if (alpha.HasValue)
        {
            if (alpha.Value is <= 0 or >= 360)
                return GeometryResultEnum.OutOfRange;
        }

        return GeometryResultEnum.ResultOK;
    }
}

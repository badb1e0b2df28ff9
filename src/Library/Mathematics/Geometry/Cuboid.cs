/*
 * Solves a rectangular box from any three of its edges a, b, c and its space diagonal d, then
 * fills surface area and volume. CheckIfAppropriate requires three positive values and a diagonal
 * longer than the face diagonal of any two given edges. Calculate then derives the missing edge by
 * Pythagoras, or the diagonal when all three edges are given.
 */
using System;

namespace EvleTix.Library.Mathematics.Geometry;

/// <summary>
///     Прямоугольный параллелепипед
/// </summary>
internal class Cuboid
{
    internal struct Result
    {
        internal double a;
        internal double b;
        internal double c;
        internal double d;
        internal double Area;
        internal double Volume;
        internal GeometryResultEnum Status;
        internal bool OK => Status == GeometryResultEnum.ResultOK;
    }

    internal int IndependentCount => 3;

    /// <summary>
    ///     Расчёт
    /// </summary>
    /// <param name="a">Длинна а</param>
    /// <param name="b">Длинна b</param>
    /// <param name="c">Длинна c</param>
    /// <param name="d">Длинна диагонали d</param>
    /// <returns></returns>
    internal Result Calculate(double? a, double? b, double? c, double? d)
    {
        var res = new Result();
        res.Status = CheckIfAppropriate(a, b, c, d);
        if (res.Status != GeometryResultEnum.ResultOK) // Ошибка входных параметров
            return res;

        // d² = a² + b² + c², so the missing edge is the root of d² minus the other two squares.
        // For a = 1, b = 2 and d = 3 this gives c = 2.
        if (Helper.AllHasValue(a, b, d))
        {
            var f1 = Math.Pow(a!.Value, 2) + Math.Pow(b!.Value, 2);
            c = Math.Sqrt(Math.Pow(d!.Value, 2) - f1);
        }
        else if (Helper.AllHasValue(a, c, d))
        {
            var f1 = Math.Pow(a!.Value, 2) + Math.Pow(c!.Value, 2);
            b = Math.Sqrt(Math.Pow(d!.Value, 2) - f1);
        }
        else if (Helper.AllHasValue(b, c, d))
        {
            var f1 = Math.Pow(b!.Value, 2) + Math.Pow(c!.Value, 2);
            a = Math.Sqrt(Math.Pow(d!.Value, 2) - f1); // Некорректно, если d < диагонали a
        }

        try
        {
            // Only the three-edge input reaches this point with d unset.
            if (d.HasValue == false)
                d = Math.Sqrt(Math.Pow(a!.Value, 2) + Math.Pow(b!.Value, 2) + Math.Pow(c!.Value, 2));
        }
        catch (Exception)
        {
            res.Status = GeometryResultEnum.UnknownCase;
        }

        if (Helper.AnyNANorInfinity(a, b, c, d))
            res.Status = GeometryResultEnum.Overflow;

        if (res.Status == GeometryResultEnum.ResultOK)
        {
            res.a = a!.Value;
            res.b = b!.Value;
            res.c = c!.Value;
            res.d = d!.Value;
            // Edges 1, 2 and 2 give area 2(2 + 2 + 4) = 16 and volume 4.
            res.Area = 2 * (a.Value * b.Value + a.Value * c.Value + b.Value * c.Value);
            res.Volume = a.Value * b.Value * c.Value;
        }
        return res;
    }

    private GeometryResultEnum CheckIfAppropriate(double? a, double? b, double? c, double? d)
    {
        /* Ввод 3-х и более полей */
        if (Helper.ValueCount(a, b, c, d) != IndependentCount)
            return GeometryResultEnum.WrongParamCount;

        if (!Helper.AllPositive(a, b, c, d))
            return GeometryResultEnum.NegativeValueOrZero;

        if (Helper.AllHasValue(a, b, d))
        {
            var f1 = Math.Pow(a!.Value, 2) + Math.Pow(b!.Value, 2);
            // A diagonal strictly longer than the face diagonal leaves a positive value under the
            // square root in Calculate.
            if (d!.Value <= Math.Sqrt(f1))
                return GeometryResultEnum.NotValidParameters;
        }

        if (Helper.AllHasValue(a, c, d))
        {
            var f1 = Math.Pow(a!.Value, 2) + Math.Pow(c!.Value, 2);
            if (d!.Value <= Math.Sqrt(f1))
                return GeometryResultEnum.NotValidParameters;
        }

        if (Helper.AllHasValue(b, c, d))
        {
            var f1 = Math.Pow(b!.Value, 2) + Math.Pow(c!.Value, 2);
            if (d!.Value <= Math.Sqrt(f1))
                return GeometryResultEnum.NotValidParameters;
        }

        return GeometryResultEnum.ResultOK;
    }
}

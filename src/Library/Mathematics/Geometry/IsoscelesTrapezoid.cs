/*
 * Solves an isosceles trapezoid with bases a and b, leg c, diagonal d and height h from any three
 * of those five values. After CheckIfAppropriate accepts the input, a branch per input triple
 * derives the height or the missing base. A final block then fills any missing leg and diagonal
 * from a, b and h. The a, b, h triple has no branch because that final block covers it. Derived
 * values are checked for being positive and finite before area and perimeter are filled.
 */
using System;

namespace EvleTix.Library.Mathematics.Geometry;

/// <summary>
///     Равнобокая трапеция
/// </summary>
internal class IsoscelesTrapezoid
{
    internal struct Result
    {
        internal double a;
        internal double b;
        internal double c;
        internal double d;
        internal double h;
        internal double Area;
        internal double Perimeter;
        internal GeometryResultEnum Status;
        internal bool OK => Status == GeometryResultEnum.ResultOK;
    }

    internal int IndependentCount => 3;

    /// <summary>
    ///     Расчёт
    /// </summary>
    /// <param name="a">Длинна основания a</param>
    /// <param name="b">Длинна основания b</param>
    /// <param name="c">Длинна боковой стороны c</param>
    /// <param name="d">Длинна диагонали d</param>
    /// <param name="h">Высота h</param>
    /// <returns></returns>
    internal Result Calculate(double? a, double? b, double? c, double? d, double? h)
    {
        var res = new Result();
        res.Status = CheckIfAppropriate(a, b, c, d, h);
        if (res.Status != GeometryResultEnum.ResultOK) // Ошибка входных параметров
            return res;

        if (Helper.AllHasValue(a, b, c))
        {
            /*  По боковой стороне и основаниям
                 H^2 = c^2 - ((a-b)/2)^2
                 */
            var t_ab = (a!.Value - b!.Value) / 2;
            // Half the difference of the bases is the leg's horizontal run. With a = 10, b = 4 and
            // c = 5 this gives t = 3 and h = 4.
            h = Math.Sqrt(Math.Pow(c!.Value, 2) - Math.Pow(t_ab, 2));
        }
        else if (Helper.AllHasValue(a, b, d))
        {
            /* По диагонали и основаниям
                 H^2 = d^2 - (a-t)^2
                 OR  = d^2 - (b+t)^2
                 t = (a-b)/2
                 */
            var t_ab = (a!.Value - b!.Value) / 2;
            // a − t = (a + b)/2 is the diagonal's horizontal run, which is 7 for a = 10 and b = 4.
            h = Math.Sqrt(Math.Pow(d!.Value, 2) - Math.Pow(a.Value - t_ab, 2));
        }
        else if (Helper.AllHasValue(a, c, d))
        {
            /* По диагонали, боковой стороне и одному из оснований */
            h = 2 * Helper.CalcTriangleArea(a!.Value, c!.Value, d!.Value) / a.Value;
            // h is the height on side a of the triangle with sides a, c and d, twice its area
            // divided by a.
            if (!double.IsNaN(h.Value)) // При h.Value = NaN построение невозможно (нет пересечения)
            {
                var x = Math.Sqrt(Math.Pow(c.Value, 2) - Math.Pow(h.Value, 2));
                // x is the leg's horizontal run. The obtuse-angle test decides whether a is the
                // shorter base (b = a + 2x) or the longer one (b = a − 2x).
                if (Helper.IsObtuseAngle(a.Value, c.Value, d.Value)) // a лежит против тупого угла
                {
                    b = a.Value + 2 * x;
                }
                else
                {
                    b = a.Value - 2 * x;
                }
            }
            else
            {
                res.Status = GeometryResultEnum.NotValidParameters;
                return res;
            }
        }
        else
        {
            if (Helper.AllHasValue(a, c, h))
            {
                var x = Math.Sqrt(Math.Pow(c!.Value, 2) - Math.Pow(h!.Value, 2));
                b = a!.Value - 2 * x;
                // a is tried as the longer base first. For a = 4, c = 5 and h = 4, x = 3 and b =
                // −2, so b becomes 10 instead.
                if (b.Value < 0) // Основание a выходит за рамки
                {
                    b = a.Value + 2 * x;
                }
            }
            else if (Helper.AllHasValue(a, d, h))
            {
                var x = Math.Sqrt(Math.Pow(d!.Value, 2) - Math.Pow(h!.Value, 2));
                // x is the diagonal's horizontal run, (a + b)/2. Both branches reduce to b = 2x −
                // a.
                if (Helper.IsObtuseAngle(h.Value, a!.Value, d.Value)) // Диагональ d лежит против тупого угла, прямоугольник с изнанки
                {
                    var y = x - a.Value;
                    b = a.Value + 2 * y;
                }
                else
                {
                    var y = a.Value - x;
                    b = a.Value - 2 * y;
                }
            }
            else if (Helper.AllHasValue(b, c, d))
            {
                h = 2 * Helper.CalcTriangleArea(b!.Value, c!.Value, d!.Value) / b.Value;
                if (!double.IsNaN(h.Value)) // При h.Value = NaN построение невозможно (нет пересечения)
                {
                    var x = Math.Sqrt(Math.Pow(c.Value, 2) - Math.Pow(h.Value, 2));
                    if (Helper.IsObtuseAngle(b.Value, c.Value, d.Value)) // b лежит против тупого угла
                    {
                        a = b.Value + 2 * x;
                    }
                    else
                    {
                        a = b.Value - 2 * x;
                    }
                }
                else
                {
                    res.Status = GeometryResultEnum.NotValidParameters;
                    return res;
                }
            }
            else if (Helper.AllHasValue(b, c, h))
            {
                var x = Math.Sqrt(Math.Pow(c!.Value, 2) - Math.Pow(h!.Value, 2));
                // This case always takes b as the shorter base.
                a = b!.Value + 2 * x;
            }
            else if (Helper.AllHasValue(b, d, h))
            {
                var x = Math.Sqrt(Math.Pow(d!.Value, 2) - Math.Pow(h!.Value, 2));
                // As above, both branches reduce to a = 2x − b.
                if (Helper.IsObtuseAngle(h.Value, b!.Value, d.Value)) // Диагональ d лежит против тупого угла, прямоугольник с изнанки
                {
                    var y = x - b.Value;
                    a = b.Value + 2 * y;
                }
                else
                {
                    var y = b.Value - x;
                    a = b.Value - 2 * y;
                }
            }
            else if (Helper.AllHasValue(c, d, h))
            {
                // x and y are the horizontal runs of leg and diagonal, so a = x + y and b = y − x.
                // For h = 4, c = 5 and d = √65 this gives x = 3, y = 7, a = 10 and b = 4.
                var x = Math.Sqrt(Math.Pow(c!.Value, 2) - Math.Pow(h!.Value, 2));
                var y = Math.Sqrt(Math.Pow(d!.Value, 2) - Math.Pow(h.Value, 2));
                a = y + x;
                b = a.Value - 2 * x;
            }
        }

        try
        {
            // t may be negative when b > a, but it is only squared or used in a − t = (a + b)/2,
            // so either base may be the longer.
            var t = (a!.Value - b!.Value) / 2;
            if (c.HasValue == false)
                c = Math.Sqrt(Math.Pow(t, 2) + Math.Pow(h!.Value, 2));

            if (d.HasValue == false)
                d = Math.Sqrt(Math.Pow(a.Value - t, 2) + Math.Pow(h!.Value, 2));
        }
        catch (Exception)
        {
            res.Status = GeometryResultEnum.UnknownCase;
        }

        // A derived base can come out zero or negative, which the input check could not see; such
        // cases end as UnknownCase.
        if (Helper.AllPositive(a, b, c, d, h) == false)
            res.Status = GeometryResultEnum.UnknownCase;
        else if (Helper.AnyNANorInfinity(a, b, c, d, h))
            res.Status = GeometryResultEnum.Overflow;

        if (res.Status == GeometryResultEnum.ResultOK)
        {
            res.a = a!.Value;
            res.b = b!.Value;
            res.c = c!.Value;
            res.d = d!.Value;
            res.h = h!.Value;
            // The mean of the bases times the height. With bases 10 and 4 and h = 4 the area is
            // 28, and with c = 5 the perimeter is 24.
            res.Area = (res.a + res.b) / 2 * res.h;
            res.Perimeter = res.a + res.b + 2 * res.c;
        }
        return res;
    }

    private GeometryResultEnum CheckIfAppropriate(double? a, double? b, double? c, double? d, double? h)
    {
        /* Ввод 3-х и более полей */
        if (Helper.ValueCount(a, b, c, d, h) != IndependentCount)
            return GeometryResultEnum.WrongParamCount;

        if (!Helper.AllPositive(a, b, c, d, h))
            return GeometryResultEnum.NegativeValueOrZero;


        if (Helper.AllHasValue(c, h))
        {
            // A leg or diagonal must be longer than the height, or its horizontal run would be
            // zero or imaginary.
            if (c!.Value <= h!.Value)
                return GeometryResultEnum.NotValidParameters;
        }

        if (Helper.AllHasValue(d, h))
        {
            if (d!.Value <= h!.Value)
                return GeometryResultEnum.NotValidParameters;
        }

        if (Helper.AllHasValue(c, d))
        {
            // The diagonal's horizontal run (a + b)/2 exceeds the leg's |a − b|/2, so the diagonal
            // must be longer than the leg.
            if (d!.Value <= c!.Value)
                return GeometryResultEnum.NotValidParameters;
        }

        if (Helper.AllHasValue(a, b, d))
        {
            // The bound equals (a + b)/2, so a = 10 and b = 4 require d > 7.
            if (d!.Value <= Math.Abs(a!.Value - b!.Value) / 2 + Math.Min(a.Value, b!.Value))
                return GeometryResultEnum.NotValidParameters;
        }

        return GeometryResultEnum.ResultOK;
    }
}

/*
 * Solves a circular segment no larger than a half disc from any two of radius, central angle, arc
 * length, chord and height. Calculate validates the pair with CheckIfAppropriate. A chain of
 * branches then derives the radius, the angle or both, using Newton iteration when only arc and
 * chord or arc and height are known. The remaining arc, chord and height are computed from radius
 * and angle, checked for NaN or infinity, and area and perimeter are filled only while Status
 * stays ResultOK.
 */
using System;

namespace EvleTix.Library.Mathematics.Geometry;

/// <summary>
///     Идея расчёта
///     http://mathhelpplanet.com/viewtopic.php?f=29&t=4759#p19553
/// </summary>
internal class CircleSegment
{
    internal struct Result
    {
        internal double r;
        internal double alpha; // в градусах
        internal double a;
        internal double b;
        internal double h;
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
    /// <param name="alpha">Угол дуги, в градусах</param>
    /// <param name="a">Длина дуги</param>
    /// <param name="b">Длина хорды</param>
    /// <param name="h">Стрелка сегмента</param>
    /// <returns></returns>
    internal Result Calculate(double? r, double? alpha, double? a, double? b, double? h)
    {
        var res = new Result();
        res.Status = CheckIfAppropriate(r, alpha, a, b, h);
        if (res.Status != GeometryResultEnum.ResultOK) // Ошибка входных параметров
            return res;

        // Each branch handles one of the ten possible input pairs; radius with angle needs none
        // because both are already known.
        if (Helper.AllHasValue(r, a))
        {
            alpha = Helper.RadToDeg(a!.Value / r!.Value);
        }
        else if (Helper.AllHasValue(alpha, a))
        {
            r = a!.Value / Helper.DegToRad(alpha!.Value);
        }
        else if (Helper.AllHasValue(r, b))
        {
            // Half the chord over the radius is the sine of half the angle.
            alpha = 2 * Helper.AsinDeg(b!.Value / (2 * r!.Value));
        }
        else if (Helper.AllHasValue(r, h))
        {
            var z = r!.Value - h!.Value;
            // z is the distance from the centre to the chord, so z/r is the cosine of half the
            // angle.
            alpha = 2 * Helper.AcosDeg(z / r.Value);
        }
        else if (Helper.AllHasValue(alpha, b))
        {
            r = b!.Value / (2 * Helper.SinDeg(alpha!.Value / 2));
        }
        else if (Helper.AllHasValue(alpha, h))
        {
            r = h!.Value / (1 - Helper.CosDeg(alpha!.Value / 2));
        }
        else if (Helper.AllHasValue(a, b))
        {
            alpha = Calc_alpha_By_a_b(a!.Value, b!.Value);
            // The Newton helpers return -1 when they fail to converge, which this test rejects
            // along with angles past a half turn.
            if (alpha < 0 || alpha > 180) // Переваливает за 180 градусов, не верно!
            {
                res.Status = GeometryResultEnum.UnknownCase;
                return res;
            }

            r = a.Value / Helper.DegToRad(alpha.Value);
        }
        else if (Helper.AllHasValue(a, h))
        {
            alpha = Calc_alpha_By_a_h(a!.Value, h!.Value);
            if (alpha < 0 || alpha > 180) // Переваливает за 180 градусов, не верно!
            {
                res.Status = GeometryResultEnum.UnknownCase;
                return res;
            }

            r = a.Value / Helper.DegToRad(alpha.Value);
        }
        else if (Helper.AllHasValue(b, h))
        {
            // From (b/2)² = h(2r − h). With b = 2 and h = 1 this gives r = 1 and an angle of 180
            // degrees, a half disc.
            r = h!.Value / 2 + Math.Pow(b!.Value, 2) / (8 * h.Value);
            alpha = 2 * Helper.AsinDeg(b.Value / (2 * r.Value));
        }

        // Only the radius-and-arc branch can reach this point with an angle over 180. The other
        // derived angles are bounded by asin or acos, the given angle by the validator, and the
        // Newton results by their own check.
        if (alpha > 180) // Центральный угол за пределами диапазона
        {
            res.Status = GeometryResultEnum.NotValidParameters;
            return res;
        }

        try
        {
            if (a.HasValue == false)
                a = r!.Value * Helper.DegToRad(alpha!.Value);

            if (b.HasValue == false)
                b = 2 * r!.Value * Helper.SinDeg(alpha!.Value / 2);

            if (h.HasValue == false)
                h = r!.Value - r.Value * Helper.CosDeg(alpha!.Value / 2);
        }
        catch (Exception)
        {
            res.Status = GeometryResultEnum.UnknownCase;
        }

        if (Helper.AnyNANorInfinity(r, alpha, a, b, h))
            res.Status = GeometryResultEnum.Overflow;

        if (res.Status == GeometryResultEnum.ResultOK)
        {
            res.r = r!.Value;
            res.alpha = alpha!.Value;
            res.a = a!.Value;
            res.b = b!.Value;
            res.h = h!.Value;
            // Sector area minus the triangle between the centre and the chord, whose height r − h
            // is the centre-to-chord distance. For the half disc with r = 1 that triangle vanishes
            // and the area is π/2.
            res.Area = Math.Pow(r.Value, 2) * Helper.DegToRad(alpha.Value) / 2 -
                       0.5 * b.Value * (r.Value - h.Value);
            res.Perimeter = a.Value + b.Value;
        }
        return res;
    }

    private GeometryResultEnum CheckIfAppropriate(double? r, double? alpha, double? a, double? b, double? h)
    {
        /* Ввод 3-х и более полей */
        if (Helper.ValueCount(r, alpha, a, b, h) != IndependentCount)
            return GeometryResultEnum.WrongParamCount;

        // Every given value must be strictly positive; null inputs are ignored by this
        // check.
        if (!Helper.AllPositive(r, alpha, a, b, h))
            return GeometryResultEnum.NegativeValueOrZero;

        if (alpha.HasValue)
        {
            // The segment allows exactly 180 degrees but nothing beyond it.
            if (alpha.Value is <= 0 or > 180)
                return GeometryResultEnum.OutOfRange;
        }

        if (Helper.AllHasValue(a, b))
        {
            // An arc is longer than its chord, so equal values are rejected too.
            if (b!.Value >= a!.Value)
                return GeometryResultEnum.NotValidParameters;
        }

        if (Helper.AllHasValue(r, h))
        {
            if (h!.Value > r!.Value)
                return GeometryResultEnum.NotValidParameters;
        }

        if (Helper.AllHasValue(r, b))
        {
            if (b!.Value > 2 * r!.Value)
                return GeometryResultEnum.NotValidParameters;
        }

        if (Helper.AllHasValue(a, h))
        {
            // At the half-disc limit the height is r and the arc is πr, so h may not exceed a/π.
            if (h > a!.Value / Math.PI)
                return GeometryResultEnum.NotValidParameters;
        }

        if (Helper.AllHasValue(b, h))
        {
            // For a half disc h = r = b/2, the greatest height a given chord allows.
            if (h > b!.Value / 2)
                return GeometryResultEnum.NotValidParameters;
        }

        return GeometryResultEnum.ResultOK;
    }

    // Метод Ньютона поиска корня
    // https://ru.wikipedia.org/wiki/Метод_Ньютона
    private double Calc_alpha_By_a_b(double a, double b)
    {
        // Newton's method on g(α) = α − (2a/b)·sin(α/2), which follows from a = rα and b =
        // 2r·sin(α/2). The iteration starts at π, the half-disc angle.
        var alpha_0 = Math.PI; // По приближению
        const int Iterations = 50;
        const double Eps = 1e-7;

        try
        {
            var f = 2 * a / b;
            int cnt = 0;
            double res;
            do
            {
                var f_value = alpha_0 - f * Math.Sin(alpha_0 / 2);
                var fd_value = 1 - 0.5 * f * Math.Cos(alpha_0 / 2);
                res = alpha_0 - f_value / fd_value;
                // Converges once two successive radian estimates differ by less than Eps, and the
                // root is returned in degrees. Exhausting Iterations or hitting an exception
                // yields -1.
                if (Math.Abs(res - alpha_0) < Eps) return 180 / Math.PI * res;
                alpha_0 = res;
                cnt++;
            } while (cnt < Iterations);

            return -1;
        }
        catch (Exception)
        {
            return -1;
        }
    }

    // Метод Ньютона поиска корня
    // https://ru.wikipedia.org/wiki/Метод_Ньютона
    private double Calc_alpha_By_a_h(double a, double h)
    {
        // The same scheme with g(α) = α − (a/h)(1 − cos(α/2)), from a = rα and h = r(1 −
        // cos(α/2)). Its derivative is 1 − (a/2h)·sin(α/2).
        var alpha_0 = Math.PI; // По приближению
        const int Iterations = 50;
        const double Eps = 1e-7;

        try
        {
            var f = a / h;
            int cnt = 0;
            double res;
            do
            {
                var f_value = alpha_0 - f * (1 - Math.Cos(alpha_0 / 2));
                var fd_value = 1 - 0.5 * f * Math.Sin(alpha_0 / 2);
                res = alpha_0 - f_value / fd_value;
                if (Math.Abs(res - alpha_0) < Eps) return 180 / Math.PI * res;
                alpha_0 = res;
                cnt++;
            } while (cnt < Iterations);

            return -1;
        }
        catch (Exception)
        {
            return -1;
        }
    }
}

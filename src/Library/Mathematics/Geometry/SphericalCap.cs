/*
 * Solves a spherical cap from any two of sphere radius R, base radius r_cap and height h, then
 * fills cap, base and total areas and volume. Validation limits caps to at most a hemisphere.
 * Calculate derives h or R from the given pair, or r_cap when R and h are given.
 */
using System;

namespace EvleTix.Library.Mathematics.Geometry;

/// <summary>
///     Шаровый сегмент
/// </summary>
internal class SphericalCap
{
    internal struct Result
    {
        internal double R;
        internal double r_cap;
        internal double h;
        internal double CapArea;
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
    /// <param name="R">Радиус шара</param>
    /// <param name="r_cap">Радиус основы сегмента</param>
    /// <param name="h">Высота сегмента</param>
    /// <returns></returns>
    internal Result Calculate(double? R, double? r_cap, double? h)
    {
        var res = new Result();
        res.Status = CheckIfAppropriate(R, r_cap, h);
        if (res.Status != GeometryResultEnum.ResultOK) // Ошибка входных параметров
            return res;

        if (Helper.AllHasValue(R, r_cap))
        {
            // Takes the smaller of the two possible caps; R = 5 and r_cap = 3 give h = 5 − 4 = 1.
            h = R!.Value - Math.Sqrt(Math.Pow(R.Value, 2) - Math.Pow(r_cap!.Value, 2));
        }
        else if (Helper.AllHasValue(r_cap, h))
        {
            // From r_cap² = h(2R − h); r_cap = 3 and h = 1 give R = 5.
            R = (Math.Pow(r_cap!.Value, 2) + Math.Pow(h!.Value, 2)) / (2 * h.Value);
        }

        try
        {
            // Only the R and h pair reaches this point with r_cap unset.
            if (r_cap.HasValue == false)
                r_cap = Math.Sqrt(2 * R!.Value * h!.Value - Math.Pow(h.Value, 2));
        }
        catch (Exception)
        {
            res.Status = GeometryResultEnum.UnknownCase;
        }

        if (Helper.AnyNANorInfinity(R, r_cap, h))
            res.Status = GeometryResultEnum.Overflow;

        if (res.Status == GeometryResultEnum.ResultOK)
        {
            res.R = R!.Value;
            res.r_cap = r_cap!.Value;
            res.h = h!.Value;
            // For R = 5 and h = 1 this gives a curved area of 10π, a base of 9π, a total of 19π
            // and a volume of π/6·(27 + 1) = 14π/3.
            res.CapArea = 2 * Math.PI * R.Value * h.Value;
            res.BaseArea = Math.PI * Math.Pow(r_cap.Value, 2);
            res.Area = res.CapArea + res.BaseArea;
            res.Volume = Math.PI * h.Value / 6 * (3 * Math.Pow(r_cap.Value, 2) + Math.Pow(h.Value, 2));
        }
        return res;
    }

    private GeometryResultEnum CheckIfAppropriate(double? R, double? r_cap, double? h)
    {
        /* Ввод 3-х и более полей */
        if (Helper.ValueCount(R, r_cap, h) != IndependentCount)
            return GeometryResultEnum.WrongParamCount;

        if (!Helper.AllPositive(R, r_cap, h))
            return GeometryResultEnum.NegativeValueOrZero;


        if (Helper.AllHasValue(R, r_cap))
        {
            if (R!.Value < r_cap!.Value)
                return GeometryResultEnum.NotValidParameters;
        }

        if (Helper.AllHasValue(R, h))
        {
            if (R!.Value < h!.Value)
                return GeometryResultEnum.NotValidParameters;
        }

        if (Helper.AllHasValue(r_cap, h))
        {
            // r_cap ≥ h holds only for caps up to a hemisphere, where the two are equal.
            if (r_cap < h)
                return GeometryResultEnum.NotValidParameters;
        }

        return GeometryResultEnum.ResultOK;
    }
}

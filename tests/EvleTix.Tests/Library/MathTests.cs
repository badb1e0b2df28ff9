/*
 * Exercises the math library: plane and solid figure solvers, analytic geometry, integer algebra,
 * polynomial roots, linear systems and unit conversion. Figure solvers take some dimensions, with
 * null for the unknowns, and either fill in the rest or report a Status. Linear systems instead
 * throw NoSolutionException. Polynomial coefficients are passed from the constant term upward, so
 * {2, -3, 1} is x² − 3x + 2.
 */
using EvleTix.Library;
using EvleTix.Library.Mathematics.Algebra;
using EvleTix.Library.Mathematics.AnalyticGeometry;
using EvleTix.Library.Mathematics.Equations;
using G = EvleTix.Library.Mathematics.Geometry;
using Xunit;

namespace EvleTix.Tests.Library;

public class MathTests
{
    [Fact]
    public void PlaneGeometry_TriangleParallelogram_AndRejections()
    {
        // 3-4-5 is a right triangle: area 6, gamma 90 opposite side 5, and hc = 2 × 6 / 5 = 2.4.
        var t = new G.Triangle().Calculate(3, 4, 5);
        Assert.Equal((6, 12), (t.Area, t.Perimeter));
        Assert.Equal(90, t.gamma, 9);
        Assert.Equal(2.4, t.hc, 9);
        // Sides 3 and 4 with a diagonal of 5 form a right angle, which gives area 12 and an equal
        // second diagonal of 5.
        var p = new G.Parallelogram().Calculate(a: 3, b: 4, d1: 5);
        Assert.Equal(G.GeometryResultEnum.ResultOK, p.Status);
        Assert.Equal(90, p.alpha, 9);
        Assert.Equal(12, p.Area, 9);
        Assert.Equal(5, p.d2, 9);
        // d1 = 7 is longer than the right angle's diagonal of 5 and 3: alpha is obtuse.
        var obtuse = new G.Parallelogram().Calculate(a: 5, ha: 1.5 * Math.Sqrt(3), d1: 7);
        // With b = 3 and alpha 120, ha = 3 sin 120° = 1.5√3, and the short diagonal is √(25 + 9 −
        // 15) = √19 ≈ 4.358899.
        Assert.Equal((3, 120, 4.358899), (Math.Round(obtuse.b, 6), Math.Round(obtuse.alpha, 6), Math.Round(obtuse.d2, 6)));
        // One value is too few for a rectangle, and the values 3, null and 3 describe none.
        Assert.Equal(G.GeometryResultEnum.WrongParamCount, new G.Rectangle().Calculate(3, null, null).Status);
        Assert.Equal(G.GeometryResultEnum.NotValidParameters, new G.Rectangle().Calculate(3, null, 3).Status);
        Assert.Equal(G.GeometryResultEnum.NegativeValueOrZero, new G.Triangle().Calculate(3, -4, 5).Status);
        // An obtuse angle opposite the shorter side, and a diagonal shorter than side a opposite a right angle: no figure.
        Assert.Equal(G.GeometryResultEnum.Overflow, new G.Triangle().Calculate(3, 5, null, alpha: 150).Status);
        Assert.Equal(G.GeometryResultEnum.NotValidParameters, new G.Parallelogram().Calculate(a: 5, d1: 3, alpha: 90).Status);
        Assert.Equal(G.GeometryResultEnum.NegativeValueOrZero, new G.RegularPolygon().Calculate(6, -2).Status);
        Assert.Equal(G.GeometryResultEnum.NegativeValueOrZero, new G.Ellipse().Calculate(5, null, -3).Status);
    }

    [Fact]
    public void SolidGeometry_SphereCubeCone()
    {
        // Only the diameter 2 is given, so r = 1, the area is 4π and the volume is 4π/3 ≈ 4.18879.
        var s = new G.Sphere().Calculate(null, 2);
        Assert.Equal((1, 4 * Math.PI), (s.r, s.Area));
        Assert.Equal(4.18879, s.Volume, 5);
        // A space diagonal of 2√3 gives an edge of 2 and a volume of 8.
        var c = new G.Cube().Calculate(null, 2 * Math.Sqrt(3));
        Assert.Equal(2, c.a, 9);
        Assert.Equal(8, c.Volume, 9);
        // Radius 3 and height 4 give a slant of 5, an area of 9π + 15π = 24π and a volume of 12π.
        var k = new G.Cone().Calculate(3, 4, null);
        Assert.Equal(5, k.l, 9);
        Assert.Equal(24 * Math.PI, k.Area, 9);
        Assert.Equal(12 * Math.PI, k.Volume, 9);
        // Giving both values is refused even though r 1 and d 2 agree.
        Assert.Equal(G.GeometryResultEnum.WrongParamCount, new G.Sphere().Calculate(1, 2).Status);
        Assert.Equal(G.GeometryResultEnum.NegativeValueOrZero, new G.RegularPrism().Calculate(4, 2, null, null, -5).Status);
    }

    [Fact]
    public void AnalyticGeometry_DistancesIntersectionsPolygon()
    {
        // dx 4 and dy −6 give √52.
        Assert.Equal(Math.Sqrt(52), AnalyticGeometry.GetDistanceTwoPoints(new Point(3, 2), new Point(7, -4)));
        Assert.Equal(3, AnalyticGeometry.GetDistancePointToLine(new Point(1, 3), new Line(new Point(0, 0), new Point(4, 0))));
        // The diagonals of the 2 × 2 square cross at (1, 1), inside both segments.
        var x = AnalyticGeometry.GetIntersectionTwoLines(new Line(new Point(0, 0), new Point(2, 2)), new Line(new Point(0, 2), new Point(2, 0)));
        Assert.Equal((IntersectionStatueEnum.Inside, new Point(1, 1)), (x.Status, x.Point.Value));
        var par = AnalyticGeometry.GetIntersectionTwoLines(new Line(new Point(0, 0), new Point(1, 0)), new Line(new Point(0, 1), new Point(1, 1)));
        Assert.Equal(IntersectionStatueEnum.Parallel, par.Status);
        // Parallel lines leave Point null.
        Assert.Null(par.Point);
        var lc = AnalyticGeometry.GetIntersectionLineAndCircle(new Line(new Point(-10, 0), new Point(10, 0)), new Circle(new Point(0, 0), 5));
        // A line through the centre meets the radius-5 circle at x = −5 and x = 5, returned here
        // in that order.
        Assert.Equal(new Point?[] { new Point(-5, 0), new Point(5, 0) }, lc.Select(i => i.Point));
        // A line at y = 9 misses the circle, and the result is null rather than an empty list.
        Assert.Null(AnalyticGeometry.GetIntersectionLineAndCircle(new Line(new Point(-10, 9), new Point(10, 9)), new Circle(new Point(0, 0), 5)));
        // Centres 6 apart with radius 5 meet at x = 3 and y = ±√(25 − 9) = ±4.
        Assert.Equal(new[] { new Point(3, -4), new Point(3, 4) }, AnalyticGeometry.GetIntersectionTwoCircles(new Circle(new Point(0, 0), 5), new Circle(new Point(6, 0), 5)));
        // Identical circles share every point and give null.
        Assert.Null(AnalyticGeometry.GetIntersectionTwoCircles(new Circle(new Point(0, 0), 5), new Circle(new Point(0, 0), 5)));
        Assert.True(new Circle(new Point(7, 4), 10) == new Circle(new Point(7, 4), 10));
        var poly = AnalyticGeometry.CalculateIrregularPolygon(new[] { new Point(0, 0), new Point(2, 0), new Point(2, 2), new Point(0, 2) });
        Assert.Equal((8, 4), (poly.Perimeter, poly.Area));
        Assert.Equal(2, new Line(new Point(0, 0), new Point(2, 4)).Gradient);
    }

    [Fact]
    public void Algebra_GcdLcmFractionsPrimes()
    {
        // The gcd is 6 and the lcm is 12 × 18 / 6 = 36. For 0 and 0 the lcm comes back as 0.
        var g = GCD_LCM.Calculate(12, 18);
        Assert.Equal((6L, 36L), (g.GCD, g.LCM));
        Assert.Equal(0, GCD_LCM.Calculate(0, 0).LCM);
        var f = Fraction.SimplifyFraction(6, 8);
        Assert.Equal((3L, 4L, 0.75), (f.Numerator, f.Denominator, f.Value));
        // 0.375 becomes 3/8, and the whole number 5 gets a denominator of 1.
        var d = Fraction.GetFraction(0.375);
        Assert.Equal((3L, 8L), (d.Numerator, d.Denominator));
        Assert.Equal(1, Fraction.GetFraction(5).Denominator);
        // Factors come in rising order with repeats: 360 = 2³ × 3² × 5. A prime returns itself,
        // and 0 returns none.
        Assert.Equal(new long[] { 2, 2, 2, 3, 3, 5 }, PrimeFactors.GetPrimeFactors(360));
        Assert.Equal(new long[] { 97 }, PrimeFactors.GetPrimeFactors(97));
        Assert.Empty(PrimeFactors.GetPrimeFactors(0));
    }

    [Fact]
    public void Equations_PolynomialRootsAndLinearSystems()
    {
        Assert.Equal(new[] { 1.0, 2.0 }, NDegree.Solve(new double[] { 2, -3, 1 }).Select(r => r.Real));
        // x³ − 6x² + 11x − 6 has roots 1, 2 and 3. They are rounded to 6 places and sorted before
        // comparing.
        Assert.Equal(new[] { 1.0, 2.0, 3.0 }, NDegree.Solve(new double[] { -6, 11, -6, 1 }).Select(r => Math.Round(r.Real, 6)).OrderBy(r => r));
        // x² + 1 has roots ±i, and −i comes first.
        var im = NDegree.Solve(new double[] { 1, 0, 1 });
        Assert.Equal((0, -1, 1), (im[0].Real, im[0].Imaginary, im[1].Imaginary));
        Assert.False(im[0].IsReal);
        Assert.Equal(2, NDegree.Solve(new double[] { -4, 2 })[0].Real);
        // Each row holds the coefficients and then the right side: 2x + y = 5 and x − y = 1 give x
        // = 2 and y = 1.
        Assert.Equal(new[] { 2.0, 1.0 }, SystemOfEquations.Solve(new double[,] { { 2, 1, 5 }, { 1, -1, 1 } }));
        // The first row begins with 0 yet still gives x = 3, y = 2.
        Assert.Equal(new[] { 3.0, 2.0 }, SystemOfEquations.Solve(new double[,] { { 0, 1, 2 }, { 1, 0, 3 } }));
        // The second row is twice the first, so there is no single solution and Solve throws.
        Assert.Throws<SystemOfEquations.NoSolutionException>(() => SystemOfEquations.Solve(new double[,] { { 1, 2, 3 }, { 2, 4, 6 } }));
    }

    [Fact]
    public void NDegree_StartsAgainWhereBairstowDoesNotConverge()
    {
        // Solve runs on a task that is given up to 10 s, so a root search that never converges
        // fails the test instead of hanging it.
        static string Roots(params double[] terms)
        {
            var task = Task.Run(() => NDegree.Solve(terms));
            Assert.True(task.Wait(10000), "no roots after 10 s");
            return string.Join("; ", task.Result.OrderBy(r => r).Select(r => Helper.FormatNumber(r, 4)));
        }
        // x⁴ − 1 gives ±1 and ±i. In the sorted order real roots come before complex ones, as both
        // expected strings show.
        Assert.Equal("-1; 1; 0 -1 i; 0 +1 i", Roots(-1, 0, 0, 0, 1));
        Assert.Equal("0.8393; -1.4196 -0.6063 i; -1.4196 +0.6063 i", Roots(-2, 0, 2, 1));
    }

    [Fact]
    public void Units_ConversionRoundingAndNames()
    {
        var u = new Units { DefaultLanguage = Units.Languages.English, Stress = Units.StressUnits.KGperCm2, Reinforcement = Units.ReinforcementUnits.cm2 };
        // The two flags set the direction. With true, false the value rises from 2.5 to 2500 and
        // from 1.2345 to 123. With false, true, 1e7 comes down to 1 and 20 becomes 200 in kgf/cm².
        Assert.Equal(2500, u.ConvertUnit(Units.UnitTypes.Length, 2.5, true, false));
        Assert.Equal(1, u.ConvertUnit(Units.UnitTypes.Moment, 1e7, false, true));
        Assert.Equal(200, u.ConvertUnit(Units.UnitTypes.Stress, 20, false, true), 9);
        Assert.Equal(123, u.ConvertUnit(Units.UnitTypes.Reinforcement, 1.2345, true, false));
        // Rounding is the default, so 12345.678 becomes 12346, and roundValue false keeps the
        // fraction.
        Assert.Equal(12346, u.ConvertUnit(Units.UnitTypes.Length, 12345678));
        Assert.Equal(12345.678, u.ConvertUnit(Units.UnitTypes.Length, 12345678, roundValue: false), 9);
        // Currency passes through unchanged, and NaN stays NaN.
        Assert.Equal(12.5, u.ConvertUnit(Units.UnitTypes.Currency, 12.5, true, false));
        Assert.True(double.IsNaN(u.ConvertUnit(Units.UnitTypes.Force, double.NaN, true, true)));
        Assert.Equal("tf/m²", u.GetCurrentUnitName(Units.UnitTypes.UniformForceArea));
        Assert.Equal("tf.m/m'", u.GetCurrentUnitName(Units.UnitTypes.Moment, true));
        Assert.Equal("200 kgf/cm²", u.ConvertUnitStandardString(Units.UnitTypes.Stress, 20, true));
        Assert.Equal(new[] { "0", "1", "2" }, u.GetUnitValueArray(Units.UnitTypes.Reinforcement));
    }
}

// Analytic geometry, algebra and equation tools: typed values, results worked out by hand.
using Xunit;
using static EvleTix.Tests.Tools.ToolScreen;

namespace EvleTix.Tests.Tools;

/// <summary>
/// Each test types values into a math tool and compares what it shows with results worked out by
/// hand.
/// </summary>
public class MathToolTests
{
    /// <summary>
    /// "x,y" fills a point's two boxes, and "C@2" names the second row labelled C. Worked checks:
    /// from (1,2) to (4,6) is √(9 + 16) = 5. The circles of radius 5 centred 8 apart meet at x = 4,
    /// y = ±√(25 − 16) = ±3. The GCD/LCM inputs lie beyond the int range. The LCM is 4e9·6e9 / 2e9
    /// = 1.2e10, and is positive even though one input is negative.
    /// </summary>
    [Theory]
    [InlineData(nameof(ToolsEnum.Math_AnalyticGeometry_DistanceTwoPoints), "P1=1,2;P2=4,6", "Distance=5")]
    [InlineData(nameof(ToolsEnum.Math_AnalyticGeometry_DistancePointToLine), "P=0,5;P1=0,0;P2=10,0", "Distance=5")]
    [InlineData(nameof(ToolsEnum.Math_AnalyticGeometry_IntersectionTwoLines), "P1=0,0;P2=2,2;P3=0,2;P4=2,0", "A=1,1")]
    [InlineData(nameof(ToolsEnum.Math_AnalyticGeometry_IntersectionLineAndCircle), "P1=-10,0;P2=10,0;C=0,0;r=5", "A1=-5,0;A2=5,0")]
    [InlineData(nameof(ToolsEnum.Math_AnalyticGeometry_IntersectionTwoCircles), "C=0,0;r=5;C@2=8,0;r@2=5", "A1=4,-3;A2=4,3")]
    [InlineData(nameof(ToolsEnum.Math_Algebra_GcdLcm), "#txtNo1=4000000000;#txtNo2=-6000000000", "#txtGCD=2000000000;#txtLCM=12000000000")]
    public void Tool_FromTypedValues(string tool, string inputs, string expected)
    {
        Open(tool);
        Type(inputs);
        Expect(expected);
    }

    [Fact]
    public void IrregularPolygon_FromFourCorners()
    {
        Open(ToolsEnum.Math_AnalyticGeometry_IrregularPolygon);
        // Four rows must exist before P1..P4 can be typed.
        for (int i = 0; i < 4; i++) Ok(Android.StandIn.Device.Run("tap #ibtnInsertAfter"));
        Type("P1=0,0;P2=4,0;P3=4,3;P4=0,3");
        // The corners form a 4 × 3 rectangle: perimeter 14 and area 12.
        Expect("Perimeter=14;Area=12");
    }

    [Fact]
    public void Fraction_SimplifiesAndConvertsADecimal()
    {
        Open(ToolsEnum.Math_Algebra_Fraction);
        Type("#txtNumerator=6;#txtDenominator=8");
        // 6/8 is reduced by its GCD of 2.
        Assert.Equal(("3 / 4", "0.75"), (View("txtResultFraction").Text, View("txtResultDecimal").Text));
        Ok(Android.StandIn.Device.Run("tap #rdoDecimal"));
        Type("#txtDecimal=0.125");
        Assert.Equal("1 / 8", View("txtResultFraction").Text);
    }

    [Fact]
    public void PrimeFactors_AreListedAscending()
    {
        Open(ToolsEnum.Math_Algebra_PrimeFactors);
        Type("#txtNumber=84");
        Assert.Equal("2 × 2 × 3 × 7", View("txtFactors").Text);
        Type("#txtNumber=1");
        // 1 has no prime factors, so the list is empty.
        Assert.Equal("", View("txtFactors").Text);
    }

    [Fact]
    public void NDegree_CubicRoots()
    {
        Open(ToolsEnum.Math_Equations_NDegree);
        Pick("#cmbDegree", "3");
        // Coefficients are given highest power first. The cubic factors as (x − 1)(x − 2)(x − 3).
        Type("#ctlEquation=1,-6,11,-6");
        Assert.Equal("x3 -6x2 +11x -6 = 0", View("txtEquation").Text);
        Assert.Equal("x1 = 1\nx2 = 2\nx3 = 3", View("txtRoots").Text);
    }

    [Fact]
    public void SystemOfEquations_ThreeUnknownsAndASingularSystem()
    {
        Open(ToolsEnum.Math_Equations_SystemOfEquations);
        Pick("#cmbSize", "3");
        // Check: 5 + 3 − 2 = 6, 6 − 10 = −4 and 10 + 15 + 2 = 27.
        Type("#ctlSystem=1,1,1,6,0,2,5,-4,2,5,-1,27");
        Assert.Equal("x1 = 5\nx2 = 3\nx3 = -2", View("txtSolution").Text);
        // The second row is twice the first, so the system is singular.
        Type("#ctlSystem=1,1,1,6,2,2,2,12,1,2,3,4");
        Assert.Equal(Android.StandIn.Device.Activity.Resources.GetString(Resource.String.Msg_NoUniqueSolution), View("txtSolution").Text);
    }
}

// Plane and solid geometry tools: values typed into the ticked rows, results worked out by hand.
using Xunit;

namespace EvleTix.Tests.Tools;

/// <summary>
/// Each case opens one shape tool and types values into the rows that are ticked as inputs by
/// default. All other rows are results.
/// </summary>
public class GeometryToolTests
{
    /// <summary>
    /// Worked checks: the 3-4-5 triangle has area 6 and hc = 2·6/5 = 2.4. The parallelogram has ha
    /// = 4·sin 30° = 2. The hexagon of side 2 has R = 2 and area 3√3/2·4 = 10.392305. The frustum
    /// has volume 3/3·(4 + 16 + √64) = 28.
    /// </summary>
    [Theory]
    [InlineData(nameof(ToolsEnum.Math_Geometry_Triangle), "a=3;b=4;c=5", "Area=6;Perimeter=12;ɣ=90;hc=2.4")]
    [InlineData(nameof(ToolsEnum.Math_Geometry_RightTriangle), "a=5;b=12", "c=13;Area=30;h=4.615385")]
    [InlineData(nameof(ToolsEnum.Math_Geometry_QuadraticIrregular), "a=3;b=4;c=3;d=4;d1=5", "Area=12;Perimeter=14")]
    [InlineData(nameof(ToolsEnum.Math_Geometry_Rectangle), "a=6;b=8", "d=10;Area=48;Perimeter=28")]
    [InlineData(nameof(ToolsEnum.Math_Geometry_Square), "a=3", "d=4.242641;Area=9;Perimeter=12")]
    [InlineData(nameof(ToolsEnum.Math_Geometry_Parallelogram), "a=6;b=4;ɑ=30", "ha=2;Area=12;Perimeter=20;β=150")]
    [InlineData(nameof(ToolsEnum.Math_Geometry_Rhombus), "d1=6;d2=8", "a=5;Area=24;Perimeter=20")]
    [InlineData(nameof(ToolsEnum.Math_Geometry_Trapezoid), "a=4;b=6;h=2", "Area=10")]
    [InlineData(nameof(ToolsEnum.Math_Geometry_IsoscelesTrapezoid), "a=10;b=4;h=4", "c=5;Area=28;Perimeter=24")]
    [InlineData(nameof(ToolsEnum.Math_Geometry_RegularPolygon), "n=6;a=2", "R=2;Area=10.392305;Perimeter=12;ɑ=120")]
    [InlineData(nameof(ToolsEnum.Math_Geometry_Circle), "r=2", "d=4;Area=12.566371;Perimeter=12.566371")]
    [InlineData(nameof(ToolsEnum.Math_Geometry_CircleSector), "r=6;ɑ=60", "a=6.283185;Area=18.849556;Perimeter=18.283185")]
    [InlineData(nameof(ToolsEnum.Math_Geometry_CircleSegment), "r=2;ɑ=90", "b=2.828427;Area=1.141593")]
    [InlineData(nameof(ToolsEnum.Math_Geometry_Ellipse), "a=5;b=3", "c=4;Area=47.12389")]
    [InlineData(nameof(ToolsEnum.Math_Geometry_Parabola), "a=6;h=3", "Area=12")]
    [InlineData(nameof(ToolsEnum.Math_Geometry3D_Cube), "a=3", "d=5.196152;Area=54;Volume=27")]
    [InlineData(nameof(ToolsEnum.Math_Geometry3D_Cuboid), "a=2;b=3;c=6", "d=7;Area=72;Volume=36")]
    [InlineData(nameof(ToolsEnum.Math_Geometry3D_RegularPrism), "n=4;a=2;h=5", "Lateral area=40;Base area=4;Total area=48;Volume=20")]
    [InlineData(nameof(ToolsEnum.Math_Geometry3D_Pyramid), "n=4;a=6;h=4", "Lateral area=60;Base area=36;Area=96;Volume=48")]
    [InlineData(nameof(ToolsEnum.Math_Geometry3D_PyramidalFrustum), "n=4;a1=2;a2=4;h=3", "Top base area=16;Bottom base area=4;Volume=28")]
    [InlineData(nameof(ToolsEnum.Math_Geometry3D_Cylinder), "r=1;h=2", "Lateral area=12.566371;Total area=18.849556;Volume=6.283185")]
    [InlineData(nameof(ToolsEnum.Math_Geometry3D_Cone), "r=3;h=4", "l=5;Lateral area=47.12389;Volume=37.699112")]
    [InlineData(nameof(ToolsEnum.Math_Geometry3D_ConicalFrustum), "r1=1;r2=2;h=3", "l=3.162278;Volume=21.991149")]
    [InlineData(nameof(ToolsEnum.Math_Geometry3D_Sphere), "r=3", "d=6;Total area=113.097336;Volume=113.097336")]
    [InlineData(nameof(ToolsEnum.Math_Geometry3D_SphericalCap), "R=5;h=2", "r=4;Cap area=62.831853;Volume=54.454273")]
    public void Shape_FromTypedValues(string tool, string inputs, string expected)
    {
        ToolScreen.Open(tool);
        ToolScreen.Type(inputs);
        // The status is checked before any value, so a wrong number of ticked inputs fails with
        // the status text rather than a stale number.
        Assert.Equal("Calculated successfully", ToolScreen.View("MathGeometingToolStatus").Text);
        ToolScreen.Expect(expected);
    }
}

// The unit converters: a value typed into one unit shows in the others, by factors worked out by hand.
using Android.StandIn;
using Xunit;
using static EvleTix.Tests.Tools.ToolScreen;

namespace EvleTix.Tests.Tools;

public class UnitConverterTests
{
    /// <summary>
    /// Each row gives the tool, one "Unit=value" entry to type, and the "Unit=value" pairs, joined
    /// by semicolons, that the other boxes must then show. Derived factors follow from base ones:
    /// Kilonewton × Meter=1 is 1000 N × 1000 mm = 1000000 N·mm, Inch4=1 is 25.4^4 = 416231.4256
    /// mm4, and 36 km/h is 36000 m / 3600 s = 10 m/s.
    /// </summary>
    [Theory]
    [InlineData(nameof(ToolsEnum.Units_Common_Length), "Mile=1", "Kilometer=1.609344;Meter=1609.344")]
    [InlineData(nameof(ToolsEnum.Units_Common_Area), "Hectare=1", "Meter2=10000;Are=100")]
    [InlineData(nameof(ToolsEnum.Units_Common_Volume), "Liter=1", "Centimeter3=1000;Centiliter=100")]
    [InlineData(nameof(ToolsEnum.Units_Common_SecondMomentOfArea), "Inch4=1", "Millimeter4=416231.4256")]
    [InlineData(nameof(ToolsEnum.Units_Common_Angles), "Degree=180", "Radian=3.14159265;Gradian=200")]
    [InlineData(nameof(ToolsEnum.Units_Common_Time), "Year (365 days)=1", "Day=365;Hour=8760")]
    [InlineData(nameof(ToolsEnum.Units_Engineering_Force), "Kilogram force=1", "Newton=9.80665;Kilonewton=0.00980665")]
    [InlineData(nameof(ToolsEnum.Units_Engineering_UniformForce), "Kilonewton / Meter=1", "Newton / Millimeter=1")]
    [InlineData(nameof(ToolsEnum.Units_Engineering_Moment), "Kilonewton × Meter=1", "Newton × Millimeter=1000000")]
    [InlineData(nameof(ToolsEnum.Units_Engineering_Stress), "Megapascal=1", "Kilogram force / Centimeter2=10.19716;Bar=10")]
    [InlineData(nameof(ToolsEnum.Units_Engineering_Mass), "Pound=1", "Kilogram=0.45359237;Ounce=16")]
    [InlineData(nameof(ToolsEnum.Units_Engineering_VolumeWeight), "Ton / Meter3=1", "Kilonewton / Meter3=10")]
    [InlineData(nameof(ToolsEnum.Units_Engineering_Density), "Gram / Centimeter3=1", "Kilogram / Meter3=1000;Kilogram / Liter=1")]
    [InlineData(nameof(ToolsEnum.Units_Engineering_MomentOfInertia), "Kilogram × Meter2=1", "Gram × Centimeter2=10000000")]
    [InlineData(nameof(ToolsEnum.Units_Engineering_Energy), "Kilowatt hour=1", "Megajoule=3.6;Watt hour=1000")]
    [InlineData(nameof(ToolsEnum.Units_Engineering_Power), "Horsepower=1", "Watt=745.69987;Joule per hour=2684519.5")]
    [InlineData(nameof(ToolsEnum.Units_Motion_Speed), "Kilometer / Hour=36", "Meter / Second=10")]
    [InlineData(nameof(ToolsEnum.Units_Motion_Acceleration), "Standard gravity=1", "Meter / Second2=9.80665")]
    public void Converter_FromOneUnitToTheOthers(string tool, string input, string expected)
    {
        Open(tool);
        Type(input);
        Expect(expected);
    }

    [Fact]
    public void Converter_ClearsTheOthersForText_AndKeepsTheFirstUnitAcrossARestart()
    {
        // A new data directory, passed to both Open calls, lets the second Open see only what the
        // first session stored.
        string data = NewDataDir();
        Open(ToolsEnum.Units_Common_Length, data);
        // 250 cm is 2.5 m and 2500 mm.
        Type("Centimeter=250");
        Expect("Meter=2.5;Millimeter=2500");
        // Text that is not a number leaves nothing to convert, so Meter must go empty rather than
        // keep the earlier 2.5.
        Type("Centimeter=x");
        Assert.Equal("", Box("Meter").Text);
        // This is the last value typed before leaving, so it is the one the reopened screen is
        // checked against.
        Type("Meter=3");
        // Going back closes the tool, so the Open below starts a new screen on the same data.
        Ok(Device.Run("back"));
        Open(ToolsEnum.Units_Common_Length, data);
        // Meter shows the 3 typed before leaving, and Centimeter is worked out again from it as
        // 300.
        Expect("Meter=3;Centimeter=300");
    }
}

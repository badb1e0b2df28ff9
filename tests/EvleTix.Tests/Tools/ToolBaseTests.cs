// What every tool does through its base classes: the menu, inputs kept across reopening and restarts, and the geometry
// tools' rules on which values are inputs.
using Android.StandIn;
using Xunit;
using static EvleTix.Tests.Tools.ToolScreen;

namespace EvleTix.Tests.Tools;

/// <summary>
/// These tests cover behaviour that tools get from their base classes, using the circle tool as the
/// example.
/// </summary>
public class ToolBaseTests
{
    /// <summary>
    /// This status text reports whether the ticked inputs have the right count.
    /// </summary>
    static string Status => View("MathGeometingToolStatus").Text;

    [Fact]
    public void Menu_FillsDefaults_Clears_MarksFavourite_AndOpensHelp()
    {
        Open(ToolsEnum.Math_Geometry_Circle);
        Type("r=2");
        Ok(Device.Run("menu #MnuTFClearData"));
        Assert.Equal(("", ""), (Box("r").Text, Box("Area").Text));
        // Clearing leaves no input, so the status asks for one value.
        Assert.Equal(string.Format(Text(Resource.String.LabelStatusWrongParamCount), 1), Status);
        Ok(Device.Run("menu #MnuTFFillDefaultData"));
        // The defaults are r = 4, from which d = 8 is computed.
        Expect("r=4;d=8");
        Assert.Contains("Favourite #MnuTFFavourite [ ]", Ok(Device.Run("menu")));
        Ok(Device.Run("menu #MnuTFFavourite"));
        Assert.True(Global.IsFavouriteTool(ToolsEnum.Math_Geometry_Circle));
        Assert.Contains("Favourite #MnuTFFavourite [x]", Ok(Device.Run("menu")));
        // The help link ends in the tool's numeric id.
        Assert.Matches(@"opened: Intent \{ act=android.intent.action.VIEW dat=http://[^/]+/apps/evletix/help/" + (int)ToolsEnum.Math_Geometry_Circle + @"\b",
            Ok(Device.Run("menu #MnuTFHelp")));
    }

    [Fact]
    public void Inputs_AreKeptWhenReopened_AndAfterARestart()
    {
        // The same directory is reused below, so the second Open restarts the device on the stored
        // inputs.
        string data = NewDataDir();
        Open(ToolsEnum.Math_Geometry_Circle, data);
        Type("r=7");
        OpenAgain(ToolsEnum.Math_Algebra_Fraction);
        OpenAgain(ToolsEnum.Math_Geometry_Circle);
        // The area shown is π·7² = 153.93804.
        Expect("r=7;Area=153.93804");
        Type("r=5");
        Ok(Device.Run("back"));
        // Leaving with "back" and reopening on the same data directory keeps r = 5.
        Open(ToolsEnum.Math_Geometry_Circle, data);
        Expect("r=5;d=10");
    }

    [Fact]
    public void Geometry_TickingOneOfTwoExclusiveValuesUnticksTheOther_AndCountsTheTicks()
    {
        Open(ToolsEnum.Math_Geometry_Circle);
        // Ticking d unticks r, because the two values are exclusive.
        Tick("d");
        Type("d=10");
        // d = 10 gives r = 5 and an area of π·25 = 78.539816.
        Expect("r=5;Area=78.539816");
        Assert.Equal(Text(Resource.String.LabelStatusOK), Status);
        // Unticking d leaves no input ticked, so the status asks for one.
        Tick("d");
        Assert.Equal(string.Format(Text(Resource.String.LabelStatusWrongParamCount), 1), Status);
        Tick("r");
        // With r ticked but empty, the status asks for at least one value.
        Type("r=");
        Assert.Equal(Text(Resource.String.LabelStatusInputAtLeast), Status);
    }
}

// Engineering tools in the default units (cm, m, tf, tf.m, kgf/cm²): values worked out by hand, or by the library from the
// same inputs where the code's formula is long.
using Android.StandIn;
using Android.Views;
using Android.Widget;
using EvleTix.Library.Concrete.SyrianCode;
using EvleTix.Library.Concrete.SyrianCode.ElementDesign;
using EvleTix.Library.Concrete.SyrianCode.SectionDesign;
using Xunit;
using static EvleTix.Tests.Tools.ToolScreen;

namespace EvleTix.Tests.Tools;

/// <summary>
/// Each test starts a fresh device, opens one tool, types values in display units and reads the
/// results back. Where a formula is long, the expected value comes from the library, called with
/// the same inputs in N and mm. For example, 20 tf.m becomes 20 × 10⁴ N × 1000 mm = 2e8 N.mm, and
/// 30 cm becomes 300 mm.
/// </summary>
public class EngineeringToolTests
{
    /// <summary>
    /// Worked checks: the rectangle's Ix1 is 6·12³/12 = 864 and its Iy1 is 12·6³/12 = 216. For the
    /// full uniform load, M = qL²/12 = 2·36/12 = 6, the midspan value is qL²/24 = 3 and V = qL/2 =
    /// 6. For the point load, Ma = P a b²/L² = 3·2·16/36 = 2.6667 and Va = P b²(3a + b)/L³ =
    /// 480/216 = 2.2222. The two-way slab needs 2(5000 + 4000)/140 = 128.57 mm. Concrete with fc
    /// 300 gives a cube strength of 300/0.8 = 375.
    /// </summary>
    [Theory]
    [InlineData(nameof(ToolsEnum.Eng_SectionProperties_Rectangle), "B=6;H=12", "#numArea=72;#numXc=3;#numYc=6;#numIx1=864;#numIy1=216")]
    [InlineData(nameof(ToolsEnum.Eng_SectionProperties_Parallelogram), "B=4;H=6;A=2", "#numArea=24;#numXc=3;#numYc=3;#numIx1=72")]
    [InlineData(nameof(ToolsEnum.Eng_SectionProperties_Triangle), "B=6;H=9;A=3", "#numArea=27;#numXc=3;#numYc=3;#numIx1=121.5")]
    [InlineData(nameof(ToolsEnum.Eng_SectionProperties_Trapezoid), "B=6;A=2;C=2;H=3", "#numArea=12;#numYc=1.25;#numIx1=8.25")]
    [InlineData(nameof(ToolsEnum.Eng_SectionProperties_IsoscelesTrapezoid), "B=6;A=2;H=3", "#numArea=12;#numXc=3;#numYc=1.25;#numIx1=8.25")]
    [InlineData(nameof(ToolsEnum.Eng_SectionProperties_Circle), "R=2", "#numArea=12.566;#numXc=2;#numIx1=12.566")]
    [InlineData(nameof(ToolsEnum.Eng_SectionProperties_SemiCircle), "R=3", "#numArea=14.137;#numYc=1.2732")]
    [InlineData(nameof(ToolsEnum.Eng_SectionProperties_QuarterCircle), "R=3", "#numArea=7.0686;#numXc=1.2732;#numYc=1.2732")]
    [InlineData(nameof(ToolsEnum.Eng_SectionProperties_QuarterCircularSpandrel), "R=3", "#numArea=1.9314")]
    [InlineData(nameof(ToolsEnum.Eng_SectionProperties_Ellipse), "R1=3;R2=2", "#numArea=18.85;#numIx1=18.85")]
    [InlineData(nameof(ToolsEnum.Eng_SectionProperties_Parabola), "B=6;H=3", "#numArea=12;#numYc=1.2")]
    [InlineData(nameof(ToolsEnum.Eng_SectionProperties_Ring), "R1=2;R2=1", "#numArea=9.4248;#numIx1=11.781")]
    [InlineData(nameof(ToolsEnum.Eng_SectionProperties_CircleSector), "R=2;ɑ=90", "#numArea=3.1416;#numXc=1.2004")]
    [InlineData(nameof(ToolsEnum.Eng_SectionProperties_CircleSegment), "R=2;ɑ=90", "#numArea=1.1416")]
    [InlineData(nameof(ToolsEnum.Eng_SectionProperties_HollowRectangle), "B=6;H=8;t1=1;t2=1", "#numArea=24;#numIx1=184")]
    [InlineData(nameof(ToolsEnum.Eng_SectionProperties_ISection), "B=6;H=8;t1=1;t2=1", "#numArea=18;#numIx1=166")]
    [InlineData(nameof(ToolsEnum.Eng_SectionProperties_CSection), "B=6;H=8;t1=1;t2=1", "#numArea=18;#numIx1=166")]
    [InlineData(nameof(ToolsEnum.Eng_SectionProperties_LSection), "L1=4;L2=6;t1=1;t2=1", "#numArea=9;#numXc=1.1667;#numYc=2.1667")]
    [InlineData(nameof(ToolsEnum.Eng_SectionProperties_TSection), "B=6;H=8;t1=1;t2=1", "#numArea=13;#numYc=5.3462")]
    [InlineData(nameof(ToolsEnum.Eng_SectionProperties_ZSection), "B=6;H=8;t1=1;t2=1", "#numArea=18;#numIx1=166")]
    [InlineData(nameof(ToolsEnum.Eng_FixedEndForces_UniformLoadFullLength), "L=6;q=2", "#numMa=-6;#numMb=-6;#numMpos=3;#numVa=6")]
    [InlineData(nameof(ToolsEnum.Eng_FixedEndForces_UniformLoad), "L=4;a=0;d=2;q=3", "#numMa=-2.75;#numMb=-1.25")]
    [InlineData(nameof(ToolsEnum.Eng_FixedEndForces_ConcentratedLoad), "L=6;a=2;P=3", "#numMa=-2.6667;#numMb=-1.3333;#numVa=2.2222")]
    [InlineData(nameof(ToolsEnum.Eng_FixedEndForces_ConcentratedMoment), "L=6;a=1;M=6", "#numMa=2.5;#numMb=1.5;#numVa=0.83333")]
    [InlineData(nameof(ToolsEnum.Eng_FixedEndForces_Triangular1Load), "L=6;a=0;d=6;q=2", "#numMa=-2.4;#numMb=-3.6;#numVa=1.8;#numVb=-4.2")]
    [InlineData(nameof(ToolsEnum.Eng_FixedEndForces_Triangular2Load), "L=6;a=0;d=6;q=2", "#numMa=-3.6;#numMb=-2.4")]
    [InlineData(nameof(ToolsEnum.Eng_FixedEndForces_Triangular3Load), "L=6;a=0;d=6;q=2", "#numMa=-3.75;#numVa=3")]
    [InlineData(nameof(ToolsEnum.Eng_FixedEndForces_TrapezoidalLoad), "L=6;a=0;d=6;q1=3;q2=1", "#numMa=-6.6;#numMb=-5.4")]
    [InlineData(nameof(ToolsEnum.Eng_FixedEndForces_SymmetricalTrapezoidalLoad), "L=6;a=0;b=1;d=4;q=3", "#numMa=-8.5417;#numVa=7.5")]
    [InlineData(nameof(ToolsEnum.Eng_Dimensions_Beams), "#numSimple=7;#numOneEnd=3;#numTwoEnds=3;#numCantilever=1", "#numMinThickness=50")]
    [InlineData(nameof(ToolsEnum.Eng_Dimensions_OneWaySlab), "#numSimple=5;#numOneEnd=3;#numTwoEnds=3;#numCantilever=1", "#numMinThickness=20")]
    [InlineData(nameof(ToolsEnum.Eng_Dimensions_RibbedSlab), "#numSimple=6;#numOneEnd=3;#numTwoEnds=3;#numCantilever=1", "#numMinThickness=30")]
    [InlineData(nameof(ToolsEnum.Eng_Dimensions_TwoWaySlab), "#numLengthX=5;#numLengthY=4", "#numMinThickness=12.857")]
    [InlineData(nameof(ToolsEnum.Eng_Dimensions_TwoWayRibbedSlab), "#numLengthX=6;#numLengthY=4", "#numMinThicknessInner=16.667;#numMinThicknessOuter=16.667")]
    [InlineData(nameof(ToolsEnum.Eng_Analysis_EquivalentBeamLoads), "#numL1=6;#numL2=4;#numW=1", "#numW1M=1.702;#numW1V=1.334;#numW2M=1.334;#numW2V=1")]
    [InlineData(nameof(ToolsEnum.Eng_SectionDesign_Axial), "#numB=30;#numH=40;#numMatFc=150;#numN_in=120", "#numAs_out=21.6")]
    [InlineData(nameof(ToolsEnum.Eng_Others_ConcreteProperties), "#numFc=300", "#numFcCubic=375;#numFct=24.1;#numEco=312199")]
    [InlineData(nameof(ToolsEnum.Eng_SteelBars_MeshWeight), "#txtNo=4;#numArea=20;#numOverlap=0", "#numWeight=0.098646")]
    public void Tool_FromTypedValues(string tool, string inputs, string expected)
    {
        // The tool name is parsed back to ToolsEnum, and the device starts on a new data directory
        // for each case.
        Open(tool);
        // Keys are either a row label or "#id". Values are set in the order listed, and the screen
        // settles after each one.
        Type(inputs);
        Expect(expected);
    }

    [Fact]
    public void SectionProperties_InputsAndResultsShowTheirUnits()
    {
        Open(ToolsEnum.Eng_SectionProperties_Ring);
        string Unit(View v) => v.FindViewById<TextView>(Resource.Id.lblUnit).Text;
        // R1's unit label is found through the row that holds its box, while Ix1's unit label sits
        // inside the Ix1 view itself.
        Assert.Equal(("mm", "mm4"), (Unit((View)Box("R1").Parent), Unit(Device.Activity.FindViewById(Resource.Id.numIx1))));
    }

    [Fact]
    public void TwoWaySlab_ContinuousEdgesCount_AndBothLengthsAreNeeded()
    {
        Open(ToolsEnum.Eng_Dimensions_TwoWaySlab);
        Type("#numLengthX=5;#numLengthY=4");
        Ok(Device.Run("tap #chkTop"));
        // (2 (5000 + 4000) - 0.24 * 5000) / 140 mm
        Expect("#numMinThickness=12");
        // Emptying one length must empty the result, not leave the old thickness on screen.
        Type("#numLengthY=");
        Assert.Equal("", Box("#numMinThickness").Text);
    }

    [Fact]
    public void Bending_ReinforcementOfARectangle()
    {
        Open(ToolsEnum.Eng_SectionDesign_Bending);
        Type("#numB=30;#numH=60;#numA=5;#numD1=5;#numM_in=20");
        var r = Bending.CalcReinforcementRect(2e8, 300, 600, 50, 50, Bending.SectionTypeEnum.Beam, 20, 400);
        // ExpectStd allows 0.3 %, because the library value is compared with the digits the box
        // shows.
        ExpectStd("numAs_out", r.Tension);
        ExpectStd("numAsmin_out", r.Asmin);
    }

    [Fact]
    public void Shear_Stirrups()
    {
        Open(ToolsEnum.Eng_SectionDesign_Shear);
        Type("#num_b=30;#num_h=60;#num_a=5;#num_d1=5;#num_s=20;#num_Shear=20");
        // Inputs in N and mm: 20 tf is 2e5 N, and the stirrup spacing of 20 cm is 200 mm.
        var r = Shear.CalcReinforcement(2e5, 300, 600, 50, 50, 200, Shear.tou_tcu_Enum._0, 20, 240);
        ExpectStd("num_Ast", r.Ast);
        ExpectStd("num_tu", r.tu);
    }

    [Fact]
    public void AxialBending_SymmetricSteel()
    {
        Open(ToolsEnum.Eng_SectionDesign_AxialBending);
        Type("#numB=30;#numH=50;#numA=5;#numD1=5;#numM_in=15;#numN_in=50");
        // 15 tf.m is 1.5e8 N.mm and 50 tf is 5e5 N. The section is 300 × 500 mm with 50 mm covers.
        var r = AxialBending.CalcReinforcementRect(1.5e8, 5e5, 300, 500, 50, 50, 1, 20, 400);
        ExpectStd("numAs_out", r.Lower);
        ExpectStd("numAs1_out", r.Upper);
        // A tee has no interaction diagram: the rectangle's diagram and its OK do not stay.
        Ok(Device.Run("menu Fill default data"));
        // Calculation mode 1 takes the steel areas as inputs, so the interaction diagram is drawn
        // for the given 14 cm² on each face.
        Pick("#cmbCalculationMode", "1");
        Type("#numAs_in=14;#numAs1_in=14");
        Assert.Contains("#ctlDiagram drew", Device.Screen());
        // Picking shape 2 switches to the tee.
        Pick("#cmbShape", "2");
        Assert.NotEqual(Text(Resource.String.result_status_ResultOK), View("ctlStatus").Text);
        Assert.DoesNotContain("#ctlDiagram drew", Device.Screen());
    }

    [Fact]
    public void Column_ShortInternalColumn()
    {
        Open(ToolsEnum.Eng_ElementDesign_Column);
        Type("#numB=30;#numH=40;#numA=4;#numL0=3;#numN_in=150");
        // 150 tf is 1.5e6 N and L0 = 3 m is 3000 mm.
        var r = Column.DesignColumn(1.5e6, 0.8, 300, 400, 40, 3000, Column.ColumnPositionEnum.Internal, Column.StoryNumberEnum.Other, 20, 400);
        ExpectStd("numAs_out", r.As);
        // 34.6 matches 3000 mm divided by 300/√12 = 86.6 mm, the radius of gyration of the 30 cm
        // side.
        Assert.StartsWith("34.6", Box("#numLamda").Text);
    }

    [Fact]
    public void SlabBending_AdditionalSteel()
    {
        Open(ToolsEnum.Eng_ElementDesign_SlabBending);
        Type("#numB=100;#numH=20;#numA=3;#numD1=3;#numM_in=4;#numAsExist_in=3");
        // The existing 3 cm² of steel is passed as 300 mm², and 4 tf.m as 4e7 N.mm.
        var r = SlabBending.CalculateSlab(1000, 200, 30, 30, SlabBending.SectionTypeEnum.Slab, 20, 400, 300, 4e7);
        ExpectStd("numAsAdditional_out", r.TensionAdditional);
        ExpectStd("numAsTotal_out", r.TensionTotal);
    }

    [Fact]
    public void IsolatedFooting_DimensionsAndSteel()
    {
        Open(ToolsEnum.Eng_ElementDesign_IsolatedFooting);
        Type("#numSigma=2;#numDf=1.5;#numGamma=1.8;#numCL=40;#numCW=30;#numNu=100;#numLoadFactor=1.5;#numA=7");
        var col = new IsolatedFooting.ColumnDimensions(400, 300);
        // Soil stress and unit weight are read back from their boxes in library units rather than
        // converted by hand. The 1.5 m depth is passed as -1500.
        var soil = new IsolatedFooting.SoilProperties(Std("numSigma"), -1500, Std("numGamma"), 0, 0);
        // 100 tf is 1e6 N and the 7 cm cover is 70 mm.
        var dim = IsolatedFooting.CalcFootingDimensions(1e6, 1.5, col, 70, soil, 20);
        ExpectStd("numL", dim.Length);
        ExpectStd("numH", dim.Height);
        ExpectStd("numAsL", IsolatedFooting.CheckFootingAndCalcReinforcement(1e6, 1.5, col, dim, soil, 20, 400).AsL);
    }

    [Fact]
    public void Corbel_TensionIsAFifthOfTheShear()
    {
        Open(ToolsEnum.Eng_ElementDesign_Corbel);
        Type("#numL=40;#numAv=20;#numH=50;#numB=30;#numA=5;#numV_in=30");
        // The tool fills N as 30 / 5 = 6 tf by itself.
        Expect("#numN_in=6");
        // 30 tf and 6 tf are passed as 3e5 N and 6e4 N.
        var r = Corbel.DesignCorbel(3e5, 6e4, 400, 500, 300, 50, 200, 20, 400);
        ExpectStd("numAs_out", r.As);
        ExpectStd("numAh_out", r.Ah);
    }

    [Fact]
    public void StirrupsCalculator_TwoLegsOfEachStirrup()
    {
        Open(ToolsEnum.Eng_SteelBars_StirrupsCalculator);
        Pick("#cmbDia", "10");
        Pick("#cmbCount", "1");
        Type("#numStep=25");
        // One Ø10 leg has area π·0.5² = 0.7854 cm², and two legs give 1.5708 cm². At a 25 cm step
        // there are four per meter, giving 6.2832 cm²/m.
        Expect("#numArea=1.5708;#numAreaPerMeter=6.2832");
    }

    [Fact]
    public void BarCalculator_ManualAreaAndFirstChoice()
    {
        Open(ToolsEnum.Eng_SteelBars_BarCalculator);
        Type("#txtManualNo1=4;#txtManualNo2=0");
        // 6.16 cm² matches four Ø14 bars, at 4 × π·0.7² cm².
        Assert.Equal("6.16 cm²", View("lblSteelArea").Text);
        Type("#numArea=6");
        // The first listed choice is 4 × 1.131 + 1.539 = 6.06 cm².
        Assert.Contains("\"01)  4Ø12 + 1Ø14 = 6.06 cm²\"", Device.Screen());
    }

    [Fact]
    public void BarsCount_AndBarsWeight()
    {
        Open(ToolsEnum.Eng_SteelBars_BarsCount);
        Pick("#cmbDia", "12");
        Type("#numLength=10;#numTotalWeight=1");
        // Ø12 weighs 0.888 kg/m, so a 10 m bar weighs 8.88 kg and 1000 / 8.88 = 112.6 bars.
        Expect("#numCount=112.6");
        OpenAgain(ToolsEnum.Eng_SteelBars_BarsWeight);
        // A row must be inserted before its count can be typed.
        Ok(Device.Run("tap #ibtnInsertAfter"));
        Type("#numCount=5");
        Assert.Equal("0.037 tf", View("lblTotalWeight").Text);
    }

    [Fact]
    public void BarTable_ShowsTheWeightPerMeter()
    {
        Open(ToolsEnum.Eng_SteelBars_BarTable);
        string page = Device.Screen();
        Assert.Contains("Steel Volume Weight: 7.85 tf/m³", page);
        Assert.Contains("1037.70.88893.812", page);
    }

    [Fact]
    public void ConcreteStrengthCorrection_CubeToCylinder()
    {
        Open(ToolsEnum.Eng_Others_ConcreteStrengthCorrection);
        Pick("#cmbShape", "Cube 150 mm");
        Type("#numFc=300");
        // The typed 300 appears in the library call as 30.
        ExpectStd("numFc28", ConcreteStrengthCorrection.CalculateStrength(ConcreteStrengthCorrection.SpecimenShapes.Cube_150,
            ConcreteStrengthCorrection.SpecimenAges.Days28, ConcreteStrengthCorrection.CementTypes.NormalCement, 30));
    }

    [Fact]
    public void VolumeWeight_Terms_HordyBlocks_ListTheirTables()
    {
        Open(ToolsEnum.Eng_Others_VolumeWeight);
        // The search box filters the list, so the first row shown is the match.
        Ok(Device.Run("type #search Water"));
        Assert.Equal("1 tf/m³", View("txtValue").Text);
        OpenAgain(ToolsEnum.Eng_Others_Terms);
        Ok(Device.Run("type #search Corbel"));
        Assert.Equal("كتيفة", View("txt2").Text);
        OpenAgain(ToolsEnum.Eng_Others_HordyBlocks);
        Assert.Contains("[10] TextView #txt1 \"12\"\n      [11] TextView #txt2 \"2.5\"", Device.Screen());
    }

    [Fact]
    public void SeismicForce_OneStoryByIbc()
    {
        Open(ToolsEnum.Eng_Analysis_SeismicForce);
        Ok(Device.Run("tap #ibtnBuildingInsertAfter"));
        Type("#numWeight=200");
        // Sds = 2/3 Fa Ss = 0.794, V = Sds I / R W.
        Expect("#numPeriod=0.1249;#numV=31.76");
        Pick("#cmbCity", "Damascus");
        Expect("#numSS=0.854;#numS1=0.285");
    }

    [Fact]
    public void SeismicForce_IbcSpectrumRampsFrom04Sds()
    {
        Open(ToolsEnum.Eng_Analysis_SeismicForce);
        Ok(Device.Run("tap #ibtnBuildingInsertAfter"));
        Type("#numHeight=1");
        // T0 = 0.2 Sd1 / Sds = 0.0847 s; Sa = Sds (0.4 + 0.6 T / T0) = 0.794 (0.4 + 0.6 × 0.0488 / 0.0847).
        Assert.Contains("T = 0.049 s, Sa = 0.592,", Device.Screen());
    }

    [Fact]
    public void SeismicForce_TheFreeVersionStopsAtFourStories()
    {
        Open(ToolsEnum.Eng_Analysis_SeismicForce);
        // Four storeys can be inserted with no dialog.
        for (int i = 0; i < 4; i++) Ok(Device.Run("tap #ibtnBuildingInsertAfter"));
        Assert.Null(Host.OpenDialog);
        // The fifth insert opens the pro-feature dialog instead of adding a row.
        Assert.Contains("-- dialog", Ok(Device.Run("tap #ibtnBuildingInsertAfter")));
        Assert.Contains(Text(Resource.String.Loc_ProFeature_Message).Split('\n')[0], Device.Screen());
        Ok(Device.Run("back"));
        // After the dialog is closed there are still four level rows.
        Assert.Equal(4, Device.Screen().Split('\n').Count(l => l.Contains("NumericWithUnit #numLevel")));
    }

    [Fact]
    public void ContinuousBeam_OneSpan()
    {
        Open(ToolsEnum.Eng_Analysis_Beam);
        // One inserted row gives a single span.
        Ok(Device.Run("tap #ibtnInsertAfter"));
        Type("#numLength=6");
        // w = 2 + 1 tf/m: M = w L² / 8, R = w L / 2.
        Assert.Contains("Bending moment diagram (tf.m) | 13.5 |", Device.Screen());
        Assert.Contains("Reactions (tf) | 9 | 9", Device.Screen());
    }
}

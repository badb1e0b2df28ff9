/*
 * Checks the concrete design routines against fixed numeric results: bending, shear, axial load,
 * combined axial load and bending, columns, isolated footings, corbels, slabs and bar-group
 * choices. Most tests make one passing call and compare its result fields with set values. They
 * then change one input at a time to reach each rejection state. The tests hold no shared fields,
 * and the only objects changed during a test are locals of the footing test.
 */
using EvleTix.Library.Concrete;
using EvleTix.Library.Concrete.BarCalculator;
using EvleTix.Library.Concrete.SyrianCode.ElementDesign;
using EvleTix.Library.Concrete.SyrianCode.SectionDesign;
using Xunit;

namespace EvleTix.Tests.Library;

public class ConcreteDesignTests
{
    [Fact]
    public void Bending_RectangleSteel_MinimumAndErrors()
    {
        // A 1.53e8 moment on the 300 × 550 section is met by tension steel alone, so Compression
        // is 0 and Tension stays under Asmax.
        var r = Bending.CalcReinforcementRect(1.53e8, 300, 550, 50, 50, Bending.SectionTypeEnum.Beam, 20, 400);
        Assert.Equal(Bending.BendingResultStateEnum.ResultOK, r.State);
        Assert.Equal(915.78, r.Tension, 2);
        Assert.Equal(0, r.Compression);
        Assert.Equal(1657.19, r.Asmax, 2);
        // Scaled from the first case, 1e7 would need about 60 mm² (915.78 × 1e7 / 1.53e8), yet
        // 337.5 mm² comes back, so a floor, not the moment, sets the area here.
        Assert.Equal(337.5, Bending.CalcReinforcementRect(1e7, 300, 550, 50, 50, Bending.SectionTypeEnum.Beam, 20, 400).Tension, 6);
        Assert.Equal(Bending.BendingResultStateEnum.NegativeMoment, Bending.CalcReinforcementRect(-1, 300, 550, 50, 50, Bending.SectionTypeEnum.Beam, 20, 400).State);
        // A height of 100 less the two 50 mm covers leaves no depth for the steel, so the call
        // returns NotValidDimensions instead of an area.
        Assert.Equal(Bending.BendingResultStateEnum.NotValidDimensions, Bending.CalcReinforcementRect(1e8, 300, 100, 50, 50, Bending.SectionTypeEnum.Beam, 20, 400).State);
        // At 1e9 the same section cannot carry the moment, so SmallSection comes back instead of a
        // steel area.
        Assert.Equal(Bending.BendingResultStateEnum.SmallSection, Bending.CalcReinforcementRect(1e9, 300, 550, 50, 50, Bending.SectionTypeEnum.Beam, 20, 400).State);
    }

    [Fact]
    public void Shear_Stirrups_ConcreteAloneAndSmallSection()
    {
        // The tu of 1.1765 equals 150000 / (0.85 × 300 × 500), where 500 is the 550 height less
        // one 50 mm cover.
        var r = Shear.CalcReinforcement(150000, 300, 550, 50, 50, 150, Shear.tou_tcu_Enum._35, 20, 240);
        Assert.Equal(Shear.ShearResultStateEnum.ResultOK, r.State);
        Assert.Equal(1.1765, r.tu, 4);
        Assert.Equal(153.09, r.Ast, 2);
        // At 100 kN the required area drops to 65.625 mm², far below the 153.09 mm² needed at 150
        // kN.
        Assert.Equal(65.625, Shear.CalcReinforcement(100000, 300, 550, 50, 50, 150, Shear.tou_tcu_Enum._35, 20, 240).Ast, 6);
        Assert.Equal(Shear.ShearResultStateEnum.SmallSection, Shear.CalcReinforcement(400000, 300, 550, 50, 50, 150, Shear.tou_tcu_Enum._35, 20, 240).State);
        // A zero in the fourth slot, where the other calls pass 50, is enough to give
        // NotValidDimensions even under a load of 1.
        Assert.Equal(Shear.ShearResultStateEnum.NotValidDimensions, Shear.CalcReinforcement(1, 300, 550, 0, 50, 150, Shear.tou_tcu_Enum._0, 20, 240).State);
    }

    [Fact]
    public void Axial_SteelAndStrength_Limits()
    {
        // A 90000 mm² area under 1.2e6 N needs 1944.23 mm². The 0.3e6 N step down to the 0.9e6
        // case removes 1120.05 mm².
        var r = Axial.CalcReinforcement(1.2e6, 90000, 0, 20, 400, 0);
        Assert.Equal(Axial.AxialResultStateEnum.ResultOK, r.State);
        Assert.Equal(1944.23, r.As, 2);
        Assert.Equal(824.18, Axial.CalcReinforcement(0.9e6, 90000, 0, 20, 400, 0).As, 2);
        Assert.Equal(Axial.AxialResultStateEnum.SmallSection, Axial.CalcReinforcement(2e6, 90000, 0, 20, 400, 0).State);
        Assert.Equal(Axial.AxialResultStateEnum.NotValidDimensions, Axial.CalcReinforcement(1e6, 0, 0, 20, 400, 0).State);
        // CalcAxialStrength works the other way, from a steel area to a force: 1800 mm² gives
        // 1.17e6 N. For 500 mm² it returns SteelLessThanMinimum instead of a force.
        Assert.Equal(1170000, Axial.CalcAxialStrength(1800, 90000, 20, 400).NormalForce, 6);
        Assert.Equal(Axial.AxialResultStateEnum.SteelLessThanMinimum, Axial.CalcAxialStrength(500, 90000, 20, 400).State);
    }

    [Fact]
    public void AxialBending_DiagramTopSteelStrainAtTopCover()
    {
        // The diagram is filled in place. PointsNoOmaga is cast to PointF so the predicate can
        // read X and Y, and the expected point is matched within 1 and 0.1.
        var diagram = new InteractionDiagramData();
        AxialBending.FillInteractionDiagramRect(diagram, 1, 100, 100, 10, 30, 0, 100, 20, 400);
        Assert.Contains(diagram.PointsNoOmaga.Cast<System.Drawing.PointF>(), p => Math.Abs(p.X - 2581187.5) < 1 && Math.Abs(p.Y - 97450) < 0.1);
        Assert.Equal(AxialBending.AxialBendingResultStateEnum.NegativeForce, AxialBending.CalcReinforcementRect(1, -1, 300, 500, 50, 50, 1, 20, 400).State);
        // Covers of 250 and 250 take up the whole 500 mm height and leave no effective depth.
        Assert.Equal(AxialBending.AxialBendingResultStateEnum.NotValidDimensions, AxialBending.CalcReinforcementRect(1, 1, 300, 500, 250, 250, 1, 20, 400).State);
        // Without an axial load the design finds no steel: it refuses rather than show none.
        Assert.Equal(AxialBending.AxialBendingResultStateEnum.NegativeForce, AxialBending.CalcReinforcementRect(2e8, 0, 300, 600, 50, 50, 1, 20, 400).State);
        // The circular section gives the same NegativeForce when a moment comes with zero axial
        // load.
        Assert.Equal(AxialBending.AxialBendingResultStateEnum.NegativeForce, AxialBending.CalcReinforcementCircle(2e8, 0, 600, 50, 8, 20, 400).State);
    }

    [Fact]
    public void AxialBending_Tee_AsRectangleOfFlangeWidthAboutItsCentroid_OrOfWebWidth()
    {
        // 250 × 600 mm web, 800 × 120 mm flange: gross centroid 226.67 mm from the top, where a rectangle takes h/2,
        // so the rectangle gets Mu + Nu (h/2 - yg). A small Nu keeps the block in the flange and omega alike.
        var tee = AxialBending.CalcReinforcementTee(2e8, 1e4, 250, 600, 800, 120, 50, 50, 1, 20, 400);
        // The shift 1e4 × (300 − 226.667) adds about 7.33e5 N·mm to the moment. This is the same
        // Nu acting about the rectangle's mid-height instead of the tee's centroid.
        var rect = AxialBending.CalcReinforcementRect(2e8 + 1e4 * (300 - 226.667), 1e4, 800, 600, 50, 50, 1, 20, 400);
        Assert.Equal(AxialBending.AxialBendingResultStateEnum.ResultOK, tee.State);
        // Agreement within 0.2% of the rectangle's Lower is enough, since 226.667 is a rounded
        // centroid.
        Assert.Equal(rect.Lower, tee.Lower, rect.Lower * 0.002);
        // A flange 1 mm wider than the web, with the block deep in the web: about the 250 mm rectangle's steel.
        var narrow = AxialBending.CalcReinforcementTee(2e8, 2e6, 250, 600, 251, 120, 50, 50, 1, 20, 400);
        // Here the tolerance is an absolute 5 mm², which covers the extra 1 mm of flange width.
        Assert.Equal(AxialBending.CalcReinforcementRect(2e8, 2e6, 250, 600, 50, 50, 1, 20, 400).Lower, narrow.Lower, 5.0);
    }

    /// <summary>
    /// Two thirds of 343.75 is about 229.17 mm², so 100 mm² counts as no steel and the moment
    /// strength is exactly 0.
    /// </summary>
    [Fact]
    public void Bending_TeeStrength_SteelUnderTwoThirdsOfMinimumCountsAsNone()
    {
        // Asmin = 343.75 mm² here; 100 mm² is under two thirds of it.
        Assert.Equal(0, Bending.CalcFlexuralStrengthTee(100, 0, 250, 600, 800, 100, 50, 50, 15, 360).Moment);
    }

    [Fact]
    public void Bending_Tee_WideFlangeLimits()
    {
        // The flange's own steel (0.03 b d) is over the tee's halved limit (0.037 b d) less itself: no room for the web.
        Assert.Equal(Bending.BendingResultStateEnum.SmallSection, Bending.CalcReinforcementTee(1e9, 250, 600, 1000, 100, 50, 50, 25, 400).State);
        // A 2000 mm flange works as 12 tf + b = 1450 mm, and so does its maximum steel (5086 mm²).
        Assert.Equal(Bending.BendingResultStateEnum.SteelMoreThanMaximum, Bending.CalcFlexuralStrengthTee(6000, 0, 250, 600, 2000, 100, 50, 50, 25, 400).State);
    }

    [Fact]
    public void Column_ShortSlenderAndInvalid()
    {
        // A 300 × 300 column, 2400 mm tall, at beta 0.5 is short, with Ke 1.3. Its 1800 mm² is
        // well over the 824.18 mm² that Axial gives for the same 0.9e6 N on the same 90000 mm²
        // area, so the column's result is not that plain axial demand.
        var r = Column.DesignColumn(0.9e6, 0.5, 300, 300, 40, 2400, Column.ColumnPositionEnum.Internal, Column.StoryNumberEnum.FirstFromTop, 20, 400);
        Assert.Equal(Column.ColumnResultStateEnum.ResultOK, r.State);
        Assert.Equal(1.3, r.Ke);
        Assert.False(r.IsSlender);
        Assert.Equal(1800, r.As, 6);
        // With beta 1 and a 6000 mm height the result is Buckled. At 9000 it is VeryTall, and a
        // beta of 0 is rejected outright.
        Assert.Equal(Column.ColumnResultStateEnum.Buckled, Column.DesignColumn(0.9e6, 1, 300, 300, 40, 6000, Column.ColumnPositionEnum.Internal, Column.StoryNumberEnum.Other, 20, 400).State);
        Assert.Equal(Column.ColumnResultStateEnum.VeryTall, Column.DesignColumn(0.9e6, 1, 300, 300, 40, 9000, Column.ColumnPositionEnum.Internal, Column.StoryNumberEnum.Other, 20, 400).State);
        Assert.Equal(Column.ColumnResultStateEnum.NotValidBetaValue, Column.DesignColumn(0.9e6, 0, 300, 300, 40, 2400, Column.ColumnPositionEnum.Internal, Column.StoryNumberEnum.Other, 20, 400).State);
    }

    [Fact]
    public void Footing_ChecksAndSteel()
    {
        var col = new IsolatedFooting.ColumnDimensions(400, 400);
        var dim = new IsolatedFooting.IsolatedFootingDimensions(2000, 2000, 500, 50);
        var soil = new IsolatedFooting.SoilProperties(0.3, 0, 1.8e-5, 0, 0);
        var r = IsolatedFooting.CheckFootingAndCalcReinforcement(1.6e6, 1.6, col, dim, soil, 25, 400);
        Assert.Equal(IsolatedFooting.IsolatedFootingResultStates.ResultOK, r.State);
        // 1.6e6 / 1.6 spread over 2000 × 2000 is 0.25 N/mm², and the reported 0.2625 is 0.0125
        // above that.
        Assert.Equal(0.2625, r.Stress, 6);
        Assert.Equal(1607.26, r.AsL, 2);
        // 803.63 is exactly AsL / 2, which is AsL spread over the 2 m width.
        Assert.Equal(803.63, r.AsWPerMeter, 2);
        // Lowering the bearing value to 0.2, below the 0.2625 stress, makes the Stress check fail.
        soil.BearingCapacity = 0.2;
        r = IsolatedFooting.CheckFootingAndCalcReinforcement(1.6e6, 1.6, col, dim, soil, 25, 400);
        Assert.Equal(IsolatedFooting.IsolatedFootingResultStates.CheckFailed, r.State);
        Assert.Equal(IsolatedFooting.CheckResult.Stress, r.Check);
        // The soil still holds 0.2 here, yet InvalidLoadFactor comes back, so a load factor of 1
        // is caught before the stress check.
        Assert.Equal(IsolatedFooting.IsolatedFootingResultStates.InvalidLoadFactor, IsolatedFooting.CheckFootingAndCalcReinforcement(1.6e6, 1, col, dim, soil, 25, 400).State);
        // A cover of 500 equals the 500 thickness and leaves no depth.
        dim.Cover = 500;
        Assert.Equal(IsolatedFooting.IsolatedFootingResultStates.NotValidDimensions, IsolatedFooting.CheckFootingAndCalcReinforcement(1.6e6, 1.6, col, dim, soil, 25, 400).State);
    }

    [Fact]
    public void Corbel_ShortCantileverAndRejections()
    {
        // With 300000 and 50000 as the forces, the design runs as ShortCantilever and needs 711.33
        // mm² of As plus 272.33 mm² of Ah.
        var r = Corbel.DesignCorbel(300000, 50000, 400, 500, 300, 50, 200, 25, 400);
        Assert.Equal(Corbel.CorbelResultStateEnum.ResultOK, r.State);
        Assert.Equal(Corbel.CorbelDesignMode.ShortCantilever, r.DesignMode);
        Assert.Equal(711.33, r.As, 2);
        Assert.Equal(272.33, r.Ah, 2);
        // Each call below changes the passing case by one or two values. The seventh goes from 200
        // to 500, or the third becomes 500 with 460, or a horizontal 400000 exceeds the 300000
        // vertical, or the vertical rises to 600000.
        Assert.Equal(Corbel.CorbelResultStateEnum.NotValidDimensions, Corbel.DesignCorbel(300000, 50000, 400, 500, 300, 50, 500, 25, 400).State);
        Assert.Equal(Corbel.CorbelResultStateEnum.NotCorbel, Corbel.DesignCorbel(300000, 50000, 500, 500, 300, 50, 460, 25, 400).State);
        Assert.Equal(Corbel.CorbelResultStateEnum.NotValidForces, Corbel.DesignCorbel(300000, 400000, 400, 500, 300, 50, 200, 25, 400).State);
        Assert.Equal(Corbel.CorbelResultStateEnum.SmallSection, Corbel.DesignCorbel(600000, 50000, 400, 500, 300, 50, 200, 25, 400).State);
    }

    [Fact]
    public void Slab_AdditionalSteelOverExisting()
    {
        // The existing steel is 300 mm², so the total need of 464.78 leaves 164.78 to add. With
        // 600 mm² existing, the next call gives 0 rather than a negative amount.
        var r = SlabBending.CalculateSlab(1000, 150, 25, 25, SlabBending.SectionTypeEnum.Slab, 20, 400, 300, 2e7);
        Assert.Equal(SlabBending.SlabBendingResultStates.ResultOK, r.State);
        Assert.Equal(464.78, r.TensionTotal, 2);
        Assert.Equal(164.78, r.TensionAdditional, 2);
        Assert.Equal(13118823.5, r.Moment, 1);
        Assert.Equal(337.33, r.Asmin, 2);
        Assert.Equal(0, SlabBending.CalculateSlab(1000, 150, 25, 25, SlabBending.SectionTypeEnum.Slab, 20, 400, 600, 2e7).TensionAdditional);
        // A 40 mm slab with two 25 mm covers has a negative effective depth.
        Assert.Equal(SlabBending.SlabBendingResultStates.NotValidDimensions, SlabBending.CalculateSlab(1000, 40, 25, 25, SlabBending.SectionTypeEnum.Slab, 20, 400, 0, 2e7).State);
    }

    [Fact]
    public void BarChoices_SortedWithoutDuplicates_AndFilters()
    {
        var dias = BarCalculator.GetBarDiameters();
        // Texts runs one search over 300 to 350 mm² with Ø12 to Ø16 and mixing allowed. It varies
        // only the odd-count filter and returns each group's text.
        string[] Texts(BarCalculator.TwoKindsEnum k) => BarCalculator.GetChoices(300, 350, 0, 0, 12, 16, true, k, new BarsGroup(), dias).Select(g => g.ToString()).ToArray();
        // The groups are sorted by area: 2Ø14 = 307.88, 1Ø12 + 1Ø16 = 314.16 and 3Ø12 = 339.29
        // mm², all between 300 and 350.
        Assert.Equal(new[] { "2Ø14", "1Ø12 + 1Ø16", "3Ø12" }, Texts(BarCalculator.TwoKindsEnum.AnyNumber));
        // The mixed group has two odd counts, so NotMoreThanOneOdd drops it. OnlyEven also drops
        // 3Ø12.
        Assert.Equal(new[] { "2Ø14", "3Ø12" }, Texts(BarCalculator.TwoKindsEnum.NotMoreThanOneOdd));
        Assert.Equal(new[] { "2Ø14" }, Texts(BarCalculator.TwoKindsEnum.OnlyEven));
        // With false in the mixing slot only single-diameter groups come back, again by rising
        // area from 603.19 (3Ø16) to 804.25 (4Ø16). 8Ø12, at 904.78, is over 900.
        var one = BarCalculator.GetChoices(600, 900, 1, 100, 12, 16, false, BarCalculator.TwoKindsEnum.AnyNumber, default, dias);
        Assert.Equal(new[] { "3Ø16", "4Ø14", "6Ø12", "5Ø14", "7Ø12", "4Ø16" }, one.Select(g => g.ToString()));
        Assert.Equal(603.19, one[0].TotalArea, 2);
        // Only Ø12 is allowed and 5 stands in place of 100. 5Ø12 gives just 565.49 mm², short of
        // 600, so the list is empty.
        Assert.Empty(BarCalculator.GetChoices(600, 900, 1, 5, 12, 12, false, BarCalculator.TwoKindsEnum.AnyNumber, default, dias));
        // Zero-count kinds are ignored and the order of the pairs does not matter: 0Ø12 + 3Ø14
        // equals 3Ø14 + 0Ø16.
        Assert.True(new BarsGroup(0, 12, 3, 14) == new BarsGroup(3, 14, 0, 16));
        // 201.06 mm² is four Ø8 bar areas of 50.27 mm² each.
        Assert.Equal(201.06, BarCalculator.CalcStirrupsArea(8, 2, 150).AreaPerSection, 2);
        // 150 mm² takes three Ø8 legs (50.3 mm² each): two stirrups.
        Assert.Equal(2, BarCalculator.CalcStirrupsCount(150, 8));
    }
}

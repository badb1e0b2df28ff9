/*
 * Checks library calculations directly, without the device, against hand-worked values for
 * sections, fixed-end forces, continuous beams and seismic loads. A third argument to Assert.Equal
 * rounds both sides to that many decimals.
 */
using EvleTix.Library.Concrete.SyrianCode.Analysis;
using EvleTix.Library.Engineering.FixedEndForces;
using EvleTix.Library.Engineering.SectionProperties;
using Xunit;

namespace EvleTix.Tests.Library;

public class AnalysisTests
{
    [Fact]
    public void SectionProperties_RectangleAndTee()
    {
        var r = Rectangle.Calculate(300, 500);
        Assert.Equal(150000, r.Area);
        // 300 × 500³ / 12 gives the moment about the centroid; Ix adds A × 250² to give the moment
        // about the base.
        Assert.Equal(3.125e9, r.Ix1);
        Assert.Equal(1.25e10, r.Ix);
        // Read as a 600 × 100 flange on a 200 × 400 web, the area is 60000 + 80000 = 140000 and
        // the centroid sits 307.143 above the base.
        var t = TSection.Calculate(600, 500, 100, 200);
        Assert.Equal(SectionPropertiesResultEnum.ResultOK, t.Status);
        Assert.Equal(140000, t.Area, 6);
        Assert.Equal(307.143, t.Yc, 3);
        Assert.Equal(3.25952, t.Ix1 / 1e9, 5);
        Assert.Equal(SectionPropertiesResultEnum.NotValidParameters, TSection.Calculate(200, 500, 100, 200).Status);
    }

    [Fact]
    public void FixedEndForces_UniformPointAndTrapezoid()
    {
        // For w = 10 and L = 6: wL²/12 = 30, wL/2 = 30, and the midspan moment wL²/24 = 15.
        var u = UniformLoadFullLength.Calculate(BeamSupportTypes.FixedTwoEnds, 6, 10);
        Assert.Equal((-30, 30, -30, 15), (u.Ma, u.Va, u.Vb, u.Mpos));
        var p = ConcentratedLoad.Calculate(BeamSupportTypes.SimplySupported, 6, 2, 12);
        Assert.Equal((8, 4, 16), (p.Ra, p.Rb, p.Mpos));
        // The load rises from 0 at x = 1 to 10 at x = 2, holds to 4 and falls to 0 at 5, for a
        // total of 30; the midspan moment is 45 − 6.667 − 5 = 33.333.
        var s = SymmetricalTrapezoidalLoad.Calculate(BeamSupportTypes.SimplySupported, 6, 1, 1, 2, 10);
        Assert.Equal(15, s.Va, 6);
        Assert.Equal(33.3333, s.Mpos, 4);
        Assert.Equal(3, s.Xpos, 6);
        // Loaded over 0 to 3, the cantilever carries 20 at a lever of 1.5 m, so Ma = −30.
        var c = SymmetricalTrapezoidalLoad.Calculate(BeamSupportTypes.Cantilever, 6, 0, 1, 1, 10);
        Assert.Equal(-30, c.Ma, 6);
        Assert.Equal(20, c.Va, 6);
        Assert.Equal(0, c.Mpos, 6);
    }

    [Fact]
    public void ContinuousBeam_ThreeSpanCoefficients_AndLimits()
    {
        // The two loads sum to w = 20, so wL² = 500: end spans take wL²/10, the middle span
        // wL²/14, outer supports wL²/24 and inner supports wL²/10; the end shears are wL/2 = 50
        // and 1.15 × 50.
        var span = new ContinuousBeam.SpanInfo(5, 10, 10);
        var r = ContinuousBeam.CalcBeam(new[] { span, span, span }, ContinuousBeam.BeamTypeEnum.Beam);
        Assert.Equal(ContinuousBeam.ContinousBeamResultStateEnum.ResultOK, r.State);
        Assert.Equal(new[] { 50, 500.0 / 14, 50 }, r.Spans.Select(s => s.Moment));
        Assert.Equal(new[] { 500.0 / 24, 50, 50, 500.0 / 24 }, r.Supports.Select(s => s.Moment));
        Assert.Equal((50, 57.5), (r.Spans[0].LeftShear, Math.Round(r.Spans[0].RightShear, 9)));
        Assert.Equal(new[] { 50, 110, 110, 50.0 }, r.Supports.Select(s => Math.Round(s.Reaction, 9)));
        Assert.Equal(62.5, ContinuousBeam.CalcBeam(new[] { span }, ContinuousBeam.BeamTypeEnum.Slab).Spans[0].Moment);
        Assert.Equal(ContinuousBeam.ContinousBeamResultStateEnum.NotValidLoads, ContinuousBeam.CalcBeam(new[] { new ContinuousBeam.SpanInfo(5, 1, 3) }, ContinuousBeam.BeamTypeEnum.Beam).State);
        // The adjacent spans 4000 and 5400 differ by 35%.
        Assert.Equal(ContinuousBeam.ContinousBeamResultStateEnum.NotValidSpanLength, ContinuousBeam.CalcBeam(new[] { new ContinuousBeam.SpanInfo(4000, 1, 1), new ContinuousBeam.SpanInfo(5400, 1, 1) }, ContinuousBeam.BeamTypeEnum.Beam).State);
    }

    [Fact]
    public void Seismic_UBC97Distribution_IBCMinimumAndTables()
    {
        var stories = new[] { new Seismic.StoryInfo { Height = 3000, Weight = 1000 }, new Seismic.StoryInfo { Height = 3000, Weight = 1000 } };
        // T = 0.0731 × 6^0.75; the cap 2.5 × Ca × I × W / R = 327.27 governs; F1 = V × 3000 /
        // 9000; M = 109.09 × 3000 + 218.18 × 6000.
        var u = Seismic.CalcUBC97(stories, new Seismic.UBC97Parameters { Ct = 0.0731, R = 5.5, I = 1, Ca = 0.36, Cv = 0.54, Zone = Seismic.ZoneAreaEnum._3 });
        Assert.Equal(0.2802, u.Period, 4);
        Assert.Equal(327.27, u.V, 2);
        Assert.Equal(0, u.Ft);
        Assert.Equal(109.09, u.Stories[0].F, 2);
        Assert.Equal(1636363.6, u.Stories[0].M, 1);
        // T = 0.1 × 20 = 2; with S1 = 0.6 the minimum 0.5 × S1 × I / R = 0.06 governs, giving V =
        // 60.
        var ibc = Seismic.CalcIBC2009(new[] { new Seismic.StoryInfo { Height = 20000, Weight = 1000 } },
            new Seismic.IBC2009Parameters { Ct = 0.1, x = 1, I = 1, R = 5, Ss = 1, S1 = 0.6, Fa = 1, Fv = 1 });
        Assert.Equal(2, ibc.Period, 6);
        Assert.Equal(60, ibc.V, 6);
        Assert.Equal(0.36, Seismic.CalcCa(Seismic.SoilProfilesEnum.Sd, Seismic.ZoneAreaEnum._3, 1.2), 6);
        // Zone 4 gives 0.44 × Na; Na, Fa and k are interpolated between table rows.
        Assert.Equal(0.528, Seismic.CalcCa(Seismic.SoilProfilesEnum.Sd, Seismic.ZoneAreaEnum._4, 1.2), 6);
        Assert.Equal(1.35, Seismic.CalcNa(Seismic.SourceTypesEnum.A, 3.5), 6);
        Assert.Equal(1.32, Seismic.CalcFa(Seismic.SoilProfilesEnum.Sd, 0.6), 6);
        Assert.Equal(1.5, Seismic.CalcK(1.5));
    }
}

/*
 * Collects the span L, offsets a, b, d and the intensity q of a symmetrical trapezoidal load,
 * checks that the loaded pieces fit on the span, and passes the five values with the chosen
 * support type to SymmetricalTrapezoidalLoad.Calculate. The inherited base drives the flow: it
 * calls PrepareControls while building the layout and calls SetDefaultData for defaults and for
 * load fallbacks. It calls CheckValues and then DoCalculations only once every input holds a valid
 * value.
 */
namespace EvleTix.Tools;

using SmartAssembly.Attributes;

[DoNotObfuscate]
internal class EngFixedEndForcesSymmetricalTrapezoidalLoadFragment : _BaseEngFixedEndForcesToolFragment
{
    public EngFixedEndForcesSymmetricalTrapezoidalLoadFragment() : base(ToolsEnum.Eng_FixedEndForces_SymmetricalTrapezoidalLoad) { }

    Controls.NumericWithUnit numL;
    Controls.NumericWithUnit numA;
    Controls.NumericWithUnit numB;
    Controls.NumericWithUnit numD;
    Controls.NumericWithUnit numq;

    protected override string ConfigFileName => "EngFixedEndForcesSymmetricalTrapezoidalLoad";
    protected override int FigureFixedTwoEndsResource => Resource.Drawable.Engineering_SymmetricalTrapezoidalLoad_FixedTwoEndsFigure;
    protected override int FigureFixedOneEndsResource => Resource.Drawable.Engineering_SymmetricalTrapezoidalLoad_FixedOneEndFigure;
    protected override int FigureSimplySupportedResource => Resource.Drawable.Engineering_SymmetricalTrapezoidalLoad_SimplySupportedFigure;
    protected override int FigureCantileverResource => Resource.Drawable.Engineering_SymmetricalTrapezoidalLoad_CantileverFigure;

    protected override void PrepareControls()
    {
        numL = AddNumericControl("L", Library.Units.UnitTypes.Length);
        // Only a passes allowZero, so it is the one input given that flag; with no tag passed,
        // each title is also the key its value is saved under.
        numA = AddNumericControl("a", Library.Units.UnitTypes.Length, allowZero: true);
        numB = AddNumericControl("b", Library.Units.UnitTypes.Length);
        numD = AddNumericControl("d", Library.Units.UnitTypes.Length);
        numq = AddNumericControl("q", Library.Units.UnitTypes.UniformForceLiner);
    }

    protected override void SetDefaultData()
    {
        numL.Value = 5000;
        numA.Value = 0;
        numB.Value = 1000;
        numD.Value = 3000;
        numq.Value = 10;
    }

    /// <summary>
    /// The load occupies a + 2b + d along the span, so that total may reach but not pass L; the
    /// defaults give 0 + 2·1000 + 3000 = 5000, exactly L, which passes.
    /// </summary>
    protected override bool CheckValues() => numA.Value + 2 * numB.Value + numD.Value <= numL.Value;
    protected override Library.Engineering.FixedEndForces.FixedEndForcesResult DoCalculations() =>
        Library.Engineering.FixedEndForces.SymmetricalTrapezoidalLoad.Calculate(
            SelectedBeamSupportTypes, numL.Value, numA.Value, numB.Value, numD.Value, numq.Value);
}

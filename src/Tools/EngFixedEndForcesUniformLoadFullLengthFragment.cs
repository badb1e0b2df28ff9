/*
 * Takes only the span L and the intensity q of a uniform load over the full span, and passes them
 * with the selected support type to UniformLoadFullLength.Calculate. With no offsets, there is
 * nothing to fit on the span, so CheckValues always returns true. The base's check that every
 * input holds a valid value is therefore the only gate before calculating.
 */
namespace EvleTix.Tools;

using SmartAssembly.Attributes;

[DoNotObfuscate]
internal class EngFixedEndForcesUniformLoadFullLengthFragment : _BaseEngFixedEndForcesToolFragment
{
    public EngFixedEndForcesUniformLoadFullLengthFragment() : base(ToolsEnum.Eng_FixedEndForces_UniformLoadFullLength) { }

    Controls.NumericWithUnit numL;
    Controls.NumericWithUnit numq;

    protected override string ConfigFileName => "EngFixedEndForcesUniformLoadFullLength";
    protected override int FigureFixedTwoEndsResource => Resource.Drawable.Engineering_UniformLoadFullLength_FixedTwoEndsFigure;
    protected override int FigureFixedOneEndsResource => Resource.Drawable.Engineering_UniformLoadFullLength_FixedOneEndFigure;
    protected override int FigureSimplySupportedResource => Resource.Drawable.Engineering_UniformLoadFullLength_SimplySupportedFigure;
    protected override int FigureCantileverResource => Resource.Drawable.Engineering_UniformLoadFullLength_CantileverFigure;

    protected override void PrepareControls()
    {
        // The titles L and q also serve as the preference keys under which the base saves and
        // restores these two values.
        numL = AddNumericControl("L", Library.Units.UnitTypes.Length);
        numq = AddNumericControl("q", Library.Units.UnitTypes.UniformForceLiner);
    }

    protected override void SetDefaultData()
    {
        numL.Value = 5000;
        numq.Value = 10;
    }

    protected override bool CheckValues() => true;
    protected override Library.Engineering.FixedEndForces.FixedEndForcesResult DoCalculations() =>
        Library.Engineering.FixedEndForces.UniformLoadFullLength.Calculate(SelectedBeamSupportTypes, numL.Value, numq.Value);
}

/*
 * Reads the span L, offset a, loaded length d and intensity q for the Triangular3Load case and
 * passes them, with the selected support type, to Triangular3Load.Calculate. The base gates that
 * call on every input holding a valid value and on CheckValues returning true. PrepareControls is
 * called while the base builds the layout, so the titles L, a, d and q also become the keys for
 * saved values.
 */
namespace EvleTix.Tools;

using SmartAssembly.Attributes;

[DoNotObfuscate]
internal class EngFixedEndForcesTriangular3LoadFragment : _BaseEngFixedEndForcesToolFragment
{
    public EngFixedEndForcesTriangular3LoadFragment() : base(ToolsEnum.Eng_FixedEndForces_Triangular3Load) { }

    Controls.NumericWithUnit numL;
    Controls.NumericWithUnit numA;
    Controls.NumericWithUnit numD;
    Controls.NumericWithUnit numq;

    protected override string ConfigFileName => "EngFixedEndForcesTriangular3Load";
    protected override int FigureFixedTwoEndsResource => Resource.Drawable.Engineering_Triangular3Load_FixedTwoEndsFigure;
    protected override int FigureFixedOneEndsResource => Resource.Drawable.Engineering_Triangular3Load_FixedOneEndFigure;
    protected override int FigureSimplySupportedResource => Resource.Drawable.Engineering_Triangular3Load_SimplySupportedFigure;
    protected override int FigureCantileverResource => Resource.Drawable.Engineering_Triangular3Load_CantileverFigure;

    protected override void PrepareControls()
    {
        numL = AddNumericControl("L", Library.Units.UnitTypes.Length);
        numA = AddNumericControl("a", Library.Units.UnitTypes.Length, allowZero: true);
        numD = AddNumericControl("d", Library.Units.UnitTypes.Length);
        numq = AddNumericControl("q", Library.Units.UnitTypes.UniformForceLiner);
    }

    protected override void SetDefaultData()
    {
        numL.Value = 5000;
        numA.Value = 0;
        // The defaults cover the whole span, since a is zero and d equals L.
        numD.Value = 5000;
        numq.Value = 10;
    }

    /// <summary>
    /// Accepts a segment only when its far end a + d is at or before L; for example, a = 1000 with
    /// d = 5000 gives 6000, which exceeds 5000 and is rejected.
    /// </summary>
    protected override bool CheckValues() => numA.Value + numD.Value <= numL.Value;
    protected override Library.Engineering.FixedEndForces.FixedEndForcesResult DoCalculations() =>
        Library.Engineering.FixedEndForces.Triangular3Load.Calculate(SelectedBeamSupportTypes, numL.Value, numA.Value, numD.Value, numq.Value);
}

/*
 * Fixed-end-forces tool for a trapezoidal line load, described by a, d, q1 and q2, on a beam of
 * length L. The base fragment calls these overrides to create the five inputs, set the defaults,
 * check that the loaded part fits the span and compute the forces for the chosen support type. The
 * four figure properties give the image for each support type.
 */
using EvleTix.Controls;
using EvleTix.Library;
using FixedEndForces = EvleTix.Library.Engineering.FixedEndForces;

namespace EvleTix.Tools
{
    [SmartAssembly.Attributes.DoNotObfuscate]
    internal class EngFixedEndForcesTrapezoidalLoadFragment : _BaseEngFixedEndForcesToolFragment
    {
        private NumericWithUnit numL;
        private NumericWithUnit numA;
        private NumericWithUnit numD;
        private NumericWithUnit numq1;
        private NumericWithUnit numq2;

        public EngFixedEndForcesTrapezoidalLoadFragment() : base(ToolsEnum.Eng_FixedEndForces_TrapezoidalLoad)
        {
        }

        protected override string ConfigFileName
        {
            get { return "EngFixedEndForcesTrapezoidalLoad"; }
        }

        protected override int FigureFixedTwoEndsResource
        {
            get { return Resource.Drawable.Engineering_TrapezoidalLoad_FixedTwoEndsFigure; }
        }

        protected override int FigureFixedOneEndsResource
        {
            get { return Resource.Drawable.Engineering_TrapezoidalLoad_FixedOneEndFigure; }
        }

        protected override int FigureSimplySupportedResource
        {
            get { return Resource.Drawable.Engineering_TrapezoidalLoad_SimplySupportedFigure; }
        }

        protected override int FigureCantileverResource
        {
            get { return Resource.Drawable.Engineering_TrapezoidalLoad_CantileverFigure; }
        }

        protected override void PrepareControls()
        {
            numL = AddNumericControl("L", Units.UnitTypes.Length, false, false, null);
            numA = AddNumericControl("a", Units.UnitTypes.Length, true, false, null);
            numD = AddNumericControl("d", Units.UnitTypes.Length, false, false, null);
            // q1 and q2 use the per-length force unit type, while L, a and d are lengths.
            numq1 = AddNumericControl("q1", Units.UnitTypes.UniformForceLiner, false, false, null);
            numq2 = AddNumericControl("q2", Units.UnitTypes.UniformForceLiner, false, false, null);
        }

        protected override void SetDefaultData()
        {
            numL.Value = 5000d;
            // The defaults cover the full span: a 0 plus d 5000 equals L 5000, with q1 10 and q2
            // 5.
            numA.Value = 0d;
            numD.Value = 5000d;
            numq1.Value = 10d;
            numq2.Value = 5d;
        }

        protected override bool CheckValues()
        {
            // The loaded part must end on the beam, so a + d may not exceed L. The defaults 0 +
            // 5000 sit exactly on the limit and pass, while a 1000 with d 5000 fails.
            return numA.Value + numD.Value <= numL.Value;
        }

        protected override FixedEndForces.FixedEndForcesResult DoCalculations()
        {
            // SelectedBeamSupportTypes comes from the base class; the last argument is always true
            // for this tool.
            return FixedEndForces.TrapezoidalLoad.Calculate(SelectedBeamSupportTypes, numL.Value, numA.Value, numD.Value, numq1.Value, numq2.Value, true);
        }
    }
}

/*
 * Fixed-end-forces tool for one concentrated load P at distance a on a beam of length L. The base
 * fragment calls these overrides to build the inputs, fill the defaults, validate and compute the
 * result for the selected support type. The four figure properties give the image for each support
 * type.
 */
using EvleTix.Controls;
using EvleTix.Library;
using FixedEndForces = EvleTix.Library.Engineering.FixedEndForces;

namespace EvleTix.Tools
{
    [SmartAssembly.Attributes.DoNotObfuscate]
    internal class EngFixedEndForcesConcentratedLoadFragment : _BaseEngFixedEndForcesToolFragment
    {
        private NumericWithUnit numL;
        private NumericWithUnit numA;
        private NumericWithUnit numP;

        public EngFixedEndForcesConcentratedLoadFragment() : base(ToolsEnum.Eng_FixedEndForces_ConcentratedLoad)
        {
        }

        protected override string ConfigFileName
        {
            get { return "EngFixedEndForcesConcentratedLoad"; }
        }

        protected override int FigureFixedTwoEndsResource
        {
            get { return Resource.Drawable.Engineering_ConcentratedLoad_FixedTwoEndsFigure; }
        }

        protected override int FigureFixedOneEndsResource
        {
            get { return Resource.Drawable.Engineering_ConcentratedLoad_FixedOneEndFigure; }
        }

        protected override int FigureSimplySupportedResource
        {
            get { return Resource.Drawable.Engineering_ConcentratedLoad_SimplySupportedFigure; }
        }

        protected override int FigureCantileverResource
        {
            get { return Resource.Drawable.Engineering_ConcentratedLoad_CantileverFigure; }
        }

        protected override void PrepareControls()
        {
            // Each call returns the created control, which is kept in a field so the overrides
            // below can read its value.
            numL = AddNumericControl("L", Units.UnitTypes.Length, false, false, null);
            numA = AddNumericControl("a", Units.UnitTypes.Length, true, false, null);
            numP = AddNumericControl("P", Units.UnitTypes.Force, false, false, null);
        }

        protected override void SetDefaultData()
        {
            // The defaults put the load at mid-span: a = 2500 is half of L = 5000.
            numL.Value = 5000d;
            numA.Value = 2500d;
            numP.Value = 10000d;
        }

        protected override bool CheckValues()
        {
            // The load must lie on the beam. With L 5000, an a of 2500 passes and 6000 fails; a
            // equal to L is allowed.
            return numA.Value <= numL.Value;
        }

        protected override FixedEndForces.FixedEndForcesResult DoCalculations()
        {
            // SelectedBeamSupportTypes comes from the base class, so the same inputs give
            // different forces for each support type.
            return FixedEndForces.ConcentratedLoad.Calculate(SelectedBeamSupportTypes, numL.Value, numA.Value, numP.Value);
        }
    }
}

/*
 * Fixed-end-forces tool for one concentrated moment M at distance a on a beam of length L. The
 * base fragment calls these overrides to create the three inputs, set the defaults, check the
 * position and compute the forces for the chosen support type. The four figure properties give the
 * image for each support type.
 */
using EvleTix.Controls;
using EvleTix.Library;
using FixedEndForces = EvleTix.Library.Engineering.FixedEndForces;

namespace EvleTix.Tools
{
    [SmartAssembly.Attributes.DoNotObfuscate]
    internal class EngFixedEndForcesConcentratedMomentFragment : _BaseEngFixedEndForcesToolFragment
    {
        private NumericWithUnit numL;
        private NumericWithUnit numA;
        private NumericWithUnit numM;

        public EngFixedEndForcesConcentratedMomentFragment() : base(ToolsEnum.Eng_FixedEndForces_ConcentratedMoment)
        {
        }

        protected override string ConfigFileName
        {
            get { return "EngFixedEndForcesConcentratedMoment"; }
        }

        protected override int FigureFixedTwoEndsResource
        {
            get { return Resource.Drawable.Engineering_ConcentratedMoment_FixedTwoEndsFigure; }
        }

        protected override int FigureFixedOneEndsResource
        {
            get { return Resource.Drawable.Engineering_ConcentratedMoment_FixedOneEndFigure; }
        }

        protected override int FigureSimplySupportedResource
        {
            get { return Resource.Drawable.Engineering_ConcentratedMoment_SimplySupportedFigure; }
        }

        protected override int FigureCantileverResource
        {
            get { return Resource.Drawable.Engineering_ConcentratedMoment_CantileverFigure; }
        }

        protected override void PrepareControls()
        {
            numL = AddNumericControl("L", Units.UnitTypes.Length, false, false, null);
            numA = AddNumericControl("a", Units.UnitTypes.Length, true, false, null);
            // Unlike L and a, M is created with true as the fourth argument; the returned controls
            // are kept for the overrides below.
            numM = AddNumericControl("M", Units.UnitTypes.Moment, false, true, null);
        }

        protected override void SetDefaultData()
        {
            numL.Value = 5000d;
            numA.Value = 2500d;
            // The default moment of 1e7 sits at a = 2500, half of L = 5000.
            numM.Value = 1e+07;
        }

        protected override bool CheckValues()
        {
            // The moment must lie on the beam. With L 5000, an a of 2500 passes and 6000 fails; a
            // equal to L is allowed.
            return numA.Value <= numL.Value;
        }

        protected override FixedEndForces.FixedEndForcesResult DoCalculations()
        {
            // SelectedBeamSupportTypes comes from the base class, so the same inputs give
            // different end forces for each support type.
            return FixedEndForces.ConcentratedMoment.Calculate(SelectedBeamSupportTypes, numL.Value, numA.Value, numM.Value);
        }
    }
}

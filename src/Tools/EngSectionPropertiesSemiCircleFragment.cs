/*
 * Plugs a semicircle into the shared section-properties screen with one radius input R, defaulting
 * to 10, that DoCalculations hands to the semicircle calculator once the base class finds it
 * valid.
 */
using EvleTix.Controls;

namespace EvleTix.Tools
{
    [SmartAssembly.Attributes.DoNotObfuscate]
    class EngSectionPropertiesSemiCircleFragment : _BaseSectionPropertiesToolFragment
    {
        NumericWithUnit numR;

        protected override string ConfigFileName => "EngSectionPropertiesSemiCircle";
        protected override int FigureResource => Resource.Drawable.Eng_SectionProperties_SemiCircle;

        public EngSectionPropertiesSemiCircleFragment() : base(ToolsEnum.Eng_SectionProperties_SemiCircle)
        {
        }

        protected override void PrepareInputControls()
        {
            numR = AddInput("R", "R");
        }

        protected override void SetDefaultData()
        {
            // The base class also runs this before loading saved values, so 10 is the fallback
            // when none is stored.
            numR.Value = 10;
        }

        protected override Library.Engineering.SectionProperties.SectionPropertiesResult DoCalculations()
        {
            return Library.Engineering.SectionProperties.SemiCircle.Calculate(numR.Value);
        }
    }
}

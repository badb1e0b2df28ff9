/*
 * Plugs a solid circle into the shared section-properties screen with a single radius input R,
 * defaulting to 10, which DoCalculations passes to the circle calculator whenever the base class
 * finds the input valid.
 */
using EvleTix.Controls;

namespace EvleTix.Tools
{
    [SmartAssembly.Attributes.DoNotObfuscate]
    class EngSectionPropertiesCircleFragment : _BaseSectionPropertiesToolFragment
    {
        NumericWithUnit numR;

        protected override string ConfigFileName => "EngSectionPropertiesCircle";
        protected override int FigureResource => Resource.Drawable.Eng_SectionProperties_Circle;

        public EngSectionPropertiesCircleFragment() : base(ToolsEnum.Eng_SectionProperties_Circle)
        {
        }

        protected override void PrepareInputControls()
        {
            // Tag R is the preference key used to save and restore this value.
            numR = AddInput("R", "R");
        }

        protected override void SetDefaultData()
        {
            numR.Value = 10;
        }

        protected override Library.Engineering.SectionProperties.SectionPropertiesResult DoCalculations()
        {
            return Library.Engineering.SectionProperties.Circle.Calculate(numR.Value);
        }
    }
}

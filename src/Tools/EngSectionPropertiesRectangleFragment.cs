/*
 * Plugs a solid rectangle into the shared section-properties screen with two length inputs, B and
 * H, defaulting to 10 and 20; DoCalculations hands them to the rectangle calculator after the base
 * class validates both.
 */
using EvleTix.Controls;

namespace EvleTix.Tools
{
    [SmartAssembly.Attributes.DoNotObfuscate]
    class EngSectionPropertiesRectangleFragment : _BaseSectionPropertiesToolFragment
    {
        NumericWithUnit numB, numH;

        protected override string ConfigFileName => "EngSectionPropertiesRectangle";
        protected override int FigureResource => Resource.Drawable.Eng_SectionProperties_Rectangle;

        public EngSectionPropertiesRectangleFragment() : base(ToolsEnum.Eng_SectionProperties_Rectangle)
        {
        }

        protected override void PrepareInputControls()
        {
            // The tags double as keys under which the base class saves and restores the values.
            numB = AddInput("B", "B");
            numH = AddInput("H", "H");
        }

        protected override void SetDefaultData()
        {
            numB.Value = 10;
            numH.Value = 20;
        }

        protected override Library.Engineering.SectionProperties.SectionPropertiesResult DoCalculations()
        {
            return Library.Engineering.SectionProperties.Rectangle.Calculate(numB.Value, numH.Value);
        }
    }
}

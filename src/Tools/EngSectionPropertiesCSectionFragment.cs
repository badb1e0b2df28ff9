/*
 * Plugs the C-section shape into the shared section-properties screen: the base class calls
 * PrepareInputControls while building the layout, SetDefaultData for defaults and saved-value
 * fallbacks, and DoCalculations once every input is valid, then shows the returned result.
 */
using EvleTix.Controls;

namespace EvleTix.Tools
{
    [SmartAssembly.Attributes.DoNotObfuscate]
    class EngSectionPropertiesCSectionFragment : _BaseSectionPropertiesToolFragment
    {
        NumericWithUnit numB, numH, numt1, numt2;

        protected override string ConfigFileName => "EngSectionPropertiesCSection";

        protected override int FigureResource => Resource.Drawable.Eng_SectionProperties_CSection;

        public EngSectionPropertiesCSectionFragment() : base(ToolsEnum.Eng_SectionProperties_CSection)
        {
        }

        protected override void PrepareInputControls()
        {
            // Inputs appear in the order added, and each tag is also the preference key under
            // which the base class saves and reloads the value.
            numB = AddInput("B", "B");
            numH = AddInput("H", "H");
            numt1 = AddInput("t1", "t1");
            numt2 = AddInput("t2", "t2");
        }

        protected override void SetDefaultData()
        {
            numB.Value = 10;
            numH.Value = 20;
            numt1.Value = 3;
            numt2.Value = 3;
        }

        protected override Library.Engineering.SectionProperties.SectionPropertiesResult DoCalculations()
        {
            return Library.Engineering.SectionProperties.CSection.Calculate(numB.Value, numH.Value, numt1.Value, numt2.Value);
        }
    }
}

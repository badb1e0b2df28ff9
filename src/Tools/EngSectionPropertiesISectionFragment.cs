/*
 * Plugs an I-section into the shared section-properties screen with inputs B, H, t1 and t2,
 * defaulting to 10, 20, 3 and 3; the base class validates them and calls DoCalculations, which
 * returns the I-section calculator's result.
 */
using EvleTix.Controls;

namespace EvleTix.Tools
{
    [SmartAssembly.Attributes.DoNotObfuscate]
    class EngSectionPropertiesISectionFragment : _BaseSectionPropertiesToolFragment
    {
        NumericWithUnit numB, numH, numt1, numt2;

        protected override string ConfigFileName => "EngSectionPropertiesISection";

        protected override int FigureResource => Resource.Drawable.Eng_SectionProperties_ISection;

        public EngSectionPropertiesISectionFragment() : base(ToolsEnum.Eng_SectionProperties_ISection)
        {
        }

        /// <summary>
        /// Each AddInput appends a control to the input layout, so this order is the on-screen
        /// order.
        /// </summary>
        protected override void PrepareInputControls()
        {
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
            return Library.Engineering.SectionProperties.ISection.Calculate(numB.Value, numH.Value, numt1.Value, numt2.Value);
        }
    }
}

/*
 * Plugs a hollow rectangle into the shared section-properties screen with four length inputs, B,
 * H, t1 and t2; the base class creates, fills and watches them, and calls DoCalculations once all
 * are valid to get the hollow-rectangle result.
 */
using EvleTix.Controls;

namespace EvleTix.Tools
{
    [SmartAssembly.Attributes.DoNotObfuscate]
    class EngSectionPropertiesHollowRectangleFragment : _BaseSectionPropertiesToolFragment
    {
        NumericWithUnit numB, numH, numt1, numt2;

        protected override string ConfigFileName => "EngSectionPropertiesHollowRectangle";
        protected override int FigureResource => Resource.Drawable.Eng_SectionProperties_HollowRectangle;

        public EngSectionPropertiesHollowRectangleFragment() : base(ToolsEnum.Eng_SectionProperties_HollowRectangle)
        {
        }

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
            // Values are passed by position, so this argument order, not the field names, decides
            // which input feeds each calculator parameter.
            return Library.Engineering.SectionProperties.HollowRectangle.Calculate(numB.Value, numH.Value, numt1.Value, numt2.Value);
        }
    }
}

/*
 * Plugs an isosceles trapezoid into the shared section-properties screen with three length inputs;
 * the base class fills them with defaults or saved values and calls DoCalculations once all three
 * are valid.
 */
using EvleTix.Controls;

namespace EvleTix.Tools
{
    [SmartAssembly.Attributes.DoNotObfuscate]
    class EngSectionPropertiesIsoscelesTrapezoidFragment : _BaseSectionPropertiesToolFragment
    {
        NumericWithUnit numB, numH, numA;

        protected override string ConfigFileName => "EngSectionPropertiesIsoscelesTrapezoid";
        protected override int FigureResource => Resource.Drawable.Eng_SectionProperties_IsoscelesTrapezoid;

        public EngSectionPropertiesIsoscelesTrapezoidFragment() : base(ToolsEnum.Eng_SectionProperties_IsoscelesTrapezoid)
        {
        }

        protected override void PrepareInputControls()
        {
            // A is added before H, so it is shown second, and DoCalculations passes the values in
            // the same B, A, H order.
            numB = AddInput("B", "B");
            numA = AddInput("A", "A");
            numH = AddInput("H", "H");
        }

        protected override void SetDefaultData()
        {
            numB.Value = 20;
            numA.Value = 10;
            numH.Value = 15;
        }

        protected override Library.Engineering.SectionProperties.SectionPropertiesResult DoCalculations()
        {
            return Library.Engineering.SectionProperties.IsoscelesTrapezoid.Calculate(numB.Value, numA.Value, numH.Value);
        }
    }
}

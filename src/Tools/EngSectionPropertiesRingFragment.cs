/*
 * Plugs a ring into the shared section-properties screen with two radius inputs, R1 and R2, that
 * the base class validates before DoCalculations passes them on in that order.
 */
using EvleTix.Controls;

namespace EvleTix.Tools
{
    [SmartAssembly.Attributes.DoNotObfuscate]
    class EngSectionPropertiesRingFragment : _BaseSectionPropertiesToolFragment
    {
        NumericWithUnit numR1, numR2;

        protected override string ConfigFileName => "EngSectionPropertiesRing";
        protected override int FigureResource => Resource.Drawable.Eng_SectionProperties_Ring;

        public EngSectionPropertiesRingFragment() : base(ToolsEnum.Eng_SectionProperties_Ring)
        {
        }

        protected override void PrepareInputControls()
        {
            numR1 = AddInput("R1", "R1");
            numR2 = AddInput("R2", "R2");
        }

        protected override void SetDefaultData()
        {
            // Defaults give R1 the larger radius, 20 against 10 for R2; the base class also uses
            // them as fallbacks when no saved value exists.
            numR1.Value = 20;
            numR2.Value = 10;
        }

        protected override Library.Engineering.SectionProperties.SectionPropertiesResult DoCalculations()
        {
            return Library.Engineering.SectionProperties.Ring.Calculate(numR1.Value, numR2.Value);
        }
    }
}

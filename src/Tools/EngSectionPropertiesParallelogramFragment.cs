/*
 * Plugs a parallelogram into the shared section-properties screen with inputs B, H and A, which
 * DoCalculations passes in that order to the parallelogram calculator once the base class finds
 * all three valid.
 */
using EvleTix.Controls;

namespace EvleTix.Tools
{
    [SmartAssembly.Attributes.DoNotObfuscate]
    class EngSectionPropertiesParallelogramFragment : _BaseSectionPropertiesToolFragment
    {
        NumericWithUnit numB, numH, numA;

        protected override string ConfigFileName => "EngSectionPropertiesParallelogram";
        protected override int FigureResource => Resource.Drawable.Eng_SectionProperties_Parallelogram;

        public EngSectionPropertiesParallelogramFragment() : base(ToolsEnum.Eng_SectionProperties_Parallelogram)
        {
        }

        protected override void PrepareInputControls()
        {
            numB = AddInput("B", "B");
            numH = AddInput("H", "H");
            // The extra true argument lets A accept zero and negative values, while B and H keep
            // the AddInput default that refuses both.
            numA = AddInput("A", "A", true);
        }

        protected override void SetDefaultData()
        {
            numB.Value = 10;
            numH.Value = 20;
            numA.Value = 5;
        }

        protected override Library.Engineering.SectionProperties.SectionPropertiesResult DoCalculations()
        {
            return Library.Engineering.SectionProperties.Parallelogram.Calculate(numB.Value, numH.Value, numA.Value);
        }
    }
}

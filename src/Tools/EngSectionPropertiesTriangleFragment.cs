/*
 * Plugs a triangle into the shared section-properties screen with inputs B, H and A; the base
 * class watches them and calls DoCalculations, which returns the triangle calculator's result,
 * when all three are valid.
 */
using EvleTix.Controls;

namespace EvleTix.Tools
{
    [SmartAssembly.Attributes.DoNotObfuscate]
    class EngSectionPropertiesTriangleFragment : _BaseSectionPropertiesToolFragment
    {
        NumericWithUnit numB, numH, numA;

        protected override string ConfigFileName => "EngSectionPropertiesTriangle";
        protected override int FigureResource => Resource.Drawable.Eng_SectionProperties_Triangle;

        public EngSectionPropertiesTriangleFragment() : base(ToolsEnum.Eng_SectionProperties_Triangle)
        {
        }

        protected override void PrepareInputControls()
        {
            numB = AddInput("B", "B");
            numH = AddInput("H", "H");
            // Passing true lets A be zero or negative, which B and H do not accept.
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
            return Library.Engineering.SectionProperties.Triangle.Calculate(numB.Value, numH.Value, numA.Value);
        }
    }
}

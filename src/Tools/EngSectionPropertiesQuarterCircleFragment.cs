/*
 * Takes one radius R and returns QuarterCircle.Calculate's result to the base section-properties
 * tool. PrepareInputControls creates the field, so it must run before SetDefaultData, which sets
 * 10, or before DoCalculations reads it.
 */
using EvleTix.Controls;
using EvleTix.Library.Engineering.SectionProperties;
using SmartAssembly.Attributes;

namespace EvleTix.Tools
{
	[DoNotObfuscate]
	class EngSectionPropertiesQuarterCircleFragment : _BaseSectionPropertiesToolFragment
	{
		NumericWithUnit numR;
		public EngSectionPropertiesQuarterCircleFragment() : base(ToolsEnum.Eng_SectionProperties_QuarterCircle)
		{
			
		}

		protected override string ConfigFileName => "EngSectionPropertiesQuarterCircle";

		protected override int FigureResource => Resource.Drawable.EngSectionPropertiesQuarterCircle;

		protected override void PrepareInputControls()
		{
			numR = AddInput("R", "R", false);
		}

		protected override void SetDefaultData()
		{
			numR.Value = 10;
		}

		protected override SectionPropertiesResult DoCalculations()
		{
			return QuarterCircle.Calculate(numR.Value);
		}

	}
}

/*
 * Takes one radius R and returns QuarterCircularSpandrel.Calculate's result to the base
 * section-properties tool. PrepareInputControls creates the field, so it must run before
 * SetDefaultData, which sets 10, or before DoCalculations reads it.
 */
using EvleTix.Controls;
using EvleTix.Library.Engineering.SectionProperties;
using SmartAssembly.Attributes;

namespace EvleTix.Tools
{
	[DoNotObfuscate]
	class EngSectionPropertiesQuarterCircularSpandrelFragment : _BaseSectionPropertiesToolFragment
	{
		NumericWithUnit numR;
		public EngSectionPropertiesQuarterCircularSpandrelFragment() : base(ToolsEnum.Eng_SectionProperties_QuarterCircularSpandrel)
		{
			
		}

		protected override string ConfigFileName => "EngSectionPropertiesQuarterCircularSpandrel";

		protected override int FigureResource => Resource.Drawable.EngSectionPropertiesQuarterCircularSpandrel;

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
			return QuarterCircularSpandrel.Calculate(numR.Value);
		}

	}
}

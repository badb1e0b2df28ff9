/*
 * Feeds two radii, R1 and R2, into Ellipse.Calculate and returns the result to the base
 * section-properties tool, which owns the screen and the figure. PrepareInputControls creates both
 * inputs, so it must run before SetDefaultData (15 and 10) or DoCalculations uses the fields.
 */
using EvleTix.Controls;
using EvleTix.Library.Engineering.SectionProperties;
using SmartAssembly.Attributes;

namespace EvleTix.Tools
{
	[DoNotObfuscate]
	class EngSectionPropertiesEllipseFragment : _BaseSectionPropertiesToolFragment
	{
		NumericWithUnit numR1;
		NumericWithUnit numR2;
		public EngSectionPropertiesEllipseFragment() : base(ToolsEnum.Eng_SectionProperties_Ellipse)
		{

		}

		protected override string ConfigFileName => "EngSectionPropertiesEllipse";

		protected override int FigureResource => Resource.Drawable.EngSectionPropertiesEllipse;

		protected override void PrepareInputControls()
		{
			numR1 = AddInput("R1", "R1", false);
			numR2 = AddInput("R2", "R2", false);
		}

		protected override void SetDefaultData()
		{
			numR1.Value = 15;
			numR2.Value = 10;
		}

		protected override SectionPropertiesResult DoCalculations()
		{
			return Ellipse.Calculate(numR1.Value, numR2.Value);
		}

	}
}

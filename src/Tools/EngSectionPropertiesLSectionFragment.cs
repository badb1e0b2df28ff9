/*
 * Collects four sizes for an L section, L1, L2, t1 and t2, and returns LSection.Calculate's result
 * to the base section-properties tool. PrepareInputControls creates the fields, so it must run
 * before SetDefaultData or DoCalculations reads them.
 */
using EvleTix.Controls;
using EvleTix.Library.Engineering.SectionProperties;
using SmartAssembly.Attributes;

namespace EvleTix.Tools
{
	[DoNotObfuscate]
	class EngSectionPropertiesLSectionFragment : _BaseSectionPropertiesToolFragment
	{
		NumericWithUnit numL1;
		NumericWithUnit numL2;
		NumericWithUnit numt1;
		NumericWithUnit numt2;

		public EngSectionPropertiesLSectionFragment() : base(ToolsEnum.Eng_SectionProperties_LSection)
		{
			
		}

		protected override string ConfigFileName => "EngSectionPropertiesLSection";

		protected override int FigureResource => Resource.Drawable.EngSectionPropertiesLSection;

		protected override void PrepareInputControls()
		{
			numL1 = AddInput("L1", "L1", false);
			numL2 = AddInput("L2", "L2", false);
			numt1 = AddInput("t1", "t1", false);
			numt2 = AddInput("t2", "t2", false);
		}

		protected override void SetDefaultData()
		{
			numL1.Value = 10;
			numL2.Value = 20;
			numt1.Value = 3;
			numt2.Value = 3;
		}

		protected override SectionPropertiesResult DoCalculations()
		{
			// The arguments follow the input order L1, L2, t1, t2. With the defaults this call is
			// LSection.Calculate(10, 20, 3, 3).
			return LSection.Calculate(numL1.Value, numL2.Value, numt1.Value, numt2.Value);
		}

	}
}

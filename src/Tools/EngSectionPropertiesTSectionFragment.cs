/*
 * Collects four sizes for a T section, B, H, t1 and t2, and returns TSection.Calculate's result to
 * the base section-properties tool. PrepareInputControls creates the fields, so it must run before
 * SetDefaultData or DoCalculations reads them.
 */
using EvleTix.Controls;
using EvleTix.Library.Engineering.SectionProperties;
using SmartAssembly.Attributes;

namespace EvleTix.Tools
{
	[DoNotObfuscate]
	class EngSectionPropertiesTSectionFragment : _BaseSectionPropertiesToolFragment
	{
		NumericWithUnit numB;
		NumericWithUnit numH;
		NumericWithUnit numt1;
		NumericWithUnit numt2;

		public EngSectionPropertiesTSectionFragment() : base(ToolsEnum.Eng_SectionProperties_TSection)
		{
			
		}

		protected override string ConfigFileName => "EngSectionPropertiesTSection";

		protected override int FigureResource => Resource.Drawable.EngSectionPropertiesTSection;

		protected override void PrepareInputControls()
		{
			numB = AddInput("B", "B", false);
			numH = AddInput("H", "H", false);
			numt1 = AddInput("t1", "t1", false);
			numt2 = AddInput("t2", "t2", false);
		}

		protected override void SetDefaultData()
		{
			numB.Value = 10;
			numH.Value = 20;
			numt1.Value = 3;
			numt2.Value = 3;
		}

		protected override SectionPropertiesResult DoCalculations()
		{
			// The arguments follow the input order B, H, t1, t2. With the defaults this call is
			// TSection.Calculate(10, 20, 3, 3).
			return TSection.Calculate(numB.Value, numH.Value, numt1.Value, numt2.Value);
		}

	}
}

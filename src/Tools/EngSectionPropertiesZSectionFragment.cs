/*
 * Collects four sizes for a Z section, B, H, t1 and t2, and returns ZSection.Calculate's result to
 * the base section-properties tool. PrepareInputControls creates the fields, so it must run before
 * SetDefaultData or DoCalculations reads them.
 */
using EvleTix.Controls;
using EvleTix.Library.Engineering.SectionProperties;
using SmartAssembly.Attributes;

namespace EvleTix.Tools
{
	[DoNotObfuscate]
	class EngSectionPropertiesZSectionFragment : _BaseSectionPropertiesToolFragment
	{
		NumericWithUnit numB;
		NumericWithUnit numH;
		NumericWithUnit numt1;
		NumericWithUnit numt2;

		public EngSectionPropertiesZSectionFragment() : base(ToolsEnum.Eng_SectionProperties_ZSection)
		{
			
		}

		protected override string ConfigFileName => "EngSectionPropertiesZSection";

		protected override int FigureResource => Resource.Drawable.EngSectionPropertiesZSection;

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
			// ZSection.Calculate(10, 20, 3, 3).
			return ZSection.Calculate(numB.Value, numH.Value, numt1.Value, numt2.Value);
		}

	}
}

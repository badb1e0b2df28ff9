/*
 * Collects four sizes for a trapezoid, B, A, C and H, and returns Trapezoid.Calculate's result to
 * the base section-properties tool. PrepareInputControls creates the fields, so it must run before
 * SetDefaultData or DoCalculations reads them.
 */
using EvleTix.Controls;
using EvleTix.Library.Engineering.SectionProperties;
using SmartAssembly.Attributes;

namespace EvleTix.Tools
{
	[DoNotObfuscate]
	class EngSectionPropertiesTrapezoidFragment : _BaseSectionPropertiesToolFragment
	{
		NumericWithUnit numB;
		NumericWithUnit numH;
		NumericWithUnit numA;
		NumericWithUnit numC;
		public EngSectionPropertiesTrapezoidFragment() : base(ToolsEnum.Eng_SectionProperties_Trapezoid)
		{
			
		}

		protected override string ConfigFileName => "EngSectionPropertiesTrapezoid";

		protected override int FigureResource => Resource.Drawable.EngSectionPropertiesTrapezoid;

		protected override void PrepareInputControls()
		{
			numB = AddInput("B", "B", false);
			numA = AddInput("A", "A", false);
			// C is the only input in this file added with the third AddInput argument set to true.
			// The inputs are added as B, A, C, H, and Calculate takes them in that same order.
			numC = AddInput("C", "C", true);
			numH = AddInput("H", "H", false);
		}

		protected override void SetDefaultData()
		{
			numB.Value = 20;
			numA.Value = 10;
			numC.Value = 2;
			numH.Value = 15;
		}

		protected override SectionPropertiesResult DoCalculations()
		{
			return Trapezoid.Calculate(numB.Value, numA.Value, numC.Value, numH.Value);
		}

	}
}

/*
 * Collects B and H for a parabola and returns Parabola.Calculate's result to the base
 * section-properties tool. PrepareInputControls creates both fields, so it must run before
 * SetDefaultData (10 and 20) or DoCalculations reads them.
 */
using EvleTix.Controls;
using EvleTix.Library.Engineering.SectionProperties;
using SmartAssembly.Attributes;

namespace EvleTix.Tools
{
	[DoNotObfuscate]
	class EngSectionPropertiesParabolaFragment : _BaseSectionPropertiesToolFragment
	{
		NumericWithUnit numB;
		NumericWithUnit numH;
		
		public EngSectionPropertiesParabolaFragment() : base(ToolsEnum.Eng_SectionProperties_Parabola)
		{
			
		}

		protected override string ConfigFileName => "EngSectionPropertiesParabola";

		protected override int FigureResource => Resource.Drawable.EngSectionPropertiesParabola;

		protected override void PrepareInputControls()
		{
			numB = AddInput("B", "B", false);
			numH = AddInput("H", "H", false);
		}

		protected override void SetDefaultData()
		{
			numB.Value = 10;
			numH.Value = 20;
		}

		protected override SectionPropertiesResult DoCalculations()
		{
			return Parabola.Calculate(numB.Value, numH.Value);
		}

	}
}

/*
 * Takes a radius R and an angle alpha for a circular sector and passes them to
 * CircleSector.Calculate, whose result goes back to the base section-properties tool.
 * PrepareInputControls creates the input fields, so it must run before SetDefaultData or
 * DoCalculations reads them.
 */
using EvleTix.Controls;
using EvleTix.Library.Engineering.SectionProperties;
using SmartAssembly.Attributes;

namespace EvleTix.Tools
{
	[DoNotObfuscate]
	class EngSectionPropertiesCircleSectorFragment : _BaseSectionPropertiesToolFragment
	{
		NumericWithUnit numR;
		NumericWithUnit numAlpha;
		public EngSectionPropertiesCircleSectorFragment() : base(ToolsEnum.Eng_SectionProperties_CircleSector)
		{
			
		}

		protected override string ConfigFileName => "EngSectionPropertiesCircleSector";

		protected override int FigureResource => Resource.Drawable.EngSectionPropertiesCircleSector;

		protected override void PrepareInputControls()
		{
			numR = AddInput("R", "R", false);
			numAlpha = AddInput(AlphaSymbol, "alpha", false);
			// The angle input is labelled with a degree symbol instead of a length unit, so its
			// default of 60 is in degrees.
			numAlpha.UnitOverride = DegreeSymbol;
		}

		protected override void SetDefaultData()
		{
			numR.Value = 10;
			numAlpha.Value = 60;
		}

		protected override SectionPropertiesResult DoCalculations()
		{
			return CircleSector.Calculate(numR.Value, numAlpha.Value);
		}

	}
}

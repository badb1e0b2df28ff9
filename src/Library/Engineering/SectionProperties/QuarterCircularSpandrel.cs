/*
 * Gives a quarter circular spandrel's properties for radius r by scaling fixed coefficients with
 * r, r² or r⁴; Ix1 comes from a closed form in π and Iy1 is set equal to it.
 */
using System;

namespace EvleTix.Library.Engineering.SectionProperties
{
	internal class QuarterCircularSpandrel
	{
		public static SectionPropertiesResult Calculate(double r)
		{
			SectionPropertiesResult Result = new SectionPropertiesResult();

			double R2 = Math.Pow(r, 2);
			double R4 = Math.Pow(r, 4);
			double pi = Math.PI;
			double pi2 = Math.Pow(pi, 2);

			Result.Xc = 0.7766320610542479 * r;
			Result.Yc = 0.22336793894575216 * r;
			Result.Area = 0.21460183660255172 * R2;
			Result.Ix1 = (9 * pi2 - 84 * pi + 176) / (144 * (4 - pi)) * R4;
			Result.Iy1 = Result.Ix1;
			Result.Ix1y1 = 0.00443867684237464 * R4;

			Result.Status = SectionPropertiesResultEnum.ResultOK;

			return Result;
		}
	}
}

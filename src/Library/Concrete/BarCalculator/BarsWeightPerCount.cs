/*
 * Computes the weight of each set of bars and the sum of those weights, and returns copies of the
 * inputs with Weight filled in.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace EvleTix.Library.Concrete.BarCalculator
{
	/// <summary>
	/// Bar Calculator
	/// </summary>
	class BarsWeightPerCount
	{
		private static double SteelVolumeWeight
		{ get { return Options.SteelVolumeWeight; } }

		internal struct BarsInfo
		{
			internal int Dia;
			internal double Length;
			internal double Count;
			internal double Weight;
			internal BarsInfo(int dia, double length, double count)
			{
				Dia = dia;
				Length = length;
				Count = count;
				Weight = 0;
			}
		}

		internal struct BarsWeightResult
		{
			internal double TotalWeight;
			internal BarsInfo[] BarsInfo;

		}

		internal static BarsWeightResult CalcWeight(BarsInfo[] barsInfo)
		{
			var results = new List<BarsInfo>();
			var totalWeight = 0d;
			foreach (var bi in barsInfo)
			{
				// bi is a copy of the struct, so setting Weight on barInfo leaves the caller's
				// array unchanged.
				var barInfo = bi;
				// Multiplies πd²/4 by length, count and steel weight. Count is a double, so
				// fractional counts carry through.
				barInfo.Weight = Math.PI * Math.Pow(barInfo.Dia, 2.0) / 4.0 * barInfo.Length * barInfo.Count * SteelVolumeWeight;
				results.Add(barInfo);
				totalWeight += barInfo.Weight;
			}
			return new BarsWeightResult() { TotalWeight = totalWeight, BarsInfo = results.ToArray() };
		}

	}
}

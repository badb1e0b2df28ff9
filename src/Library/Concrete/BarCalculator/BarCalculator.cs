/*
 * Searches for reinforcement layouts that reach a required steel area, and adds helpers for
 * stirrup area, mesh weight and bar count or weight. GetChoices walks the diameter list between a
 * minimum and a maximum diameter. It hands each diameter, or each pair of diameters, to
 * GetChoicesTwoDiameters; GetChoicesOneDiameter is that same call with a zero second diameter.
 * That method enumerates bar counts whose area falls between Area and MaxArea. Both result lists
 * pass through SortAndRemoveDuplicates, which orders candidates by total area and drops those that
 * break the area, parity or bar-count limits. The weight helpers read Options.SteelVolumeWeight on
 * each call.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace EvleTix.Library.Concrete.BarCalculator
{
	/// <summary>
	/// Bar Calculator
	/// </summary>
	internal static class BarCalculator
	{


		private static double SteelVolumeWeight
		{ get { return Options.SteelVolumeWeight; } }


		#region Beam Calculator

		/// <summary>
		/// Orders groups by total area and breaks ties by their text, so groups of equal area still
		/// get a fixed order and identical groups end up next to each other.
		/// </summary>
		internal static int CompareBars(BarsGroup val1, BarsGroup val2)
		{
			var res = val1.TotalArea.CompareTo(val2.TotalArea);
			if (res == 0) res = val1.ToString().CompareTo(val2.ToString());
			return res;
		}

		/// <summary>
		/// SortAndRemoveDuplicates applies these modes: AnyNumber keeps every candidate, OnlyEven
		/// drops groups with HasOddBars, and NotMoreThanOneOdd drops groups with TwoKindAreOdd.
		/// </summary>
		internal enum TwoKindsEnum { AnyNumber, NotMoreThanOneOdd, OnlyEven }

		internal static List<BarsGroup> GetChoicesOneDiameter(double Area, double MaxArea, int MinBarsCount, int MaxBarsCount, int Diameter, TwoKindsEnum Number, BarsGroup AtLeast)
		{
			return GetChoicesTwoDiameters(Area, MaxArea, MinBarsCount, MaxBarsCount, Diameter, 0, Number, AtLeast);


		}


		/// <summary>
		/// Enumerates counts n1 of Diameter1 and n2 of Diameter2 whose area lies between Area and
		/// MaxArea, with n1 starting at AtLeast.No1. A zero Diameter1 takes Diameter2's value. A
		/// second diameter that is zero or equal to the first sends the search to the one-diameter
		/// loop.
		/// </summary>
		internal static List<BarsGroup> GetChoicesTwoDiameters(double Area, double MaxArea, int MinBarsCount, int MaxBarsCount, int Diameter1, int Diameter2, TwoKindsEnum Number, BarsGroup AtLeast)
		{

			if (Diameter1 == 0)
			{
				Diameter1 = Diameter2;
				Diameter2 = 0;
			}
			List<BarsGroup> Choices = new List<BarsGroup>();

			double Area1 = Math.PI * Math.Pow(Diameter1, 2.0) / 4.0;
			double Area2 = Math.PI * Math.Pow(Diameter2, 2.0) / 4.0;

			if (Diameter2 != 0 && Diameter2 != Diameter1)
			{
				// Two Different diameters
				bool run = false;
				// When a minimum group is given, its diameter must be one of the two. It is moved
				// into Diameter1, with the areas swapped as well, so that n1 counts it. If neither
				// diameter matches, run stays false and no choices are produced.
				if (AtLeast.No1 > 0)
				{
					if (Diameter1 == AtLeast.Kind1.Diameter)
					{
						run = true;
					}
					else if (Diameter2 == AtLeast.Kind1.Diameter)
					{
						var d = Diameter1; Diameter1 = Diameter2; Diameter2 = d;
						var a = Area1; Area1 = Area2; Area2 = a;
						run = true;
					}

				}
				else
				{
					run = true;
				}
				if (run)
				{
					for (int n1 = AtLeast.No1; true; n1++)
					{
						for (int n2 = 0; true; n2++)
						{

							// The area is rounded before the bounds check. For example, two bars
							// of 12 plus one of 14 give 2·113.10 + 153.94 = 380.13, which counts
							// as 380.
							var ar = Math.Round(n1 * Area1 + n2 * Area2);
							if (ar >= Area && ar <= MaxArea) Choices.Add(new BarsGroup(n1, Diameter1, n2, Diameter2));
							else if (ar > MaxArea)
							{
								// The area grows with n2, so the first area above MaxArea ends
								// this row.
								break;
							}
						}
						if ((n1 + 1) * Area1 > MaxArea) break;
					}
				}
			}
			else
			{
				//One diameter
				if (Diameter1 != 0 && (AtLeast.No1 == 0 || (AtLeast.No1 > 0 && AtLeast.Kind1.Diameter == Diameter1)))
				{
					for (int n1 = AtLeast.No1; true; n1++)
					{

						// This area is not rounded. For example, with Area 400 and diameter 16
						// (201.06 per bar), the first match is n1 = 2, giving 402.12.
						if (n1 * Area1 >= Area) Choices.Add(new BarsGroup(n1, Diameter1, 0, Diameter2));
						if ((n1 + 1) * Area1 > MaxArea) break;
					}
				}

			}
			SortAndRemoveDuplicates(Choices, MaxArea, MinBarsCount, MaxBarsCount, Number);
			return Choices;


		}


		/// <summary>
		/// Expects Diameteres in ascending order, because the loop stops at the first diameter
		/// above MaximumDiameter. With UseTwoDiameters, each diameter in range is paired with the
		/// next entry and with the one after it, as long as the partner does not exceed
		/// MaximumDiameter. For the standard list with min 10 and max 14, the pairs are 10+12,
		/// 10+14 and 12+14.
		/// </summary>
		internal static List<BarsGroup> GetChoices(double Area, double MaxArea, int MinBarsCount, int MaxBarsCount, int MinimumDiameter, int MaximumDiameter, bool UseTwoDiameters, TwoKindsEnum Number, BarsGroup AtLeast, List<BarDiameter> Diameteres)
		{

			// Clears the second count of the minimum group before AtLeast is passed to each
			// search; the searches read only No1 and Kind1.
			AtLeast.No2 = 0; //Two Group Systems New Modes
			var Choices = new List<BarsGroup>();
			if (MinimumDiameter == MaximumDiameter) UseTwoDiameters = false;
			else if (MinimumDiameter > MaximumDiameter && UseTwoDiameters)
			{
				int d = MinimumDiameter; MinimumDiameter = MaximumDiameter; MaximumDiameter = d;
			}
			for (int i = 0; i < Diameteres.Count; i++)
			{
				int Dia1 = Diameteres[i].Diameter;
				int Dia2 = 0;

				if (Dia1 > MaximumDiameter) break;
				if (Dia1 < MinimumDiameter) continue;
				if (UseTwoDiameters)
				{
					if (i + 1 < Diameteres.Count)
					{
						Dia2 = Diameteres[i + 1].Diameter;
					}
					else
					{
						// A missing neighbour is set above the maximum, so the check that follows
						// skips the pair.
						Dia2 = MaximumDiameter + 1;
					}
					if (Dia2 > MaximumDiameter) continue;
					var choices = GetChoicesTwoDiameters(Area, MaxArea, MinBarsCount, MaxBarsCount, Dia1, Dia2, Number, AtLeast);
					Choices.AddRange(choices);
					if ((i + 2) < Diameteres.Count)
					{
						Dia2 = Diameteres[i + 2].Diameter;
					}
					else
					{
						Dia2 = MaximumDiameter + 1;
					}
					if (Dia2 > MaximumDiameter) continue;
					choices = GetChoicesTwoDiameters(Area, MaxArea, MinBarsCount, MaxBarsCount, Dia1, Dia2, Number, AtLeast);
					Choices.AddRange(choices);
				}
				else
				{
					var choices = GetChoicesOneDiameter(Area, MaxArea, MinBarsCount, MaxBarsCount, Dia1, Number, AtLeast);

					Choices.AddRange(choices);
				}

			}
			// The lists come from separate searches, so the merged list is sorted and filtered
			// once more.
			SortAndRemoveDuplicates(Choices, MaxArea, MinBarsCount, MaxBarsCount, Number);
			return Choices;

		}



		/// <summary>
		/// Filters from the end so that RemoveAt does not shift entries that are still unvisited. A
		/// MinBarsCount or MaxBarsCount of zero turns that bound off.
		/// </summary>
		private static void SortAndRemoveDuplicates(List<BarsGroup> Choices, double MaximumArea, int MinBarsCount, int MaxBarsCount, TwoKindsEnum Number)
		{
			Choices.Sort(CompareBars);
			for (int i = Choices.Count - 1; i >= 0; i--)
			{
				if (Choices[i].TotalArea == 0 || Choices[i].TotalArea > MaximumArea || (Number == TwoKindsEnum.OnlyEven && Choices[i].HasOddBars) || (Number == TwoKindsEnum.NotMoreThanOneOdd && Choices[i].TwoKindAreOdd))
				{
					Choices.RemoveAt(i);
					continue;
				}
				if (MaxBarsCount > 0)
				{
					if (Choices[i].BarsCount > MaxBarsCount)
					{
						Choices.RemoveAt(i);
						continue;
					}
				}
				if (MinBarsCount > 0)
				{
					if (Choices[i].BarsCount < MinBarsCount)
					{
						Choices.RemoveAt(i);
					}
				}
			}
			//Remove Duplicates
			for (int i = Choices.Count - 2; i >= 0; i--)
			{
				// Relies on the sort having placed equal groups side by side; BarsGroup's ==
				// decides what counts as equal.
				if (Choices[i + 1] == Choices[i])
				{
					Choices.RemoveAt(i + 1);
					continue;
				}
			}
		}

		internal static List<BarDiameter> GetBarDiameters()
		{
			return GetIntBarDiameters().Select(d => new BarDiameter(d)).ToList();
		}

		internal static List<int> GetIntBarDiameters()
		{
			var List = new List<int>();

			List.Add(6);
			List.Add(8);
			List.Add(10);
			List.Add(12);
			List.Add(14);
			List.Add(16);
			List.Add(18);
			List.Add(20);
			List.Add(22);
			List.Add(25);
			List.Add(28);
			List.Add(30);
			List.Add(32);
			List.Add(40);
			return List;
		}

		#endregion

		#region  Beam Section

		internal struct StirrupsEquivalentArea
		{
			internal double AreaPerSection, AreaPerMeter;
		}

		/// <summary>
		/// Counts two legs per stirrup. For example, diameter 8 (50.27 per leg) with 2 stirrups
		/// gives 201.06 per section, and step 200 turns that into 201.06·1000/200 = 1005.3 per
		/// metre.
		/// </summary>
		internal static StirrupsEquivalentArea CalcStirrupsArea(int diameter, int stirrupsCount, double step)
		{
			StirrupsEquivalentArea result = new StirrupsEquivalentArea();
			var barArea = Math.PI * Math.Pow(diameter, 2.0) / 4.0;
			result.AreaPerSection = barArea * 2.0 * stirrupsCount;
			result.AreaPerMeter = (result.AreaPerSection * 1000.0) / step;
			return result;
		}

		internal static int CalcStirrupsCount(double stirrupsAreaPerSection, int diameter)
		{
			// For example, area 300 with diameter 8 gives 300/50.27 = 5.97, rounded up to 6 legs,
			// which is 3 stirrups; 7 legs would give 4.
			var barArea = Math.PI * Math.Pow(diameter, 2.0) / 4.0;
			// Number of legs rounded up, then halved into stirrups and rounded up again, so an odd
			// leg count takes one more stirrup.
			return (int)Math.Ceiling(Math.Ceiling(stirrupsAreaPerSection / barArea) / 2.0);
		}

		internal static List<BarDiameter> GetStirrupDiameters()
		{
			return GetIntStirrupDiameters().Select(d => new BarDiameter(d)).ToList();
		}

		internal static List<int> GetIntStirrupDiameters()
		{
			var List = new List<int>();
			List.Add(6);
			List.Add(8);
			List.Add(10);
			List.Add(12);

			return List;
		}





		#endregion

		#region Plate
		/// <summary>
		/// Multiplies the bar area by 1000 and by numberPerMeter, doubles it for the two
		/// directions, then multiplies by meshCount and by area divided by 1,000,000. The result is
		/// scaled by 1 + overlap, so overlap 0.1 adds 10%.
		/// </summary>
		internal static double CalcMeshWeight(int numberPerMeter, int diameter, int meshCount, double area, double overlap)
		{
			var volume = Math.PI * Math.Pow(diameter, 2.0) / 4.0 * 1000 * numberPerMeter * 2 * meshCount * (area / 1000000) * (1 + overlap);
			return SteelVolumeWeight * volume;
		}

		#endregion

		#region General

		/// <summary>
		/// Returns Bar count
		/// </summary>
		internal static double CalcBarsCount(int diameter, double barLength, double totalWeight)
		{
			var barWeight = barLength * (Math.PI * Math.Pow(diameter, 2.0) / 4.0) * SteelVolumeWeight;
			// The quotient is not rounded, so the count can be fractional.
			var count = totalWeight / barWeight;
			return count;
		}

		internal static double CalcBarsWeight(int diameter, double barLength, int barCount)
		{
			var barWeight = barLength * (Math.PI * Math.Pow(diameter, 2.0) / 4.0) * SteelVolumeWeight;
			var totalWeight = barCount * barWeight;
			return totalWeight;
		}

		#endregion



	}
}

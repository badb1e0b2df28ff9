/*
 * Computes the seismic base shear and its split over the stories under UBC97 and IBC2009, plus the
 * two design response spectra. The static constructor fills the coefficient tables that the Ca,
 * Cv, Na, Nv, Fa and Fv helpers look up, using an enum cast to int and a continuous value.
 * CalcUBC97 and CalcIBC2009 sum the story weights and heights, derive the period and a clamped
 * base shear, then call DistributeV to produce story forces, shears and moments. City data stays
 * null until ReadCities is called.
 */
using System;
using System.Linq;

namespace EvleTix.Library.Concrete.SyrianCode.Analysis
{
	/// <summary>
	/// Calculates seismic force on buildings according to UBC97 and IBC2009 in SI units
	/// </summary>
	internal static class Seismic
	{
		private static ValueTable CaTable, CvTable, NaTable, NvTable, FaTable, FvTable, CuTable;
		static Seismic()
		{
			{
				// The columns are the zone values returned by CalcZ, and the row headers 0 to 4
				// match SoilProfilesEnum Sa to Se cast to int. The Cv table uses the same layout.
				CaTable = new ValueTable(5, 6);
				CaTable.SetRowsHeader(new double[] { 0, 1, 2, 3, 4 });
				CaTable.SetColumnsHeader(new double[] { 0.075, 0.15, 0.2, 0.25, 0.3, 0.4 });
				CaTable.SetRowValues(1, new double[] { 0.06, 0.12, 0.16, 0.20, 0.24, 0.32 });
				CaTable.SetRowValues(2, new double[] { 0.08, 0.15, 0.20, 0.25, 0.30, 0.40 });
				CaTable.SetRowValues(3, new double[] { 0.09, 0.18, 0.24, 0.29, 0.33, 0.40 });
				CaTable.SetRowValues(4, new double[] { 0.12, 0.22, 0.28, 0.32, 0.36, 0.44 });
				CaTable.SetRowValues(5, new double[] { 0.19, 0.30, 0.34, 0.35, 0.36, 0.36 });
			}
			{
				CvTable = new ValueTable(5, 6);
				CvTable.SetRowsHeader(new double[] { 0, 1, 2, 3, 4 });
				CvTable.SetColumnsHeader(new double[] { 0.075, 0.15, 0.2, 0.25, 0.3, 0.4 });
				CvTable.SetRowValues(1, new double[] { 0.06, 0.12, 0.16, 0.20, 0.24, 0.32 });
				CvTable.SetRowValues(2, new double[] { 0.08, 0.15, 0.20, 0.25, 0.30, 0.40 });
				CvTable.SetRowValues(3, new double[] { 0.13, 0.25, 0.32, 0.38, 0.45, 0.56 });
				CvTable.SetRowValues(4, new double[] { 0.18, 0.32, 0.40, 0.47, 0.54, 0.64 });
				CvTable.SetRowValues(5, new double[] { 0.26, 0.50, 0.64, 0.74, 0.84, 0.96 });
			}
			{
				// Rows 0 to 2 of the Na and Nv tables match SourceTypesEnum A to C; the columns
				// are the distances passed to CalcNa and CalcNv.
				NaTable = new ValueTable(3, 3);
				NaTable.SetRowsHeader(new double[] { 0, 1, 2 });
				NaTable.SetColumnsHeader(new double[] { 2, 5, 10 });
				NaTable.SetRowValues(1, new double[] { 1.5, 1.2, 1 });
				NaTable.SetRowValues(2, new double[] { 1.3, 1, 1 });
				NaTable.SetRowValues(3, new double[] { 1, 1, 1 });
			}
			{
				NvTable = new ValueTable(3, 4);
				NvTable.SetRowsHeader(new double[] { 0, 1, 2 });
				NvTable.SetColumnsHeader(new double[] { 2, 5, 10, 15 });
				NvTable.SetRowValues(1, new double[] { 2, 1.6, 1.2, 1 });
				NvTable.SetRowValues(2, new double[] { 1.6, 1.2, 1, 1 });
				NvTable.SetRowValues(3, new double[] { 1, 1, 1, 1 });
			}
			{
				// The Fa columns are Ss values and the Fv columns are S1 values, matching the
				// arguments of CalcFa and CalcFv.
				FaTable = new ValueTable(5, 5);
				FaTable.SetRowsHeader(new double[] { 0, 1, 2, 3, 4 });
				FaTable.SetColumnsHeader(new double[] { 0.25, 0.5, 0.75, 1, 1.25 });
				FaTable.SetRowValues(1, new double[] { 0.8, 0.8, 0.8, 0.8, 0.8 });
				FaTable.SetRowValues(2, new double[] { 1, 1, 1, 1, 1 });
				FaTable.SetRowValues(3, new double[] { 1.2, 1.2, 1.1, 1, 1 });
				FaTable.SetRowValues(4, new double[] { 1.6, 1.4, 1.2, 1.1, 1 });
				FaTable.SetRowValues(5, new double[] { 2.5, 1.7, 1.2, 0.9, 0.9 });
			}

			{
				FvTable = new ValueTable(5, 5);
				FvTable.SetRowsHeader(new double[] { 0, 1, 2, 3, 4 });
				FvTable.SetColumnsHeader(new double[] { 0.1, 0.2, 0.3, 0.4, 0.5 });
				FvTable.SetRowValues(1, new double[] { 0.8, 0.8, 0.8, 0.8, 0.8 });
				FvTable.SetRowValues(2, new double[] { 1, 1, 1, 1, 1 });
				FvTable.SetRowValues(3, new double[] { 1.7, 1.6, 1.5, 1.4, 1.3 });
				FvTable.SetRowValues(4, new double[] { 2.4, 2, 1.8, 1.6, 1.5 });
				FvTable.SetRowValues(5, new double[] { 3.5, 3.2, 2.8, 2.4, 2.4 });
			}

			{
				CuTable = new ValueTable(1, 5);
				CuTable.SetRowsHeader(new double[] { 0 });
				CuTable.SetColumnsHeader(new double[] { 0.1, 0.15, 0.2, 0.3, 0.4 });
				CuTable.SetRowValues(1, new double[] { 1.7, 1.6, 1.5, 1.4, 1.4 });
			}
		}
		/// <summary>
		/// Long period TL. CalcIBC2009 uses it to scale V, and the IBC2009 spectrum uses it for its
		/// last branch.
		/// </summary>
		private const float TL = 8f;
		#region Cities

		internal struct CityInfo
		{
			internal string NameArabic;
			internal string NameEnglish;
			internal string Z;
			internal double S1;
			internal double Ss;
			/// <summary>
			/// Expects a tab-separated line with at least nine fields. Fields 2 to 5 are skipped,
			/// and double.Parse follows the current culture.
			/// </summary>
			internal CityInfo(string line)
			{
				var splitted = line.Split('\t');
				NameArabic = splitted[0];
				NameEnglish = splitted[1];
				S1 = double.Parse(splitted[6]);
				Ss = double.Parse(splitted[7]);
				Z = splitted[8];
			}
		}

		internal static void ReadCities(String data)
		{
			// Splitting on carriage returns and skipping index 0 drops the header row. Trim
			// removes the line feed that follows each return in CRLF text.
			var cities = data.Split('\r').Where((c1, index) => index > 0).Select(c =>c.Trim()).ToArray();
			CitiesData = cities.Select((line) => new CityInfo(line)).ToArray();
		}

		/// <summary>
		/// Null until ReadCities runs; each call replaces the whole array.
		/// </summary>
		private static CityInfo[] CitiesData;

		internal static CityInfo[] Cities { get { return CitiesData; } }


		internal enum ZoneAreaEnum { _1, _2A, _2B, _2C, _3, _4 }

		internal static double CalcZ(ZoneAreaEnum AreaCode)
		{
			switch (AreaCode)
			{
				case ZoneAreaEnum._1: return 0.075;
				case ZoneAreaEnum._2A: return 0.15;
				case ZoneAreaEnum._2B: return 0.2;
				case ZoneAreaEnum._2C: return 0.25;
				case ZoneAreaEnum._3: return 0.30;
				case ZoneAreaEnum._4: return 0.40;
				// Reached only for a value outside the declared members.
				default: throw new UnknownValueException("AreaCode");
			}
		}

		#endregion
		#region Ct

		internal enum CtUBC97Enum { _0853, _0731, _0488 }

		internal static double CalcCtUBC(CtUBC97Enum ct)
		{
			switch (ct)
			{
				case CtUBC97Enum._0853: return 0.0853;
				case CtUBC97Enum._0731: return 0.0731;
				case CtUBC97Enum._0488: return 0.0488;
				default: throw new UnknownValueException("Ct");
			}
		}
		#endregion

		#region UBC97
		/// <summary>
		/// Ca is looked up by soil profile and zone factor; only zone 4 also multiplies it by Na.
		/// </summary>
		internal static double CalcCa(SoilProfilesEnum SoilProfile, ZoneAreaEnum AreaCode, double Na)
		{
			var Z = CalcZ(AreaCode);
			var value = CaTable.GetValue(((int)SoilProfile), Z);
			if (AreaCode == ZoneAreaEnum._4)
			{
				value = value * Na;
			}
			return value;
		}

		internal static double CalcCv(SoilProfilesEnum SoilProfile, ZoneAreaEnum AreaCode, double Nv)
		{
			var Z = CalcZ(AreaCode);
			var value = CvTable.GetValue(((int)SoilProfile), Z);
			if (AreaCode == ZoneAreaEnum._4)
			{
				value = value * Nv;
			}
			return value;
		}

		internal enum SourceTypesEnum { A, B, C }
		internal static double CalcNa(SourceTypesEnum SourceType, double DistanceKM)
		{
			return NaTable.GetValue((int)SourceType, DistanceKM);
		}

		internal static double CalcNv(SourceTypesEnum SourceType, double DistanceKM)
		{
			return NvTable.GetValue((int)SourceType, DistanceKM);
		}
		#endregion




		#region IBC2009

		internal static double CalcFa(SoilProfilesEnum SiteClass, double Ss)
		{
			return FaTable.GetValue((int)SiteClass, Ss);
		}
		internal static double CalcFv(SoilProfilesEnum SiteClass, double S1)
		{
			return FvTable.GetValue((int)SiteClass, S1);
		}

		/// <summary>
		/// Throws for any value outside the four structure types; CalcX maps the same four types to
		/// the period exponent.
		/// </summary>
		internal static double CalcCtIBC(StructureTypesEnum StructureType)
		{
			switch (StructureType)
			{
				case StructureTypesEnum.SteelMomentResistingFrames:
					return 0.0724;
				case StructureTypesEnum.ConcreteMomentResistingFrames:
					return 0.0466;
				case StructureTypesEnum.SteelBracedFrame:
					return 0.0731;
				case StructureTypesEnum.AllOtherStructuralSystems:
					return 0.0488;
				default:
					throw new UnknownValueException("Ct");
			}
		}

		internal static double CalcX(StructureTypesEnum StructureType)
		{
			switch (StructureType)
			{
				case StructureTypesEnum.SteelMomentResistingFrames:
					return 0.8;
				case StructureTypesEnum.ConcreteMomentResistingFrames:
					return 0.9;
				case StructureTypesEnum.SteelBracedFrame:
					return 0.75;
				case StructureTypesEnum.AllOtherStructuralSystems:
					return 0.75;
				default:
					throw new UnknownValueException("Ct");
			}
		}
		#endregion
		#region General
		internal enum MethodEnum { UBC97, IBC2009 }

		internal struct UBC97Parameters
		{
			internal double Ct;
			internal double R;
			internal double I;
			internal double Cv; internal double Ca, Nv, Na;
			internal ZoneAreaEnum Zone;

		}

		internal struct IBC2009Parameters
		{
			internal double Ct;
			internal double x;
			internal double I;
			internal double R;
			internal double Ss;
			internal double S1;
			internal double Fa;
			internal double Fv;
		}
		internal enum StructureTypesEnum
		{
			SteelMomentResistingFrames,
			ConcreteMomentResistingFrames,
			SteelBracedFrame,
			AllOtherStructuralSystems
		}
		internal enum SoilProfilesEnum { Sa, Sb, Sc, Sd, Se }

		internal struct SeismicResult
		{
			internal double V;
			internal double Vmin;
			internal double Vmax;
			internal double Ft;
			internal double Period;
			internal double Weight;
			internal double hn;
			internal StoryResult[] Stories;
		}
		internal struct StoryResult
		{
			internal double F;
			internal double V;
			internal double M;
		}

		internal struct StoryInfo
		{
			internal double Height;
			internal double Weight;
		}



		#endregion
		#region Methods

		internal static SeismicResult CalcUBC97(StoryInfo[] stories, UBC97Parameters para)
		{
			SeismicResult result = new SeismicResult();
			result.Weight = CalcTotalWeight(stories);
			result.hn = CalcTotalHeight(stories);
			// Heights are summed and divided by 1000 before the power 0.75 is taken. For example,
			// hn 30000 with Ct 0.0488 gives 30^0.75 = 12.82 and T = 0.626.
			result.Period = para.Ct * Math.Pow(result.hn / 1000, 0.75);
			result.Vmin = 0.11 * para.Ca * para.I * result.Weight;
			// Zone 4 adds a second lower bound that uses Nv, with the zone-4 Z of 0.4 written in
			// directly.
			if (para.Zone == ZoneAreaEnum._4)
			{
				var v4 = 0.8 * 0.4 * para.Nv * para.I / para.R * result.Weight;
				result.Vmin = Math.Max(result.Vmin, v4);
			}
			result.Vmax = 2.5 * para.Ca * para.I / para.R * result.Weight;
			var V = para.Cv * para.I / (para.R * result.Period) * result.Weight;
			// Vmin is applied first and Vmax second, so Vmax wins if the two bounds cross.
			V = Math.Max(V, result.Vmin);
			V = Math.Min(V, result.Vmax);
			result.V = V;
			// A period up to 0.7 gets no top force. Above that, Ft is 0.07·T·V, capped at 0.25·V
			// from T ≈ 3.57; for example, T = 1.0 gives 0.07·V.
			if (result.Period <= 0.70)
			{
				result.Ft = 0;
			}
			else
			{
				result.Ft = Math.Min(0.07 * result.Period, 0.25) * V;
			}
			// k = 1 keeps each story's share proportional to its weight times its level.
			result.Stories = DistributeV(stories, result.V, result.Ft, 1.0);
			return result;
		}

		internal static SeismicResult CalcIBC2009(StoryInfo[] stories, IBC2009Parameters para)
		{
			SeismicResult result = new SeismicResult();
			result.Weight = CalcTotalWeight(stories);
			result.hn = CalcTotalHeight(stories);
			result.Period = para.Ct * Math.Pow(result.hn / 1000, para.x);
			var Sd1 = CalcSd1(para.S1, para.Fv);
			var Sds = CalcSds(para.Ss, para.Fa);
			// R here is the reduction factor divided by importance, and every shear formula below
			// uses it.
			var R = para.R / para.I;
			result.Vmax = Sds / R * result.Weight;
			result.Vmin = Math.Max(0.044 * Sds * para.I, 0.01) * result.Weight;
			// The 0.5·S1 lower bound applies only from S1 = 0.6 g.
			if (para.S1 >= 0.6)
			{
				result.Vmin = Math.Max(result.Vmin, 0.5 * para.S1 / R * result.Weight);
			}
			var V = Sd1 / (result.Period * R) * result.Weight;
			// Beyond TL, V is scaled by TL/T.
			if (result.Period > TL)
			{
				V = V * TL / result.Period;
			}
			// Vmax is applied before Vmin here, so the lower bound wins if the two cross;
			// CalcUBC97 uses the opposite order.
			V = Math.Min(V, result.Vmax);
			V = Math.Max(V, result.Vmin);
			result.V = V;
			// There is no top force here; instead, k from CalcK gives more weight to higher levels
			// in DistributeV.
			result.Ft = 0;
			var k = CalcK(result.Period);
			result.Stories = DistributeV(stories, result.V, result.Ft, k);
			return result;
		}

		internal static double CalcSds(double Ss, double Fa)
		{
			var Sms = Fa * Ss;
			// For example, Ss 1.5 and Fa 1.0 give Sms 1.5 and Sds 1.0.
			return 2.0 / 3.0 * Sms;
		}

		internal static double CalcSd1(double S1, double Fv)
		{
			var Sm1 = Fv * S1;
			return 2.0 / 3.0 * Sm1;
		}

		private static double CalcTotalWeight(StoryInfo[] stories)
		{
			double weight = 0;
			for (int i = 0; i < stories.Length; i++)
			{
				weight = weight + stories[i].Weight;
			}
			return weight;
		}

		private static double CalcTotalHeight(StoryInfo[] stories)
		{
			double height = 0;
			for (int i = 0; i < stories.Length; i++)
			{
				height = height + stories[i].Height;
			}
			return height;
		}

		/// <summary>
		/// Builds cumulative heights from the first story upward, so index 0 is the lowest story;
		/// for example, heights 3000 and 3000 give levels 3000 and 6000.
		/// </summary>
		private static double[] CalcLevels(StoryInfo[] stories)
		{
			var levels = new double[stories.Length];
			for (int i = 0; i < stories.Length; i++)
			{
				if (i == 0)
				{
					levels[i] = stories[i].Height;
				}
				else
				{
					levels[i] = levels[i - 1] + stories[i].Height;
				}
			}
			return levels;
		}

		/// <summary>
		/// Needs at least one story, because result[count - 1] is indexed. Each story gets a share
		/// of V − Ft proportional to weight·level^k, the top story also gets Ft, and shear and
		/// moment accumulate from the top down. For example, two stories of height 3000 and weight
		/// 100 with k 1, V 90 and Ft 0 give F = 30 and 60, shears 90 and 60, and moments 450000 and
		/// 180000.
		/// </summary>
		private static StoryResult[] DistributeV(StoryInfo[] stories, double V, double Ft, double k)
		{
			var count = stories.Length;
			var result = new StoryResult[count];
			var levels = CalcLevels(stories);
			double totalwh = 0;
			for (int i = 0; i < count; i++)
			{
				totalwh = totalwh + stories[i].Weight * Math.Pow(levels[i], k);
			}
			for (int i = 0; i < count; i++)
			{
				result[i].F = stories[i].Weight * Math.Pow(levels[i], k) / totalwh * (V - Ft);
			}
			result[count - 1].F = result[count - 1].F + Ft;
			for (int i = count - 1; i >= 0; i--)
			{
				if (i == count - 1)
				{
					result[i].V = result[i].F;
					result[i].M = result[i].V * stories[i].Height;
				}
				else
				{
					result[i].V = result[i + 1].V + result[i].F;
					// A story's moment is the moment from above plus this story's shear times its
					// own height.
					result[i].M = result[i + 1].M + result[i].V * stories[i].Height;
				}
			}
			return result;
		}

		internal static float CalcResponseSpectrumUBC97(float Ca, float Cv, float T)
		{
			// TS is where the plateau 2.5·Ca meets Cv/T, so the curve stays continuous. For
			// example, Ca 0.4 and Cv 0.56 give TS 0.56 and T0 0.112.
			var TS = Cv / (2.5f * Ca);
			var T0 = 0.2f * TS;
			if (T <= T0)
			{
				// Rises linearly from Ca at T = 0 to 2.5·Ca at T0.
				return (2.5f * Ca - Ca) / T0 * T + Ca;
			}
			else if (T <= TS)
			{
				return 2.5f * Ca;
			}
			else
			{
				return Cv / T;
			}
		}

		internal static float CalcResponseSpectrumIBC2009(float Ss, float S1, float Fa, float Fv, float T)
		{
			float Sds = (float)CalcSds(Ss, Fa);
			float Sd1 = (float)CalcSd1(S1, Fv);
			// T0 and TS depend only on the ratio Sd1/Sds, which is computed in double and cast to
			// float.
			var T0 = 0.2f * Sd1 / Sds;
			var TS = Sd1 / Sds;
			if (T <= T0)
			{
				// The ramp runs from 0.4·Sds at T = 0 up to Sds at T0.
				return Sds * (0.4f + 0.6f * T / T0);
			}
			else if (T <= TS)
			{
				return Sds;
			}
			else if (T <= TL)
			{
				return Sd1 / T;
			}
			else
			{
				// Past TL the curve falls as 1/T², matching Sd1/T at T = TL.
				return Sd1 * TL / (T * T);
			}

		}

		#endregion
		#region UBC18
		/// <summary>
		/// k rises linearly from 1 at T = 0.5 to 2 at T = 2.5; for example, T = 1.5 gives 0.75 +
		/// 0.75 = 1.5.
		/// </summary>
		internal static double CalcK(double Period)
		{
			if (Period <= 0.5)
			{
				return 1.0;
			}
			else if (Period >= 2.50)
			{
				return 2;
			}
			else
			{
				return 0.75 + 0.5 * Period;
			}
		}
		#endregion

	}
}

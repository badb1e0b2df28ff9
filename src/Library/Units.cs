/*
 * Converts engineering values between the unit selected for each quantity kind and one fixed
 * internal system, and builds matching Arabic or English unit labels. The constructor fills
 * parallel factor and label tables indexed by enum ordinal. ConvertUnit and GetCurrentUnitName
 * look up the current selection fields in those tables. Values are multiplied by a factor going in
 * and divided coming out, with optional significant-digit rounding on the way out. Load and Save
 * keep the selected ordinals as strings in the default Android shared preferences, under the keys
 * the preference list uses.
 */
using Android.App;
using Android.Content;
using AndroidX.Preference;
using System;
using System.Globalization;

using SharedPref = Android.Content.ISharedPreferences;

namespace EvleTix.Library
{
    public class Units
    {

        /// <summary>
        /// Ordinals index FactorLiner and NameLiner directly, so adding or reordering members needs
        /// the same change in both tables and shifts the ordinals already stored in preferences.
        /// </summary>
        public enum LinerUnits
        {
            Meter,
            Centimeter,
            Millimeter,
            Feet,
            Inch
        }
        /// <summary>
        /// Ordinals index FactorForce and NameForce, and both Force and Weight select from this
        /// list.
        /// </summary>
        public enum ForceUnits
        {
            Newton,
            Kilonewton,
            Ton,
            Kilogram,
            Pound
        }

        public enum Languages
        {
            Arabic,
            English
        }

        /// <summary>
        /// Current selections read by every conversion and label lookup; Load overwrites all of
        /// them except DefaultLanguage and Angle.
        /// </summary>
        public Languages DefaultLanguage = Languages.Arabic;
        public LinerUnits Length = LinerUnits.Meter;
        public LinerUnits Sectional = LinerUnits.Centimeter;
        public LinerUnits Deflection = LinerUnits.Centimeter;
        public ForceUnits Force = ForceUnits.Ton;

        public enum StressUnits
        {
            Megapascal,
            KilonewtonperMeter2,
            TonperMeter2,
            KGperCm2,
            KGperInch2,
            PoundperInch2
        }
        /// <summary>
        /// With no initializer this starts at its first member, Megapascal, until Load runs;
        /// Reinforcement likewise starts at mm2.
        /// </summary>
        public StressUnits Stress;

        public enum VolumeWeightUnits
        {
            newtonPermm3,
            KilonewtonPerM3,
            TonPerM3,
            KGPerCm3,
            KGPerInch3,
            PoundPerFeet3,
            PoundPerInch3
        }
        public VolumeWeightUnits VolumeWeight = VolumeWeightUnits.KilonewtonPerM3;

        public enum ReinforcementUnits
        {
            mm2,
            cm2,
            inch2
        }
        public ReinforcementUnits Reinforcement;

        public enum AngleUnits
        {
            Degrees,
            Radian
        }
        public AngleUnits Angle = AngleUnits.Degrees;

        public enum QuantityVolumeUnits
        {
            Meter3,
            Centimeter3,
            Millimeter3,
            Feet3,
            Inch3
        }
        public QuantityVolumeUnits QuantityVolume = QuantityVolumeUnits.Meter3;

        public ForceUnits Weight = ForceUnits.Kilonewton;
        /// <summary>
        /// Each factor is how many internal units one selected unit holds, indexed by enum ordinal:
        /// lengths in millimetres, forces in newtons, angles in degrees.
        /// </summary>
        private readonly double[] FactorLiner;
        private readonly double[] FactorForce;
        private readonly double[] FactorStress;
        private readonly double[] FactorVolumeWeight;
        private readonly double[] FactorReinforcement;
        private readonly double[] FactorAngle;
        private readonly double[] FactorQuantity;

        public Units()
        {
            FactorLiner = new double[5];
            {
                // Millimetres per unit: 1000 for a metre, 10 for a centimetre, 1 for the
                // millimetre base, 304.8 for a foot and 25.4 for an inch.
                FactorLiner[0] = 1000d;
                FactorLiner[1] = 10d;
                FactorLiner[2] = 1d;
                FactorLiner[3] = 304.8d;
                FactorLiner[4] = 25.4d;
            }

            FactorForce = new double[5];
            {
                // Newtons per unit, with a ton taken as 10000 N, a kilogram as 10 N and a pound as
                // 4.448 N.
                FactorForce[0] = 1d;
                FactorForce[1] = 1000d;
                FactorForce[2] = 10000d;
                FactorForce[3] = 10d;
                FactorForce[4] = 4.448d;
            }

            FactorStress = new double[6];
            {
                // Stress factors are the force factor over the squared length factor, giving
                // N/mm²: t/m² is 10000 / 1000² = 0.01 and kgf/cm² is 10 / 10² = 0.1.
                FactorStress[0] = FactorForce[0] / Math.Pow(FactorLiner[2], 2);
                FactorStress[1] = FactorForce[1] / Math.Pow(FactorLiner[0], 2);
                FactorStress[2] = FactorForce[2] / Math.Pow(FactorLiner[0], 2);
                FactorStress[3] = FactorForce[3] / Math.Pow(FactorLiner[1], 2);
                // Index 4 pairs the kilogram force factor with the inch and index 5 pairs the
                // pound with it, matching KGperInch2 and PoundperInch2.
                FactorStress[4] = FactorForce[3] / Math.Pow(FactorLiner[4], 2);
                FactorStress[5] = FactorForce[4] / Math.Pow(FactorLiner[4], 2);
            }

            FactorVolumeWeight = new double[7];
            {
                // The same pattern with cubed lengths gives N/mm³; kN/m³ is 1000 / 1000³ = 1e-6.
                FactorVolumeWeight[0] = FactorForce[0] / Math.Pow(FactorLiner[2], 3);
                FactorVolumeWeight[1] = FactorForce[1] / Math.Pow(FactorLiner[0], 3);
                FactorVolumeWeight[2] = FactorForce[2] / Math.Pow(FactorLiner[0], 3);
                FactorVolumeWeight[3] = FactorForce[3] / Math.Pow(FactorLiner[1], 3);
                FactorVolumeWeight[4] = FactorForce[3] / Math.Pow(FactorLiner[4], 3);
                // Pound per cubic foot uses the foot length factor, not the inch.
                FactorVolumeWeight[5] = FactorForce[4] / Math.Pow(FactorLiner[3], 3);
                FactorVolumeWeight[6] = FactorForce[4] / Math.Pow(FactorLiner[4], 3);
            }

            FactorReinforcement = new double[3];
            {
                // Areas are in mm²: cm² is 10² = 100 and inch² is 25.4² = 645.16.
                FactorReinforcement[0] = Math.Pow(FactorLiner[2], 2);
                FactorReinforcement[1] = Math.Pow(FactorLiner[1], 2);
                FactorReinforcement[2] = Math.Pow(FactorLiner[4], 2);
            }

            FactorAngle = new double[2];
            {
                FactorAngle[0] = 1d;
                // Degrees are the internal angle unit, so one radian counts as 180/π ≈ 57.2958
                // degrees.
                FactorAngle[1] = (180 / Math.PI);
            }

            FactorQuantity = new double[5];
            {
                // Cubed length factors give mm³; one m³ is 1000³ = 1e9 mm³.
                FactorQuantity[0] = Math.Pow(FactorLiner[0], 3);
                FactorQuantity[1] = Math.Pow(FactorLiner[1], 3);
                FactorQuantity[2] = Math.Pow(FactorLiner[2], 3);
                FactorQuantity[3] = Math.Pow(FactorLiner[3], 3);
                FactorQuantity[4] = Math.Pow(FactorLiner[4], 3);
            }

            // The label tables match the factor tables entry for entry, and each entry holds an
            // Arabic and an English label for the same ordinal.
            NameLiner = new UnitName[5];
            {
                NameLiner[0] = new UnitName("م", "m");
                NameLiner[1] = new UnitName("سم", "cm");
                NameLiner[2] = new UnitName("مم", "mm");
                NameLiner[3] = new UnitName("قدم", "feet");
                NameLiner[4] = new UnitName("إنش", "inch");
            }

            NameForce = new UnitName[5];
            {
                NameForce[0] = new UnitName("ن", "N");
                NameForce[1] = new UnitName("كن", "kN");
                NameForce[2] = new UnitName("طن", "tf");
                NameForce[3] = new UnitName("كغم", "kgf");
                NameForce[4] = new UnitName("باوند", "lbf");
            }

            NameStress = new UnitName[6];
            {
                NameStress[0] = new UnitName("Mpa", "Mpa");
                NameStress[1] = new UnitName("كن/م²", "kN/m²");
                NameStress[2] = new UnitName("طن/م²", "tf/m²");
                NameStress[3] = new UnitName("كغ/سم²", "kgf/cm²");
                NameStress[4] = new UnitName("كغ/إنش²", "kgf/inch²");
                NameStress[5] = new UnitName("بند/إنش²", "lbf/inch²");
            }

            NameVolumeWeight = new UnitName[7];
            {
                NameVolumeWeight[0] = new UnitName("ن/مم³", "N/mm³");
                NameVolumeWeight[1] = new UnitName("كن/م³", "kN/m³");
                NameVolumeWeight[2] = new UnitName("طن/م³", "tf/m³");
                NameVolumeWeight[3] = new UnitName("كغ/سم³", "kgf/cm³");
                NameVolumeWeight[4] = new UnitName("كغ/إنش³", "kgf/inch³");
                NameVolumeWeight[5] = new UnitName("بند/قدم³", "lbf/feet³");
                NameVolumeWeight[6] = new UnitName("بند/إنش³", "lbf/inch³");
            }

            NameReinforcement = new UnitName[3];
            {
                NameReinforcement[0] = new UnitName("مم²", "mm²");
                NameReinforcement[1] = new UnitName("سم²", "cm²");
                NameReinforcement[2] = new UnitName("إنش²", "inch²");
            }

            NameAngle = new UnitName[2];
            {
                NameAngle[0] = new UnitName("°", "°");
                NameAngle[1] = new UnitName("راديان", "rad");
            }

            NameQuantity = new UnitName[5];
            {
                NameQuantity[0] = new UnitName("م³", "m³");
                NameQuantity[1] = new UnitName("سم³", "cm³");
                NameQuantity[2] = new UnitName("مم³", "mm³");
                NameQuantity[3] = new UnitName("قدم³", "feet³");
                NameQuantity[4] = new UnitName("إنش³", "inch³");
            }

        }

        /// <summary>
        /// Physical kinds a value can have; ConvertUnit and GetCurrentUnitName map each kind to a
        /// selected unit and a power of it.
        /// </summary>
        public enum UnitTypes
        {
            None,
            Length,
            Deflections,
            SectionDimensions,
            Force,
            UniformForceLiner,
            UniformForceArea,
            Stiffness,
            Moment,
            Stress,
            Percent,
            MomentOfInertia,
            SectionMomentOfInertia,
            Area,
            SectionArea,
            VolumeWeight,
            Reinforcement,
            Weight,
            Angle,
            SectionStaticalMoment,
            SectionVolume,
            QuantityVolume,
            Currency
        }

        /// <summary>
        /// Converts Value between the unit selected for UnitType and the internal unit. ToStandards
        /// multiplies by the factor and otherwise the value is divided by it. RoundValue has effect
        /// only in the outgoing direction. A UnitType value outside the enum leaves the result at
        /// 0.
        /// </summary>
        public double ConvertUnit(UnitTypes UnitType, double Value, bool ToStandards, bool RoundValue)
        {
            // NaN is returned unchanged, before any scaling or rounding.
            if (double.IsNaN(Value))
            {
                return Value;
            }

            // Raising each factor to +1 or -1 lets one expression per case serve both directions.
            var exponent = (ToStandards ? 1 : -1);
            double result = 0;
            // Significant digits kept when rounding; reinforcement, weight and angle lower this to
            // 3.
            int DecimalPoints = 4;

            switch (UnitType)
            {
                case UnitTypes.None:
                // These kinds have no unit scaling, so the value passes through.
                case UnitTypes.Currency:
                    {
                        result = Value;
                        break;
                    }
                case UnitTypes.Length:
                    {
                        // With Length = Meter, 2.5 going in becomes 2.5 × 1000 = 2500 mm, and 2500
                        // coming out becomes 2500 × 1000⁻¹ = 2.5.
                        result = Value * Math.Pow(FactorLiner[(int)Length], exponent);
                        break;
                    }
                case UnitTypes.SectionDimensions:
                    {
                        result = Value * Math.Pow(FactorLiner[(int)Sectional], exponent);
                        break;
                    }
                case UnitTypes.Deflections:
                    {
                        result = Value * Math.Pow(FactorLiner[(int)Deflection], exponent);
                        break;
                    }
                case UnitTypes.Force:
                    {
                        result = Value * Math.Pow(FactorForce[(int)Force], exponent);
                        break;
                    }
                case UnitTypes.UniformForceLiner:
                    {
                        // Force over length: with tons and metres the factor is 10000 / 1000 = 10,
                        // so 3 t/m becomes 30 N/mm.
                        result = Value * Math.Pow(FactorForce[(int)Force] / FactorLiner[(int)Length], exponent);
                        break;
                    }
                case UnitTypes.UniformForceArea:
                    {
                        // Force over squared length: tons and metres give 10000 / 1000² = 0.01
                        // N/mm² per t/m².
                        result = Value * Math.Pow(FactorForce[(int)Force] / Math.Pow(FactorLiner[(int)Length], 2), exponent);
                        break;
                    }
                case UnitTypes.Stiffness:
                    {
                        // Stiffness divides by the deflection unit rather than the length unit.
                        result = Value * Math.Pow(FactorForce[(int)Force] / FactorLiner[(int)Deflection], exponent);
                        break;
                    }
                case UnitTypes.Moment:
                    {
                        // Moment multiplies the force and length factors; one t·m is 10000 × 1000
                        // = 1e7 N·mm.
                        result = Value * Math.Pow(FactorForce[(int)Force] * FactorLiner[(int)Length], exponent);
                        break;
                    }
                case UnitTypes.Stress:
                    {
                        result = Value * Math.Pow(FactorStress[(int)Stress], exponent);
                        break;
                    }
                case UnitTypes.Percent:
                    {
                        // Percent is stored as a fraction: 5 going in becomes 0.05, and 0.05
                        // coming out shows as 5.
                        result = Value * Math.Pow(0.01d, exponent);
                        break;
                    }
                case UnitTypes.MomentOfInertia:
                    {
                        // Inertia uses the fourth power of a length factor; the Section variant
                        // takes Sectional instead of Length.
                        result = Value * Math.Pow(Math.Pow(FactorLiner[(int)Length], 4), exponent);
                        break;
                    }
                case UnitTypes.SectionMomentOfInertia:
                    {
                        result = Value * Math.Pow(Math.Pow(FactorLiner[(int)Sectional], 4), exponent);
                        break;
                    }
                case UnitTypes.SectionStaticalMoment:
                    {
                        // Statical moment and section volume both scale by the cube of the
                        // sectional factor.
                        result = Value * Math.Pow(Math.Pow(FactorLiner[(int)Sectional], 3), exponent);
                        break;
                    }
                case UnitTypes.Area:
                    {
                        result = Value * Math.Pow(Math.Pow(FactorLiner[(int)Length], 2), exponent);
                        break;
                    }
                case UnitTypes.SectionArea:
                    {
                        result = Value * Math.Pow(Math.Pow(FactorLiner[(int)Sectional], 2), exponent);
                        break;
                    }
                case UnitTypes.SectionVolume:
                    {
                        result = Value * Math.Pow(Math.Pow(FactorLiner[(int)Sectional], 3), exponent);
                        break;
                    }
                case UnitTypes.VolumeWeight:
                    {
                        result = Value * Math.Pow(FactorVolumeWeight[(int)VolumeWeight], exponent);
                        break;
                    }
                case UnitTypes.Reinforcement:
                    {
                        // Incoming reinforcement is rounded to whole mm²: 3.14159 cm² × 100 =
                        // 314.159, which is stored as 314.
                        result = Value * Math.Pow(FactorReinforcement[(int)Reinforcement], exponent);
                        if (ToStandards)
                        {
                            result = Math.Round(result, 0);
                        }

                        DecimalPoints = 3;
                        break;
                    }
                case UnitTypes.Weight:
                    {
                        // Weight has its own selection but shares the force factor table.
                        result = Value * Math.Pow(FactorForce[(int)Weight], exponent);
                        DecimalPoints = 3;
                        break;
                    }
                case UnitTypes.Angle:
                    {
                        // Incoming radians are multiplied by about 57.2958 to become degrees;
                        // outgoing degrees are divided by it.
                        result = Value * Math.Pow(FactorAngle[(int)Angle], exponent);
                        DecimalPoints = 3;
                        break;
                    }
                case UnitTypes.QuantityVolume:
                    {
                        result = Value * Math.Pow(FactorQuantity[(int)QuantityVolume], exponent);
                        break;
                    }
            }

            // Rounding applies only when converting out to the selected unit with RoundValue set;
            // values going in keep full precision, apart from reinforcement.
            if (!ToStandards & RoundValue)
            {
                // Zero and the infinities are skipped because Log10 of them is infinite, and the
                // integer cast would not give a usable digit count.
                if (result != 0 && !double.IsInfinity(result))
                {
                    // tolog is the number of decimals kept, and it shrinks as the magnitude grows.
                    // For 1234.56789, (int)Log10 is 3, so tolog = 4 − 3 = 1 and the result is
                    // 1234.6. For 0.00123456, (int)Log10 is -2 because the cast truncates toward
                    // zero, so tolog = 6 and the result is 0.001235.
                    int tolog = DecimalPoints - (int)Math.Log10(Math.Abs(result));
                    if (tolog < 0)
                    {
                        // Large values give a negative count, and clamping it to 0 rounds them to
                        // an integer rather than to tens or thousands: 123456789 gives 4 − 8 = -4,
                        // clamped to 0.
                        tolog = 0;
                    }

                    result = Math.Round(result * Math.Pow(10, tolog)) / Math.Pow(10, tolog);
                }
            }

            return result;
        }

        /// <summary>
        /// Converts out to the selected unit, rounding by default.
        /// </summary>
        public double ConvertUnit(UnitTypes UnitType, double Value, bool roundValue = true) => ConvertUnit(UnitType, Value, false, roundValue);

        /// <summary>
        /// A fixed English culture makes formatted numbers use a period as the decimal separator
        /// whatever the device locale.
        /// </summary>
        private static CultureInfo ci = new CultureInfo("en");

        /// <summary>
        /// Pairs the Arabic and English forms of one label, so merges and lookups build both
        /// languages together.
        /// </summary>
        private struct UnitName
        {
            public string Arabic;
            public string English;

            public UnitName(string Arabic, string English)
            {
                this.Arabic = Arabic;
                this.English = English;
            }

            /// <summary>
            /// Joins both language forms with the same separator; merging tf and m with "/" gives
            /// tf/m in English, and the Arabic pair is joined the same way.
            /// </summary>
            public static UnitName Merge(UnitName Unit1, UnitName Unit2, string MergeBy)
            {
                UnitName result;
                result.Arabic = Unit1.Arabic + MergeBy + Unit2.Arabic;
                result.English = Unit1.English + MergeBy + Unit2.English;
                return result;
            }

            public UnitName MergeWith(UnitName Unit2, string MergeBy)
            {
                return Merge(this, Unit2, MergeBy);
            }
        }

        private readonly UnitName[] NameLiner;
        private readonly UnitName[] NameForce;
        private readonly UnitName[] NameStress;
        private readonly UnitName[] NameVolumeWeight;
        private readonly UnitName[] NameReinforcement;
        private readonly UnitName[] NameAngle;
        private readonly UnitName[] NameQuantity;

        /// <summary>
        /// Converts out and appends the English label of the selected unit, formatting with G15 in
        /// the fixed culture so up to 15 significant digits appear with a period decimal point.
        /// </summary>
        public string ConvertUnitStandardString(UnitTypes UnitType, double Value, bool RoundValue)
        {
            // Angles and unitless values get no space before the label, so 30 degrees prints as
            // 30°.
            var showSpace = !(UnitType == UnitTypes.Angle || UnitType == UnitTypes.None);
            return ConvertUnit(UnitType, Value, false, RoundValue).ToString("G15", ci) + (showSpace ? " " : "") + GetCurrentUnitName(UnitType, Languages.English, false);
        }

        /// <summary>
        /// Same as the overload above, but the label is in the given language.
        /// </summary>
        public string ConvertUnitStandardString(UnitTypes UnitType, double Value, bool RoundValue, Languages Language)
        {
            var showSpace = !(UnitType == UnitTypes.Angle || UnitType == UnitTypes.None);
            return ConvertUnit(UnitType, Value, false, RoundValue).ToString("G15", ci) + (showSpace ? " " : "") + GetCurrentUnitName(UnitType, Language, false);
        }

        /// <summary>
        /// Converts each value out without rounding, joins the values with x and adds one English
        /// label at the end: section dimensions of 300 and 500 mm with Sectional = Centimeter give
        /// "30x50 cm".
        /// </summary>
        public string ConvertUnitStandardMultiValue(UnitTypes UnitType, bool AddUnitName, params double[] Values)
        {
            var showSpace = !(UnitType == UnitTypes.Angle || UnitType == UnitTypes.None);
            string result = "";
            for (int i = 0, loopTo = Values.Length - 1; i <= loopTo; i++)
            {
                result += ConvertUnit(UnitType, Values[i], false, false).ToString();
                if (i != Values.Length - 1)
                {
                    result += "x";
                }
            }

            if (AddUnitName)
            {
                result += (showSpace ? " " : "") + GetCurrentUnitName(UnitType, Languages.English, false);
            }

            return result;
        }

        /// <summary>
        /// Builds the label for UnitType's selected unit by combining base labels: UniformForceArea
        /// with tons and metres gives tf/m², and Moment gives tf.m. None and Currency fall through
        /// with empty labels.
        /// </summary>
        public string GetCurrentUnitName(UnitTypes UnitType, Languages Language, bool PerMeter)
        {
            var uN = new UnitName("", "");
            switch (UnitType)
            {
                case UnitTypes.Length:
                    {
                        uN = NameLiner[(int)Length];
                        break;
                    }
                case UnitTypes.SectionDimensions:
                    {
                        uN = NameLiner[(int)Sectional];
                        break;
                    }
                case UnitTypes.Deflections:
                    {
                        uN = NameLiner[(int)Deflection];
                        break;
                    }
                case UnitTypes.Force:
                    {
                        uN = NameForce[(int)Force];
                        break;
                    }
                case UnitTypes.UniformForceLiner:
                    {
                        uN = UnitName.Merge(NameForce[(int)Force], NameLiner[(int)Length], "/");
                        break;
                    }
                case UnitTypes.UniformForceArea:
                    {
                        // The length label is first suffixed with ² and is then joined under the
                        // force label.
                        uN = UnitName.Merge(NameForce[(int)Force], NameLiner[(int)Length].MergeWith(new UnitName("²", "²"), ""), "/");
                        break;
                    }
                case UnitTypes.Stiffness:
                    {
                        uN = UnitName.Merge(NameForce[(int)Force], NameLiner[(int)Deflection], "/");
                        break;
                    }
                case UnitTypes.Moment:
                    {
                        uN = UnitName.Merge(NameForce[(int)Force], NameLiner[(int)Length], ".");
                        break;
                    }
                case UnitTypes.Stress:
                    {
                        uN = NameStress[(int)Stress];
                        break;
                    }
                case UnitTypes.Percent:
                    {
                        uN.Arabic = "%";
                        uN.English = "%";
                        break;
                    }
                case UnitTypes.MomentOfInertia:
                    {
                        // The power is appended as a plain digit, giving labels such as cm4.
                        uN = NameLiner[(int)Length].MergeWith(new UnitName("4", "4"), "");
                        break;
                    }
                case UnitTypes.SectionMomentOfInertia:
                    {
                        uN = NameLiner[(int)Sectional].MergeWith(new UnitName("4", "4"), "");
                        break;
                    }
                case UnitTypes.SectionStaticalMoment:
                    {
                        uN = NameLiner[(int)Sectional].MergeWith(new UnitName("³", "³"), "");
                        break;
                    }
                case UnitTypes.Area:
                    {
                        uN = NameLiner[(int)Length].MergeWith(new UnitName("²", "²"), "");
                        break;
                    }
                case UnitTypes.SectionArea:
                    {
                        uN = NameLiner[(int)Sectional].MergeWith(new UnitName("²", "²"), "");
                        break;
                    }
                case UnitTypes.SectionVolume:
                    {
                        uN = NameLiner[(int)Sectional].MergeWith(new UnitName("³", "³"), "");
                        break;
                    }
                case UnitTypes.VolumeWeight:
                    {
                        uN = NameVolumeWeight[(int)VolumeWeight];
                        break;
                    }
                case UnitTypes.Reinforcement:
                    {
                        uN = NameReinforcement[(int)Reinforcement];
                        break;
                    }
                case UnitTypes.Weight:
                    {
                        uN = NameForce[(int)Weight];
                        break;
                    }
                case UnitTypes.Angle:
                    {
                        uN = NameAngle[(int)Angle];
                        break;
                    }
                case UnitTypes.QuantityVolume:
                    {
                        uN = NameQuantity[(int)QuantityVolume];
                        break;
                    }
            }

            // PerMeter appends a per-metre suffix after a slash, so tf/m becomes tf/m/m'.
            if (PerMeter)
            {
                uN = uN.MergeWith(new UnitName("م'", "m'"), "/");
            }

            // Any language other than Arabic gets the English form.
            if (Language == Languages.Arabic)
            {
                return uN.Arabic;
            }
            else
            {
                return uN.English;
            }
        }

        /// <summary>
        /// Uses DefaultLanguage, so callers follow the language chosen for this instance.
        /// </summary>
        public string GetCurrentUnitName(Units.UnitTypes UnitType, bool PerMeter = false)
        {
            return GetCurrentUnitName(UnitType, DefaultLanguage, PerMeter);
        }
        /// <summary>
        /// Returns the raw table factor, in millimetres or newtons per one unit of the given enum
        /// member.
        /// </summary>
        public double GetLinerUnitFactor(Units.LinerUnits Unit)
        {
            return FactorLiner[(int)Unit];
        }
        public double GetForceUnitFactor(Units.ForceUnits Unit)
        {
            return FactorForce[(int)Unit];
        }

        /// <summary>
        /// Lists the labels for every choice of UnitType's selectable unit in ordinal order, so
        /// position i holds the label for ordinal i. Kinds without a selectable table leave Set
        /// null, which Array.ConvertAll rejects with ArgumentNullException. Labels follow
        /// DefaultLanguage.
        /// </summary>
        public string[] GetUnitNameArray(UnitTypes UnitType)
        {
            UnitName[] Set = null;

            switch (UnitType)
            {
                case UnitTypes.Length:
                case UnitTypes.Deflections:
                case UnitTypes.SectionDimensions:
                    {
                        Set = NameLiner;
                        break;
                    }
                case UnitTypes.Force:
                case UnitTypes.Weight:
                    {
                        Set = NameForce;
                        break;
                    }
                case UnitTypes.Stress:
                    {
                        Set = NameStress;
                        break;
                    }
                case UnitTypes.VolumeWeight:
                    {
                        Set = NameVolumeWeight;
                        break;
                    }
                case UnitTypes.Reinforcement:
                    {
                        Set = NameReinforcement;
                        break;
                    }
                case UnitTypes.Angle:
                    {
                        Set = NameAngle;
                        break;
                    }
                case UnitTypes.QuantityVolume:
                    {
                        Set = NameQuantity;
                        break;
                    }
            }

            return Array.ConvertAll(Set, (u) => DefaultLanguage == Languages.Arabic ? u.Arabic : u.English);
        }

        /// <summary>
        /// Returns the ordinals "0" through count − 1 as strings, matched position by position with
        /// GetUnitNameArray; kinds without a table get an empty array.
        /// </summary>
        public string[] GetUnitValueArray(UnitTypes UnitType)
        {
            int Length = 0;
            switch (UnitType)
            {
                case UnitTypes.Length:
                case UnitTypes.Deflections:
                case UnitTypes.SectionDimensions:
                    {
                        Length = NameLiner.Length;
                        break;
                    }
                case UnitTypes.Force:
                case UnitTypes.Weight:
                    {
                        Length = NameForce.Length;
                        break;
                    }
                case UnitTypes.Stress:
                    {
                        Length = NameStress.Length;
                        break;
                    }
                case UnitTypes.VolumeWeight:
                    {
                        Length = NameVolumeWeight.Length;
                        break;
                    }
                case UnitTypes.Reinforcement:
                    {
                        Length = NameReinforcement.Length;
                        break;
                    }
                case UnitTypes.Angle:
                    {
                        Length = NameAngle.Length;
                        break;
                    }
                case UnitTypes.QuantityVolume:
                    {
                        Length = NameQuantity.Length;
                        break;
                    }
            }

            var temp = new string[Length];
            for (int i = 0; i < Length; i++)
            {
                // These strings are what the list preference stores and what Load parses back
                // through Enum.Parse.
                temp[i] = i.ToString();
            }

            return temp;
        }

        /// <summary>
        /// Joins the labels of the given kinds with " , " in DefaultLanguage: Force and Length with
        /// tons and metres give "tf , m". An empty list gives an empty string.
        /// </summary>
        public string GetUnits(params UnitTypes[] Units)
        {
            string sUnit = "";
            for (int i = 0; i < Units.Length; i++)
            {
                sUnit += GetCurrentUnitName(Units[i], false);
                if (i != Units.GetUpperBound(0))
                {
                    sUnit += " , ";
                }
            }

            return sUnit;
        }

        /// <summary>
        /// Adds one list preference each for length, section dimensions, reinforcement, force,
        /// stress, volume weight and weight. Each defaults to this instance's current selection, so
        /// that choice shows until a value is stored.
        /// </summary>
        internal void AddUnitsToPreferenceCategory(AndroidX.Preference.PreferenceCategory cat, Android.Content.Res.Resources res)
        {
            var dialogTitle = res.GetString(Resource.String.pref_msg_dialogTitle);
            AddUnitToPreferenceCategory(cat, UnitTypes.Length, Units.PREF_LENGTH, res.GetString(Resource.String.pref_title_length), dialogTitle, (int)Length);
            AddUnitToPreferenceCategory(cat, UnitTypes.SectionDimensions, Units.PREF_SECTIONAL, res.GetString(Resource.String.pref_title_sectional), dialogTitle, (int)Sectional);
            AddUnitToPreferenceCategory(cat, UnitTypes.Reinforcement, Units.PREF_REINFORCEMENT, res.GetString(Resource.String.pref_title_reinforcement), dialogTitle, (int)Reinforcement);
            AddUnitToPreferenceCategory(cat, UnitTypes.Force, Units.PREF_FORCE, res.GetString(Resource.String.pref_title_force), dialogTitle, (int)Force);
            AddUnitToPreferenceCategory(cat, UnitTypes.Stress, Units.PREF_STRESS, res.GetString(Resource.String.pref_title_stress), dialogTitle, (int)Stress);
            AddUnitToPreferenceCategory(cat, UnitTypes.VolumeWeight, Units.PREF_VOLUMEWEIGHT, res.GetString(Resource.String.pref_title_volumeweight), dialogTitle, (int)VolumeWeight);
            AddUnitToPreferenceCategory(cat, UnitTypes.Weight, Units.PREF_WEIGHT, res.GetString(Resource.String.pref_title_weight), dialogTitle, (int)Weight);
        }

        private void AddUnitToPreferenceCategory(AndroidX.Preference.PreferenceCategory cat, UnitTypes unitType,
            string key, string title, string dialogTitle, int defaultValue)
        {
            // The preference keeps its selection under key as one of the ordinal strings, so the
            // keys must match those that Load and Save use.
            var pe = new AndroidX.Preference.ListPreference(cat.Context);
            pe.Key = key;
            pe.Title = title;
            pe.DialogTitle = dialogTitle;
            pe.SetEntries(GetUnitNameArray(unitType));
            pe.SetEntryValues(GetUnitValueArray(unitType));
            // The default is given as a string because the entry values are strings.
            pe.SetDefaultValue(defaultValue.ToString());
            cat.AddPreference(pe);
        }

        /// <summary>
        /// Preference keys shared by the settings list, Load and Save.
        /// </summary>
        public const string PREF_LENGTH = "Unit_Length";
        public const string PREF_SECTIONAL = "Unit_SectionDim";
        public const string PREF_DEFLECTION = "Unit_Deflection";
        public const string PREF_REINFORCEMENT = "Unit_Reinforcement";
        public const string PREF_FORCE = "Unit_Force";
        public const string PREF_STRESS = "Unit_Stress";
        public const string PREF_VOLUMEWEIGHT = "Unit_VolumeWeight";
        public const string PREF_WEIGHT = "Unit_Weight";
        public const string PREF_QUANTITYVOLUME = "Unit_QuantityVolume";

        /// <summary>
        /// Reads each selection from the default shared preferences, falling back to the given
        /// default when a key is missing. These fallbacks differ from the field initial values for
        /// Stress, VolumeWeight, Weight and Reinforcement. A fresh instance and one loaded from
        /// empty preferences therefore disagree on those four.
        /// </summary>
        public void Load()
        {
            var pref = PreferenceManager.GetDefaultSharedPreferences(Android.App.Application.Context);

            Length = PrefGetValue(pref, PREF_LENGTH, LinerUnits.Meter);
            Sectional = PrefGetValue(pref, PREF_SECTIONAL, LinerUnits.Centimeter);
            Deflection = PrefGetValue(pref, PREF_DEFLECTION, LinerUnits.Centimeter);
            Reinforcement = PrefGetValue(pref, PREF_REINFORCEMENT, ReinforcementUnits.cm2);
            Force = PrefGetValue(pref, PREF_FORCE, ForceUnits.Ton);
            Stress = PrefGetValue(pref, PREF_STRESS, StressUnits.KGperCm2);
            VolumeWeight = PrefGetValue(pref, PREF_VOLUMEWEIGHT, VolumeWeightUnits.TonPerM3);
            Weight = PrefGetValue(pref, PREF_WEIGHT, ForceUnits.Ton);
            QuantityVolume = PrefGetValue(pref, PREF_QUANTITYVOLUME, QuantityVolumeUnits.Meter3);
        }

        /// <summary>
        /// The default enum is turned into its ordinal string so it matches stored values, and the
        /// stored or default string is then parsed back: a missing PREF_FORCE key yields "2" and so
        /// ForceUnits.Ton.
        /// </summary>
        private T PrefGetValue<T>(SharedPref pref, string key, T defaultValue)
        {
            return GetEnumValue<T>(pref.GetString(key, GetStringValue(defaultValue)));
        }

        /// <summary>
        /// Unboxing a boxed enum to int is allowed because these enums have int as their underlying
        /// type.
        /// </summary>
        private string GetStringValue(object v)
        {
            return ((int)v).ToString();
        }

        /// <summary>
        /// Enum.Parse accepts the numeric strings stored here. A numeric string outside the enum
        /// still parses, and a later table lookup by that ordinal would go out of range. A
        /// non-numeric unknown name throws ArgumentException.
        /// </summary>
        private T GetEnumValue<T>(string s)
        {
            return (T)Enum.Parse(typeof(T), s);
        }


        /// <summary>
        /// Writes the nine saved selections as ordinal strings under the same keys that Load reads.
        /// </summary>
        public void Save()
        {
            ISharedPreferencesEditor edt = PreferenceManager.GetDefaultSharedPreferences(Application.Context).Edit();

            edt.PutString(PREF_LENGTH, ((int)Length).ToString());
            edt.PutString(PREF_SECTIONAL, ((int)Sectional).ToString());
            edt.PutString(PREF_DEFLECTION, ((int)Deflection).ToString());
            edt.PutString(PREF_REINFORCEMENT, ((int)Reinforcement).ToString());
            edt.PutString(PREF_FORCE, ((int)Force).ToString());
            edt.PutString(PREF_STRESS, ((int)Stress).ToString());
            edt.PutString(PREF_VOLUMEWEIGHT, ((int)VolumeWeight).ToString());
            edt.PutString(PREF_WEIGHT, ((int)Weight).ToString());
            edt.PutString(PREF_QUANTITYVOLUME, ((int)QuantityVolume).ToString());
            // Commit writes synchronously, and the editor is disposed only after the write.
            edt.Commit();
            edt.Dispose();
        }
    }
}

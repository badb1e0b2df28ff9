/*
 * Scales a measured concrete strength by one factor for the specimen shape and one for the test
 * age; the age factor also depends on the cement type.
 */
namespace EvleTix.Library.Concrete.SyrianCode
{
    internal static class ConcreteStrengthCorrection
    {
        internal enum SpecimenShapes
        {
            Cylinder_300x150 =0,
            Cylinder_200x100,
            Cylinder_500x250,
            Prism_300x150x150,
            Prism_450x150x150,
            Prism_600x200x200,
            Cube_100,
            Cube_150,
            Cube_200,
            Cube_300
        }

        internal enum SpecimenAges
        {
            Days3 =0,
            Days7,
            Days28
        }

        internal enum CementTypes
        {
            NormalCement =0,
            RapidHardeningCement
        }

        /// <summary>
        /// Starts from 1, multiplies in the shape factor, then the age factor, then the strength.
        /// Example: Cube_150 at Days7 with NormalCement and a strength of 20 gives 0.8 times 1.5
        /// times 20 = 24.
        /// </summary>
        internal static double CalculateStrength(SpecimenShapes shape, SpecimenAges age, CementTypes cementType, double strength)
        {
            double result = 1;
            // An enum value outside the listed cases matches no branch and leaves the factor at 1,
            // the same result as Cylinder_300x150 and Prism_300x150x150.
            switch (shape)
            {
                case SpecimenShapes.Cylinder_300x150:
                    result *= 1;
                    break;
                case SpecimenShapes.Cylinder_200x100:
                    result *= 0.97;
                    break;
                case SpecimenShapes.Cylinder_500x250:
                    result *= 1.05;
                    break;
                case SpecimenShapes.Prism_300x150x150:
                    result *= 1;
                    break;
                case SpecimenShapes.Prism_450x150x150:
                    result *= 1.05;
                    break;
                case SpecimenShapes.Prism_600x200x200:
                    result *= 1.05;
                    break;
                case SpecimenShapes.Cube_100:
                    result *= 0.78;
                    break;
                case SpecimenShapes.Cube_150:
                    result *= 0.8;
                    break;
                case SpecimenShapes.Cube_200:
                    result *= 0.83;
                    break;
                case SpecimenShapes.Cube_300:
                    result *= 0.9;
                    break;
            }

            // Younger specimens get larger factors. At 3 and 7 days the rapid-hardening factors
            // are smaller than the normal ones, and at 28 days both are 1.
            switch (age)
            {
                case SpecimenAges.Days3:
                    result *= cementType == CementTypes.NormalCement ? 2.5 : 1.8;
                    break;
                case SpecimenAges.Days7:
                    result *= cementType == CementTypes.NormalCement ? 1.5 : 1.3;
                    break;
                case SpecimenAges.Days28:
                    result *= cementType == CementTypes.NormalCement ? 1 : 1;
                    break;
            }
            result *= strength;
            return result;
        }
    }
}

/*
 * Declares a matrix type with no fields and an empty parameterless constructor.
 */
namespace EvleTix.Library.Mathematics.Algebra
{
    internal class Matrix
    {
        public Matrix()
        {
        }
    }
}

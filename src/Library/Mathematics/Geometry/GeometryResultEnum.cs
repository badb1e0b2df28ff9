/*
 * Status codes for geometry calculations: ResultOK is 0, and the eight others name failure kinds.
 */
namespace EvleTix.Library.Mathematics.Geometry
{
    enum GeometryResultEnum
    {
        ResultOK,
        MissingRequired,
        WrongParamCount,
        DivideByZero,
        Overflow,
        NegativeValueOrZero,
        OutOfRange,
        NotValidParameters,
        UnknownCase
    }
}

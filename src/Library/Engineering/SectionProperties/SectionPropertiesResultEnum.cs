/*
 * Outcome of a section-properties calculation: success, or invalid input parameters.
 */
namespace EvleTix.Library.Engineering.SectionProperties
{
    enum SectionPropertiesResultEnum
    {
        ResultOK,
        NotValidParameters
    }
}

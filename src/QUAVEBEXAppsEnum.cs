/*
 * Four app identifiers, implicitly numbered 0 to 3 in declaration order.
 */
namespace EvleTix
{
    public enum QUAVEBEXAppsEnum
    {
        QUAVEBEXBeam,
        QUAVEBEXQuake,
        QUAVEBEXColumn,
        QUAVEBEXDetailing
    }
}

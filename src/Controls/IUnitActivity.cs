/*
 * Declares a contract for activities that expose a Units instance.
 */
using EvleTix.Library;

namespace EvleTix.Controls
{
    public interface IUnitActivity
    {
        Units Units { get; }
    }
}

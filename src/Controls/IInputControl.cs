/*
 * Contract for input controls that can clear, validate and announce value changes.
 */
#region External Packages

using System;

#endregion

namespace EvleTix.Controls
{
    public interface IInputControl
    {
        void ClearValue();

        bool IsValidValue { get; }

        event EventHandler<EventArgs> ValueChanged;
    }
}

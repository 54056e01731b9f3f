using System;

namespace FENTATIA.Model.Common
{
    /// <summary>
    /// Raised by an option editor when the value it edits has changed.
    /// </summary>
    public class StateChangedEventArgs : EventArgs
    {
    }
}

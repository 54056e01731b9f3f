using System;
using FENTATIA.UI.Windows.DaliDiscovery.UserActions;

namespace FENTATIA.UI.Windows.DaliDiscovery
{
    /// <summary>
    /// The state an action's strategy has entered, with the action it runs.
    /// </summary>
    public class ActionStateChangedEventArgs : EventArgs
    {
        public ActionStateChangedEventArgs(ActionStates state, UserAction action)
        {
            State = state;
            Action = action;
        }

        public ActionStates State { get; }

        public UserAction Action { get; }
    }
}

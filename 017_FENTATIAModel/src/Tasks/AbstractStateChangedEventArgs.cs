/*
 * Carries the state that a state machine reports through its StateChanged event; task-level
 * arguments extend it with the activity involved.
 */
using System;

namespace FENTATIA.Model.Tasks
{
    public abstract class AbstractStateChangedEventArgs : EventArgs
    {
        #region Properties
        public StatesEnum CurrentState { get; set; }
        #endregion

        #region Ctors

        public AbstractStateChangedEventArgs(StatesEnum state)
        {
            CurrentState = state;
        }
        #endregion

    }
}

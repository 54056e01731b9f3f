/*
 * Lifecycle states for a user action, and the contract that sets an action up with a DALI setup
 * view model, executes or dismisses it and raises an event when its state changes.
 */
using FENTATIA.UI.Windows.DaliDiscovery.UserActions;
using System;

namespace FENTATIA.UI.Windows.DaliDiscovery
{
    public enum ActionStates
    {
        Created,
        Initialized,
        Running,
        Stopping,
        Stopped,
        Disposing,
        Disposed,
        Error
    }

    public interface IActionToControllerStrategy
    {
        ActionStates CurrentState { get; }

        event EventHandler<ActionStateChangedEventArgs> StateChanged;

        bool IsReadyToProcessCommunications { get; }

        void Setup(UserAction action, ViewModels.DaliAdvancedSetupViewModel mainViewModel);
        void Execute();
        void Dismiss();
    }
}

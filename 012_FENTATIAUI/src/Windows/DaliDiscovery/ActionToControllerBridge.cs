/*
 * Runs each user action against the controller through a strategy chosen for its type, relays that
 * strategy's state events as its own StateChanged event, and executes the strategy on a new
 * background thread. Starting an action first unsubscribes and dismisses the strategy left from
 * the previous call, and Release does the same without starting another. Exceptions raised on the
 * calling thread are swallowed.
 */
using FENTATIA.UI.Windows.DaliDiscovery.ViewModels;
using FENTATIA.UI.Windows.DaliDiscovery.UserActions;
using FENTATIA.Model.Installation;

namespace FENTATIA.UI.Windows.DaliDiscovery
{
    using System;
    using System.Threading;

    public class ActionToControllerBridge
    {
        private IActionToControllerStrategy _strategy = null;


        private Thread _threadAction;

        public event EventHandler<ActionStateChangedEventArgs> StateChanged;

        /// <summary>
        /// Reads the handler into a local before testing it, so a listener removed on another
        /// thread in between cannot leave a null delegate to invoke.
        /// </summary>
        protected void OnStateChanged(ActionStates state, UserAction action)
        {
            EventHandler<ActionStateChangedEventArgs> eh = this.StateChanged;
            if (eh != null)
            {
                eh(this, new ActionStateChangedEventArgs(state, action));
            }
        }

        protected void OnStateChanged(ActionStateChangedEventArgs asce)
        {
            var eh = this.StateChanged;
            if (eh != null)
            {
                eh(this, asce);
            }
        }

        public void Release()
        {
            try
            {
                if (_strategy != null)
                {
                    _strategy.StateChanged -= this.OnStrategyStateChanged;
                    _strategy.Dismiss();
                    _strategy = null;
                }
            }
            catch
            {
            }
        }

        public void ExecuteUserAction(UserAction action,DaliAdvancedSetupViewModel mainViewModel)
        {
            try
            {
                if (_strategy != null)
                {
                    _strategy.StateChanged -= this.OnStrategyStateChanged;
                    _strategy.Dismiss();
                    _strategy = null;
                }
                _strategy = ActionToControllerStrategyFactory.GetStrategy(action);
               
                _strategy.StateChanged += this.OnStrategyStateChanged;
                _strategy.Setup(action, mainViewModel);

                // The lambda captures this local rather than the field, so the thread executes the
                // strategy set up here even if a later call or Release replaces or clears
                // _strategy.
                var strategy = _strategy;
                _threadAction = new Thread(() => ThreadExecuteUserAction(strategy));
                _threadAction.Start();
            }
            catch
            {

            }
        }

        private void OnStrategyStateChanged(object sender, ActionStateChangedEventArgs e)
        {
            this.OnStateChanged(e);
        }

        private void ThreadExecuteUserAction(IActionToControllerStrategy strategy)
        {
            strategy.Execute();
        }
    }


}

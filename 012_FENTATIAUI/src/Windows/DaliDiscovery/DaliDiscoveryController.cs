/*
 * Holds the SIN and subnet SIN address of one advanced setup session and turns each UI request
 * (reset, test, swap, random-address commands, conflict resolution and so on) into a user action
 * built by UserActionFactory with those two addresses. Every request goes through
 * ExecuteUserAction, which drops it unless the main view model reports IsReady and otherwise hands
 * it to a single ActionToControllerBridge together with that view model. The bridge runs the
 * action on its own thread, so these methods return before the action finishes. Release detaches
 * from the bridge and dismisses its current strategy.
 */
using FENTATIA.UI.Windows.DaliDiscovery.ViewModels;
using FENTATIA.UI.Windows.DaliDiscovery.UserActions;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using FENTATIA.Model.Installation;
using FENTATIA.UI.Options;
using FENTATIA.UI.Windows.DaliDiscovery.UserActionsStrategies;

namespace FENTATIA.UI.Windows.DaliDiscovery
{
    public class DaliAdvancedSetupController
    {
        /// <summary>
        /// Each action is enqueued and dequeued within the same ExecuteUserAction call, so the
        /// queue is empty whenever that method is not running.
        /// </summary>
        private  readonly Queue<UserAction> _actions;
        private readonly ActionToControllerBridge _ctrlBridge;

        /// <summary>
        /// vmDaliSignals is kept on the new view model as OriginalVmDaliSignals; the bridge event
        /// is subscribed here and unsubscribed only in Release.
        /// </summary>
        public DaliAdvancedSetupController(string sin, string subnetSinAddress, ObservableCollection<VmDaliSignal> vmDaliSignals)
        {
            Sin = sin;
            SubnetSinAddress = subnetSinAddress;
            _actions = new Queue<UserAction>();
            MainViewModel = new DaliAdvancedSetupViewModel()
                            {OriginalVmDaliSignals = vmDaliSignals};
            _ctrlBridge = new ActionToControllerBridge();
            _ctrlBridge.StateChanged += OnBridgeStateChanged;
        }

        private void OnBridgeStateChanged(object sender, ActionStateChangedEventArgs actionStateChangedEventArgs)
        {
           
        }

        public string Sin { get; private set; }

        public string SubnetSinAddress { get; private set; }

        private Model.Installation.Installation Current => Model.Installation.Installation.GetInstance();

        public DaliAdvancedSetupViewModel MainViewModel { get; private set; }

        public void ExecuteUserAction(UserAction act)
        {
            
            // A request arriving while the view model is not ready is discarded, not held for
            // later.
            if (!MainViewModel.IsReady)
            {
                return;
            }
            _actions.Enqueue(act);
            // The bridge dismisses any strategy still held from the previous action before
            // starting this one, and returns as soon as its worker thread has started.
            _ctrlBridge.ExecuteUserAction(act, MainViewModel);
            _actions.Dequeue();
        }

        public void StartAdvancedSetup()
        {
            ExecuteUserAction(UserActionFactory.GetStartSetup(Sin, this.SubnetSinAddress));
        }

        #region  Advanced Add dali u

        internal void ResetShortAddress(int shortAddress)
        {
            ExecuteUserAction(UserActionFactory.ResetShortAddress(Sin, SubnetSinAddress, shortAddress));
        }

        internal void TestShortAddress(int shortAddress)
        {
            ExecuteUserAction(UserActionFactory.TestShortAddress(Sin, SubnetSinAddress, shortAddress));
        }

        internal void ExecueDaliCommand(int dataByte1, int dataByte2)
        {
            ExecuteUserAction(UserActionFactory.ExecuteDaliCommand(Sin, SubnetSinAddress, dataByte1, dataByte2));
        }

        internal void SelectNextRandom()
        {
            ExecuteUserAction(UserActionFactory.RandomAddress(Sin, SubnetSinAddress, RandomAddress.Commands.SelectNext));
        }
        internal void TurnOnSelecteRandom()
        {
            ExecuteUserAction(UserActionFactory.RandomAddress(Sin, SubnetSinAddress, RandomAddress.Commands.SelectedTurnOn));
        }

        internal void TurnOffSelecteRandom()
        {
            ExecuteUserAction(UserActionFactory.RandomAddress(Sin, SubnetSinAddress,
                RandomAddress.Commands.SelectedTurnOff));
        }

        internal void DeleteSelectedRandom()
        {
            ExecuteUserAction(UserActionFactory.RandomAddress(Sin, SubnetSinAddress,
                RandomAddress.Commands.SelectedDelete));
        }

        /// <summary>
        /// Stores the currently selected random address under the given short address through its
        /// own factory method rather than a RandomAddress command.
        /// </summary>
        internal void SaveSelectedRandomToShortAddress(int shortAddress)
        {
            ExecuteUserAction(UserActionFactory.RandomAddressSelectedStoreToShortAddress(Sin, SubnetSinAddress, shortAddress));
        }

        internal void SolveAllConflicts()
        {
            ExecuteUserAction(UserActionFactory.SolveAllConflicts(Sin,SubnetSinAddress));
        }

        internal void SwapShortAddress(int add1, int add2)
        {
            ExecuteUserAction(UserActionFactory.SwapShortAddress(Sin,SubnetSinAddress,add1,add2));
        }


        internal void ResolveShortAddressDaliConflict(int shortAddressInConflict, IList<int> addressNotInConflict)
        {
            ExecuteUserAction(UserActionFactory.ResolveShortDaliAddress(Sin,SubnetSinAddress, shortAddressInConflict, addressNotInConflict));
        }

        internal void Release()
        {
            // Unsubscribes first so no state event reaches this controller while the bridge
            // dismisses its strategy.
            _ctrlBridge.StateChanged -= OnBridgeStateChanged;
            _ctrlBridge.Release();
        }

        internal void ClearHistory()
        {
            MainViewModel.HistoryInformations.Clear();
        }

        #endregion
    }

    public abstract class BaseUserActionToControllerCommandStrategy
    {
        #region API
        protected BaseUserActionToControllerCommandStrategy()
        {
           
        }

        #endregion
    }
}

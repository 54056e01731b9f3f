/*
 * Resets the counter of the hardware element behind the signal selected in a signal view model.
 * The command listens to that view model's PropertyChanged and re-raises CanExecuteChanged through
 * the dispatcher when the selection or the live-data flag changes. It is enabled only when no task
 * runs, live data is off and the selected row is one of four circuit or relay kinds. Execute finds
 * the signal in the installation singleton, picks the circuit, expander, module or expanders from
 * the signal's address type, and resets their counters. DeregisterEvents detaches it from the view
 * model.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls;

namespace FENTATIA.UI.MainViewsV2.ViewSignals.Commands.ContextMenu
{
    /// <summary>
    /// Command to clear the counter
    /// </summary>
    public class ResetCounterCommand : ICommand
    {
        public event EventHandler CanExecuteChanged;

        #region Variable

        /// <summary>
        /// The signal view model the command works on
        /// </summary>
        private readonly UcSignalViewModel _ucSignalViewModel;

        /// <summary>
        /// The Dispatcher to avoid cross thread exception call
        /// </summary>
        private readonly System.Windows.Threading.Dispatcher _dispatcher;

        /// <summary>
        /// The Dispatcher to avoid cross thread exception call
        /// </summary>
        protected System.Windows.Threading.Dispatcher Dispatcher => _dispatcher;

        #endregion

        #region Public methods

        /// <summary>
        /// Define if the action can be executed
        /// </summary>
        /// <returns></returns>
        public bool CanExecute()
        {
            // A command built without a view model is never enabled.
            if (_ucSignalViewModel == null)
                return false;

            // No selection gives false; otherwise the row must be an input circuit, output
            // circuit, monitored relay output or monitored loop-expander relay output.
            return _ucSignalViewModel.SelectedItem != null
                   && (_ucSignalViewModel.SelectedItem.IsInputCircuit
                       || _ucSignalViewModel.SelectedItem.IsOutputCircuit
                       || _ucSignalViewModel.SelectedItem.IsMonitoredRelayOutput
                       || _ucSignalViewModel.SelectedItem.IsMonitoredLoopExpanderRelayOutput);
        }

        /// <summary>
        /// Define if the action can be executed
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        public bool CanExecute(object parameter)
        {
            if (_ucSignalViewModel == null)
                return false;

            // Installation state is checked before the selection test, so while a task runs or
            // live data is on, the row kind does not matter.
            return !CurrInstallation.IsTaskInProgress && !CurrInstallation.IsLiveDataEnabled && CanExecute();
        }

        #endregion

        #region Initialisation

        public ResetCounterCommand(UcSignalViewModel ucSignalViewModel)
        {
            // Without a running WPF Application, the dispatcher of the thread that constructs the
            // command is used.
            _dispatcher = Application.Current != null ? Application.Current.Dispatcher : Dispatcher.CurrentDispatcher;

            _ucSignalViewModel = ucSignalViewModel;
            // The view model keeps this handler until DeregisterEvents is called.
            _ucSignalViewModel.PropertyChanged += _ucModuleViewModel_PropertyChanged;
        }

        public void DeregisterEvents()
        {
            _ucSignalViewModel.PropertyChanged -= _ucModuleViewModel_PropertyChanged;
        }

        private void _ucModuleViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // CanExecute reads the installation's own flags, so a change to them reaches the UI
            // only when the view model raises one of these two names.
            if (e.PropertyName.Equals("SelectedItem") || e.PropertyName.Equals("IsLiveDataEnabled"))
            {
                // CanExecuteChanged is raised through the stored dispatcher so WPF command sources
                // handle it on that dispatcher's thread.
                Dispatcher.InvokeIfRequired(() =>
                {
                    CanExecuteChanged?.Invoke(this, new EventArgs());
                }, DispatcherPriority.Normal);
            }
        }

        #endregion

        #region Notify implementation

        /// <summary>
        /// Method to clear the counter
        /// </summary>
        /// <param name="parameter"></param>
        public void Execute(object parameter)
        {
            // Execute does not test SelectedItem for null; any exception, including the one a
            // missing selection causes, is caught and ignored, and nothing is reset.
            try
            {
                var selectedItemId = _ucSignalViewModel.SelectedItem.Id;

                // An id that does not resolve to an ISignal leaves every counter untouched.
                var signal = CurrInstallation[selectedItemId] as ISignal;

                if (signal != null)
                {
                    // The address type decides the target; a signal whose address is none of these
                    // four types is skipped.
                    if (signal.Address is CircuitAddress circuitAddress)
                    {
                        // A circuit number that is missing or is not a CircuitBase gives null, and
                        // the null-conditional call then does nothing.
                        var circuit = CurrInstallation[circuitAddress.CircuitNumber] as CircuitBase;
                        circuit?.ResetCounter();
                    }
                    else if (signal.Address is LoopExpanderAddress loopExpanderAddress)
                    {
                        var expander = CurrInstallation[loopExpanderAddress.LoopExpanderNumber] as AutomaticExpander;
                        expander?.ResetCounter();
                    }
                    else if (signal.Address is RelayAddress relayAddress)
                    {
                        // The module is looked up by the signal's Number, not by a field of the
                        // relay address.
                        var module = CurrInstallation.GetModuleByRelayNumber(signal.Number);
                        module?.ResetCounter();
                    }
                    else if (signal.Address is RelayLoopExpanderAddress relayLoopExpanderAddress)
                    {
                        // Every expander tied to the relay number is reset; an empty list resets
                        // nothing.
                        CurrInstallation.GetExpandersByRelayNumber(signal.Number)
                            .ForEach(expander => expander.ResetCounter());
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        #endregion
        /// <summary>
        /// The installation singleton is fetched again on each access.
        /// </summary>
        private Installation CurrInstallation => Installation.GetInstance();

    }
}

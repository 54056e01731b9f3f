/*
 * Runs LLP auto-addressing for a selected line location in the module match view. Execute branches
 * on the view model's IsAutoAddressing flag. When the flag is set, the user picks a mode in an
 * indicator-mode addressing dialog, CarParkLlpManager returns the first free LLP element under the
 * selected item, and addressing mode starts at that element's lane, line and position. When the
 * flag is cleared, the mode is cancelled and, if indicator mode was on, the queued indicator
 * entries go to the view model. SelectedIndicatorFx and SelectedAdressingMode carry the dialog's
 * choices from the enable call to the later disable call.
 */
using FENTATIA.UI.Windows.IndicatorModeAddressingDialog;

namespace FENTATIA.UI.Controls.ModuleMatch.Commands
{
    using System;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Input;
    using System.Windows.Threading;
    using FENTATIA.Model.Common;
    using FENTATIA.Model.Management;
    using FENTATIA.Model.Management.CarParkLlpManager;
    using FENTATIA.Model.Management.CarParkLlpManager.Tokens.Response;

using FENTATIA.UI.Extensions;
using FENTATIA.Model.Helpers.CarPark;
    public class AutoAddressingCommand : ICommand
    {
        #region Fields

        /// <summary>
        /// The module match view model.
        /// </summary>
        private readonly UcModuleMatchViewModel _moduleMatchViewModel;

        /// <summary>
        /// The dispatcher.
        /// </summary>
        private readonly System.Windows.Threading.Dispatcher _dispatcher;

        #endregion

        #region Public Events

        /// <summary>
        /// The can execute changed.
        /// </summary>
        public event EventHandler CanExecuteChanged;

        #endregion

        #region Properties

        /// <summary>
        /// Gets the _dispatcher.
        /// </summary>
        protected System.Windows.Threading.Dispatcher Dispatcher => this._dispatcher;

        #endregion

        #region ICommand implementation.
        /// <summary>
        /// Defines the method that determines whether the command can execute in its current state.
        /// </summary>
        /// <param name="parameter">
        /// Data used by the command.  If the command does not require data to be passed, this object can be set to null.
        /// </param>
        /// <returns>
        /// true if this command can be executed; otherwise, false.
        /// </returns>
        public bool CanExecute(object parameter)
        {
            if (this._moduleMatchViewModel == null)
            {
                return false;
            }

            // Enabled only when the view model is idle, the selected row's family is
            // Location__Line, the controller is connected, and intelligent auto-addressing is off;
            // selecting a plain Location, for example, returns false.
            return this._moduleMatchViewModel.IsNotWorking 
                && this._moduleMatchViewModel.SelectedLocationsModulesItem != null 
                && this._moduleMatchViewModel.SelectedLocationsModulesItem.Family == ElementFamilies.Location__Line 
                && this._moduleMatchViewModel.ControllerIsConnected && !this._moduleMatchViewModel.IsIntelligentAutoadressing;
        }

        public AutoAddressingCommand(UcModuleMatchViewModel moduleMatchViewModel)
        {
            // Falls back to the current thread's dispatcher when no WPF Application exists, so
            // CanExecuteChanged always has a dispatcher to go through.
            this._dispatcher = System.Windows.Application.Current != null ? System.Windows.Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;

            this._moduleMatchViewModel = moduleMatchViewModel;

            this._moduleMatchViewModel.PropertyChanged += this._moduleDiscoveryViewModel_PropertyChanged;
        }

        /// <summary>
        /// Handles the PropertyChanged event of the _moduleDiscoveryViewModel control.
        /// </summary>
        /// <param name="sender">
        /// The source of the event.
        /// </param>
        /// <param name="e">
        /// The <see cref="PropertyChangedEventArgs"/> instance containing the event data.
        /// </param>
        private void _moduleDiscoveryViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Property names are matched as plain strings against the four inputs CanExecute
            // depends on, so renaming one of them silently stops the refresh.
            if (e.PropertyName.Equals("IsWorking") || e.PropertyName.Equals("SelectedLocationsModulesItem") || e.PropertyName.Equals("ControllerIsConnected") || e.PropertyName.Equals("IsIntelligentAutoadressing"))
            {
                // The event is raised through the dispatcher at Normal priority, so listeners run
                // on that dispatcher's thread even if PropertyChanged fired elsewhere.
                this.Dispatcher.InvokeIfRequired(() =>
                                                 {
                                                     if (this.CanExecuteChanged != null)
                                                     {
                                                         this.CanExecuteChanged(this, new EventArgs());
                                                     }
                                                 },
                               DispatcherPriority.Normal);
            }
        }

        /// <summary>
        /// Change state.
        /// </summary>
        /// <param name="parameter">
        /// The parameter.
        /// </param>
        public void Execute(object parameter)
        {
            // This method only reads IsAutoAddressing and never changes it, so the caller must set
            // the desired state before executing.
            if (this._moduleMatchViewModel.IsAutoAddressing)
            {
                EnableAutoAddressing();
            }
            else
            {
                DisableAutoadressing();
            }
        }

        public void EnableAutoAddressing()
        {
            // Re-checks the selection, since it may have been cleared after CanExecute last ran.
            if (_moduleMatchViewModel.SelectedLocationsModulesItem != null)
            {
                var dlgIndicatorModeAddressing = new IndicatorModeAddressingDialogWindow();
                // ShowDialog blocks until the window closes; the choice is then read from its
                // ViewModel, and a dialog closed without IsConfirm leaves addressing untouched.
                dlgIndicatorModeAddressing.ShowDialog();
                if (dlgIndicatorModeAddressing.ViewModel != null && dlgIndicatorModeAddressing.ViewModel.IsConfirm)
                {
                    if (dlgIndicatorModeAddressing.ViewModel.IsSingleLlpAdressing)
                    {
                        // A null response, or one of another type, means no free element was
                        // found, and addressing is not started.
                        var token = CarParkLlpManager.Instance.ProcessToken(TokenFactory.GetFirstAvailableLlpElementTokenRequest(_moduleMatchViewModel.SelectedLocationsModulesItem.Id)) as GetFirstAvailableLlpElementTokenResponse;
                        if (token != null)
                        {
                            // Starts addressing at the returned lane, line and position, bounded
                            // by MaxAvailablePosition.
                            CarParkLlpSetupHelper.GetInstance().SetLlpAutoAddressingMode(token.Lane, token.Line, token.Position, token.MaxAvailablePosition);
                        }
                    }
                    else if (dlgIndicatorModeAddressing.ViewModel.IsSingleLlpAdressingAndIndicatorMode)
                    {
                        // Both values are kept on the command because DisableAutoadressing needs
                        // them later to apply the indicator functions.
                        SelectedIndicatorFx = dlgIndicatorModeAddressing.ViewModel.SelectedIndicatorFx;
                        SelectedAdressingMode = dlgIndicatorModeAddressing.ViewModel.SelectedAdressingMode;
                        // The queue is emptied before indicator mode is switched on, so only
                        // entries gathered in this session are processed on disable.
                        _moduleMatchViewModel.IndicatorModeQueue.Clear();
                        _moduleMatchViewModel.IsIndicatorModeEnabled = true;
                        var token = CarParkLlpManager.Instance.ProcessToken(TokenFactory.GetFirstAvailableLlpElementTokenRequest(_moduleMatchViewModel.SelectedLocationsModulesItem.Id)) as GetFirstAvailableLlpElementTokenResponse;
                        if (token != null)
                        {
                            CarParkLlpSetupHelper.GetInstance().SetLlpAutoAddressingMode(token.Lane, token.Line, token.Position, token.MaxAvailablePosition);
                        }
                    }
                }
                
            }
        }

        /// <summary>
        /// Keeps its default of 0 until an indicator-mode enable stores the dialog's value.
        /// </summary>
        public int SelectedIndicatorFx { get; set; }

        public UcModuleMatchViewModel.AvailableAdressingMode SelectedAdressingMode { get; set; }

        public void DisableAutoadressing()
        {
            // Cancels the addressing mode on every call, whether or not it was started.
            CarParkLlpSetupHelper.GetInstance().CancelLlpAutoAddressingMode();
            if (_moduleMatchViewModel.IsIndicatorModeEnabled)
            {
                // IsWorking brackets the call so watchers of that property see the busy state; if
                // ManageIndicatorFunctions throws, IsWorking stays true and indicator mode stays
                // enabled.
                _moduleMatchViewModel.IsWorking = true;
                _moduleMatchViewModel.ManageIndicatorFunctions(_moduleMatchViewModel.IndicatorModeQueue, SelectedIndicatorFx, SelectedAdressingMode);
                _moduleMatchViewModel.IsWorking = false;
                // Indicator mode is cleared only after the queue has been handed over.
                _moduleMatchViewModel.IsIndicatorModeEnabled = false;
            }
        }
        #endregion

    }
}

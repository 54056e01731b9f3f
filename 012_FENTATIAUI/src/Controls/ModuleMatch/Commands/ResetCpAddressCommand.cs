/*
 * Resets the LLP addresses of a selected car-park or level row on the connected controller.
 * CanExecute limits this to idle, connected, non-auto-addressing states with such a row selected.
 * Execute asks for a yes/no confirmation, fetches the row's LLP element from the LLP manager and
 * passes its lane, line and position to the setup helper.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using static FENTATIA.Localization.Keys.Carpark.UserMessages;
using FENTATIA.Model.Common;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Management.CarParkLlpManager;
using FENTATIA.Model.Management.CarParkLlpManager.Tokens.Response;

using FENTATIA.UI.Extensions;
using FENTATIA.Model.Helpers.CarPark;
using FENTATIA.Model.WorkSpace;
namespace FENTATIA.UI.Controls.ModuleMatch.Commands
{
    public class ResetCpAddressCommand : ICommand
    {
        private readonly UcModuleMatchViewModel _moduleMatchViewModel;
        private readonly System.Windows.Threading.Dispatcher _dispatcher;
        public event EventHandler CanExecuteChanged;

        protected System.Windows.Threading.Dispatcher Dispatcher { get { return _dispatcher; } }

        public ResetCpAddressCommand(UcModuleMatchViewModel moduleMatchViewModel)
        {
            _dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
            _moduleMatchViewModel = moduleMatchViewModel;
            _moduleMatchViewModel.PropertyChanged += _moduleDiscoveryViewModel_PropertyChanged;
        }

        void _moduleDiscoveryViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // These four names match the state CanExecute reads, so the button is re-queried
            // whenever any of them changes.
            if (e.PropertyName.Equals("IsWorking") || e.PropertyName.Equals("SelectedLocationsModulesItem") || e.PropertyName.Equals("ControllerIsConnected") || e.PropertyName.Equals("IsAutoAddressing"))
                Dispatcher.InvokeIfRequired(() => { if (CanExecuteChanged != null) CanExecuteChanged(this, new EventArgs()); }, DispatcherPriority.Normal);
        }

        public bool CanExecute(object parameter)
        {
            if (_moduleMatchViewModel == null)
                return false;

            return _moduleMatchViewModel.IsNotWorking &&
                _moduleMatchViewModel.SelectedLocationsModulesItem != null &&
                IsCarParkResettableNode(_moduleMatchViewModel.SelectedLocationsModulesItem) &&
                !_moduleMatchViewModel.IsAutoAddressing &&
                _moduleMatchViewModel.ControllerIsConnected;
        }

        /// <summary>
        /// Only car-park system, level and main-area nodes can be reset (the system and the main
        /// area are both the car park location).
        /// </summary>
        private bool IsCarParkResettableNode(LocationsModulesViewModel locationsModulesViewModel)
        {
            // Only Family is checked here; Execute's level branch also requires IsLocation, so a
            // Level row that is not a location takes the car-park path.
            return
                locationsModulesViewModel.Family == ElementFamilies.Carpark
                || locationsModulesViewModel.Family == ElementFamilies.Location__Level;
        }

        public void Execute(object parameter)
        {
            if (_moduleMatchViewModel.SelectedLocationsModulesItem != null)
            {
                //Are you sure to reset cp LLP cp addresses?
                if(WorkSpace.DialogHelper.ShowDialogInfo(Questions.ResetCarparkAddresses.Localize(), FENTATIA.Model.WorkSpace.Dialog.DialogChoices.YesNo) ?? false)
                {
                    // A null answer from the dialog counts as No through the ?? false above; the
                    // request is keyed by the selected row's Id, and a missing response or LLP
                    // object ends the command without a reset.
                    var response = CarParkLlpManager.Instance.ProcessToken(TokenFactory.GetLlpElementTokenRequest(_moduleMatchViewModel.SelectedLocationsModulesItem.Id)) as GetLlpElementTokenResponse;

                    if(response != null && response.CarParkLlpObj != null)
                    {
                        if (_moduleMatchViewModel.SelectedLocationsModulesItem.IsLocation && _moduleMatchViewModel.SelectedLocationsModulesItem.Family == ElementFamilies.Location__Level)
                        {
                            CarParkLlpSetupHelper.GetInstance().ResetLLpAddress(0, response.CarParkLlpObj.Line, response.CarParkLlpObj.Position);
                            // Returning here keeps the lane-specific reset below from running for
                            // a level.
                            return;
                        }

                        // Car-park rows keep the element's lane, so the same element resets as 2,
                        // 1, 4.
                        CarParkLlpSetupHelper.GetInstance().ResetLLpAddress(response.CarParkLlpObj.Lane, response.CarParkLlpObj.Line, response.CarParkLlpObj.Position);
                    }
                }
            }
        }
    }
}

/*
 * Toggles the controller connection. The command first turns live data off and validates the
 * address held in the view model. It then connects when no connection exists and disconnects when
 * one does. Both branches pause the calling thread for a fixed time after acting.
 */
using SxTOOL.Commands;
using System.Windows;
using System.Windows.Controls;
using FENTATIA.Common;
using FENTATIA.Helpers;
using FENTATIA.IO;
using FENTATIA.Localization;
using FENTATIA.Model.Common;
using FENTATIA.Model.Configurations;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Management.Common.Device;
using FENTATIA.UI.Reports;
using FENTATIA.UI.Tasks;
using FENTATIA.UI.Windows;
using Keys = FENTATIA.Localization.Keys;
using Utils = FENTATIA.UI.Common.Utils;

namespace SxTOOL.Commands
{
    class ConnectDisconnectToControllerCommand : MainViewExecuteNotTaskInProgressCommand
    {
        private FeatureFlags _featureFlags;

        #region Constructors
        public ConnectDisconnectToControllerCommand(MainViewViewModel mainViewViewModel)
            : base(mainViewViewModel)
        {
            _featureFlags = new FeatureFlags();
        }

        #endregion



        #region Public Methods

        public override void Execute(object parameter)
        {

            // Live data is disabled before the connection state changes, whichever direction the
            // toggle goes.
            if (CurrInstallation.IsLiveDataEnabled && CurrInstallation.CommunicationManager.IsConnected)
            {
                MainViewHelper.DisableLiveData();
            }

            // The address check runs before both branches, so an invalid ControllerIpAddress
            // blocks disconnecting as well as connecting. The user gets an error dialog with only
            // an Ok choice.
            if (!Utils.CheckIfValidIpOrHostname(this.MainViewViewModel.ControllerIpAddress))
            {
                CommandBase.ConfigurationModel.Dialog.ShowDialogError(Keys.Controller.UserMessages.Errors.InvalidIpAddress, DialogChoices.Ok);
                return;
            }

            // For example, if IsConnected is false, the command clears the password error, sets up
            // the manager with the view model's address, connects and refreshes the compatibility
            // icon. If IsConnected is true, it hides the modem and LTE indicators, resets the
            // stored MAC and disconnects.
            if (!CurrInstallation.CommunicationManager.IsConnected)
            {
                this.MainViewViewModel.IsWindowsPasswordErrorShow = false;
                CurrInstallation.CommunicationManager.Setup(this.MainViewViewModel.ControllerIpAddress);
                CurrInstallation.CommunicationManager.ConnectToController(CommunicationManager.IsLogWriterFileEnabled);
                MainViewHelper.SetIconImageVersionCompatibility(this.MainViewViewModel);
                // Blocks the calling thread for 500 ms after the connect request. Because
                // ICommand.Execute is normally invoked on the WPF UI thread, the window stops
                // responding for that time.
                System.Threading.Thread.Sleep(500); 
            }
            else
            {
                this.MainViewViewModel.ModemStatusIsVisible = false;
                this.MainViewViewModel.LTEConnectivityIsVisible = false;
                MainViewHelper.ResetControllerMacAddressConn();
                // A shorter 100 ms pause sits between resetting the MAC address and disconnecting,
                // so the reset always happens before DisconnectFromController.
                System.Threading.Thread.Sleep(100); 
                CurrInstallation.CommunicationManager.DisconnectFromController();
            }
        }

        #endregion

    }
}

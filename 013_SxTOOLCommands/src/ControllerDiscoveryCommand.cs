/*
 * Drops any controller connection and lets the user pick a controller from a discovery dialog. The
 * model name searched for depends on the running tool type. The IsInControllerDiscovery flag on
 * the view model brackets the whole operation, set at the start and cleared at the end. A
 * confirmed selection writes the device's IP address back to the view model, where the connect
 * command reads it.
 */
using SxTOOL.Commands;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using FENTATIA.Helpers;
using FENTATIA.IO;
using FENTATIA.Localization;
using FENTATIA.Model.Configurations;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Management.Common.Device;
using ModelNames = FENTATIA.Model.WorkSpace.Device.ModelNames;
using DiscoverType = FENTATIA.Model.Management.Discovery.DiscoverType;
using FENTATIA.ObjectModel.CommonReference;
using FENTATIA.UI.Reports;
using FENTATIA.UI.Tasks;
using FENTATIA.UI.Windows;
using FENTATIA.UI.Windows.DiscoveryManager;

namespace SxTOOL.Commands
{
    class ControllerDiscoveryCommand : MainViewExecuteGenericCommand
    {
        #region Constructors
        public ControllerDiscoveryCommand(MainViewViewModel mainViewViewModel)
            : base(mainViewViewModel)
        {
        }

        #endregion



        #region Public Methods

        public override void Execute(object parameter)
        {
            this.MainViewViewModel.IsInControllerDiscovery = true;
            // The controller is disconnected and the UI is switched to its disconnected state
            // before the dialog opens, so discovery never runs alongside an open connection from
            // this command.
            CurrInstallation.CommunicationManager.DisconnectFromController();
            MainViewHelper.UiDisconnected(this.MainViewViewModel);
            List<ModelNames> ListModelNames = new List<ModelNames>();
            // Exactly one model name is chosen per known tool type; for example, a Standard tool
            // searches for SBP2CPY24 and an Expert tool for PCGateway. A tool type missing from
            // the switch leaves the list empty, and the window still opens with it.
            switch (Installation.GetInstance().CurrentToolVersion.ToolType)
            {
                case ToolVersionType.Enterprise:
                    ListModelNames.Add(ModelNames.Enterprise24);
                    break;
                case ToolVersionType.Modbus:
                    ListModelNames.Add(ModelNames.ModbusServer24);
                    break;
                case ToolVersionType.Standard:
                    ListModelNames.Add(ModelNames.SBP2CPY24);
                    break;
                case ToolVersionType.Expert:
                    ListModelNames.Add(ModelNames.PCGateway);
                    break;
                case ToolVersionType.Dupline:
                    ListModelNames.Add(ModelNames.Boss24);
                    break;
                case ToolVersionType.UWP3TOOL:
                    ListModelNames.Add(ModelNames.UWP30RSEXXX);
                    break;
            }
            // Discovery uses the DuplineScan type; CpyDiscoveryCommand opens the same window with
            // the Legacy type instead.
            DiscoveryManagerWindow discoveryManagerWindow = new DiscoveryManagerWindow(ListModelNames, DiscoverType.DuplineScan);
            discoveryManagerWindow.ShowDialog();
            // Nothing from the dialog is applied unless the view model's DialogResult is true, but
            // the discovery flag is still reset below.
            if (discoveryManagerWindow.ViewModel.DialogResult)
            {
                // The model name string is compared with the enum's ToString() using ordinal,
                // case-sensitive equality. Only an SBP2CPY24 device sets the Web24 flag on and the
                // Cpy24 flag off, then stores its IP (passed twice) and MAC with index 0 in the
                // configuration.
                if (discoveryManagerWindow.ViewModel.SelectedDevice.ModelName.Equals(ModelNames.SBP2CPY24.ToString()))
                {
                    ConfigurationModel.Instance.MasterProjectSettings.IsSbp2Web24Controller.Value = true;
                    ConfigurationModel.Instance.MasterProjectSettings.IsSbp2Cpy24Controller.Value = false;
                    CfgModel.UpdateControllerInfosOnConnect(0, discoveryManagerWindow.ViewModel.SelectedDevice.IpAddress, discoveryManagerWindow.ViewModel.SelectedDevice.IpAddress, discoveryManagerWindow.ViewModel.SelectedDevice.MacAddress);
                }
                // The IP address is copied for any confirmed device, whatever its model, so a
                // later connect command uses this address.
                this.MainViewViewModel.ControllerIpAddress = discoveryManagerWindow.ViewModel.SelectedDevice.IpAddress;
            }
            this.MainViewViewModel.IsInControllerDiscovery = false;
        }

        #endregion

    }
}

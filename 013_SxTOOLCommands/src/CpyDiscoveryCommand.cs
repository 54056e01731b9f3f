/*
 * Discovers a CPY controller through the legacy discovery path after dropping any connection. A
 * confirmed choice sets the two master-project controller flags from the device's model name,
 * marks the installation as needing compilation and records the device's IP and MAC in the
 * configuration.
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
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Management.Common.Device;
using ModelNames = FENTATIA.Model.WorkSpace.Device.ModelNames;
using DiscoverType = FENTATIA.Model.Management.Discovery.DiscoverType;
using FENTATIA.UI.Reports;
using FENTATIA.UI.Tasks;
using FENTATIA.UI.Windows;
using FENTATIA.UI.Windows.DiscoveryManager;

namespace SxTOOL.Commands
{
    class CpyDiscoveryCommand : MainViewExecuteGenericCommand
    {
        #region Constructors
        public CpyDiscoveryCommand(MainViewViewModel mainViewViewModel)
            : base(mainViewViewModel)
        {
        }

        #endregion



        #region Public Methods

        public override void Execute(object parameter)
        {
            this.MainViewViewModel.IsInControllerDiscovery = true;
            CurrInstallation.CommunicationManager.DisconnectFromController();
            MainViewHelper.UiDisconnected(this.MainViewViewModel);
            // The search list holds only WebServerCPy24, and the window runs with
            // DiscoverType.Legacy.
            List<ModelNames> ListModelNames = new List<ModelNames> { ModelNames.WebServerCPy24 };
            DiscoveryManagerWindow discoveryManagerWindow = new DiscoveryManagerWindow(ListModelNames, DiscoverType.Legacy);
            discoveryManagerWindow.ShowDialog();
            if (discoveryManagerWindow.ViewModel.DialogResult)
            {
                // SBP2CPY24 sets Web24 true and Cpy24 false, and WebServerCPy24 does the reverse.
                // A device of any other model leaves both flags as they were, but the steps below
                // still run.
                if (discoveryManagerWindow.ViewModel.SelectedDevice.ModelName.Equals(ModelNames.SBP2CPY24.ToString()))
                {
                    ConfigurationModel.Instance.MasterProjectSettings.IsSbp2Web24Controller.Value = true;
                    ConfigurationModel.Instance.MasterProjectSettings.IsSbp2Cpy24Controller.Value = false;
                }
                else if (discoveryManagerWindow.ViewModel.SelectedDevice.ModelName.Equals(ModelNames.WebServerCPy24.ToString()))
                {
                    ConfigurationModel.Instance.MasterProjectSettings.IsSbp2Web24Controller.Value = false;
                    ConfigurationModel.Instance.MasterProjectSettings.IsSbp2Cpy24Controller.Value = true;
                }
                // Setting this flag makes SendConfigurationToControllerCommand open the compiling
                // tab instead of the downloading tab.
                CurrInstallation.IsNecessaryCompiling = true;
                // The IP address is passed for both address arguments, and the MAC goes with index
                // 0. Unlike ControllerDiscoveryCommand, this runs for every confirmed device.
                CfgModel.UpdateControllerInfosOnConnect(0, discoveryManagerWindow.ViewModel.SelectedDevice.IpAddress, discoveryManagerWindow.ViewModel.SelectedDevice.IpAddress, discoveryManagerWindow.ViewModel.SelectedDevice.MacAddress);
            }
            this.MainViewViewModel.IsInControllerDiscovery = false;
        }

        #endregion

    }
}

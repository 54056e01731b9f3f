/*
 * Runs a quick network search for five model kinds: bench box, built-in service, KNX tunnel, NCM
 * connection and public cloud connection. The controller link is dropped first and the UI is put
 * into its disconnected state. The view model's IsInControllerDiscovery flag stays raised while
 * the modal discovery window is open.
 */
using System.Collections.Generic;
using System.Windows;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Management.Common.Device;
using ModelNames = FENTATIA.Model.WorkSpace.Device.ModelNames;
using DiscoverType = FENTATIA.Model.Management.Discovery.DiscoverType;
using FENTATIA.UI.Windows.DiscoveryManager;

namespace SxTOOL.Commands
{
    internal class DiscoveryNetworkDeviceCommand : MainViewExecuteGenericCommand
    {
        public DiscoveryNetworkDeviceCommand(MainViewViewModel mainViewViewModel)
            : base(mainViewViewModel)
        {
        }

        public override void Execute(object parameter)
        {
            // We need to disable controller manager before trying to search for device. BuiltInService, NCM, and PublicCloudService ports are busy with the CommunicationManager
            this.MainViewViewModel.IsInControllerDiscovery = true;
            CurrInstallation.CommunicationManager.DisconnectFromController();
            MainViewHelper.UiDisconnected(this.MainViewViewModel);
            DiscoveryManagerWindow discoveryManagerWindow = new DiscoveryManagerWindow(
                new List<ModelNames>
                                              {
                                                  ModelNames.BenchBox,
                                                  ModelNames.BuiltInService,
                                                  ModelNames.KNXTunnel,
                                                  ModelNames.NCMConnection,
                                                  ModelNames.PublicCloudConnection,
                                              }, DiscoverType.QuickSearch);
            discoveryManagerWindow.ShowDialog();
            // The flag is cleared only after ShowDialog returns. This method does not reopen the
            // controller connection.
            this.MainViewViewModel.IsInControllerDiscovery = false;
        }
    }
}

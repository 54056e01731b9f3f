/*
 * Moves the main window's view model between its controller-connected and disconnected states and
 * between its locked and unlocked password states, and wraps the configuration save, load, import
 * and switch dialogs. All of it works through two shared singletons: the Installation instance,
 * reached through CurrInstallation, and ConfigurationModel.Instance. On connect, UiConnected sets
 * the view model first, then connects the dispatcher client and sends the hour and info requests.
 * On disconnect, UiDisconnected closes both connections before it resets the view model. It also
 * holds a few small utilities for writing a stream to a file and listing networks.
 */
using System;
using System.Collections.Generic;
using NLog;
using System.IO;
using FENTATIA.Model.Configurations;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Common;
using FENTATIA.Model.Extensions;
using FENTATIA.IO;
using FENTATIA.IO.RemoteCommands;
using FENTATIA.Remote.TcpClients;
using FENTATIA.UI.Windows.SaveCfg;
using FENTATIA.UI.Tasks;
using BaseCommand = FENTATIA.IO.RemoteCommands.BaseCommand;


namespace SxTOOL
{
    public static class MainViewHelper
    {
        /// <summary>
        /// Pack URIs of WPF resources in the SxTOOL assembly, used for CtrlImgGlyph.
        /// ConnectDisconnectToControllerImg gets relative paths to the same icons instead.
        /// </summary>
        private const string IMG_PATH_CONTROLLER_NOT_CONNECTED = "pack://application:,,,/SxTOOL;component/Images/Icons/controller_disconnected-32x32.png";
        private const string IMG_PATH_CONTROLLER_CONNECTED = "pack://application:,,,/SxTOOL;component/Images/Icons/controller_connected-32x32.png";
        public  const string ImagePath_Unlocked            = "pack://application:,,,/SxTOOL;component/Images/Icons/unloked.png";
        public  const string ImagePath_Locked              = "pack://application:,,,/SxTOOL;component/Images/Icons/locked.png";

        /// <summary>
        /// Calls Installation.GetInstance() on every access rather than keeping a copy, so each use
        /// reads whatever the singleton returns at that moment.
        /// </summary>
        internal static Installation CurrInstallation
        {
            get
            {
                return Installation.GetInstance();
            }
        }

        /// <summary>
        /// Saves with a new SaveConfig, passing false to Save, and returns that call's result.
        /// </summary>
        internal static bool SaveConfiguration()
        {
            SaveConfig save = new SaveConfig();
            return save.Save(false);
        }

        /// <summary>
        /// Offers a save first only when the caller asks for it, the model has unsaved changes and
        /// the installation holds more than its default elements. The save's result is not checked,
        /// so the load dialog opens anyway. Returns true in every case.
        /// </summary>
        internal static bool LoadConfiguration(bool showSaveDialog = true)
        {
            if (showSaveDialog == true && ConfigurationModel.Instance.NeedToBeSaved() && !FENTATIA.Model.Helpers.InstalledElementsHelper.OnlyDefaultElements())
            {
                SaveConfiguration();
            }

            TasksFactory.GetTaskConfigurationLoad().ShowDialog();

            return true;
        }

        /// <summary>
        /// Returns whatever SaveConfig.SaveAs returns.
        /// </summary>
        internal static bool SaveAsConfiguration(bool generateNewGuid)
        {
            SaveConfig save = new SaveConfig();
            return save.SaveAs();
        }

        /// <summary>
        /// Uses the same save guard as LoadConfiguration, then shows the SCC import dialog. Returns
        /// true in every case.
        /// </summary>
        internal static bool ImportSccFile(bool showSaveDialog = true)
        {
            if (showSaveDialog == true && ConfigurationModel.Instance.NeedToBeSaved() && !FENTATIA.Model.Helpers.InstalledElementsHelper.OnlyDefaultElements())
            {
                SaveConfiguration();
            }

            TasksFactory.GetTaskImportSccConfiguration().ShowDialog();

            return true;
        }

        /// <summary>
        /// Clears the installation flag and then tells the controller to drop all live functions in
        /// the LiveSignalsServer category.
        /// </summary>
        internal static void DisableLiveData()
        {
            // Cancel live functions in the controller.
            CurrInstallation.IsLiveDataEnabled = false;
            CurrInstallation.CommunicationManager.SendCommand(CommunicationManagerFactory.GetCommand_LiveFunctionsRemoveAll(BaseCommand.LiveServerCategories.LiveSignalsServer));
        }

        /// <summary>
        /// Clears the live-data flag only locally and sends no remove command, unlike
        /// DisableLiveData. Both connections are closed before any view model property changes.
        /// </summary>
        internal static void UiDisconnected(MainViewViewModel mainViewViewModel)
        {
            if (CurrInstallation.IsLiveDataEnabled)
            {
                CurrInstallation.IsLiveDataEnabled = false;
            }
            CurrInstallation.CommunicationManager.DisconnectFromController();
            DispatcherClientFactory.GetRemoteDispatcherClient().Disconnect();

            // Common elements
            mainViewViewModel.CtrlConnectedIsEnabled             = false;
            // Shows the connect button again so the user can reconnect.
            mainViewViewModel.ConnectDisconnectToController.IsVisibile = true;

            mainViewViewModel.FirmwareNotCompatibleIsVisible     = false;

            // Empties the controller time text before it is hidden.
            mainViewViewModel.CtrlTimeContent                    = String.Empty;
            mainViewViewModel.CtrlTimeIsVisible                  = false;

            mainViewViewModel.CtrlTerminatorIsEnabled            = false;

            mainViewViewModel.CtrlConnectedContent               = FENTATIA.Localization.Keys.Windows.MainWindow.StatusBar.ControllerInfoGroup.Controller.NotConnected;  // "Not Connected"
            mainViewViewModel.ConnectDisconnectToControllerImg   = "Images/Icons/controller_disconnected-32x32.png";
            mainViewViewModel.InternetStatusModemIsVisible       = false;
            mainViewViewModel.InternetStatusLanIsVisible         = false;

            // View specific elements
            mainViewViewModel.CtrlImgGlyph                       = IMG_PATH_CONTROLLER_NOT_CONNECTED;
            // The glyph stays enabled in both states; only its image changes.
            mainViewViewModel.CtrlImgIsEnabled                   = true;
            // The IP address can be edited only while disconnected; UiConnected disables it.
            mainViewViewModel.ControllerIpAddressIsEnabled       = true;
        }

        /// <summary>
        /// Runs the firmware check first, but that check only raises its warning while
        /// CommunicationManager.IsConnected is true.
        /// </summary>
        internal static void UiConnected(MainViewViewModel mainViewViewModel)
        {
            // Set image icon
            SetIconImageVersionCompatibility(mainViewViewModel);

            // Common elements
            mainViewViewModel.CtrlConnectedIsEnabled             = true;
            mainViewViewModel.CtrlTimeIsVisible                  = true;

            mainViewViewModel.InternetStatusModemIsVisible       = true;
            mainViewViewModel.InternetStatusLanIsVisible         = true;

            mainViewViewModel.ConnectDisconnectToControllerImg   = "Images/Icons/controller_connected-32x32.png";
            mainViewViewModel.CtrlConnectedContent               = FENTATIA.Localization.Keys.Windows.MainWindow.StatusBar.ControllerInfoGroup.Controller.Connected; // "Connected";

            // View specific elements
            mainViewViewModel.CtrlImgGlyph                       = IMG_PATH_CONTROLLER_CONNECTED;
            mainViewViewModel.ControllerIpAddressIsEnabled       = false;
            mainViewViewModel.CtrlImgIsEnabled                   = true;

            // The controller's JSON requests (its protection, resets, disaster recovery) go on the
            // dispatcher client, at the same address on the dispatcher's port.
            DispatcherClientFactory.GetRemoteDispatcherClient().Connect(CurrInstallation.CommunicationManager.ControllerIpAddress);

            // The controller counts as downloading its configuration until its hour says otherwise
            // (CommunicationManager), which enables sending; its info gives its firmware and state.
            CurrInstallation.CommunicationManager.SendCommand(CommunicationManagerFactory.GetCommand_ControllerGetHour());
            CurrInstallation.CommunicationManager.RequestGetInfo();
        }

        /// <summary>
        /// VERSION_BASE and NEW_GENERATION clear the warning in both the view model and the
        /// installation. EXPERIMENTAL and FIRMWARE_NO_COMPATIBLE set it only while connected; for
        /// example, EXPERIMENTAL while disconnected leaves both flags as they were. Any other value
        /// changes nothing.
        /// </summary>
        internal static void SetIconImageVersionCompatibility(MainViewViewModel mainViewViewModel)
        {
            switch (CurrInstallation.GetCompatibleImageVersion())
            {
                // Adjust icon depending on firmware version of the current controller
                case (Installation.ImageVersions.VERSION_BASE):
                case (Installation.ImageVersions.NEW_GENERATION):
                    mainViewViewModel.FirmwareNotCompatibleIsVisible = false;
                    CurrInstallation.FirmwareNotCompatible = false;
                    break;
                case (Installation.ImageVersions.EXPERIMENTAL):
                case (Installation.ImageVersions.FIRMWARE_NO_COMPATIBLE):
                    if (CurrInstallation.CommunicationManager.IsConnected)
                    {
                        mainViewViewModel.FirmwareNotCompatibleIsVisible = true;
                        CurrInstallation.FirmwareNotCompatible = true;
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Writes a memory stream to a file
        /// </summary>
        internal static void SaveStreamToFile(string fileFullPath, Stream stream)
        {
            // An empty stream returns without creating anything, so an existing file at that path
            // is left untouched.
            if (stream.Length == 0)
            {
                return;
            }

            // Create a FileStream object to write a stream to a file
            using (FileStream fileStream = File.Create(fileFullPath, (int)stream.Length))
            {
                // Fill the bytes[] array with the stream data
                byte[] bytesInStream = new byte[stream.Length];
                // Reads from the stream's current position into one buffer, so the whole content
                // is held in memory at once.
                stream.Read(bytesInStream, 0, bytesInStream.Length);

                // Use FileStream object to write to the specified file
                fileStream.Write(bytesInStream, 0, bytesInStream.Length);
                fileStream.Close();
            }
        }

        /// <summary>
        /// Maps each network name to its localized name, taking only configured networks that have
        /// a SubMaster. Dictionary.Add throws ArgumentException if two such networks share a name.
        /// </summary>
        internal static IDictionary<string, string> GetAvailableNetworks()
        {
            IList<INetwork> configurations = CurrInstallation.NetRepos.ConfiguredNetworks;
            IDictionary<string, string> networks = new Dictionary<string, string>();

            foreach (INetwork configuration in configurations)
            {
                if (configuration.SubMaster != null)
                {
                    networks.Add(configuration.Name, configuration.Name.LocalizeNetwork());
                }
            }
            return networks;
        }

        /// <summary>
        /// Delegates to the network repository of the current installation.
        /// </summary>
        internal static bool IsAvailableNetwork(NetworkFamilies networkType)
        {
            return CurrInstallation.NetRepos.IsAvailableNetwork(networkType);
        }

        /// <summary>
        /// Passes the index straight to the configuration-switch task dialog, which does the
        /// switching.
        /// </summary>
        internal static void SwitchToConfigurationIndex(int indx)
        {
            TasksFactory.GetTaskConfigurationSwitch(indx).ShowDialog();
        }

        /// <summary>
        /// Sets the unlocked glyph, tooltip and text. Each label is localized through
        /// LocalizationExtensions, which looks up the enum's name in MainWindowsLabels.AllKeys.
        /// </summary>
        internal static void UiControllerUnlocked(MainViewViewModel mainViewViewModel)
        {
            mainViewViewModel.PasswordControllerGlyph = MainViewHelper.ImagePath_Unlocked;
            mainViewViewModel.PasswordControllerToolTip = MainWindowsLables.ControllerUnckedByPassword.Localize();
            mainViewViewModel.PasswordControllerContent = MainWindowsLables.ControllerUncked.Localize();
        }

        /// <summary>
        /// Mirror of UiControllerUnlocked with the locked image and the locked labels.
        /// </summary>
        public static void UiControllerLocked(MainViewViewModel mainViewViewModel)
        {
            mainViewViewModel.PasswordControllerGlyph = MainViewHelper.ImagePath_Locked;
            mainViewViewModel.PasswordControllerToolTip = MainWindowsLables.ControllerLockedByPassword.Localize();
            mainViewViewModel.PasswordControllerContent = MainWindowsLables.ControllerLocked.Localize();
        }

        /// <summary>
        /// Clears the stored MAC address of the connected controller by setting it to an empty
        /// string.
        /// </summary>
        internal static void ResetControllerMacAddressConn()
        {
            ConfigurationModel.Instance.controllerMacAddressConn = "";
        }
    }
}

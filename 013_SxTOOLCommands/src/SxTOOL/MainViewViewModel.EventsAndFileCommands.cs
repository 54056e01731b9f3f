/*
 * Keeps the main window's view model in step with the installation document, the configuration and
 * the controller link. OnDocumentPropertyChanged, OnEventConfigurationProcess and OnEventPublished
 * each receive a change or a published event, pick the case it matches, and either pass the work
 * to the UI dispatcher or write straight into bindable properties: status-bar text and icons,
 * dialogs, and change notifications that make bindings re-read. UpdateMainTitleAndRecent rebuilds
 * the window title from ConfigurationModel and CurrInstallation and adds entries to RecentItems
 * once a project is saved. OnDevicesImportModBus asks the user, then saves the configuration and
 * runs a reload task when an imported Modbus driver's version differs from the one in use. The
 * remaining members are change-notifying properties holding the window and file commands.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using SxTOOL.Commands;
using FENTATIA.Events;
using FENTATIA.Extensions;
using FENTATIA.IO.Events;
using FENTATIA.Localization.ImageExtensions;
using FENTATIA.Localization.Interfaces;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Installation.Events;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Management.Common.Events.Import.Devices.ModBus;
using FENTATIA.ObjectModel;
using FENTATIA.Remote.Tasks.SetProtection;
using FENTATIA.UI.Controls;
using FENTATIA.UI.Tasks;
using FENTATIA.UI.Wizards.Events;
using FENTATIA.UI.Windows.ModelDialogs.ControllerPassword;
using ControllerInfoKeys = FENTATIA.Localization.Keys.Windows.MainWindow.StatusBar.ControllerInfoGroup;
using LocalizationKeys = FENTATIA.Localization.Keys;
using CommonReference = FENTATIA.ObjectModel.CommonReference;
using FENTATIA.UI.Extensions;

namespace SxTOOL
{
    /// <summary>
    /// Main MVVM Model Class
    /// </summary>
    public partial class MainViewViewModel : BaseViewModel
    {
        /// <summary>
        /// Reacts to property changes of the installation document.
        /// </summary>
        private void OnDocumentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The cases are tested in order and each matching case returns, so one change raises
            // only the first matching group of notifications. The body is passed to
            // Application.Current's InvokeIfNotNullAndRequired helper with Normal dispatcher
            // priority.
            Application.Current.InvokeIfNotNullAndRequired(() =>
            {
                // Switching compatibility mode changes which compatibility menus, reports, help
                // and function commands are shown, so every visibility binding listed here is told
                // to re-read its value.
                if (e.PropertyName.Equals("EnableCompatibilityMode"))
                {
                    OnPropertyChanged("BindingVisibilityOpenSimpleDuplineModuleReport");
                    OnPropertyChanged("BindingVisibilityAddMasterGeneratorSimpleDupline");
                    OnPropertyChanged("BindingVisibilityHelpCompatibility");
                    OnPropertyChanged("BindingVisibilityLightDimmableCompatibilityFx");
                    OnPropertyChanged("BindingVisibilityTemperatureRegulationCompatibilityFx");
                    OnPropertyChanged("BindingVisibilityDigitalThermostatCompatibilityFx");
                    OnPropertyChanged("BindingVisibilityRollerblindCompatibilityFx");
                    OnPropertyChanged("BindingVisibilityWindowCompatibilityFx");
                    OnPropertyChanged("BindingVisibilityImportSccFileCommand");
                    return;
                }
                if (e.PropertyName.Equals("CurrentProjectName"))
                {
                    // Copies the document's new project name into the edit value so the displayed
                    // name follows the document.
                    ProjectNameEditValue = CurrInstallation.Document.CurrentProjectName;
                    return;
                }
                if (e.PropertyName.Equals("CurrentControllerPassword"))
                {
                    // Copies the document's new password into the edit value so the password box
                    // follows the document.
                    ControllerPasswordEditValue = CurrInstallation.Document.CurrentControllerPassword;
                    return;
                }
                // Address and password changes refresh the connection-related bindings through
                // RaisePropertyChangedConnectionToController.
                if (e.PropertyName.Equals("IpAddress") || e.PropertyName.Equals("CurrentControllerPassword") || e.PropertyName.Equals("HasCurrentControllerPassword"))
                {
                    RaisePropertyChangedConnectionToController();
                    return;
                }
                if (e.PropertyName.Equals("ModemType"))
                {
                    // A new modem type re-evaluates the function commands through RaiseExecuteFx.
                    // Any property name not listed falls through and nothing happens.
                    RaiseExecuteFx();
                }
            }, DispatcherPriority.Normal);
        }

        /// <summary>
        /// Updates the main window title and the recent files list.
        /// </summary>
        public void UpdateMainTitleAndRecent()
        {
            string title = string.Empty;
            // Without a saved file, the localized not-saved text is shown as the project name.
            // With a saved file, its full path replaces it.
            string projectName = (string)LocalizationKeys.Configuration.FileNotSaved;
            string toolVersion = CurrInstallation.CurrentToolVersion.ToString(false);
            // The format is filled with three arguments in this order: change mark, project name
            // and tool version.
            string titleFormat = ToolVersionHelper.Instance.GetMainWindowTitle();
            // LastFileInfo may be null. The null-conditional then yields a null path, and
            // hasProjectFile treats that like an empty one.
            string projectFile = ConfigurationModel.LastFileInfo?.FullName;
            bool hasProjectFile = !string.IsNullOrEmpty(projectFile);
            if (hasProjectFile)
            {
                projectName = projectFile;
            }
            // "*" marks unsaved changes. For example, an edited project yields the format filled
            // with "*", the file's path and the version.
            if (ConfigurationModel.IsChanged)
            {
                title = string.Format(titleFormat, "*", projectName, toolVersion);
            }
            else
            {
                title = string.Format(titleFormat, "", projectName, toolVersion);
            }
            Locals.WindowTitle = title;
            // Recent entries are added only for a saved, unchanged project, so an unsaved edit or
            // a never-saved project leaves RecentItems alone. CreateNewListItems receives the
            // current list, the full path and the bare file name, and every item it returns is
            // appended.
            if (hasProjectFile && !ConfigurationModel.IsChanged)
            {
                foreach (RecentItem recentItem in CreateNewListItems(RecentItems, projectFile, System.IO.Path.GetFileName(projectFile)))
                {
                    RecentItems.Add(recentItem);
                }
            }
        }

        /// <summary>
        /// Handles the configuration's events: when a load, creation, import, save or sub-project change ends, the
        /// window title, the recent files and the commands that depend on the configuration are refreshed.
        /// </summary>
        private void OnEventConfigurationProcess(IEventArgs eventArgs)
        {
            // Only configuration events in their End state pass. A failed cast, another event type
            // or any other state returns at once without touching the UI.
            var configurationEvent = eventArgs.Event as FENTATIA.Model.Configurations.ConfigurationEventBase;
            if (configurationEvent == null || configurationEvent.State != FENTATIA.Model.Configurations.ConfigurationEventBase.States.End)
            {
                return;
            }
            // The refresh goes through the application dispatcher at Normal priority. The title
            // and recent list are updated first, then the Raise methods refresh the configuration,
            // function, submaster, location and module commands.
            Application.Current.Dispatcher.InvokeIfRequired(() =>
            {
                UpdateMainTitleAndRecent();
                RaiseExecuteConfigurationCommand();
                RaiseExecuteFx();
                RaiseExecuteSubMaster();
                RaiseExecuteLocation();
                RaiseExecuteModule();
            }, DispatcherPriority.Normal);
        }

        /// <summary>
        /// Handles the events published by the controller communication and the installation.
        /// </summary>
        private void OnEventPublished(IEventArgs eventArgs)
        {
            // Each branch tests the event's runtime type, handles it and returns, so an event is
            // handled by at most one branch. Protection changes are the last case, and unmatched
            // events are ignored.
            IEventModel eventModel = eventArgs.Event;

            var statusInfo = eventModel as ControllerStatusInfoEventModel;
            if (statusInfo != null)
            {
                // While controller discovery runs, status events are dropped whole, so busy state,
                // clock and indicators keep their previous values.
                if (IsInControllerDiscovery)
                {
                    return;
                }
                // A busy controller shows a warning naming the controller and the tool IP port,
                // switches the UI to disconnected, and skips every other status field.
                ControllerBusyIsVisible = statusInfo.IsControllerBusy;
                if (statusInfo.IsControllerBusy)
                {
                    string message = string.Format((string)LocalizationKeys.Controller.UserMessages.Warnings.AlreadyConnectedTo, statusInfo.ControllerName, statusInfo.ToolIpPort);
                    ConfigurationModel.Dialog.ShowDialogWarning(message, DialogChoices.Ok);
                    MainViewHelper.UiDisconnected(this);
                    return;
                }
                // The first status that is not downloading a configuration turns on sending to the
                // controller. The flag then stays set until a Disconnected or Error connection
                // event clears it.
                if (!statusInfo.IsDownloadingCfg && !EnableSendConfigurationToControllerFirstTime)
                {
                    EnableSendConfigurationToControllerFirstTime = true;
                    RaisePropertyChangedConnectionToController();
                }
                // The counter is incremented before use and reset after passing 3, so after a
                // reset the values passed to GetDots cycle 1, 2, 3, 4 on successive status events.
                _hourDots++;
                // The pattern gives 24-hour time, the AM/PM designator, then day/month/year. A
                // trailing space separates it from the dots, and "/" is replaced by the current
                // culture's date separator.
                CtrlTimeContent = (string)ControllerInfoKeys.Controller.CurrentTime + " " + statusInfo.CtrlDateTime.ToString("HH:mm tt dd/MM/yyyy ") + GetDots(_hourDots);
                if (_hourDots > 3)
                {
                    _hourDots = 0;
                }
                CtrlSDCardIsEnabled = statusInfo.IsSDcardPresent;
                CtrlPenDriverIsEnabled = statusInfo.IsUsbPenPresent;
                CtrlTerminatorIsEnabled = statusInfo.IsRs485TerminationState;
                ModemStatusIsVisible = statusInfo.ModemActive;
                // Operation 2 or 3 sets both running and command lock. Operation 1 is overridden
                // below to running with no lock and sets the backup-question flag. Any other value
                // clears all three.
                if (statusInfo.DisasterRecoveryRunningOperation == 2 || statusInfo.DisasterRecoveryRunningOperation == 3)
                {
                    CtrlDisasterRecoverIsRunning = true;
                    CtrlDisasterRecoverLockCmd = true;
                }
                else
                {
                    CtrlDisasterRecoverIsRunning = false;
                    CtrlDisasterRecoverLockCmd = false;
                }
                // This check runs after the one above, so for operation 1 it replaces the false
                // values set in the else branch.
                if (statusInfo.DisasterRecoveryRunningOperation == 1)
                {
                    CtrlDisasterRecoverIsRunning = true;
                    CtrlDisasterRecoverLockCmd = false;
                    _AskDlgConfigDuringBackup = true;
                }
                else
                {
                    _AskDlgConfigDuringBackup = false;
                }
                if (ModemStatusIsVisible)
                {
                    // Values 1 to 5 choose a signal icon and tooltip from the same localization
                    // key. Any other value, zero included, shows the not-present key. When the
                    // modem is not active, icon and tooltip are not touched.
                    switch (statusInfo.SignalStrenght4)
                    {
                        case 1:
                            ModemStatusContent = KeyExtensions.ToImg(ControllerInfoKeys.Tooltips.Modem.SignalStrenght.VeryLow);
                            ModemStatusToolTip = (string)ControllerInfoKeys.Tooltips.Modem.SignalStrenght.VeryLow;
                            break;
                        case 2:
                            ModemStatusContent = KeyExtensions.ToImg(ControllerInfoKeys.Tooltips.Modem.SignalStrenght.Low);
                            ModemStatusToolTip = (string)ControllerInfoKeys.Tooltips.Modem.SignalStrenght.Low;
                            break;
                        case 3:
                            ModemStatusContent = KeyExtensions.ToImg(ControllerInfoKeys.Tooltips.Modem.SignalStrenght.Medium);
                            ModemStatusToolTip = (string)ControllerInfoKeys.Tooltips.Modem.SignalStrenght.Medium;
                            break;
                        case 4:
                            ModemStatusContent = KeyExtensions.ToImg(ControllerInfoKeys.Tooltips.Modem.SignalStrenght.High);
                            ModemStatusToolTip = (string)ControllerInfoKeys.Tooltips.Modem.SignalStrenght.High;
                            break;
                        case 5:
                            ModemStatusContent = KeyExtensions.ToImg(ControllerInfoKeys.Tooltips.Modem.SignalStrenght.VeryHigh);
                            ModemStatusToolTip = (string)ControllerInfoKeys.Tooltips.Modem.SignalStrenght.VeryHigh;
                            break;
                        default:
                            ModemStatusContent = KeyExtensions.ToImg(ControllerInfoKeys.Tooltips.Modem.SignalStrenght.NotPresent);
                            ModemStatusToolTip = (string)ControllerInfoKeys.Tooltips.Modem.SignalStrenght.NotPresent;
                            break;
                    }
                }
                // Without LTE connectivity the indicator is hidden and its content and tooltip are
                // emptied, so no stale icon remains.
                if (statusInfo.LTEConnectivity)
                {
                    LTEConnectivityIsVisible = true;
                    LTEConnectivityContent = KeyExtensions.ToImg(ControllerInfoKeys.Tooltips.Modem.Connection.LTEConnectivity);
                    LTEConnectivityToolTip = (string)ControllerInfoKeys.Tooltips.Modem.Connection.LTEConnectivity;
                }
                else
                {
                    LTEConnectivityIsVisible = false;
                    LTEConnectivityContent = "";
                    LTEConnectivityToolTip = "";
                }
                // Each listed state makes the LAN indicator visible and enabled with a fixed icon
                // path and a matching tooltip. A state not listed here leaves the previous LAN
                // values in place.
                switch (statusInfo.Eth0State)
                {
                    case ControllerStatusInfoEventModel.InternetConnectionStates.NotPresent:
                        InternetStatusLanIsVisible = true;
                        InternetStatusLanIsEnabled = true;
                        InternetStatusLanContent = "Images/Icons/connerror.png";
                        InternetStatusLanToolTip = (string)ControllerInfoKeys.Tooltips.Lan.Connection.NotPresent;
                        break;
                    case ControllerStatusInfoEventModel.InternetConnectionStates.PresentAndWorking:
                        InternetStatusLanIsVisible = true;
                        InternetStatusLanIsEnabled = true;
                        InternetStatusLanContent = "Images/Icons/ethernetcon2.png";
                        InternetStatusLanToolTip = (string)ControllerInfoKeys.Tooltips.Lan.Connection.PresentAndOk;
                        break;
                    case ControllerStatusInfoEventModel.InternetConnectionStates.PresentButWrongDns:
                        InternetStatusLanIsVisible = true;
                        InternetStatusLanIsEnabled = true;
                        InternetStatusLanContent = "Images/Icons/warning.png";
                        InternetStatusLanToolTip = (string)ControllerInfoKeys.Tooltips.Lan.Connection.PresentButWrongDns;
                        break;
                }
                // The same mapping as for the LAN applies to the modem link, except that the
                // working state uses the modem icon.
                switch (statusInfo.Ppp0State)
                {
                    case ControllerStatusInfoEventModel.InternetConnectionStates.NotPresent:
                        InternetStatusModemIsVisible = true;
                        InternetStatusModemIsEnabled = true;
                        InternetStatusModemContent = "Images/Icons/connerror.png";
                        InternetStatusModemToolTip = (string)ControllerInfoKeys.Tooltips.Modem.Connection.NotPresent;
                        break;
                    case ControllerStatusInfoEventModel.InternetConnectionStates.PresentAndWorking:
                        InternetStatusModemIsVisible = true;
                        InternetStatusModemIsEnabled = true;
                        InternetStatusModemContent = "Images/Icons/modemcon.png";
                        InternetStatusModemToolTip = (string)ControllerInfoKeys.Tooltips.Modem.Connection.PresentAndOk;
                        break;
                    case ControllerStatusInfoEventModel.InternetConnectionStates.PresentButWrongDns:
                        InternetStatusModemIsVisible = true;
                        InternetStatusModemIsEnabled = true;
                        InternetStatusModemContent = "Images/Icons/warning.png";
                        InternetStatusModemToolTip = (string)ControllerInfoKeys.Tooltips.Modem.Connection.PresentButWrongDns;
                        break;
                }
                // The status's system image revision updates the controller image version, which
                // the protection handling below also tests. The compatibility icon is refreshed
                // right after.
                CurrInstallation.ControllerImageVersion.UpdateFrom(statusInfo.SystemImageRevision, CommonReference.ToolVersionType.Image, null);
                MainViewHelper.SetIconImageVersionCompatibility(this);
                return;
            }

            var connectionStatus = eventModel as ControllerConnectionStatusEventModel;
            if (connectionStatus != null)
            {
                // Connected, Disconnected and Error are handled. Any other status value does
                // nothing, but the branch still returns.
                switch (connectionStatus.ControllerStatus)
                {
                    case ControllerConnectionStatusEventModel.ControllerConnectionStatus.Connected:
                        MainViewHelper.UiConnected(this);
                        RaisePropertyChangedConnectionToController();
                        break;
                    case ControllerConnectionStatusEventModel.ControllerConnectionStatus.Disconnected:
                        // Clearing the first-time flag makes the next connection wait for a fresh
                        // non-downloading status before sending is enabled again.
                        EnableSendConfigurationToControllerFirstTime = false;
                        RaisePropertyChangedConnectionToController();
                        MainViewHelper.UiDisconnected(this);
                        break;
                    case ControllerConnectionStatusEventModel.ControllerConnectionStatus.Error:
                        EnableSendConfigurationToControllerFirstTime = false;
                        string message = string.Empty;
                        // The messages are joined one per line, and TrimEnd then strips trailing
                        // CR and LF characters. For example, "A" and "B" become "A\r\nB\r\n" and
                        // then "A\r\nB".
                        foreach (string userMessage in connectionStatus.UserMessages)
                        {
                            message = message + userMessage + Environment.NewLine;
                        }
                        message = message.TrimEnd(Environment.NewLine.ToCharArray());
                        ConfigurationModel.Dialog.ShowDialogError(message, DialogChoices.Ok);
                        // An error event can still report a busy controller, so the busy indicator
                        // follows it.
                        ControllerBusyIsVisible = connectionStatus.IsControllerBusy;
                        RaisePropertyChangedConnectionToController();
                        break;
                }
                return;
            }

            if (eventModel is ConfiguredNetworksRepositoryEventModel)
            {
                // A change in the configured networks repository affects the submaster commands,
                // so only those are refreshed.
                RaiseExecuteSubMaster();
                return;
            }

            if (eventModel is WizardSettingsChanged)
            {
                // Changes to wizard settings affect whether the send, copy-send and virtual car
                // park commands are enabled.
                OnPropertyChanged("ExecuteSendConfigurationToControllerCommand");
                OnPropertyChanged("ExecuteSendConfigurationToCpyCommand");
                OnPropertyChanged("ExecuteVirtualCarPark");
                return;
            }

            var communicationChanged = eventModel as InstallationCommunicationChangedEvent;
            // Only protection changes are handled. Other communication change types reach the end
            // of the method with no effect.
            if (communicationChanged != null && communicationChanged.Type == InstallationCommunicationChangedEvent.TypeEnum.Protection)
            {
                var protectionFlags = (ProtectionFlagEnum)communicationChanged.ProtectionFlags;
                if (protectionFlags == ProtectionFlagEnum.None)
                {
                    // The chained assignment evaluates right to left and gives false to the three
                    // password visibility properties and to the document's password flag.
                    CurrInstallation.Document.HasCurrentControllerPassword = PasswordControllerIsVisible = LblPasswordControllerIsVisible = ControllerPasswordIsVisible = false;
                }
                else
                {
                    // Only the bit with value 32768 is tested. When it is set, the document is
                    // marked unlocked and the UI switched to unlocked. For example, flags of 32769
                    // count as unlocked, and any non-None value without that bit counts as locked.
                    if (((int)protectionFlags & 32768) == 32768)
                    {
                        CurrInstallation.Document.CurrentControllerIsUnlocked = true;
                        MainViewHelper.UiControllerUnlocked(this);
                    }
                    else
                    {
                        CurrInstallation.Document.CurrentControllerIsUnlocked = false;
                        MainViewHelper.UiControllerLocked(this);
                    }
                    // Any flags other than None mean a password exists, so the document flag and
                    // all three password controls are set to true.
                    CurrInstallation.Document.HasCurrentControllerPassword = PasswordControllerIsVisible = LblPasswordControllerIsVisible = ControllerPasswordIsVisible = true;
                }
                // PasswordFwUpdateDialogWindow opens only when an image string exists, the major
                // version is below 8, the number left after trimming every leading 'R' is below
                // 518, a password is set and the dialog hasn't been shown yet. For example, "R517"
                // with major 7 qualifies and "R518" does not. The empty test runs first, so
                // Convert.ToInt32 is not reached without an image.
                if (!string.IsNullOrEmpty(CurrInstallation.ControllerImageVersion.Image)
                    && CurrInstallation.ControllerImageVersion.Major < 8
                    && Convert.ToInt32(CurrInstallation.ControllerImageVersion.Image.TrimStart('R')) < 518
                    && CurrInstallation.Document.HasCurrentControllerPassword
                    && !IsWindowsPasswordErrorShow)
                {
                    // The flag is set before the modal dialog opens, so later protection events
                    // skip the dialog while the flag stays set.
                    IsWindowsPasswordErrorShow = true;
                    var passwordDialog = new PasswordFwUpdateDialogWindow();
                    passwordDialog.ShowDialog();
                }
                // Wrong password and protected-with-password are checked independently, so one
                // event can show both error dialogs in turn.
                if (communicationChanged.WrongPassword)
                {
                    ConfigurationModel.Dialog.ShowDialogError((string)LocalizationKeys.Controller.UserMessages.Errors.WrongPassword, DialogChoices.Ok);
                }
                if (communicationChanged.ProtectedWithPassword)
                {
                    ConfigurationModel.Dialog.ShowDialogError((string)LocalizationKeys.Controller.UserMessages.Infos.ProtectedWithPassword, DialogChoices.Ok);
                }
            }
        }

        /// <summary>
        /// Asks to rebuild the configuration when an imported Modbus driver differs from the one in use.
        /// </summary>
        private static void OnDevicesImportModBus(IEventArgs eventArgs)
        {
            // The handler is static and reads only shared state. A null argument or an event that
            // isn't an ImportCustomDriver returns with no prompt.
            if (eventArgs == null)
            {
                return;
            }
            var importEvent = eventArgs.Event as ImportCustomDriver;
            if (importEvent == null)
            {
                return;
            }
            bool driverVersionChanged = false;
            // The loop stops at the first instrument whose driver version differs, because one
            // difference is enough to ask for a rebuild.
            foreach (var instrumentDct in importEvent.InstrumentList)
            {
                // Only the first module whose valid driver info has the same driver id is
                // compared. Instruments with no matching module are skipped.
                IModule module = CurrInstallation.AllModules.FirstOrDefault(m => m.DctDriverInfo != null && m.DctDriverInfo.IsValid && m.DctDriverInfo.IdDriver == instrumentDct.IdDriver);
                // Versions are compared as invariant-culture doubles, not as text. For example,
                // "1.2" against "1.3" counts as changed, while "1.10" against "1.1" both parse to
                // 1.1 and count as unchanged.
                if (module != null && module.DctDriverInfo.DriverVersion.ToDoubleInvariantCulture() != instrumentDct.DriverVersion.ToDoubleInvariantCulture())
                {
                    driverVersionChanged = true;
                    break;
                }
            }
            if (!driverVersionChanged)
            {
                return;
            }
            // A closed dialog (null) or a No answer leaves the configuration as it was.
            bool? answer = ConfigurationModel.Dialog.ShowDialogWarning((string)LocalizationKeys.Windows.MainWindow.ImportModbusDevice.TakesLongTime, DialogChoices.YesNo);
            if (!answer.HasValue)
            {
                return;
            }
            if (!answer.Value)
            {
                return;
            }
            // Without a file to save into, nothing is flagged, saved or reloaded, even after a
            // Yes.
            if (ConfigurationModel.LastFileInfo == null)
            {
                return;
            }
            // The compile flag is set before the configuration is saved to its last file and
            // reloaded.
            CurrInstallation.IsNecessaryCompiling = true;
            ConfigurationModel.Save(ConfigurationModel.LastFileInfo);
            // If Application.Current has no dispatcher, the save still happens but the reload
            // dialog isn't shown.
            if (Application.Current.Dispatcher != null)
            {
                Application.Current.Dispatcher.InvokeIfRequired(() =>
                {
                    TasksFactory.GetTaskConfigurationReload().ShowDialog();
                }, DispatcherPriority.Normal);
            }
        }

        /// <summary>
        /// Sets the initial controller status text to the not-connected key and the busy label to
        /// MainWindowsLables.ControllerBusy.
        /// </summary>
        private void Localize()
        {
            CtrlConnectedContent = ControllerInfoKeys.Controller.NotConnected;
            Locals.ControllerBusy = LocalizationExtensions.ToLocalizationKey(MainWindowsLables.ControllerBusy);
        }

        /// <summary>
        /// Maps five command system names to their label keys through
        /// LocalizationExtensions.ToLocalizationKey. Any other name, null included, falls to the
        /// default case and gets LocalizationKeys.BaseKey.Empty.
        /// </summary>
        private static ILocalizationKey GetContent(string infoSystemName)
        {
            switch (infoSystemName)
            {
                case "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdModuleInLocationDiscovered":
                    return LocalizationExtensions.ToLocalizationKey(MainWindowsLables.AssociateLocation);
                case "IXRITOR.SxTool.Windows.Main.Command.Debug.CmdGenerateParameters":
                    return LocalizationExtensions.ToLocalizationKey(MainWindowsLables.GenerateParameters);
                case "IXRITOR.SxTool.Windows.Main.Command.Controller.CmdParameterAccessPolicies":
                    return LocalizationExtensions.ToLocalizationKey(MainWindowsLables.BtnParameterAccessPolicies);
                case "IXRITOR.SxTool.Windows.Main.Command.View.CmdLockUnlockControllerFromPasswordToController":
                    return LocalizationExtensions.ToLocalizationKey(MainWindowsLables.ControllerUncked);
                case "IXRITOR.SxTool.Windows.Main.Command.View.CmdDiagnostic":
                    return LocalizationExtensions.ToLocalizationKey(MainWindowsLables.SubmasterDiagnostic);
                default:
                    return LocalizationKeys.BaseKey.Empty;
            }
        }

        #region  Public Properties

        /// <summary>
        /// Gets the MainWindowLoaded.
        /// </summary>
        public MainWindowLoaded MainWindowLoaded
        {
            get { return _mainWindowLoaded; }
            set
            {
                // Every property in this region follows this pattern. The setter returns early
                // when object.Equals finds the value equal to the stored one, so reassigning the
                // same instance raises nothing. Otherwise it stores the field and raises
                // PropertyChanged with a name that must match the property for bindings to update.
                if (Equals(_mainWindowLoaded, value))
                {
                    return;
                }
                _mainWindowLoaded = value; 
                OnPropertyChanged("MainWindowLoaded");
            }
        }

        /// <summary>
        /// Gets the MainWindowClosing.
        /// </summary>
        public MainWindowClosing MainWindowClosing
        {
            get { return _mainWindowClosing; }
            set
            {
                if (Equals(_mainWindowClosing, value))
                {
                    return;
                }
                _mainWindowClosing = value;
                OnPropertyChanged("MainWindowClosing");
            }
        }

        /// <summary>
        /// Gets the OpenRecentFile.
        /// </summary>
        public OpenRecentFileCommand OpenRecentFile
        {
            get { return _openRecentFile; }
            set
            {
                if (Equals(_openRecentFile, value))
                {
                    return;
                }
                _openRecentFile = value;
                OnPropertyChanged("OpenRecentFile");
            }
        }

        /// <summary>
        /// Reset Current SubProject property
        /// </summary>
        public CustomizableCommand ResetCurrentSubProjectCommand
        {
            get
            {
                return _resetCurrentSubProjectCommand;
            }
            set
            {
                if (Equals(_resetCurrentSubProjectCommand, value))
                {
                    return;
                }
                _resetCurrentSubProjectCommand = value;
                OnPropertyChanged("ResetCurrentSubProjectCommand");
            }
        }

        /// <summary>
        /// Global New Command
        /// </summary>
        public CustomizableCommand GlobalNewCommand
        {
            get
            {
                return _globalNewCommand;
            }
            set
            {
                if (Equals(_globalNewCommand, value))
                {
                    return;
                }
                _globalNewCommand = value;
                OnPropertyChanged("GlobalNewCommand");
            }
        }

        /// <summary>
        /// Open Project Command
        /// </summary>
        public CustomizableCommand OpenCommand
        {
            get { return _openCommand; }
            set
            {
                if (Equals(_openCommand, value))
                {
                    return;
                }
                _openCommand = value;
                OnPropertyChanged("OpenCommand");
            }
        }

        /// <summary>
        /// Save Project Command
        /// </summary>
        public CustomizableCommand SaveCommand
        {
            get { return _saveCommand; }
            set
            {
                if (Equals(_saveCommand, value))
                {
                    return;
                }

                _saveCommand = value;
                OnPropertyChanged("SaveCommand");
            }
        }

        /// <summary>
        /// Save As Project Command
        /// </summary>
        public CustomizableCommand SaveAsCommand
        {
            get { return _saveAsCommand; }
            set
            {
                if (Equals(_saveAsCommand, value))
                {
                    return;
                }
                _saveAsCommand = value;
                OnPropertyChanged("SaveAsCommand");
            }
        }

        /// <summary>
        /// Import Project from SxWeb
        /// </summary>
        public CustomizableCommand ImportSxWebFileCommand
        {
            get
            {
                return _importSxWebFileCommand;
            }
            set
            {
                if (Equals(_importSxWebFileCommand, value))
                {
                    return;
                }
                _importSxWebFileCommand = value;
                OnPropertyChanged("ImportSxWebFileCommand");
            }
        }
        /// <summary>
        /// Import Project from older version through the .SCC file
        /// </summary>
        public CustomizableCommand ImportSccFileCommand
        {
            get
            {
                return _importSccFileCommand;
            }
            set
            {
                if (Equals(_importSccFileCommand, value))
                {
                    return;
                }
                _importSccFileCommand = value;
                // BindingVisibilityImportSccFileCommand depends on this command, so its binding is
                // notified too, before the command itself.
                OnPropertyChanged("BindingVisibilityImportSccFileCommand");
                OnPropertyChanged("ImportSccFileCommand");
            }
        }

        /// <summary>
        /// Open Module List Report
        /// </summary>
        public CustomizableCommand OpenModuleListReport
        {
            get { return _openModuleListReport; }
            set
            {
                if (Equals(_openModuleListReport, value))
                {
                    return;
                }
                _openModuleListReport = value;
                OnPropertyChanged("OpenModuleListReport");
            }
        }

        /// <summary>
        /// Open Bill Of Materials Report
        /// </summary>
        public CustomizableCommand OpenBillOfMaterialsReport
        {
            get { return _openBillOfMaterialsReport; }
            set
            {
                if (Equals(_openBillOfMaterialsReport, value))
                {
                    return;
                }
                _openBillOfMaterialsReport = value;
                OnPropertyChanged("OpenBillOfMaterialsReport");
            }
        }

        /// <summary>
        /// Open Simple Dupline Module Report
        /// </summary>
        public CustomizableCommand OpenSimpleDuplineModuleReport
        {
            get { return _openSimpleDuplineModuleReport; }
            set
            {
                if (Equals(_openSimpleDuplineModuleReport, value))
                {
                    return;
                }
                _openSimpleDuplineModuleReport = value;
                // The Simple Dupline report's visibility binding depends on this command, so it is
                // notified before the command property.
                OnPropertyChanged("BindingVisibilityOpenSimpleDuplineModuleReport");
                OnPropertyChanged("OpenSimpleDuplineModuleReport");
            }
        }

        /// <summary>
        /// Open Function List Report
        /// </summary>
        public CustomizableCommand OpenFunctionListReport
        {
            get { return _openFunctionListReport; }
            set
            {
                if (Equals(_openFunctionListReport, value))
                {
                    return;
                }
                _openFunctionListReport = value;
                OnPropertyChanged("OpenFunctionListReport");
            }
        }

        /// <summary>
        /// Open CT Signals Address & Energy Report
        /// </summary>
        public CustomizableCommand OpenSignalsAddressEnergyReport
        {
            get { return _openSignalsAddressEnergyReport; }
            set
            {
                if (Equals(_openSignalsAddressEnergyReport, value))
                {
                    return;
                }
                _openSignalsAddressEnergyReport = value;
                OnPropertyChanged("OpenSignalsAddressEnergyReport");
            }
        }

        /// <summary>
        /// Open ModBus-TCPIP Map Report
        /// </summary>
        public CustomizableCommand OpenModbusTCPIPMapReport
        {
            get { return _openModbusTCPIPMapReport; }
            set
            {
                if (Equals(_openModbusTCPIPMapReport, value))
                {
                    return;
                }
                _openModbusTCPIPMapReport = value;
                OnPropertyChanged("OpenModbusTCPIPMapReport");
            }
        }

        /// <summary>
        /// Open BACnetManagement report
        /// </summary>
        public CustomizableCommand OpenBacnetManagementCommand
        {
            get { return _openBacnetManagementCommand; }
            set
            {
                if (Equals(_openBacnetManagementCommand, value))
                {
                    return;
                }
                _openBacnetManagementCommand = value;
                OnPropertyChanged("OpenBacnetManagementCommand");
            }
        }

        /// <summary>
        /// Open BACnet Report
        /// </summary>
        public CustomizableCommand OpenBacnetReport
        {
            get { return _openBacnetReport; }
            set
            {
                if (Equals(_openBacnetReport, value))
                {
                    return;
                }
                _openBacnetReport = value;
                OnPropertyChanged("OpenBacnetReport");
            }
        }

        /// <summary>
        /// Opens the Math Analog compatibility function window,  if it is Valid.
        /// </summary>
        public CustomizableCommand MathAnalogFx
        {
            // The four Fx command properties below only store and announce their command. Unlike
            // ImportSccFileCommand, they notify no visibility binding.
            get { return _mathAnalogFx; }
            set
            {
                if (Equals(_mathAnalogFx, value))
                {
                    return;
                }

                _mathAnalogFx = value;
                OnPropertyChanged("MathAnalogFx");
            }
        }

        /// <summary>
        /// Opens the Analog PID compatibility function window,  if it is Valid.
        /// </summary>
        public CustomizableCommand AnalogPidFx
        {
            get { return _analogPidFx; }
            set
            {
                if (Equals(_analogPidFx, value))
                {
                    return;
                }

                _analogPidFx = value;
                OnPropertyChanged("AnalogPidFx");
            }
        }

        /// <summary>
        /// Opens the Chiller compatibility function window,  if it is Valid.
        /// </summary>
        public CustomizableCommand ChillerFx
        {
            get { return _chillerFx; }
            set
            {
                if (Equals(_chillerFx, value))
                {
                    return;
                }

                _chillerFx = value;
                OnPropertyChanged("ChillerFx");
            }
        }

        /// <summary>
        /// Opens the Modbus Output Bridge compatibility function window,  if it is Valid.
        /// </summary>
        public CustomizableCommand ModbusOutputBridgeFx
        {
            get { return _modbusOutputBridgeFx; }
            set
            {
                if (Equals(_modbusOutputBridgeFx, value))
                {
                    return;
                }

                _modbusOutputBridgeFx = value;
                OnPropertyChanged("ModbusOutputBridgeFx");
            }
        }
        #endregion
    }
}

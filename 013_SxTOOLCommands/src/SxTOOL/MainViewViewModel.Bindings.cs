/*
 * Exposes the main view's bindable state in three groups: computed flags that decide whether
 * toolbar and ribbon commands are visible or enabled, stored properties with change-notifying
 * setters, and private helpers that re-raise change notifications for the computed flags. The
 * computed flags have no backing field and are recalculated from CurrInstallation, Context,
 * MainViewHelper and CfgModel on every read. Nothing pushes their new value to the view by itself,
 * so after the state they read changes, the matching Raise helper (or a setter that raises them)
 * must run, or the view keeps showing stale enablement. The stored properties share one pattern:
 * return early when the new value equals the old one, otherwise store it and raise a notification
 * for the property name. Some setters also raise notifications for related command flags, because
 * those flags may depend on the value just stored.
 */
using DevExpress.Xpf.Docking;
using SxTOOL.Commands;
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows;
using FENTATIA.Localization.Interfaces;
using File = System.IO.File;
using FENTATIA.Model.Configurations;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Common;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls;

namespace SxTOOL
{
    public partial class MainViewViewModel : BaseViewModel
    {
        #region Public Properties

        /// <summary>
        /// False whenever Context is null, so a missing context never blocks the add commands
        /// below. Otherwise the answer comes from the IsLaneLocation extension applied to
        /// Context.LastSelectedLocation. It is read together with IsLastSelectedLocationLine in
        /// each add-submaster flag.
        /// </summary>
        private bool IsLastSelectedLocationLane => Context != null && Context.LastSelectedLocation.IsLaneLocation();

        #endregion Public Properties

        #region Binding Execute Controller Commands

        /// <summary>
        /// return the visibility only of the custom command; all the compatibility fx are disabled if the EnableCompatibilityMode parameter is false
        /// </summary>
        public bool BindingVisibilityOpenSimpleDuplineModuleReport => CurrInstallation.Document.EnableCompatibilityMode && OpenSimpleDuplineModuleReport.IsVisibile;

        /// <summary>
        /// return the visibility only of the custom command; all the compatibility fx are disabled if the EnableCompatibilityMode parameter is false
        /// </summary>
        public bool BindingVisibilityAddMasterGeneratorSimpleDupline => CurrInstallation.Document.EnableCompatibilityMode && AddMasterGeneratorSimpleDupline.IsVisibile;

        /// <summary>
        /// return the visibility only of the custom command; all the compatibility fx are disabled if the EnableCompatibilityMode parameter is false
        /// </summary>
        public bool BindingVisibilityHelpCompatibility => CurrInstallation.Document.EnableCompatibilityMode && HelpCompatibility.IsVisibile;

        /// <summary>
        /// return the visibility only of the custom command; all the compatibility fx are disabled if the EnableCompatibilityMode parameter is false
        /// </summary>
        public bool BindingVisibilityLightDimmableCompatibilityFx => CurrInstallation.Document.EnableCompatibilityMode && LightDimmableCompatibilityFx.IsVisibile;

        /// <summary>
        /// return the visibility only of the custom command; all the compatibility fx are disabled if the EnableCompatibilityMode parameter is false
        /// </summary>
        public bool BindingVisibilityTemperatureRegulationCompatibilityFx => CurrInstallation.Document.EnableCompatibilityMode && TemperatureRegulationCompatibilityFx.IsVisibile;

        /// <summary>
        /// return the visibility only of the custom command; all the compatibility fx are disabled if the EnableCompatibilityMode parameter is false
        /// </summary>
        public bool BindingVisibilityDigitalThermostatCompatibilityFx => CurrInstallation.Document.EnableCompatibilityMode && DigitalThermostatCompatibilityFx.IsVisibile;

        /// <summary>
        /// return the visibility only of the custom command; all the compatibility fx are disabled if the EnableCompatibilityMode parameter is false
        /// </summary>
        public bool BindingVisibilityRollerblindCompatibilityFx => CurrInstallation.Document.EnableCompatibilityMode && RollerblindCompatibilityFx.IsVisibile;

        /// <summary>
        /// return the visibility only of the custom command; all the compatibility fx are disabled if the EnableCompatibilityMode parameter is false
        /// </summary>
        public bool BindingVisibilityWindowCompatibilityFx => CurrInstallation.Document.EnableCompatibilityMode && WindowCompatibilityFx.IsVisibile;

        /// <summary>
        /// Follows the same rule as the compatibility flags above: it is true only when the
        /// document has EnableCompatibilityMode on and the command's own IsVisibile is true. For
        /// example, with compatibility mode off it is false even if ImportSccFileCommand.IsVisibile
        /// is true.
        /// </summary>
        public bool BindingVisibilityImportSccFileCommand => CurrInstallation.Document.EnableCompatibilityMode && ImportSccFileCommand.IsVisibile;

        #region AddSubMaster Commands

        /// <summary>
        /// Decides whether a sub-master tied to a fixed network name (such as "COM_1") can be
        /// added. All five conditions must hold: no live data, no task in progress, no network
        /// already keyed by that name, and the last selected location is neither a line nor a lane.
        /// </summary>
        private bool GetAddSubMasterAvialability(string netNameToCheck)
        {
            // The lookup is stored in a local before the && chain, so GetAvailableNetworks runs on
            // every read, even when live data or a running task already makes the result false.
            // ContainsKey matches the exact key, so "COM_1" and "COM_2" are tracked independently.
            bool isSubMasterAlreadyAdded = MainViewHelper.GetAvailableNetworks().ContainsKey(netNameToCheck);
            // Example: with live data off, no task running, no line or lane selected, and "COM_1"
            // already present, this returns false and both COM_1 commands are disabled.
            return !CurrInstallation.IsLiveDataEnabled
                && !CurrInstallation.IsTaskInProgress
                && !isSubMasterAlreadyAdded
                && !IsLastSelectedLocationLine
                && !IsLastSelectedLocationLane;
        }

        /// <summary>
        /// Used for the master-generator commands, which are tied to a network family instead of a
        /// fixed name. This check does not look for an existing network with the same name. It
        /// requires the installation's repository to report an available Dupline network and
        /// MainViewHelper to report the given family as available.
        /// </summary>
        private bool GetAddSubMasterXDuplineAvialability(NetworkFamilies net)
        {
            // Evaluated left to right with short-circuiting, so the repository and helper queries
            // only run after the cheaper installation and selection flags have all passed.
            return !CurrInstallation.IsLiveDataEnabled
                   && !CurrInstallation.IsTaskInProgress
                   && !IsLastSelectedLocationLine
                   && !IsLastSelectedLocationLane
                   && CurrInstallation.NetRepos.IsAvailableDuplineNetwork()
                   && MainViewHelper.IsAvailableNetwork(net);
        }

        /// <summary>
        /// The master and slave commands for COM_1 query the same key. Once a network named "COM_1"
        /// exists, both are disabled together.
        /// </summary>
        public bool ExecuteAddCom1ModbusMasterCommand => GetAddSubMasterAvialability("COM_1");

        public bool ExecuteAddCom1ModbusSlaveCommand => GetAddSubMasterAvialability("COM_1");

        /// <summary>
        /// The same paired behaviour applies to COM_2, independently of COM_1.
        /// </summary>
        public bool ExecuteAddCom2ModbusMasterCommand => GetAddSubMasterAvialability("COM_2");

        public bool ExecuteAddCom2ModbusSlaveCommand => GetAddSubMasterAvialability("COM_2");

        /// <summary>
        /// The car-park and plain master-generator commands both check SmartDupline, so they always
        /// become enabled or disabled together.
        /// </summary>
        public bool ExecuteAddMasterGeneratorCarParkCommand => GetAddSubMasterXDuplineAvialability(NetworkFamilies.SmartDupline);

        public bool ExecuteAddMasterGeneratorCommand => GetAddSubMasterXDuplineAvialability(NetworkFamilies.SmartDupline);

        /// <summary>
        /// Enablement here does not look at compatibility mode. That mode only gates the separate
        /// visibility flag BindingVisibilityAddMasterGeneratorSimpleDupline.
        /// </summary>
        public bool ExecuteAddMasterGeneratorSimpleDuplineCommand => GetAddSubMasterXDuplineAvialability(NetworkFamilies.SimpleDupline);

        /// <summary>
        /// The wireless and wireless V2 commands both check WiDupline and share one availability
        /// result.
        /// </summary>
        public bool ExecuteAddMasterGeneratorWirelessCommand => GetAddSubMasterXDuplineAvialability(NetworkFamilies.WiDupline);

        public bool ExecuteAddMasterGeneratorWirelessV2Command => GetAddSubMasterXDuplineAvialability(NetworkFamilies.WiDupline);

        /// <summary>
        /// The LoRa generator is tied to the LoRa family; otherwise it follows the same rules as
        /// the other generator flags.
        /// </summary>
        public bool ExecuteAddMasterGeneratorLoraCommand => GetAddSubMasterXDuplineAvialability(NetworkFamilies.LoRa);

        /// <summary>
        /// Unlike the COM commands, this flag does not check for existing networks, so adding a
        /// TCP/IP Modbus master is limited only by live data, running tasks and the selected
        /// location.
        /// </summary>
        public bool ExecuteAddTCPIPModbusMasterCommand =>  !CurrInstallation.IsLiveDataEnabled
                                                           && !CurrInstallation.IsTaskInProgress
                                                           && !IsLastSelectedLocationLine 
                                                           && !IsLastSelectedLocationLane;

        /// <summary>
        /// Adds one condition to the plain TCP/IP master rule: the installation must not already
        /// report a DCT Modbus master. After one is added, this flag is false until that
        /// installation flag changes.
        /// </summary>
        public bool ExecuteAddTCPIPModbusMasterDCTCommand => !CurrInstallation.IsLiveDataEnabled
                                                             && !CurrInstallation.IsTaskInProgress
                                                             && !CurrInstallation.IsModbusMasterDctAlreadyAdded
                                                             && !IsLastSelectedLocationLine
                                                             && !IsLastSelectedLocationLane;

        /// <summary>
        /// Uses the same four conditions as the TCP/IP master, with no duplicate check.
        /// </summary>
        public bool ExecuteAddTCPIPModbusSlaveCommand =>  !CurrInstallation.IsLiveDataEnabled 
                                                         && !CurrInstallation.IsTaskInProgress 
                                                         && !IsLastSelectedLocationLine 
                                                         && !IsLastSelectedLocationLane;

        #endregion

        #region ConfigurationTabCommands

        /// <summary>
        /// Passes through CfgModel's answer on whether another configuration can be created. This
        /// file adds no extra condition.
        /// </summary>
        public bool ExecuteAddNewConfigurationCommand => CfgModel.GetIfMaxAvailableConfiguration();

        /// <summary>
        /// Each switch command passes a fixed index from 1 to 10 to CfgModel. There is no switch
        /// flag beyond index 10, so a further configuration would need its own property.
        /// </summary>
        public bool ExecuteSwitchToConfiguration1Command => CfgModel.GetIfSubconfigurationIsAvailable(1);

        public bool ExecuteSwitchToConfiguration2Command => CfgModel.GetIfSubconfigurationIsAvailable(2);

        public bool ExecuteSwitchToConfiguration3Command => CfgModel.GetIfSubconfigurationIsAvailable(3);

        public bool ExecuteSwitchToConfiguration4Command => CfgModel.GetIfSubconfigurationIsAvailable(4);

        public bool ExecuteSwitchToConfiguration5Command => CfgModel.GetIfSubconfigurationIsAvailable(5);

        public bool ExecuteSwitchToConfiguration6Command => CfgModel.GetIfSubconfigurationIsAvailable(6);

        public bool ExecuteSwitchToConfiguration7Command => CfgModel.GetIfSubconfigurationIsAvailable(7);

        public bool ExecuteSwitchToConfiguration8Command => CfgModel.GetIfSubconfigurationIsAvailable(8);

        public bool ExecuteSwitchToConfiguration9Command => CfgModel.GetIfSubconfigurationIsAvailable(9);

        public bool ExecuteSwitchToConfiguration10Command => CfgModel.GetIfSubconfigurationIsAvailable(10);

        #endregion

        /// <summary>
        /// Mirrors CanExecuteLocation. RaiseExecuteLocation is the helper here that re-raises this
        /// name after the underlying value changes.
        /// </summary>
        public bool ExecuteAddLocationCommand => CanExecuteLocation;

        /// <summary>
        /// Mirrors CanExecuteModule. RaiseExecuteModule re-raises it.
        /// </summary>
        public bool ExecuteAddModuleCommand => CanExecuteModule;

        #endregion Binding Execute Commands

        #region Binding

        /// <summary>
        /// Replacing the whole collection raises a notification. Adding or removing items inside
        /// the existing collection does not pass through this setter.
        /// </summary>
        public AsyncObservableCollection<RecentItem> RecentItems
        {
            get
            {
                return _recentItems;
            }
            set
            {
                // The static object.Equals returns true when both sides are null or the instances
                // compare equal. Setting the same instance again, or null over null, therefore
                // raises nothing.
                if (Equals(_recentItems, value))
                    return;
                _recentItems = value;
                OnPropertyChanged(nameof(this.RecentItems));
            }
        }

        /// <summary>
        /// Same-value assignments return early. Code that sets this repeatedly, for example on
        /// every poll, does not flood the view with notifications.
        /// </summary>
        public bool ControllerBusyIsVisible
        {
            get { return _controllerBusyIsVisible; }
            set
            {
                if (_controllerBusyIsVisible == value)
                    return;
                _controllerBusyIsVisible = value;
                this.OnPropertyChanged(nameof(this.ControllerBusyIsVisible));
            }
        }

        /// <summary>
        /// Same early-return pattern as ControllerBusyIsVisible; only a real change from true to
        /// false or back is announced.
        /// </summary>
        public bool ControllerIpAddressIsEnabled
        {
            get { return _controllerIpAddressIsEnabled; }
            set
            {
                if (_controllerIpAddressIsEnabled == value)
                    return;
                _controllerIpAddressIsEnabled = value;
                this.OnPropertyChanged(nameof(this.ControllerIpAddressIsEnabled));
            }
        }

        public bool ControllerPasswordIsVisible
        {
            get { return _controllerPasswordIsVisible; }
            set
            {
                if (_controllerPasswordIsVisible == value)
                    return;
                _controllerPasswordIsVisible = value;
                this.OnPropertyChanged(nameof(this.ControllerPasswordIsVisible));
            }
        }

        public bool CtrlConnectedIsEnabled
        {
            get { return _ctrlConnectedIsEnabled; }
            set
            {
                if (_ctrlConnectedIsEnabled == value)
                    return;
                _ctrlConnectedIsEnabled = value;
                this.OnPropertyChanged(nameof(this.CtrlConnectedIsEnabled));
            }
        }

        public bool CtrlImgIsEnabled
        {
            get { return _ctrlImgIsEnabled; }
            set
            {
                if (_ctrlImgIsEnabled == value)
                    return;
                _ctrlImgIsEnabled = value;
                this.OnPropertyChanged(nameof(this.CtrlImgIsEnabled));
            }
        }

        public bool CtrlPenDriverIsEnabled
        {
            get { return _ctrlPenDriverIsEnabled; }
            set
            {
                if (_ctrlPenDriverIsEnabled == value)
                    return;
                _ctrlPenDriverIsEnabled = value;
                this.OnPropertyChanged(nameof(this.CtrlPenDriverIsEnabled));
            }
        }

        public bool CtrlSDCardIsEnabled
        {
            get { return _ctrlSDCardIsEnabled; }
            set
            {
                if (_ctrlSDCardIsEnabled == value)
                    return;
                _ctrlSDCardIsEnabled = value;
                this.OnPropertyChanged(nameof(this.CtrlSDCardIsEnabled));
            }
        }

        public bool CtrlTerminatorIsEnabled
        {
            get { return _ctrlTerminatorIsEnabled; }
            set
            {
                if (_ctrlTerminatorIsEnabled == value)
                    return;
                _ctrlTerminatorIsEnabled = value;
                this.OnPropertyChanged(nameof(this.CtrlTerminatorIsEnabled));
            }
        }

        public bool CtrlTimeIsVisible
        {
            get { return _ctrlTimeIsVisible; }
            set
            {
                if (_ctrlTimeIsVisible == value)
                    return;
                _ctrlTimeIsVisible = value;
                this.OnPropertyChanged(nameof(this.CtrlTimeIsVisible));
            }
        }

        /// <summary>
        /// The send-configuration command flag is raised before this property's own name. Bindings
        /// on that command re-read it after this value changes, even though the command flag is not
        /// a stored property.
        /// </summary>
        public bool EnableSendConfigurationToControllerFirstTime
        {
            get { return _enableSendConfigurationToControllerFirstTime; }
            set
            {
                if (_enableSendConfigurationToControllerFirstTime == value)
                    return;
                _enableSendConfigurationToControllerFirstTime = value;
                this.OnPropertyChanged(nameof(this.ExecuteSendConfigurationToControllerCommand));
                this.OnPropertyChanged(nameof(this.EnableSendConfigurationToControllerFirstTime));
            }
        }

        /// <summary>
        /// Like EnableSendConfigurationToControllerFirstTime, this setter also re-raises
        /// ExecuteSendConfigurationToControllerCommand, so a change in firmware compatibility
        /// re-evaluates whether sending is enabled.
        /// </summary>
        public bool FirmwareNotCompatibleIsVisible
        {
            get { return _firmwareNotCompatibleIsVisible; }
            set
            {
                if (_firmwareNotCompatibleIsVisible == value)
                    return;
                _firmwareNotCompatibleIsVisible = value;
                this.OnPropertyChanged(nameof(this.ExecuteSendConfigurationToControllerCommand));
                this.OnPropertyChanged(nameof(this.FirmwareNotCompatibleIsVisible));
            }
        }

        /// <summary>
        /// Plain stored flag with the usual early return; no related command names are raised.
        /// </summary>
        public bool UpdateUwpToolCommandIsVisible
        {
            get { return _updateUwpToolCommandIsVisible; }
            set
            {
                if (_updateUwpToolCommandIsVisible == value)
                    return;
                _updateUwpToolCommandIsVisible = value;
                this.OnPropertyChanged(nameof(this.UpdateUwpToolCommandIsVisible));
            }
        }

        public bool InternetStatusLanIsEnabled
        {
            get { return _internetStatusLanIsEnabled; }
            set
            {
                if (_internetStatusLanIsEnabled == value)
                    return;
                _internetStatusLanIsEnabled = value;
                this.OnPropertyChanged(nameof(this.InternetStatusLanIsEnabled));
            }
        }

        public bool InternetStatusLanIsVisible
        {
            get { return _internetStatusLanIsVisible; }
            set
            {
                if (_internetStatusLanIsVisible == value)
                    return;
                _internetStatusLanIsVisible = value;
                this.OnPropertyChanged(nameof(this.InternetStatusLanIsVisible));
            }
        }

        public bool InternetStatusModemIsEnabled
        {
            get { return _internetStatusModemIsEnabled; }
            set
            {
                if (_internetStatusModemIsEnabled == value)
                    return;
                _internetStatusModemIsEnabled = value;
                this.OnPropertyChanged(nameof(this.InternetStatusModemIsEnabled));
            }
        }

        public bool InternetStatusModemIsVisible
        {
            get { return _internetStatusModemIsVisible; }
            set
            {
                if (_internetStatusModemIsVisible == value)
                    return;
                _internetStatusModemIsVisible = value;
                this.OnPropertyChanged(nameof(this.InternetStatusModemIsVisible));
            }
        }

        /// <summary>
        /// Only this property's name is raised. Command flags that might read it must be refreshed
        /// through one of the Raise helpers.
        /// </summary>
        public bool IsInControllerDiscovery
        {
            get { return _isInControllerDiscovery; }
            set
            {
                if (_isInControllerDiscovery == value)
                    return;
                _isInControllerDiscovery = value;
                this.OnPropertyChanged(nameof(this.IsInControllerDiscovery));
            }
        }

        public bool LblPasswordControllerIsVisible
        {
            get { return _lblPasswordControllerIsVisible; }
            set
            {
                if (_lblPasswordControllerIsVisible == value)
                    return;
                _lblPasswordControllerIsVisible = value;
                this.OnPropertyChanged(nameof(this.LblPasswordControllerIsVisible));
            }
        }

        public bool ModemStatusIsVisible
        {
            get { return _modemStatusIsVisible; }
            set
            {
                if (_modemStatusIsVisible == value)
                    return;
                _modemStatusIsVisible = value;
                this.OnPropertyChanged(nameof(this.ModemStatusIsVisible));
            }
        }

        public bool LTEConnectivityIsVisible
        {
            get { return _lteConnectivityIsVisible; }
            set
            {
                if (_lteConnectivityIsVisible == value)
                    return;
                _lteConnectivityIsVisible = value;
                this.OnPropertyChanged(nameof(this.LTEConnectivityIsVisible));
            }
        }

        public bool PasswordControllerIsVisible
        {
            get { return _passwordControllerIsVisible; }
            set
            {
                if (_passwordControllerIsVisible == value)
                    return;
                _passwordControllerIsVisible = value;
                this.OnPropertyChanged(nameof(this.PasswordControllerIsVisible));
            }
        }

        /// <summary>
        /// Compared with object.Equals, so the result depends on how the ILocalizationKey
        /// implementation defines equality. A new key instance that its Equals treats as equal
        /// raises no notification.
        /// </summary>
        public ILocalizationKey CtrlConnectedContent
        {
            get { return _ctrlConnectedContent; }
            set
            {
                if (Equals(_ctrlConnectedContent, value))
                    return;
                _ctrlConnectedContent = value;
                OnPropertyChanged(nameof(this.CtrlConnectedContent));
            }
        }

        /// <summary>
        /// Replacing the Localization instance raises a notification only when it differs by
        /// object.Equals. Changes inside the same instance are not announced here.
        /// </summary>
        public Localization Locals
        {
            get { return _locals; }
            set
            {
                if (Equals(_locals, value))
                {
                    return;
                }

                _locals = value;
                OnPropertyChanged(nameof(this.Locals));
            }
        }

        public RecentItem CurrentSelectedRecentFile
        {
            get { return _currentSelectedRecentFile; }
            set
            {
                if (Equals(_currentSelectedRecentFile, value))
                    return;
                _currentSelectedRecentFile = value;
                OnPropertyChanged(nameof(this.CurrentSelectedRecentFile));
            }
        }

        /// <summary>
        /// The setter only swaps the stored reference. It neither disposes, rewinds nor reads the
        /// previous or new stream, so whoever supplies the stream keeps responsibility for its
        /// position and lifetime.
        /// </summary>
        public Stream LayoutManagerStream
        {
            get { return _layoutManagerStream; }
            set
            {
                if (Equals(_layoutManagerStream, value))
                    return;
                _layoutManagerStream = value;
                OnPropertyChanged(nameof(this.LayoutManagerStream));
            }
        }

        /// <summary>
        /// Ordinal comparison is case-sensitive. Changing "cfg1" to "CFG1" raises a notification,
        /// while null over null, or the same text again, does not.
        /// </summary>
        public string CfgNumber
        {
            get { return _cfgNumber; }
            set
            {
                if (string.Equals(_cfgNumber, value, StringComparison.Ordinal))
                    return;
                _cfgNumber = value;
                OnPropertyChanged(nameof(this.CfgNumber));
            }
        }

        /// <summary>
        /// Same ordinal early-return rule as CfgNumber; only the image value itself is announced.
        /// </summary>
        public string ConnectDisconnectToControllerImg
        {
            get { return _connectDisconnectToControllerImg; }
            set
            {
                if (string.Equals(_connectDisconnectToControllerImg, value, StringComparison.Ordinal))
                    return;
                _connectDisconnectToControllerImg = value;
                OnPropertyChanged(nameof(this.ConnectDisconnectToControllerImg));
            }
        }

        /// <summary>
        /// Ordinal comparison means an address that differs only in case or whitespace counts as a
        /// change and is announced.
        /// </summary>
        public string ControllerIpAddress
        {
            get { return _controllerIpAddress; }
            set
            {
                if (string.Equals(_controllerIpAddress, value, StringComparison.Ordinal))
                    return;
                _controllerIpAddress = value;
                OnPropertyChanged(nameof(this.ControllerIpAddress));
            }
        }

        /// <summary>
        /// Each real change to the entered password first re-raises the lock/unlock command flag,
        /// so its enablement is re-read with the new text, and then raises this property's own
        /// name.
        /// </summary>
        public string ControllerPasswordEditValue
        {
            get { return _controllerPasswordEditValue; }
            set
            {
                if (string.Equals(_controllerPasswordEditValue, value, StringComparison.Ordinal))
                    return;
                _controllerPasswordEditValue = value;
                OnPropertyChanged(nameof(this.ExecuteLockUnlockControllerFromPasswordToControllerCommand));
                this.OnPropertyChanged(nameof(this.ControllerPasswordEditValue));
            }
        }

        public string CtrlImgGlyph
        {
            get { return _ctrlImgGlyph; }
            set
            {
                if (string.Equals(_ctrlImgGlyph, value, StringComparison.Ordinal))
                    return;
                _ctrlImgGlyph = value;
                OnPropertyChanged(nameof(this.CtrlImgGlyph));
            }
        }

        /// <summary>
        /// Same ordinal early-return rule; assigning an unchanged time string raises nothing.
        /// </summary>
        public string CtrlTimeContent
        {
            get { return _ctrlTimeContent; }
            set
            {
                if (string.Equals(_ctrlTimeContent, value, StringComparison.Ordinal))
                    return;
                _ctrlTimeContent = value;
                OnPropertyChanged(nameof(this.CtrlTimeContent));
            }
        }

        public string InternetStatusLanContent
        {
            get { return _internetStatusLanContent; }
            set
            {
                if (string.Equals(_internetStatusLanContent, value, StringComparison.Ordinal))
                    return;
                _internetStatusLanContent = value;
                OnPropertyChanged(nameof(this.InternetStatusLanContent));
            }
        }

        public string InternetStatusLanToolTip
        {
            get { return _internetStatusLanToolTip; }
            set
            {
                if (string.Equals(_internetStatusLanToolTip, value, StringComparison.Ordinal))
                    return;
                _internetStatusLanToolTip = value;
                OnPropertyChanged(nameof(this.InternetStatusLanToolTip));
            }
        }

        public string InternetStatusModemContent
        {
            get { return _internetStatusModemContent; }
            set
            {
                if (string.Equals(_internetStatusModemContent, value, StringComparison.Ordinal))
                    return;
                _internetStatusModemContent = value;
                OnPropertyChanged(nameof(this.InternetStatusModemContent));
            }
        }

        public string InternetStatusModemToolTip
        {
            get { return _internetStatusModemToolTip; }
            set
            {
                if (string.Equals(_internetStatusModemToolTip, value, StringComparison.Ordinal))
                    return;
                _internetStatusModemToolTip = value;
                OnPropertyChanged(nameof(this.InternetStatusModemToolTip));
            }
        }

        /// <summary>
        /// String properties for the modem, LAN and LTE status labels and tooltips all follow the
        /// ordinal early-return pattern and raise only their own name.
        /// </summary>
        public string ModemStatusContent
        {
            get { return _modemStatusContent; }
            set
            {
                if (string.Equals(_modemStatusContent, value, StringComparison.Ordinal))
                    return;

                _modemStatusContent = value;
                OnPropertyChanged(nameof(this.ModemStatusContent));
            }
        }

        public string ModemStatusToolTip
        {
            get { return _modemStatusToolTip; }
            set
            {
                if (string.Equals(_modemStatusToolTip, value, StringComparison.Ordinal))
                    return;

                _modemStatusToolTip = value;
                OnPropertyChanged(nameof(this.ModemStatusToolTip));
            }
        }

        public string LTEConnectivityContent
        {
            get { return _lteConnectivityContent; }
            set
            {
                if (string.Equals(_lteConnectivityContent, value, StringComparison.Ordinal))
                    return;
                _lteConnectivityContent = value;
                OnPropertyChanged(nameof(this.LTEConnectivityContent));
            }
        }

        public string LTEConnectivityToolTip
        {
            get { return _lteConnectivityToolTip; }
            set
            {
                if (string.Equals(_lteConnectivityToolTip, value, StringComparison.Ordinal))
                    return;
                _lteConnectivityToolTip = value;
                OnPropertyChanged(nameof(this.LTEConnectivityToolTip));
            }
        }

        public string PasswordControllerContent
        {
            get { return _passwordControllerContent; }
            set
            {
                if (string.Equals(_passwordControllerContent, value, StringComparison.Ordinal))
                    return;
                _passwordControllerContent = value;
                OnPropertyChanged(nameof(this.PasswordControllerContent));
            }
        }

        public string PasswordControllerGlyph
        {
            get { return _passwordControllerGlyph; }
            set
            {
                if (string.Equals(_passwordControllerGlyph, value, StringComparison.Ordinal))
                    return;
                _passwordControllerGlyph = value;
                OnPropertyChanged(nameof(this.PasswordControllerGlyph));
            }
        }

        public string PasswordControllerToolTip
        {
            get { return _passwordControllerToolTip; }
            set
            {
                if (string.Equals(_passwordControllerToolTip, value, StringComparison.Ordinal))
                    return;
                _passwordControllerToolTip = value;
                OnPropertyChanged(nameof(this.PasswordControllerToolTip));
            }
        }

        /// <summary>
        /// Ordinal comparison; only a real change to the edited project name is announced.
        /// </summary>
        public string ProjectNameEditValue
        {
            get { return _projectNameEditValue; }
            set
            {
                if (string.Equals(_projectNameEditValue, value, StringComparison.Ordinal))
                    return;

                _projectNameEditValue = value;
                OnPropertyChanged(nameof(this.ProjectNameEditValue));
            }
        }

        /// <summary>
        /// Visibility is an enum, so == compares values directly. Switching between Collapsed and
        /// Hidden counts as a change, even though both hide the panel.
        /// </summary>
        public Visibility DebugPanelVisibility
        {
            get { return _debugPanelVisibility; }
            set
            {
                if (_debugPanelVisibility == value)
                    return;

                _debugPanelVisibility = value;
                OnPropertyChanged(nameof(this.DebugPanelVisibility));
            }
        }

        /// <summary>
        /// Plain stored flag; no command flags are raised when test mode changes.
        /// </summary>
        public bool IsTestMode
        {
            get { return _isTestMode; }
            set
            {
                if (_isTestMode == value)
                    return;

                _isTestMode = value;
                OnPropertyChanged(nameof(this.IsTestMode));
            }
        }

        /// <summary>
        /// Each panel visibility below uses the same enum comparison and raises only its own name.
        /// </summary>
        public Visibility FunctionPanelVisibility
        {
            get { return _functionPanelVisibility; }
            set
            {
                if (_functionPanelVisibility == value)
                    return;

                _functionPanelVisibility = value;
                OnPropertyChanged(nameof(this.FunctionPanelVisibility));
            }
        }

        public Visibility LayoutPanelVisibility
        {
            get { return _layoutPanelVisibility; }
            set
            {
                if (_layoutPanelVisibility == value)
                    return;

                _layoutPanelVisibility = value;
                OnPropertyChanged(nameof(this.LayoutPanelVisibility));
            }
        }

        public Visibility LocationsPanelVisibility
        {
            get { return _locationsPanelVisibility; }
            set
            {
                if (_locationsPanelVisibility == value)
                    return;

                _locationsPanelVisibility = value;
                OnPropertyChanged(nameof(this.LocationsPanelVisibility));
            }
        }

        public Visibility LogsPanelVisibility
        {
            get { return _logsPanelVisibility; }
            set
            {
                if (_logsPanelVisibility == value)
                    return;

                _logsPanelVisibility = value;
                OnPropertyChanged(nameof(this.LogsPanelVisibility));
            }
        }

        public Visibility ModulesPanelVisibility
        {
            get { return _modulesPanelVisibility; }
            set
            {
                if (_modulesPanelVisibility == value)
                    return;

                _modulesPanelVisibility = value;
                OnPropertyChanged(nameof(this.ModulesPanelVisibility));
            }
        }

        public Visibility SignalsPanelVisibility
        {
            get { return _signalsPanelVisibility; }
            set
            {
                if (_signalsPanelVisibility == value)
                    return;

                _signalsPanelVisibility = value;
                OnPropertyChanged(nameof(this.SignalsPanelVisibility));
            }
        }

        /// <summary>
        /// Raises only its own name. Command enablement during recovery is refreshed through
        /// CtrlDisasterRecoverLockCmd, not this flag.
        /// </summary>
        public bool CtrlDisasterRecoverIsRunning
        {
            get => _ctrlDisasterRecoverIsRunning;
            set
            {
                if (_ctrlDisasterRecoverIsRunning == value)
                    return;
                _ctrlDisasterRecoverIsRunning = value;
                this.OnPropertyChanged(nameof(this.CtrlDisasterRecoverIsRunning));
            }
        }

        /// <summary>
        /// A change to this lock re-raises fifteen controller-related command flags and then its
        /// own name, so every listed command re-evaluates its enablement at once. Command flags not
        /// in this list, such as ExecuteCarparkDiagnosticManagerCommand, ExecuteDiagnosticCommand
        /// and ExecuteOpenWebUrlForReportsCommand, are not refreshed by this setter.
        /// </summary>
        public bool CtrlDisasterRecoverLockCmd
        {
            get => _ctrlDisasterRecoverLockCmd;
            set
            {
                if (_ctrlDisasterRecoverLockCmd == value)
                    return;
                _ctrlDisasterRecoverLockCmd = value;

                // ExecuteBaseCondition is raised here but not in
                // RaisePropertyChangedConnectionToController, so a lock change also refreshes
                // bindings on that shared condition.
                this.OnPropertyChanged(nameof(this.ExecuteBaseCondition));
                this.OnPropertyChanged(nameof(this.ExecuteReceiveConfigurationFromControllerCommand));
                this.OnPropertyChanged(nameof(this.ExecuteModulesDiscoveryCommand));
                this.OnPropertyChanged(nameof(this.ExecuteOrphanModulesDiscoveryCommand));
                this.OnPropertyChanged(nameof(this.ExecuteSendConfigurationToControllerCommand));
                this.OnPropertyChanged(nameof(this.ExecuteEnableLiveSignalsCommand));
                this.OnPropertyChanged(nameof(this.ExecuteDeleteDatabaseManagementCommand));
                this.OnPropertyChanged(nameof(this.ExecuteSaveDatabaseCommand));
                this.OnPropertyChanged(nameof(this.ExecuteDynDNSSetupCommand));
                this.OnPropertyChanged(nameof(this.ExecuteControllerCommand));
                this.OnPropertyChanged(nameof(this.ExecuteLockUnlockControllerFromPasswordToControllerCommand));
                this.OnPropertyChanged(nameof(this.ExecuteControllerPasswordCommand));
                this.OnPropertyChanged(nameof(this.ExecuteSetControllerDateAndTimeCommand));
                this.OnPropertyChanged(nameof(this.ExecuteSendConfigurationToCpyCommand));
                this.OnPropertyChanged(nameof(this.ExecuteDisableLiveSignalsCommand));
                // The lock's own name is raised last, after all the command flags it affects have
                // been announced.
                this.OnPropertyChanged(nameof(this.CtrlDisasterRecoverLockCmd));
            }
        }

        //RaisePropertyChanged
        private void RaisePropertyChangedConnectionToController()
        {
            // Re-raises seventeen controller command flags and then
            // EnableSendConfigurationToControllerFirstTime, so the view re-reads them after the
            // connection state changes. Unlike the lock setter, this list includes the car-park
            // diagnostic, diagnostic and web-report commands, and it leaves out
            // ExecuteBaseCondition.
            this.OnPropertyChanged(nameof(this.ExecuteReceiveConfigurationFromControllerCommand));
            this.OnPropertyChanged(nameof(this.ExecuteSendConfigurationToControllerCommand));
            this.OnPropertyChanged(nameof(this.ExecuteEnableLiveSignalsCommand));
            this.OnPropertyChanged(nameof(this.ExecuteCarparkDiagnosticManagerCommand));
            this.OnPropertyChanged(nameof(this.ExecuteSendConfigurationToCpyCommand));
            this.OnPropertyChanged(nameof(this.ExecuteDiagnosticCommand));
            this.OnPropertyChanged(nameof(this.ExecuteDeleteDatabaseManagementCommand));
            this.OnPropertyChanged(nameof(this.ExecuteSaveDatabaseCommand));
            this.OnPropertyChanged(nameof(this.ExecuteOpenWebUrlForReportsCommand));
            this.OnPropertyChanged(nameof(this.ExecuteDynDNSSetupCommand));
            this.OnPropertyChanged(nameof(this.ExecuteControllerCommand));
            this.OnPropertyChanged(nameof(this.ExecuteLockUnlockControllerFromPasswordToControllerCommand));
            this.OnPropertyChanged(nameof(this.ExecuteModulesDiscoveryCommand));
            this.OnPropertyChanged(nameof(this.ExecuteOrphanModulesDiscoveryCommand));
            this.OnPropertyChanged(nameof(this.ExecuteControllerPasswordCommand));
            this.OnPropertyChanged(nameof(this.ExecuteSetControllerDateAndTimeCommand));
            this.OnPropertyChanged(nameof(this.ExecuteDisableLiveSignalsCommand));
            // The send-first-time flag is raised as a name only; its stored value stays unchanged,
            // and bindings simply re-read it.
            this.OnPropertyChanged(nameof(this.EnableSendConfigurationToControllerFirstTime));
        }
        /// <summary>
        /// Refreshes the three generic enablement flags that are tied to the general,
        /// task-in-progress and live-data conditions. It should follow changes to those
        /// installation states.
        /// </summary>
        private void RaisePropertyChangedGenericsCommand()
        {
            this.OnPropertyChanged(nameof(this.ExecuteGenericCommand));
            this.OnPropertyChanged(nameof(this.ExecuteIsNotTaskInProgress));
            this.OnPropertyChanged(nameof(this.ExecuteIsNotLiveDataEnabled));
        }
        /// <summary>
        /// Refreshes the function command flag together with the mail and SMS function flags, so
        /// all three re-read their availability at once.
        /// </summary>
        private void RaiseExecuteFx()
        {
            this.OnPropertyChanged(nameof(this.ExecuteFx));
            this.OnPropertyChanged(nameof(this.ExecuteMailFunctionFxCommand));
            this.OnPropertyChanged(nameof(this.ExecuteSmsFunctionFx));
        }

        /// <summary>
        /// Raises all thirteen add-submaster flags defined above. Any change to live data, task
        /// progress, the selected location, the available networks or the DCT master state should
        /// be followed by this call, because none of those flags notifies the view by itself.
        /// </summary>
        private void RaiseExecuteSubMaster()
        {
            this.OnPropertyChanged(nameof(this.ExecuteAddCom1ModbusMasterCommand));
            this.OnPropertyChanged(nameof(this.ExecuteAddCom1ModbusSlaveCommand));
            this.OnPropertyChanged(nameof(this.ExecuteAddCom2ModbusMasterCommand));
            this.OnPropertyChanged(nameof(this.ExecuteAddCom2ModbusSlaveCommand));
            this.OnPropertyChanged(nameof(this.ExecuteAddMasterGeneratorCarParkCommand));
            this.OnPropertyChanged(nameof(this.ExecuteAddMasterGeneratorCommand));
            this.OnPropertyChanged(nameof(this.ExecuteAddMasterGeneratorLoraCommand));
            this.OnPropertyChanged(nameof(this.ExecuteAddMasterGeneratorSimpleDuplineCommand));
            this.OnPropertyChanged(nameof(this.ExecuteAddMasterGeneratorWirelessCommand));
            this.OnPropertyChanged(nameof(this.ExecuteAddMasterGeneratorWirelessV2Command));
            this.OnPropertyChanged(nameof(this.ExecuteAddTCPIPModbusMasterCommand));
            this.OnPropertyChanged(nameof(this.ExecuteAddTCPIPModbusMasterDCTCommand));
            this.OnPropertyChanged(nameof(this.ExecuteAddTCPIPModbusSlaveCommand));
        }

        /// <summary>
        /// Refreshes ExecuteAddLocationCommand, which mirrors CanExecuteLocation. It should follow
        /// changes to that value.
        /// </summary>
        private void RaiseExecuteLocation()
        {
            this.OnPropertyChanged(nameof(this.ExecuteAddLocationCommand));
        }

        /// <summary>
        /// Refreshes ExecuteAddModuleCommand, which mirrors CanExecuteModule.
        /// </summary>
        private void RaiseExecuteModule()
        {
            this.OnPropertyChanged(nameof(this.ExecuteAddModuleCommand));
        }

        /// <summary>
        /// Raises both web-server flags together, so the enabled and not-enabled variants are
        /// always re-read as a pair.
        /// </summary>
        private void RaiseExecuteWebServer()
        {
            this.OnPropertyChanged(nameof(this.ExecuteIsNotWebServerEnabled));
            this.OnPropertyChanged(nameof(this.ExecuteIsWebServerEnabled));
        }

        #endregion Binding
    }
}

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
        /// False when there is no context, so the lane guard does not block commands before a
        /// context exists.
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
        /// Same rule as the compatibility functions above: hidden whenever compatibility mode is
        /// off in the current document, whatever the command's own visibility.
        /// </summary>
        public bool BindingVisibilityImportSccFileCommand => CurrInstallation.Document.EnableCompatibilityMode && ImportSccFileCommand.IsVisibile;

        #region AddSubMaster Commands

        /// <summary>
        /// Availability for sub-masters bound to a named port key such as "COM_1". The command is
        /// refused when live data is on, when a task is running, or when the last selected location
        /// is a line or a lane. It is also refused once that key is already present among the
        /// available networks.
        /// </summary>
        private bool GetAddSubMasterAvialability(string netNameToCheck)
        {
            // The port key is the only thing checked, so any sub-network already on "COM_1" blocks
            // every other command that uses "COM_1".
            bool isSubMasterAlreadyAdded = MainViewHelper.GetAvailableNetworks().ContainsKey(netNameToCheck);
            return !CurrInstallation.IsLiveDataEnabled
                && !CurrInstallation.IsTaskInProgress
                && !isSubMasterAlreadyAdded
                && !IsLastSelectedLocationLine
                && !IsLastSelectedLocationLane;
        }

        /// <summary>
        /// Availability for master generators of a network family. The same live-data, task and
        /// location guards apply as for ports. In addition, a Dupline network must be available in
        /// the repository and MainViewHelper must report this family as available.
        /// </summary>
        private bool GetAddSubMasterXDuplineAvialability(NetworkFamilies net)
        {
            return !CurrInstallation.IsLiveDataEnabled
                   && !CurrInstallation.IsTaskInProgress
                   && !IsLastSelectedLocationLine
                   && !IsLastSelectedLocationLane
                   && CurrInstallation.NetRepos.IsAvailableDuplineNetwork()
                   && MainViewHelper.IsAvailableNetwork(net);
        }

        /// <summary>
        /// Master and slave on COM_1 share the same key. Once either one is added, both commands
        /// become unavailable.
        /// </summary>
        public bool ExecuteAddCom1ModbusMasterCommand => GetAddSubMasterAvialability("COM_1");

        public bool ExecuteAddCom1ModbusSlaveCommand => GetAddSubMasterAvialability("COM_1");

        /// <summary>
        /// Same rule for COM_2. A master and a slave can never both sit on the same COM port.
        /// </summary>
        public bool ExecuteAddCom2ModbusMasterCommand => GetAddSubMasterAvialability("COM_2");

        public bool ExecuteAddCom2ModbusSlaveCommand => GetAddSubMasterAvialability("COM_2");

        /// <summary>
        /// The car-park and the standard master generator both check the Lite family, so they are
        /// always enabled or disabled together.
        /// </summary>
        public bool ExecuteAddMasterGeneratorCarParkCommand => GetAddSubMasterXDuplineAvialability(NetworkFamilies.SmartDupline);

        public bool ExecuteAddMasterGeneratorCommand => GetAddSubMasterXDuplineAvialability(NetworkFamilies.SmartDupline);

        public bool ExecuteAddMasterGeneratorSimpleDuplineCommand => GetAddSubMasterXDuplineAvialability(NetworkFamilies.SimpleDupline);

        /// <summary>
        /// The wireless and wireless V2 generators both check the Wireless family, so they share
        /// one availability.
        /// </summary>
        public bool ExecuteAddMasterGeneratorWirelessCommand => GetAddSubMasterXDuplineAvialability(NetworkFamilies.WiDupline);

        public bool ExecuteAddMasterGeneratorWirelessV2Command => GetAddSubMasterXDuplineAvialability(NetworkFamilies.WiDupline);

        public bool ExecuteAddMasterGeneratorLoraCommand => GetAddSubMasterXDuplineAvialability(NetworkFamilies.LoRa);

        /// <summary>
        /// Unlike the COM commands, this has no per-port or already-added check. Further TCP/IP
        /// Modbus masters can be added as long as the general guards pass.
        /// </summary>
        public bool ExecuteAddTCPIPModbusMasterCommand =>  !CurrInstallation.IsLiveDataEnabled
                                                           && !CurrInstallation.IsTaskInProgress
                                                           && !IsLastSelectedLocationLine 
                                                           && !IsLastSelectedLocationLane;

        /// <summary>
        /// The DCT variant adds a single-instance rule: once one DCT master exists, the command
        /// stays disabled.
        /// </summary>
        public bool ExecuteAddTCPIPModbusMasterDCTCommand => !CurrInstallation.IsLiveDataEnabled
                                                             && !CurrInstallation.IsTaskInProgress
                                                             && !CurrInstallation.IsModbusMasterDctAlreadyAdded
                                                             && !IsLastSelectedLocationLine
                                                             && !IsLastSelectedLocationLane;

        /// <summary>
        /// Like the plain TCP/IP master, this has no limit on how many can be added.
        /// </summary>
        public bool ExecuteAddTCPIPModbusSlaveCommand =>  !CurrInstallation.IsLiveDataEnabled 
                                                         && !CurrInstallation.IsTaskInProgress 
                                                         && !IsLastSelectedLocationLine 
                                                         && !IsLastSelectedLocationLane;

        #endregion

        #region ConfigurationTabCommands

        /// <summary>
        /// Enabled only while the configuration model still allows another configuration to be
        /// added.
        /// </summary>
        public bool ExecuteAddNewConfigurationCommand => CfgModel.GetIfMaxAvailableConfiguration();

        /// <summary>
        /// The switch commands pass fixed slot numbers from 1 to 10. Each one is enabled only if
        /// that sub-configuration exists in the model.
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
        /// Mirrors CanExecuteLocation. RaiseExecuteLocation must be called when that value changes,
        /// or the binding will not update.
        /// </summary>
        public bool ExecuteAddLocationCommand => CanExecuteLocation;

        /// <summary>
        /// Mirrors CanExecuteModule and is refreshed through RaiseExecuteModule.
        /// </summary>
        public bool ExecuteAddModuleCommand => CanExecuteModule;

        #endregion Binding Execute Commands

        #region Binding

        public AsyncObservableCollection<RecentItem> RecentItems
        {
            get
            {
                return gs;
            }
            set
            {
                // Equals compares the collection instance. Filling the same collection does not
                // pass through here; it relies on the collection's own change events.
                if (Equals(gs, value))
                    return;
                gs = value;
                OnPropertyChanged(nameof(this.RecentItems));
            }
        }

        /// <summary>
        /// Every setter below returns early when the value is unchanged. This stops repeated status
        /// updates from raising redundant notifications and redrawing the status bar.
        /// </summary>
        public bool ControllerBusyIsVisible
        {
            get { return gt; }
            set
            {
                if (gt == value)
                    return;
                gt = value;
                this.OnPropertyChanged(nameof(this.ControllerBusyIsVisible));
            }
        }

        public bool ControllerIpAddressIsEnabled
        {
            get { return gu; }
            set
            {
                if (gu == value)
                    return;
                gu = value;
                this.OnPropertyChanged(nameof(this.ControllerIpAddressIsEnabled));
            }
        }

        public bool ControllerPasswordIsVisible
        {
            get { return gv; }
            set
            {
                if (gv == value)
                    return;
                gv = value;
                this.OnPropertyChanged(nameof(this.ControllerPasswordIsVisible));
            }
        }

        public bool CtrlConnectedIsEnabled
        {
            get { return gw; }
            set
            {
                if (gw == value)
                    return;
                gw = value;
                this.OnPropertyChanged(nameof(this.CtrlConnectedIsEnabled));
            }
        }

        public bool CtrlImgIsEnabled
        {
            get { return gx; }
            set
            {
                if (gx == value)
                    return;
                gx = value;
                this.OnPropertyChanged(nameof(this.CtrlImgIsEnabled));
            }
        }

        public bool CtrlPenDriverIsEnabled
        {
            get { return gy; }
            set
            {
                if (gy == value)
                    return;
                gy = value;
                this.OnPropertyChanged(nameof(this.CtrlPenDriverIsEnabled));
            }
        }

        public bool CtrlSDCardIsEnabled
        {
            get { return gz; }
            set
            {
                if (gz == value)
                    return;
                gz = value;
                this.OnPropertyChanged(nameof(this.CtrlSDCardIsEnabled));
            }
        }

        public bool CtrlTerminatorIsEnabled
        {
            get { return ha; }
            set
            {
                if (ha == value)
                    return;
                ha = value;
                this.OnPropertyChanged(nameof(this.CtrlTerminatorIsEnabled));
            }
        }

        public bool CtrlTimeIsVisible
        {
            get { return hb; }
            set
            {
                if (hb == value)
                    return;
                hb = value;
                this.OnPropertyChanged(nameof(this.CtrlTimeIsVisible));
            }
        }

        /// <summary>
        /// Besides its own change, this raises ExecuteSendConfigurationToControllerCommand. That
        /// command's availability is read from this flag, and the button would not refresh without
        /// that notification. The command is raised before the flag itself.
        /// </summary>
        public bool EnableSendConfigurationToControllerFirstTime
        {
            get { return hc; }
            set
            {
                if (hc == value)
                    return;
                hc = value;
                this.OnPropertyChanged(nameof(this.ExecuteSendConfigurationToControllerCommand));
                this.OnPropertyChanged(nameof(this.EnableSendConfigurationToControllerFirstTime));
            }
        }

        /// <summary>
        /// An incompatible-firmware state also changes whether the configuration can be sent, so
        /// the send command is re-raised along with this flag.
        /// </summary>
        public bool FirmwareNotCompatibleIsVisible
        {
            get { return hd; }
            set
            {
                if (hd == value)
                    return;
                hd = value;
                this.OnPropertyChanged(nameof(this.ExecuteSendConfigurationToControllerCommand));
                this.OnPropertyChanged(nameof(this.FirmwareNotCompatibleIsVisible));
            }
        }

        public bool UpdateUwpToolCommandIsVisible
        {
            get { return he; }
            set
            {
                if (he == value)
                    return;
                he = value;
                this.OnPropertyChanged(nameof(this.UpdateUwpToolCommandIsVisible));
            }
        }

        public bool InternetStatusLanIsEnabled
        {
            get { return hf; }
            set
            {
                if (hf == value)
                    return;
                hf = value;
                this.OnPropertyChanged(nameof(this.InternetStatusLanIsEnabled));
            }
        }

        public bool InternetStatusLanIsVisible
        {
            get { return hg; }
            set
            {
                if (hg == value)
                    return;
                hg = value;
                this.OnPropertyChanged(nameof(this.InternetStatusLanIsVisible));
            }
        }

        public bool InternetStatusModemIsEnabled
        {
            get { return hh; }
            set
            {
                if (hh == value)
                    return;
                hh = value;
                this.OnPropertyChanged(nameof(this.InternetStatusModemIsEnabled));
            }
        }

        public bool InternetStatusModemIsVisible
        {
            get { return hi; }
            set
            {
                if (hi == value)
                    return;
                hi = value;
                this.OnPropertyChanged(nameof(this.InternetStatusModemIsVisible));
            }
        }

        public bool IsInControllerDiscovery
        {
            get { return hj; }
            set
            {
                if (hj == value)
                    return;
                hj = value;
                this.OnPropertyChanged(nameof(this.IsInControllerDiscovery));
            }
        }

        public bool LblPasswordControllerIsVisible
        {
            get { return hk; }
            set
            {
                if (hk == value)
                    return;
                hk = value;
                this.OnPropertyChanged(nameof(this.LblPasswordControllerIsVisible));
            }
        }

        public bool ModemStatusIsVisible
        {
            get { return hl; }
            set
            {
                if (hl == value)
                    return;
                hl = value;
                this.OnPropertyChanged(nameof(this.ModemStatusIsVisible));
            }
        }

        public bool LTEConnectivityIsVisible
        {
            get { return hm; }
            set
            {
                if (hm == value)
                    return;
                hm = value;
                this.OnPropertyChanged(nameof(this.LTEConnectivityIsVisible));
            }
        }

        public bool PasswordControllerIsVisible
        {
            get { return hn; }
            set
            {
                if (hn == value)
                    return;
                hn = value;
                this.OnPropertyChanged(nameof(this.PasswordControllerIsVisible));
            }
        }

        public ILocalizationKey CtrlConnectedContent
        {
            get { return ho; }
            set
            {
                if (Equals(ho, value))
                    return;
                ho = value;
                OnPropertyChanged(nameof(this.CtrlConnectedContent));
            }
        }

        /// <summary>
        /// Replacing the localization object notifies bindings that read texts through Locals.
        /// </summary>
        public Localization Locals
        {
            get { return hp; }
            set
            {
                if (Equals(hp, value))
                {
                    return;
                }

                hp = value;
                OnPropertyChanged(nameof(this.Locals));
            }
        }

        public RecentItem CurrentSelectedRecentFile
        {
            get { return hq; }
            set
            {
                if (Equals(hq, value))
                    return;
                hq = value;
                OnPropertyChanged(nameof(this.CurrentSelectedRecentFile));
            }
        }

        /// <summary>
        /// Stream has no value equality, so only assigning a different stream instance raises the
        /// notification. Reassigning the same stream after rewinding or refilling it does not.
        /// </summary>
        public Stream LayoutManagerStream
        {
            get { return hr; }
            set
            {
                if (Equals(hr, value))
                    return;
                hr = value;
                OnPropertyChanged(nameof(this.LayoutManagerStream));
            }
        }

        /// <summary>
        /// Ordinal comparison, so "1" and "01" count as different values and both raise a change.
        /// </summary>
        public string CfgNumber
        {
            get { return hs; }
            set
            {
                if (string.Equals(hs, value, StringComparison.Ordinal))
                    return;
                hs = value;
                OnPropertyChanged(nameof(this.CfgNumber));
            }
        }

        public string ConnectDisconnectToControllerImg
        {
            get { return ht; }
            set
            {
                if (string.Equals(ht, value, StringComparison.Ordinal))
                    return;
                ht = value;
                OnPropertyChanged(nameof(this.ConnectDisconnectToControllerImg));
            }
        }

        public string ControllerIpAddress
        {
            get { return hu; }
            set
            {
                if (string.Equals(hu, value, StringComparison.Ordinal))
                    return;
                hu = value;
                OnPropertyChanged(nameof(this.ControllerIpAddress));
            }
        }

        /// <summary>
        /// Every edit of the password text re-raises the lock/unlock command, because whether it
        /// can run is decided from the current password value. The comparison is ordinal, so a
        /// change in letter case alone counts as a change and raises both notifications.
        /// </summary>
        public string ControllerPasswordEditValue
        {
            get { return hv; }
            set
            {
                if (string.Equals(hv, value, StringComparison.Ordinal))
                    return;
                hv = value;
                OnPropertyChanged(nameof(this.ExecuteLockUnlockControllerFromPasswordToControllerCommand));
                this.OnPropertyChanged(nameof(this.ControllerPasswordEditValue));
            }
        }

        public string CtrlImgGlyph
        {
            get { return hw; }
            set
            {
                if (string.Equals(hw, value, StringComparison.Ordinal))
                    return;
                hw = value;
                OnPropertyChanged(nameof(this.CtrlImgGlyph));
            }
        }

        public string CtrlTimeContent
        {
            get { return hx; }
            set
            {
                if (string.Equals(hx, value, StringComparison.Ordinal))
                    return;
                hx = value;
                OnPropertyChanged(nameof(this.CtrlTimeContent));
            }
        }

        public string InternetStatusLanContent
        {
            get { return hy; }
            set
            {
                if (string.Equals(hy, value, StringComparison.Ordinal))
                    return;
                hy = value;
                OnPropertyChanged(nameof(this.InternetStatusLanContent));
            }
        }

        public string InternetStatusLanToolTip
        {
            get { return hz; }
            set
            {
                if (string.Equals(hz, value, StringComparison.Ordinal))
                    return;
                hz = value;
                OnPropertyChanged(nameof(this.InternetStatusLanToolTip));
            }
        }

        public string InternetStatusModemContent
        {
            get { return ia; }
            set
            {
                if (string.Equals(ia, value, StringComparison.Ordinal))
                    return;
                ia = value;
                OnPropertyChanged(nameof(this.InternetStatusModemContent));
            }
        }

        public string InternetStatusModemToolTip
        {
            get { return ib; }
            set
            {
                if (string.Equals(ib, value, StringComparison.Ordinal))
                    return;
                ib = value;
                OnPropertyChanged(nameof(this.InternetStatusModemToolTip));
            }
        }

        public string ModemStatusContent
        {
            get { return ic; }
            set
            {
                if (string.Equals(ic, value, StringComparison.Ordinal))
                    return;

                ic = value;
                OnPropertyChanged(nameof(this.ModemStatusContent));
            }
        }

        public string ModemStatusToolTip
        {
            get { return id; }
            set
            {
                if (string.Equals(id, value, StringComparison.Ordinal))
                    return;

                id = value;
                OnPropertyChanged(nameof(this.ModemStatusToolTip));
            }
        }

        public string LTEConnectivityContent
        {
            get { return ie; }
            set
            {
                if (string.Equals(ie, value, StringComparison.Ordinal))
                    return;
                ie = value;
                OnPropertyChanged(nameof(this.LTEConnectivityContent));
            }
        }

        public string LTEConnectivityToolTip
        {
            get { return ig; }
            set
            {
                if (string.Equals(ig, value, StringComparison.Ordinal))
                    return;
                ig = value;
                OnPropertyChanged(nameof(this.LTEConnectivityToolTip));
            }
        }

        public string PasswordControllerContent
        {
            get { return ih; }
            set
            {
                if (string.Equals(ih, value, StringComparison.Ordinal))
                    return;
                ih = value;
                OnPropertyChanged(nameof(this.PasswordControllerContent));
            }
        }

        public string PasswordControllerGlyph
        {
            get { return ii; }
            set
            {
                if (string.Equals(ii, value, StringComparison.Ordinal))
                    return;
                ii = value;
                OnPropertyChanged(nameof(this.PasswordControllerGlyph));
            }
        }

        public string PasswordControllerToolTip
        {
            get { return ij; }
            set
            {
                if (string.Equals(ij, value, StringComparison.Ordinal))
                    return;
                ij = value;
                OnPropertyChanged(nameof(this.PasswordControllerToolTip));
            }
        }

        public string ProjectNameEditValue
        {
            get { return ik; }
            set
            {
                if (string.Equals(ik, value, StringComparison.Ordinal))
                    return;

                ik = value;
                OnPropertyChanged(nameof(this.ProjectNameEditValue));
            }
        }

        /// <summary>
        /// The panel visibilities are Visibility enum values, so Hidden and Collapsed are distinct
        /// values and switching between them raises a change.
        /// </summary>
        public Visibility DebugPanelVisibility
        {
            get { return il; }
            set
            {
                if (il == value)
                    return;

                il = value;
                OnPropertyChanged(nameof(this.DebugPanelVisibility));
            }
        }

        public bool IsTestMode
        {
            get { return im; }
            set
            {
                if (im == value)
                    return;

                im = value;
                OnPropertyChanged(nameof(this.IsTestMode));
            }
        }

        public Visibility FunctionPanelVisibility
        {
            get { return io; }
            set
            {
                if (io == value)
                    return;

                io = value;
                OnPropertyChanged(nameof(this.FunctionPanelVisibility));
            }
        }

        public Visibility LayoutPanelVisibility
        {
            get { return ip; }
            set
            {
                if (ip == value)
                    return;

                ip = value;
                OnPropertyChanged(nameof(this.LayoutPanelVisibility));
            }
        }

        public Visibility LocationsPanelVisibility
        {
            get { return iq; }
            set
            {
                if (iq == value)
                    return;

                iq = value;
                OnPropertyChanged(nameof(this.LocationsPanelVisibility));
            }
        }

        public Visibility LogsPanelVisibility
        {
            get { return ir; }
            set
            {
                if (ir == value)
                    return;

                ir = value;
                OnPropertyChanged(nameof(this.LogsPanelVisibility));
            }
        }

        public Visibility ModulesPanelVisibility
        {
            get { return it; }
            set
            {
                if (it == value)
                    return;

                it = value;
                OnPropertyChanged(nameof(this.ModulesPanelVisibility));
            }
        }

        public Visibility SignalsPanelVisibility
        {
            get { return iu; }
            set
            {
                if (iu == value)
                    return;

                iu = value;
                OnPropertyChanged(nameof(this.SignalsPanelVisibility));
            }
        }

        /// <summary>
        /// Only reports that recovery is running. Command availability is driven by
        /// CtrlDisasterRecoverLockCmd, not by this flag.
        /// </summary>
        public bool CtrlDisasterRecoverIsRunning
        {
            get => iv;
            set
            {
                if (iv == value)
                    return;
                iv = value;
                this.OnPropertyChanged(nameof(this.CtrlDisasterRecoverIsRunning));
            }
        }

        /// <summary>
        /// Toggling the disaster-recovery lock changes the result of every controller command
        /// listed below, so each one is re-raised here. Bindings then query their Execute… getters
        /// again instead of keeping a stale enabled state. The flag's own notification comes last,
        /// after the command states have been refreshed.
        /// </summary>
        public bool CtrlDisasterRecoverLockCmd
        {
            get => iw;
            set
            {
                if (iw == value)
                    return;
                iw = value;

                // Raised first because the other Execute… properties may be built on the base
                // condition.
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
                this.OnPropertyChanged(nameof(this.CtrlDisasterRecoverLockCmd));
            }
        }

        //RaisePropertyChanged
        private void RaisePropertyChangedConnectionToController()
        {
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
            // Re-raised because the first-time send permission is read together with the
            // connection state.
            this.OnPropertyChanged(nameof(this.EnableSendConfigurationToControllerFirstTime));
        }
        /// <summary>
        /// Refreshes the generic guards that many commands read: task in progress and live data
        /// enabled.
        /// </summary>
        private void RaisePropertyChangedGenericsCommand()
        {
            this.OnPropertyChanged(nameof(this.ExecuteGenericCommand));
            this.OnPropertyChanged(nameof(this.ExecuteIsNotTaskInProgress));
            this.OnPropertyChanged(nameof(this.ExecuteIsNotLiveDataEnabled));
        }
        /// <summary>
        /// Re-raises the function commands together, including mail and SMS, because they are
        /// refreshed as one group.
        /// </summary>
        private void RaiseExecuteFx()
        {
            this.OnPropertyChanged(nameof(this.ExecuteFx));
            this.OnPropertyChanged(nameof(this.ExecuteMailFunctionFxCommand));
            this.OnPropertyChanged(nameof(this.ExecuteSmsFunctionFx));
        }

        /// <summary>
        /// Re-raises the sub-network command states after the network list, live data, task state
        /// or selected location changes. Only the properties listed here are refreshed by this
        /// call.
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

        private void RaiseExecuteLocation()
        {
            this.OnPropertyChanged(nameof(this.ExecuteAddLocationCommand));
        }

        private void RaiseExecuteModule()
        {
            this.OnPropertyChanged(nameof(this.ExecuteAddModuleCommand));
        }

        /// <summary>
        /// Both the enabled and not-enabled web-server properties are raised, since they are read
        /// as a pair.
        /// </summary>
        private void RaiseExecuteWebServer()
        {
            this.OnPropertyChanged(nameof(this.ExecuteIsNotWebServerEnabled));
            this.OnPropertyChanged(nameof(this.ExecuteIsWebServerEnabled));
        }

        #endregion Binding
    }
}

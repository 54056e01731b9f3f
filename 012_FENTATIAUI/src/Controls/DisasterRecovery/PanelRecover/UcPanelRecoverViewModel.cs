/*
 * Holds the state behind the disaster-recovery restore panel: the source to restore from, the
 * backup file rows, the local file chosen to send, the send progress and whether a restore is
 * running. Once SetMainViewModel hands over the parent view model, it builds the source list and
 * selects the local PC. The list holds local PC and remote, plus microSD and USB when the parent's
 * StorageInfo marks them enabled. Choosing any other source swaps the local-PC panel for the
 * remote list and sends a recovery-list request through the remote dispatcher client. The four
 * commands receive this instance at construction, and several read-only flags read through to the
 * parent view model.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Data;
using System.Windows.Threading;
using Dispatcher.Library.Json.Messages;
using DevExpress.Data;
using DisasterRecoveryKeys = FENTATIA.Localization.Keys.Windows.DisasterRecovery;
using FENTATIA.Model.Management.DisasterRecovery.Tokens;
using FENTATIA.Remote.DisasterRecovery;
using FENTATIA.Remote.TcpClients;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls.DisasterRecovery.Commands;
using FENTATIA.UI.Controls.DisasterRecovery.Common;
using FENTATIA.UI.Helpers;
using StorageInfo = FENTATIA.UI.Controls.DisasterRecovery.Common.StorageInfo;

namespace FENTATIA.UI.Controls.DisasterRecovery.PanelRecover
{
    /// <summary>
    /// Setters compare against the current value and return early, so PropertyChanged is raised
    /// only on a real change.
    /// </summary>
    public class UcPanelRecoverViewModel : UcPanelViewModelBase
    {
        /// <summary>
        /// These codes are the keys in RecoverSource and the values of SelectedRecoverSource;
        /// UpdateFileList reads the same integer as a StorageDeviceEnum and as a StorageType, so
        /// the numbers have to line up with those enums.
        /// </summary>
        public const int R_MICROSD = 0;
        public const int R_USB = 1;
        public const int R_REMOTE = 2;
        public const int R_LOCALPC = 3;


        /// <summary>
        /// Both start true, so microSD and USB count as enabled until SetDynamicData reads
        /// StorageInfo.
        /// </summary>
        private bool _microSdEnabled = true;

        public bool MicroSdEnabled
        {
            get => _microSdEnabled;
            set
            {
                if (_microSdEnabled == value) return;
                _microSdEnabled = value;
                OnPropertyChanged(nameof(MicroSdEnabled));
            }
        }

        private bool _usbEnabled = true;

        public bool UsbEnabled
        {
            get => _usbEnabled;
            set
            {
                if (_usbEnabled == value) return;
                _usbEnabled = value;
                OnPropertyChanged(nameof(UsbEnabled));
            }
        }

        private bool _storageIsEnabled;

        public bool StorageIsEnabled
        {
            get => _storageIsEnabled;
            set
            {
                if (_storageIsEnabled == value) return;
                _storageIsEnabled = value;
                // StorageIsNotEnabled is derived from this flag, so its change is announced here
                // as well.
                OnPropertyChanged(nameof(StorageIsNotEnabled));
                OnPropertyChanged(nameof(StorageIsEnabled));
            }
        }

        public bool StorageIsNotEnabled => !StorageIsEnabled;

        /// <summary>
        /// Both dereference _mainViewModel with no null check; InitPanelData reads them right after
        /// SetMainViewModel passes the parent in.
        /// </summary>
        private UserInterfaceOption Settings => _mainViewModel.Settings;

        private StorageInfo StorageInfo => _mainViewModel.StorageInfo;

        private bool _enableBackupService;

        public bool EnableBackupService
        {
            get => _enableBackupService;
            set
            {
                if (_enableBackupService != value)
                {
                    _enableBackupService = value;
                    OnPropertyChanged(nameof(EnableBackupService));
                }
            }
        }

        private Visibility _localPcVisibility;

        public Visibility LocalPcVisibility
        {
            get => _localPcVisibility;
            set
            {
                if (_localPcVisibility != value)
                {
                    _localPcVisibility = value;
                    OnPropertyChanged(nameof(LocalPcVisibility));

                    // Writes the partner's backing field rather than its setter, so the two
                    // setters never call each other; any value other than Visible, e.g. Collapsed
                    // or Hidden, makes LocalNotPcVisibility Visible.
                    _localNotPcVisibility = value == Visibility.Visible ? Visibility.Collapsed : Visibility.Visible;
                    OnPropertyChanged(nameof(LocalNotPcVisibility));
                }
            }
        }

        private Visibility _localNotPcVisibility;

        public Visibility LocalNotPcVisibility
        {
            get => _localNotPcVisibility;
            set
            {
                if (_localNotPcVisibility != value)
                {
                    _localNotPcVisibility = value;
                    OnPropertyChanged(nameof(LocalNotPcVisibility));

                    // Mirror of LocalPcVisibility: Visible here gives Collapsed there, and
                    // anything else gives Visible.
                    _localPcVisibility = value == Visibility.Visible ? Visibility.Collapsed : Visibility.Visible;
                    OnPropertyChanged(nameof(LocalPcVisibility));
                }
            }
        }

        private Visibility _remoteListVisibility;

        public Visibility RemoteListVisibility
        {
            get => _remoteListVisibility;
            set
            {
                if (_remoteListVisibility != value)
                {
                    _remoteListVisibility = value;
                    OnPropertyChanged(nameof(RemoteListVisibility));
                }
            }
        }

        private AsyncObservableCollection<KeyValuePair<string, string>> _recoverListFile;

        public AsyncObservableCollection<KeyValuePair<string, string>> RecoverListFile
        {
            get => _recoverListFile;
            set
            {
                if (Equals(_recoverListFile, value)) return;
                _recoverListFile = value;
                OnPropertyChanged(nameof(RecoverListFile));
            }
        }

        private string _selectedListFile;

        public string SelectedListFile
        {
            get => _selectedListFile;
            set
            {
                if (_selectedListFile != value)
                {
                    _selectedListFile = value;
                    OnPropertyChanged(nameof(SelectedListFile));
                }
            }
        }

        private AsyncObservableCollection<KeyValuePair<int, string>> _recoverSource;

        public AsyncObservableCollection<KeyValuePair<int, string>> RecoverSource
        {
            get => _recoverSource;
            set
            {
                if (Equals(_recoverSource, value)) return;
                _recoverSource = value;
                OnPropertyChanged(nameof(RecoverSource));
            }
        }

        /// <summary>
        /// Starts at 0 (R_MICROSD) until InitPanelData selects R_LOCALPC.
        /// </summary>
        private int _selectedRecoverSource;

        public int SelectedRecoverSource
        {
            get => _selectedRecoverSource;
            set
            {
                if (_selectedRecoverSource != value)
                {
                    _selectedRecoverSource = value;
                    OnPropertyChanged(nameof(SelectedRecoverSource));

                    // R_LOCALPC shows the local-PC panel and hides the remote list; any other code
                    // does the reverse and asks UpdateFileList for that source's contents, e.g.
                    // choosing R_USB hides the local panel and may send a list request.
                    if (value == R_LOCALPC)
                    {
                        LocalPcVisibility = Visibility.Visible;
                        RemoteListVisibility = Visibility.Collapsed;
                    }
                    else
                    {
                        LocalPcVisibility = Visibility.Collapsed;
                        RemoteListVisibility = Visibility.Visible;

                        UpdateFileList();
                    }
                }
            }
        }

        private AsyncObservableCollection<RowRecoverViewModel> _recoverFileSource;

        public AsyncObservableCollection<RowRecoverViewModel> RecoverFileSource
        {
            get => _recoverFileSource;
            set
            {
                if (Equals(_recoverFileSource, value)) return;
                _recoverFileSource = value;
                OnPropertyChanged(nameof(RecoverFileSource));
            }
        }

        /// <summary>
        /// Built once in the constructor over the RecoverFileSource instance created there.
        /// </summary>
        private ListCollectionView _recoverFileSourceViewSource;

        public ListCollectionView RecoverFileSourceViewSource
        {
            get => _recoverFileSourceViewSource;
            set
            {
                if (Equals(_recoverFileSourceViewSource, value)) return;
                _recoverFileSourceViewSource = value;
                OnPropertyChanged(nameof(RecoverFileSourceViewSource));
            }
        }

        private RowRecoverViewModel _recoverFileSelectedItem;

        public RowRecoverViewModel RecoverFileSelectedItem
        {
            get => _recoverFileSelectedItem;
            set
            {
                if (Equals(_recoverFileSelectedItem, value)) return;
                _recoverFileSelectedItem = value;
                OnPropertyChanged(nameof(RecoverFileSelectedItem));
            }
        }

        /// <summary>
        /// Reads through to the parent and reports false before SetMainViewModel has supplied one;
        /// ServiceEnabled and RemoteEnabled below behave the same way.
        /// </summary>
        public bool ControllerConnected => _mainViewModel?.ControllerConnected ?? false;

        private bool _disasterEnableOpValue = true;

        /// <summary>
        /// Public property sharing _disasterEnableOpValue with DisasterEnableOp; a change raises
        /// notifications for both names.
        /// </summary>
        public bool _disasterEnableOp
        {
            get => _disasterEnableOpValue;
            set
            {
                if (_disasterEnableOpValue == value) return;
                _disasterEnableOpValue = value;
                OnPropertyChanged(nameof(DisasterEnableOp));
                OnPropertyChanged(nameof(_disasterEnableOp));
            }
        }

        public bool DisasterEnableOp
        {
            // Reads and writes go through _disasterEnableOp, so both names always report the same
            // value.
            get => _disasterEnableOp;
            set
            {
                if (_disasterEnableOp != value)
                {
                    _disasterEnableOp = value;
                    OnPropertyChanged(nameof(DisasterEnableOp));
                }
            }
        }

        private string _selectedFileToSend;

        public string SelectedFileToSend
        {
            get => _selectedFileToSend;
            set
            {
                // Ordinal comparison, so a change in letter case alone counts as a new value and
                // is announced.
                if (string.Equals(_selectedFileToSend, value, StringComparison.Ordinal)) return;
                _selectedFileToSend = value;
                OnPropertyChanged(nameof(SelectedFileToSend));
            }
        }

        private System.Windows.Input.ICommand _restoreCommand;

        public System.Windows.Input.ICommand RestoreCommand
        {
            get => _restoreCommand;
            set
            {
                if (Equals(_restoreCommand, value)) return;
                _restoreCommand = value;
                OnPropertyChanged(nameof(RestoreCommand));
            }
        }

        private System.Windows.Input.ICommand _sendFileToControllerCommand;

        public System.Windows.Input.ICommand SendFileToControllerCommand
        {
            get => _sendFileToControllerCommand;
            set
            {
                if (Equals(_sendFileToControllerCommand, value)) return;
                _sendFileToControllerCommand = value;
                OnPropertyChanged(nameof(SendFileToControllerCommand));
            }
        }

        private System.Windows.Input.ICommand _selectPcFileCommand;

        public System.Windows.Input.ICommand SelectPcFileCommand
        {
            get => _selectPcFileCommand;
            set
            {
                if (Equals(_selectPcFileCommand, value)) return;
                _selectPcFileCommand = value;
                OnPropertyChanged(nameof(SelectPcFileCommand));
            }
        }

        private System.Windows.Input.ICommand _prepareStorageSpaceCommand;

        public System.Windows.Input.ICommand PrepareStorageSpaceCommand
        {
            get => _prepareStorageSpaceCommand;
            set
            {
                if (Equals(_prepareStorageSpaceCommand, value)) return;
                _prepareStorageSpaceCommand = value;
                OnPropertyChanged(nameof(PrepareStorageSpaceCommand));
            }
        }

        private int _percentageSend;

        public int PercentageSend
        {
            get => _percentageSend;
            set
            {
                if (_percentageSend == value) return;
                _percentageSend = value;
                OnPropertyChanged(nameof(PercentageSend));
            }
        }

        /// <summary>
        /// Mirrors the backup panel's storage selection, falling back to R_LOCALPC when either the
        /// parent or its backup panel view model is missing.
        /// </summary>
        public int StorageSelectedIndex => _mainViewModel != null && _mainViewModel.PnlBackupViewModel != null ? _mainViewModel.PnlBackupViewModel.StorageSelectedIndex : R_LOCALPC;

        public bool ServiceEnabled => _mainViewModel?.ServiceEnabled ?? false;

        public bool RemoteEnabled => _mainViewModel?.RemoteEnabled ?? false;

        private bool _isRestoreRunning = false;
        
        public bool IsRestoreRunning
        {
            get => _isRestoreRunning;
            set
            {
                if (_isRestoreRunning == value) return;
                _isRestoreRunning = value;
                // WaitingMessage is derived from this flag, so it is refreshed together with it.
                OnPropertyChanged(nameof(WaitingMessage));
                OnPropertyChanged(nameof(IsRestoreRunning));
            }
        }

        /// <summary>
        /// Localized copying text while a restore runs, and empty otherwise.
        /// </summary>
        public string WaitingMessage => IsRestoreRunning? DisasterRecoveryKeys.CopyingFile.Localize(): string.Empty;

        public UcPanelRecoverViewModel()
        {
            // Commands are created with this instance so they can reach its state, and they exist
            // before any parent view model is set.
            RestoreCommand = new RestoreCommand(this);
            SendFileToControllerCommand = new SendFileToControllerCommand(this);
            SelectPcFileCommand = new SelectPcFileCommand(this);
            PrepareStorageSpaceCommand = new PrepareStorageSpaceCommand(this);

            RecoverFileSource = new AsyncObservableCollection<RowRecoverViewModel>();
            RecoverFileSourceViewSource = new ListCollectionView(RecoverFileSource);

            // SelectedFileToSend moves from null to an empty string and is announced;
            // PercentageSend already holds 0, so that assignment raises no event.
            SelectedFileToSend = "";
            PercentageSend = 0;
        }

        public void UpdateFileList()
        {
            // Converts the numeric selection to its StorageDeviceEnum member name; an integer with
            // no matching member yields null, and nothing is sent.
            var source = Enum.GetName(typeof(StorageDeviceEnum), SelectedRecoverSource);
            // Only the Remote, MicroSd and Usb members trigger a request, and any other named
            // member is ignored.
            if (source == Enum.GetName(typeof(StorageDeviceEnum), StorageDeviceEnum.Remote) || source == Enum.GetName(typeof(StorageDeviceEnum), StorageDeviceEnum.MicroSd) || source == Enum.GetName(typeof(StorageDeviceEnum), StorageDeviceEnum.Usb))
            {
                // The same integer is cast to StorageType for the request; no reply is read in
                // this method.
                IMessage msg = DisasterRecoveryMessageFactory.Instance.DisasterRecoveryGetRecoveryListCommandMsg((FENTATIA.Remote.DisasterRecovery.MessageBodies.Common.Enum.StorageType)SelectedRecoverSource);
                DispatcherClientFactory.GetRemoteDispatcherClient().Send(msg);
            }
        }

        public override void SetMainViewModel(UcDisasterRecoveryViewModel vm)
        {
            base.SetMainViewModel(vm);
            // Rebuilt on every call with LocalPC first and Remote second; MicroSD and USB are
            // appended later by UpdateRecovereSource.
            RecoverSource = new AsyncObservableCollection<KeyValuePair<int, string>>();
            RecoverSource.Add(new KeyValuePair<int, string>(R_LOCALPC, DisasterRecoveryKeys.LocalPC.Localize()));
            RecoverSource.Add(new KeyValuePair<int, string>(R_REMOTE, DisasterRecoveryKeys.Remote.Localize()));

            RecoverListFile = new AsyncObservableCollection<KeyValuePair<string, string>>();
                
            // Must come after RecoverSource is created, because InitPanelData reaches
            // UpdateRecovereSource, which calls IndexOf on it.
            InitPanelData();
        }

        public void InitPanelData()
        {
            
            // Collapsing first also sets LocalNotPcVisibility to Visible. On the first call the
            // selection then moves from 0 to R_LOCALPC, and its setter makes the local panel
            // Visible and hides the remote list.
            LocalPcVisibility = Visibility.Collapsed;
            SetDynamicData(StorageInfo);
            SelectedRecoverSource = R_LOCALPC;
            // Copied from the parent's Settings each time the panel data is initialised.
            EnableBackupService = Settings.IsEnabledBackupService;
        }

        public void SavePanelData()
        {
            
        }
        

        private void UpdateRecovereSource()
        {
            // KeyValuePair equality compares both the key and the localized text, and the IndexOf
            // checks keep each device listed at most once; e.g. with microSD on and USB off, a
            // fresh list becomes LocalPC, Remote, MicroSD.
            var microSdItem = new KeyValuePair<int, string>(R_MICROSD, DisasterRecoveryKeys.MicroSD.Localize());
            if (MicroSdEnabled)
            {
                if (RecoverSource.IndexOf(microSdItem) < 0)
                {
                    RecoverSource.Add(microSdItem);
                }
            }
            else
            {
                if (RecoverSource.IndexOf(microSdItem) >= 0)
                {
                    RecoverSource.Remove(microSdItem);
                }
            }

            // USB follows the same add-or-remove rule; when both devices are added in one pass, it
            // lands after MicroSD.
            var usbItem = new KeyValuePair<int, string>(R_USB, DisasterRecoveryKeys.USB.Localize());
            if (UsbEnabled)
            {
                if (RecoverSource.IndexOf(usbItem) < 0)
                {
                    RecoverSource.Add(usbItem);
                }
            }
            else if (RecoverSource.IndexOf(usbItem) >= 0)
                {
                    RecoverSource.Remove(usbItem);
                }
         }
        
        public void SetDynamicData(StorageInfo storageInfo)
        {
            // A null argument leaves the flags and the source list untouched.
            if (storageInfo == null) return;
            // StorageDevice is indexed by device, and each entry's Enabled flag decides both the
            // toggle and whether that source is offered.
            MicroSdEnabled = storageInfo.StorageDevice[StorageDeviceEnum.MicroSd].Enabled;
            UsbEnabled = storageInfo.StorageDevice[StorageDeviceEnum.Usb].Enabled;
            
            // True when either removable device is enabled, e.g. microSD off and USB on gives
            // true.
            StorageIsEnabled = MicroSdEnabled || UsbEnabled;
            // Runs after the flags are set so that the source list matches them.
            UpdateRecovereSource();
        }

        public ulong GetAvailableSpace()
        {
            // Forwards to the parent with no null check, so SetMainViewModel must have run first;
            // GetControllerIP has the same requirement.
            return _mainViewModel.GetAvailableSpace();
        }

        public string GetControllerIP()
        {
            return _mainViewModel.GetControllerIP();
        }

        
    }
}

/*
 * Drives network discovery in the profile editor. UpdateNetworkList builds one row per masked IPv4
 * address on active wired or wireless adapters, the user ticks rows, and the Discovery command
 * scans each ticked network through the shared WorkSpace on a background task. Progress arrives
 * through a subscribed DiscoveryCntrlEvent and is shown as formatted text. When scanning ends, the
 * discovered devices are wrapped as CntrlViewModel rows. UpdateCommandEnable recomputes button
 * state after selection, command and scan changes, and asks the parent editor to do the same.
 * IsWorking is the shared flag that freezes row ticks and disables both commands while a scan
 * runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls;
using FENTATIA.Events;
using static FENTATIA.Localization.Keys.Logger;
using FENTATIA.Model.WorkSpace;
using FENTATIA.Model.WorkSpace.Device;
using FENTATIA.Model.WorkSpace.Events;

namespace FENTATIA.UI.Windows.ProfileEditor.Discovery {
    public class DiscoveryViewModel : BaseViewModel {
        private ProfileEditorViewModel _vm;
        private bool _isWorking;
        private AsyncObservableCollection<NetworkRowViewModel> _NetworkList;
        private NetworkRowViewModel _NetworkSelected;
        private AsyncObservableCollection<CntrlViewModel> _CntrlList;
        private CntrlViewModel _CurrentCntrl;
        private bool _addToProfileEnable;
        private bool _discoveryEnable = true;
        private Visibility _messageVisibility;
        private int _nteToScan;
        private int _progressBarNet;
        private int _progressBarTot;
        private int _progressBarGot;
        private string _progressBarContent;
        private Visibility _progressBarVisibility = Visibility.Hidden;

        /// <summary>
        /// Holds the id of the subscription made in the constructor, which UnscribeEvents releases.
        /// In design mode no subscription is made, so it stays 0.
        /// </summary>
        private int _eventServiceId1;

        /// <summary>
        /// The collections are created before the design-mode check, so they exist in the designer
        /// too; only the event subscription is skipped there.
        /// </summary>
        public DiscoveryViewModel(ProfileEditorViewModel vm) {
            _vm = vm;

            PanelCmd = new PanelCommand(this);
            NetworkList = new AsyncObservableCollection<NetworkRowViewModel>();
            CntrlList = new AsyncObservableCollection<CntrlViewModel>();


            if (DesignerProperties.GetIsInDesignMode(new DependencyObject()))
                return;

            _eventServiceId1 = EvtService.Subscribe(OnDiscoveryCntrlEvent, DiscoveryCntrlEvent.Name, BaseEventFilter.FilterRules.Match);
        }

        public bool IsWorking {
            get => _isWorking;
            set {
                if (_isWorking == value)
                    return;

                _isWorking = value;
                OnPropertyChanged();
            }
        }

        public AsyncObservableCollection<NetworkRowViewModel> NetworkList {
            get => _NetworkList;
            set {
                if (Equals(_NetworkList, value))
                    return;

                _NetworkList = value;
                OnPropertyChanged();
            }
        }

        public NetworkRowViewModel NetworkSelected {
            get => _NetworkSelected;
            set {
                if (Equals(_NetworkSelected, value))
                    return;

                _NetworkSelected = value;
                OnPropertyChanged();
            }
        }

        public AsyncObservableCollection<CntrlViewModel> CntrlList {
            get => _CntrlList;
            set {
                if (Equals(_CntrlList, value))
                    return;

                _CntrlList = value;
                OnPropertyChanged();
            }
        }

        public CntrlViewModel CurrentCntrl {
            get => _CurrentCntrl;
            set {
                if (_CurrentCntrl != value) {
                    _CurrentCntrl = value;
                    OnPropertyChanged();
                    UpdateCommandEnable();
                }
            }
        }

        /// <summary>
        /// Only interfaces whose type name contains ethernet or wireless and whose status is Up are
        /// used, and from them only IPv4 addresses that carry a mask. An adapter with two such
        /// addresses yields two rows. The adapter scan runs on the caller's thread between the two
        /// IsWorking assignments.
        /// </summary>
        public void UpdateNetworkList() {
            IsWorking = true;

            IList<NetworkRowViewModel> aux = new List<NetworkRowViewModel>();
            foreach (NetworkInterface ni in NetworkInterface.GetAllNetworkInterfaces()) {
                if (!ni.NetworkInterfaceType.ToString().ToLower().Contains("ethernet"))
                    if (!ni.NetworkInterfaceType.ToString().ToLower().Contains("wireless"))
                        continue;

                if (ni.OperationalStatus == OperationalStatus.Up) {
                    foreach (UnicastIPAddressInformation i in ni.GetIPProperties().UnicastAddresses) {
                        if (i.IPv4Mask != null && i.Address.AddressFamily == AddressFamily.InterNetwork)
                            aux.Add(new NetworkRowViewModel(i.Address, ni, this));
                    }
                }
            }

            // IsWorking must be false before ticks are copied back, because
            // NetworkRowViewModel.Selected ignores every assignment while IsWorking is true.
            IsWorking = false;

            // Ticks survive a refresh by matching Description, which is the adapter name plus the
            // address. A row whose adapter name or address changed comes back unticked.
            foreach (var auxn in aux) {
                var finded = NetworkList.FirstOrDefault(o => o.Description == auxn.Description);
                if (finded != null)
                    auxn.Selected = finded.Selected;
            }

            NetworkList.Clear();
            NetworkList.AddRange(aux);
        }

        private PanelCommand _PanelCmd;

        public PanelCommand PanelCmd {
            get => _PanelCmd;
            set {
                if (Equals(_PanelCmd, value))
                    return;

                _PanelCmd = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// An empty string returns at once, and an unknown command only triggers the final refresh.
        /// Discovery starts a task and returns right away, so the UpdateCommandEnable call below
        /// can run before the task sets IsWorking. The task calls UpdateCommandEnable itself once
        /// it has set the flag.
        /// </summary>
        public void PanelCmdExecute(string cmd) {
            if (string.IsNullOrEmpty(cmd)) return;

            switch (cmd) {
                case "Discovery":
                    Discovery();
                    break;
                case "AddToProfile":
                    _vm.AddToProfile(CurrentCntrl);
                    break;
                default:
                    break;
            }
            UpdateCommandEnable();
        }


        public bool AddToProfileEnable {
            get => _addToProfileEnable;
            set {
                if (_addToProfileEnable == value)
                    return;

                _addToProfileEnable = value;
                OnPropertyChanged();
            }
        }

        public bool DiscoveryEnable {
            get => _discoveryEnable;
            set {
                if (_discoveryEnable == value)
                    return;

                _discoveryEnable = value;
                OnPropertyChanged();
            }
        }

        public Visibility MessageVisibility {
            get => _messageVisibility;
            set {
                if (_messageVisibility == value)
                    return;

                _messageVisibility = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The checks run in order, and the first one that fails disables AddToProfile: a
        /// multi-project workspace, a scan in progress, no current device, a model outside the
        /// allowed set, or an existing profile whose Address equals the device's IpAddress. For
        /// example, a selected Rtu at an address no profile uses, with one network ticked and no
        /// scan running, enables both buttons.
        /// </summary>
        public void UpdateCommandEnable() {
            _vm.UpdateCommandEnable();

            // NteToScan counts the ticked rows. Zero shows the hint message and disables Discovery
            // whatever IsWorking is.
            NteToScan = NetworkList.Count(o => o.Selected);

            MessageVisibility = NteToScan == 0 ? Visibility.Visible : Visibility.Hidden;
            DiscoveryEnable = !IsWorking && NteToScan > 0;

            if(WorkSpace.IsMutiProjects()) {
                AddToProfileEnable = false;
                return;
            }

            if (IsWorking) {
                AddToProfileEnable = false;
                return;
            }

            if (CurrentCntrl == null) {
                AddToProfileEnable = false;
                return;
            }

            // Only P7, Rtu and Rtu_332_A controllers can be added to a profile.
            if (CurrentCntrl.Cntrl.ModelName != ModelNames.P7 && CurrentCntrl.Cntrl.ModelName != ModelNames.Rtu && CurrentCntrl.Cntrl.ModelName != ModelNames.Rtu_332_A) {
                AddToProfileEnable = false;
                return;
            }

            if (_vm.Profiles.Any(o => o.Address == CurrentCntrl.IpAddress)) {
                AddToProfileEnable = false;
                return;
            }

            AddToProfileEnable = true;
        }

        public int NteToScan {
            get => _nteToScan;
            set {
                if (_nteToScan == value)
                    return;

                _nteToScan = value;
                OnPropertyChanged();
            }
        }

        public int ProgressBarNet {
            get => _progressBarNet;
            set {
                if (_progressBarNet == value)
                    return;

                _progressBarNet = value;
                OnPropertyChanged();
            }
        }
        public int ProgressBarTot {
            get => _progressBarTot;
            set {
                if (_progressBarTot == value)
                    return;

                _progressBarTot = value;
                OnPropertyChanged();
            }
        }
        public int ProgressBarGot {
            get => _progressBarGot;
            set {
                if (_progressBarGot == value)
                    return;

                _progressBarGot = value;
                OnPropertyChanged();
            }
        }
        public string ProgressBarContent {
            get => _progressBarContent;
            set {
                if (_progressBarContent == value)
                    return;

                _progressBarContent = value;
                OnPropertyChanged();
            }
        }
        public Visibility ProgressBarVisibility {
            get => _progressBarVisibility;
            set {
                if (_progressBarVisibility == value)
                    return;

                _progressBarVisibility = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Returns without scanning when no network is ticked. The counters and the device list are
        /// reset on the calling thread, and then the scan itself runs on a started Task so the
        /// caller is not blocked.
        /// </summary>
        private void Discovery() {
            if (NteToScan == 0)
                return;

            ProgressBarNet = 0;
            ProgressBarTot = 0;
            ProgressBarGot = 0;
            CntrlList.Clear();
            Task taskA = new Task(() => {
                try {
                IsWorking = true;
                UpdateCommandEnable();
                // The workspace list is emptied first so that LoadDiscovryList shows only the
                // devices found in this run.
                WorkSpace.GetDicoveredCntrlList().Clear();
                // The ticked rows are copied to a list before scanning. Ticks cannot change during
                // the scan anyway, because IsWorking blocks Selected.
                var lst = NetworkList.Where(o => o.Selected).ToList();
                foreach (NetworkRowViewModel nw in lst) {
                    // ProgressBarNet rises before each network is scanned. With two ticked
                    // networks, the text reads 1 of 2 during the first scan and 2 of 2 during the
                    // second.
                    ProgressBarNet++;
                    UpdateProgressBar();
                    WorkSpace.DiscoveryCntrl(nw.Network, nw.Ip);
                }

                LoadDiscovryList();
                } finally {
                ProgressBarVisibility = Visibility.Hidden;
                IsWorking = false;
                UpdateCommandEnable();
                }
            });
            taskA.Start();
        }
        /// <summary>
        /// Rebuilds the device rows from a list made with ToList from the workspace's discovered
        /// devices, so the loop does not enumerate the workspace's own collection.
        /// </summary>
        public void LoadDiscovryList() {
            CntrlList.Clear();
            foreach (var ci in WorkSpace.GetDicoveredCntrlList().ToList()) {
                var vm = CntrlList.FirstOrDefault(o => o.IpAddress == ci.IpOrHostname);
                if (vm == null) vm = new CntrlViewModel(ci);
                CntrlList.Add(vm);
            }
        }

        /// <summary>
        /// Event values are assigned rather than added, so the counters show whatever the latest
        /// event reports. Discovered feeds ProgressBarTot and GotInfo feeds ProgressBarGot.
        /// </summary>
        private void OnDiscoveryCntrlEvent(IEventArgs ea) {
            if (ea == null) return;

            if (ea.Event is DiscoveryCntrlEvent e) {
                ProgressBarTot = e.Discovered;
                ProgressBarGot = e.GotInfo;
                UpdateProgressBar();
            }
        }
        /// <summary>
        /// Fills the localized template with four numbers in order: networks started, networks
        /// ticked, ProgressBarTot and ProgressBarGot. For example, it gets 1, 2, 5 and 3 while the
        /// first of two networks is scanned. This also shows the progress text, which only the end
        /// of Discovery hides again.
        /// </summary>
        private void UpdateProgressBar() {
            ProgressBarContent = string.Format(Errors.lgrErrNetworkDisGat, ProgressBarNet, NteToScan, ProgressBarTot,
                ProgressBarGot);
            ProgressBarVisibility = Visibility.Visible;
        }

        /// <summary>
        /// Undoes the constructor's subscription using the saved id.
        /// </summary>
        public void UnscribeEvents() {
            EvtService.UnSubscribe(_eventServiceId1);
        }


        /// <summary>
        /// Both helpers fetch the shared instance on every access rather than caching it.
        /// </summary>
        private static WorkSpace WorkSpace => WorkSpace.Instance;
        private static IEventService EvtService => FactoryEventService.GetEventService();
    }

    /// <summary>
    /// Forwards the command parameter to PanelCmdExecute. CanExecute returns true for every
    /// parameter and CanExecuteChanged is never raised here, so the command never reports itself
    /// disabled; enablement is computed in UpdateCommandEnable.
    /// </summary>
    public class PanelCommand : ICommand {
        private readonly DiscoveryViewModel _vm;

        public void Execute(object parameter) {
            // A non-string parameter makes the cast throw. A null parameter passes the cast and is
            // then ignored by PanelCmdExecute.
            _vm.PanelCmdExecute((string)parameter);
        }

        public PanelCommand(DiscoveryViewModel vm) {
            _vm = vm;
        }

        public bool CanExecute(object parameter) {
            return true;
        }

        public event EventHandler CanExecuteChanged;
    }
}

/*
 * Backs a window that imports Modbus devices and lets the user review, publish and rename them
 * before saving. Assigning a non-null InfoDevice starts a worker thread. That thread sends an
 * import request to ImportManager, then fetches the mapped devices and flattens them into one
 * collection: each device row is followed by its register rows. A ListCollectionView over that
 * collection feeds the grid, and the filter properties re-run the ApplyFilters command. Every
 * command gets this instance, so it shares the same state. The Create and Update methods map
 * edited rows back onto MappedModbusDevice objects, and TimerLabelCheck hides the OK and Error
 * labels after a delay.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Data;
using System.Windows.Threading;
using NLog;
using Logger = NLog.Logger;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Management.Common.Device;
using FENTATIA.Model.Management.Import.ModBus.Devices;
using FENTATIA.Model.Management.Import.ModBus.Devices.Mapped;
using FENTATIA.Model.Management.Import.ModBus.Devices.Tokens;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls.Import.ModBus.Commands;
using FENTATIA.UI.Extensions;
using CommonEntries = FENTATIA.Localization.Keys.Application.CommonEntries;

namespace FENTATIA.UI.Controls.Import.ModBus
{
    public class ImportManagerViewModel : BaseViewModel
    {
        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Label texts for the view, filled once by InitLocalization from the constructor.
        /// </summary>
        private Localization _locals;

        /// <summary>
        /// Application dispatcher when an Application exists, otherwise the dispatcher of the
        /// constructing thread; UpdateProgressBarValues marshals its work through it.
        /// </summary>
        private readonly System.Windows.Threading.Dispatcher _dispatcher;

        /// <summary>
        /// Device models from the last list response; UpdateMappedModbusDevice looks rows up here
        /// by InternalId, so edits land on these objects.
        /// </summary>
        private IList<MappedModbusDevice> _listMappedModbusDevice;

        private SaveCommand _save;

        private CancelCommand _cancel;

        private ApplyFiltersCommand _applyFilters;

        private SetLocationCommand _setLocation;

        private CollapseTreeViewCommand _collapseTreeView;

        private ExpandTreeViewCommand _expandTreeView;

        private CheckCommand _check;

        private UnPublishAllDevicesCommand _unPublishAllDevices;

        private PublishAllDevicesCommand _publishAllDevices;

        private PublishAllSelectedRegistersCommand _publishAllSelectedRegisters;

        private UnPublishAllSelectedRegistersCommand _unPublishAllSelectedRegisters;

        private InfoDevice _infoDevice;

        /// <summary>
        /// Flat list holding both kinds of rows: device rows (DeviceId -1) and register rows
        /// (DeviceId set to their device's ManagerId), in the order FillDevice adds them.
        /// </summary>
        private readonly AsyncObservableCollection<ModbusDeviceRegisterViewModel> _deviceModbusRegisterViewModelList;

        private ModbusDeviceRegisterViewModel _selectedModbusDeviceRegisterViewModel;

        // HINT - used to prevent hanging while typing.
        private readonly DispatcherTimer _inputDelayTimer;

        /// <summary>
        /// Ten-second one-shot timer that collapses LblOk and LblError; each tick stops it, so it
        /// must be started again for every status shown.
        /// </summary>
        internal readonly DispatcherTimer TimerLabelCheck;

        /// <summary>
        /// View over _deviceModbusRegisterViewModelList, created once in the constructor; filtering
        /// works on this view, not on the list.
        /// </summary>
        private ListCollectionView _modbusDeviceRegisterViewSource;

        private bool _isDone;

        private bool _isWorking;

        private string _progressBarContent;

        private int _progressBarValue;

        private Visibility _progressBarVisibility;

        private string _importStatus;

        private bool _tcpEnabled;

        private bool _filterModbusDeviceRegisterPublished;

        private bool _filterModbusDeviceRegisterErrors;

        private string _filterModbusDeviceRegisterText;

        private bool _columnsDebugEnabled;

        /// <summary>
        /// Visibility of the error, OK and TCP-not-enabled status labels; all three start collapsed
        /// and RuntimeSetupData switches them.
        /// </summary>
        private Visibility _lblError;
        private Visibility _lblOk;
        private Visibility _lblTcpEnabled;

        /// <summary>
        /// Labels
        /// </summary>
        public Localization Locals
        {
            get => _locals;
            set
            {
                if (Equals(_locals, value))
                {
                    return;
                }

                _locals = value;
                OnPropertyChanged(nameof(Locals));
            }
        }

        /// <summary>
        /// Ui Dispatcher.
        /// </summary>
        protected System.Windows.Threading.Dispatcher Dispatcher => _dispatcher;

        public IList<MappedModbusDevice> ListMappedModbusDevice
        {
            get => _listMappedModbusDevice;
            set
            {
                if (Equals(_listMappedModbusDevice, value))
                {
                    return;
                }

                _listMappedModbusDevice = value;
                OnPropertyChanged(nameof(ListMappedModbusDevice));
            }
        }

        public SaveCommand Save
        {
            get => _save;
            set
            {
                if (Equals(_save, value))
                {
                    return;
                }

                _save = value;
                OnPropertyChanged(nameof(Save));
            }
        }

        public CancelCommand Cancel
        {
            get => _cancel;
            set
            {
                if (Equals(_cancel, value))
                {
                    return;
                }

                _cancel = value;
                OnPropertyChanged(nameof(Cancel));
            }
        }

        public ApplyFiltersCommand ApplyFilters
        {
            get => _applyFilters;
            set
            {
                if (Equals(_applyFilters, value))
                {
                    return;
                }

                _applyFilters = value;
                OnPropertyChanged(nameof(ApplyFilters));
            }
        }

        public SetLocationCommand SetLocation
        {
            get => _setLocation;
            set
            {
                if (Equals(_setLocation, value))
                {
                    return;
                }

                _setLocation = value;
                OnPropertyChanged(nameof(SetLocation));
            }
        }

        public CollapseTreeViewCommand CollapseTreeView
        {
            get => _collapseTreeView;
            set
            {
                if (Equals(_collapseTreeView, value))
                {
                    return;
                }

                _collapseTreeView = value;
                OnPropertyChanged(nameof(CollapseTreeView));
            }
        }

        public ExpandTreeViewCommand ExpandTreeView
        {
            get => _expandTreeView;
            set
            {
                if (Equals(_expandTreeView, value))
                {
                    return;
                }

                _expandTreeView = value;
                OnPropertyChanged(nameof(ExpandTreeView));
            }
        }

        public CheckCommand Check
        {
            get => _check;
            set
            {
                if (Equals(_check, value))
                {
                    return;
                }

                _check = value;
                OnPropertyChanged(nameof(Check));
            }
        }

        public UnPublishAllDevicesCommand UnPublishAllDevices
        {
            get => _unPublishAllDevices;
            set
            {
                if (Equals(_unPublishAllDevices, value))
                {
                    return;
                }

                _unPublishAllDevices = value;
                OnPropertyChanged(nameof(UnPublishAllDevices));
            }
        }

        public PublishAllDevicesCommand PublishAllDevices
        {
            get => _publishAllDevices;
            set
            {
                if (Equals(_publishAllDevices, value))
                {
                    return;
                }

                _publishAllDevices = value;
                OnPropertyChanged(nameof(PublishAllDevices));
            }
        }

        public PublishAllSelectedRegistersCommand PublishAllSelectedRegisters
        {
            get => _publishAllSelectedRegisters;
            set
            {
                if (Equals(_publishAllSelectedRegisters, value))
                {
                    return;
                }

                _publishAllSelectedRegisters = value;
                OnPropertyChanged(nameof(PublishAllSelectedRegisters));
            }
        }

        public UnPublishAllSelectedRegistersCommand UnPublishAllSelectedRegisters
        {
            get => _unPublishAllSelectedRegisters;
            set
            {
                if (Equals(_unPublishAllSelectedRegisters, value))
                {
                    return;
                }

                _unPublishAllSelectedRegisters = value;
                OnPropertyChanged(nameof(UnPublishAllSelectedRegisters));
            }
        }

        /// <summary>
        /// Setting a different non-null value marks the view model busy and runs RuntimeSetupData
        /// on a new thread; null or an equal value starts nothing.
        /// </summary>
        public InfoDevice InfoDevice
        {
            get => _infoDevice;
            set
            {
                if (_infoDevice != value)
                {
                    _infoDevice = value;
                    OnPropertyChanged(nameof(InfoDevice));

                    if (_infoDevice != null)
                    {
                        // IsWorking is set before the thread starts, so the view shows the busy
                        // state at once; RuntimeSetupData clears it when it ends.
                        IsWorking = true;

                        var t = new Thread(RuntimeSetupData);
                        t.Start();
                    }
                }
            }
        }

        public AsyncObservableCollection<ModbusDeviceRegisterViewModel> DeviceModbusRegisterViewModelList => _deviceModbusRegisterViewModelList;

        public ModbusDeviceRegisterViewModel SelectedModbusDeviceRegisterViewModel
        {
            get => _selectedModbusDeviceRegisterViewModel;
            set
            {
                if (Equals(_selectedModbusDeviceRegisterViewModel, value))
                {
                    return;
                }

                _selectedModbusDeviceRegisterViewModel = value;
                OnPropertyChanged(nameof(SelectedModbusDeviceRegisterViewModel));
            }
        }

        public ListCollectionView ModbusDeviceRegisterViewSource
        {
            get => _modbusDeviceRegisterViewSource;
            set
            {
                if (Equals(_modbusDeviceRegisterViewSource, value))
                {
                    return;
                }

                _modbusDeviceRegisterViewSource = value;
                OnPropertyChanged(nameof(ModbusDeviceRegisterViewSource));
            }
        }

        public bool IsDone
        {
            get => _isDone;
            set
            {
                if (_isDone != value)
                {
                    _isDone = value;
                    OnPropertyChanged(nameof(IsDone));
                }
            }
        }

        /// <summary>
        /// Raises IsNotWorking as well, because that property is derived from the same field and
        /// has no setter of its own.
        /// </summary>
        public bool IsWorking
        {
            get => _isWorking;
            set
            {
                if (_isWorking != value)
                {
                    _isWorking = value;
                    OnPropertyChanged(nameof(IsWorking));
                    OnPropertyChanged(nameof(IsNotWorking));
                }
            }
        }

        public bool IsNotWorking => !_isWorking;

        public string ProgressBarContent
        {
            get => _progressBarContent;
            set
            {
                if (_progressBarContent != value)
                {
                    _progressBarContent = value;
                    OnPropertyChanged(nameof(ProgressBarContent));
                }
            }
        }

        public int ProgressBarValue
        {
            get => _progressBarValue;
            set
            {
                if (_progressBarValue != value)
                {
                    _progressBarValue = value;
                    OnPropertyChanged(nameof(ProgressBarValue));
                }
            }
        }

        public Visibility ProgressBarVisibility
        {
            get => _progressBarVisibility;
            set
            {
                if (_progressBarVisibility != value)
                {
                    _progressBarVisibility = value;
                    OnPropertyChanged(nameof(ProgressBarVisibility));
                }
            }
        }

        public string ImportStatus
        {
            get => _importStatus;
            set
            {
                if (_importStatus != value)
                {
                    _importStatus = value;
                    OnPropertyChanged(nameof(ImportStatus));
                }
            }
        }

        public bool TcpEnabled
        {
            get => _tcpEnabled;
            set
            {
                if (_tcpEnabled != value)
                {
                    _tcpEnabled = value;
                    OnPropertyChanged(nameof(TcpEnabled));
                }
            }
        }

        /// <summary>
        /// Toggling this or FilterModbusDeviceRegisterErrors re-applies the filters at once.
        /// RaiseApplyFiltersCommand reads ApplyFilters, so these setters must not run before the
        /// constructor assigns the commands.
        /// </summary>
        public bool FilterModbusDeviceRegisterPublished
        {
            get => _filterModbusDeviceRegisterPublished;
            set
            {
                if (_filterModbusDeviceRegisterPublished != value)
                {
                    _filterModbusDeviceRegisterPublished = value;
                    OnPropertyChanged(nameof(FilterModbusDeviceRegisterPublished));
                    RaiseApplyFiltersCommand();
                }
            }
        }

        public bool FilterModbusDeviceRegisterErrors
        {
            get => _filterModbusDeviceRegisterErrors;
            set
            {
                if (_filterModbusDeviceRegisterErrors != value)
                {
                    _filterModbusDeviceRegisterErrors = value;
                    OnPropertyChanged(nameof(FilterModbusDeviceRegisterErrors));
                    RaiseApplyFiltersCommand();
                }
            }
        }

        /// <summary>
        /// Typed text does not filter on each keystroke: the setter starts the 150 ms
        /// _inputDelayTimer, and its tick applies the filters.
        /// </summary>
        public string FilterModbusDeviceRegisterText
        {
            get => _filterModbusDeviceRegisterText;
            set
            {
                if (_filterModbusDeviceRegisterText != value)
                {
                    _filterModbusDeviceRegisterText = value;
                    OnPropertyChanged(nameof(FilterModbusDeviceRegisterText));
                    _inputDelayTimer.Start();
                }
            }
        }

        public bool ColumnsDebugEnabled
        {
            get => _columnsDebugEnabled;
            set
            {
                if (_columnsDebugEnabled == value)
                {
                    return;
                }

                _columnsDebugEnabled = value;
                OnPropertyChanged(nameof(ColumnsDebugEnabled));
            }
        }

        public Visibility LblError
        {
            get => _lblError;
            set
            {
                if (_lblError != value)
                {
                    _lblError = value;
                    OnPropertyChanged(nameof(LblError));
                }
            }
        }

        public Visibility LblOk
        {
            get => _lblOk;
            set
            {
                if (_lblOk != value)
                {
                    _lblOk = value;
                    OnPropertyChanged(nameof(LblOk));
                }
            }
        }

        public Visibility LblTcpEnabled
        {
            get => _lblTcpEnabled;
            set
            {
                if (_lblTcpEnabled != value)
                {
                    _lblTcpEnabled = value;
                    OnPropertyChanged(nameof(LblTcpEnabled));
                }
            }
        }

        /// <summary>
        /// Order matters here: the collection and its view exist before anything can fill them, the
        /// timers exist before any setter can start them, and the commands come last because each
        /// one is built with this instance.
        /// </summary>
        public ImportManagerViewModel()
        {
            // In the designer or in a test there may be no Application, so the current thread's
            // dispatcher is used instead.
            _dispatcher = System.Windows.Application.Current != null ? System.Windows.Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
            _deviceModbusRegisterViewModelList = new AsyncObservableCollection<ModbusDeviceRegisterViewModel>();
            ModbusDeviceRegisterViewSource = new ListCollectionView(_deviceModbusRegisterViewModelList);
            ListMappedModbusDevice = new List<MappedModbusDevice>();
            Locals = new Localization();

            LblOk = Visibility.Collapsed;
            LblError = Visibility.Collapsed;
            LblTcpEnabled = Visibility.Collapsed;

            // Debug columns are shown only when the installation runs in debug mode.
            ColumnsDebugEnabled = Model.Installation.Installation.GetInstance().IsDebugMode;

            IsDone = false;
            IsWorking = false;
            _inputDelayTimer = new DispatcherTimer();
            _inputDelayTimer.Tick += OnInputDelayTimerTick;
            // 150 ms pause between the last text change and the filter being applied.
            _inputDelayTimer.Interval = new TimeSpan(0, 0, 0, 0, 150);

            TimerLabelCheck = new DispatcherTimer();
            TimerLabelCheck.Tick += OnTimerLabelCheckTick;
            // Status labels stay visible for 10 seconds.
            TimerLabelCheck.Interval = new TimeSpan(0, 0, 0, 10, 0);

            InitLocalization(Locals);

            ResetDeviceModbusViewModelList();

            // A fresh DependencyObject is only a probe to learn whether a designer is hosting the
            // view; at design time only the labels are re-announced.
            if (DesignerProperties.GetIsInDesignMode(new DependencyObject()))
            {
                DesignTimeSetupData();
            }

            ApplyFilters = new ApplyFiltersCommand(this);
            SetLocation = new SetLocationCommand(this);
            Cancel = new CancelCommand(this);
            PublishAllDevices = new PublishAllDevicesCommand(this);
            UnPublishAllDevices = new UnPublishAllDevicesCommand(this);
            Save = new SaveCommand(this);
            CollapseTreeView = new CollapseTreeViewCommand(this);
            ExpandTreeView = new ExpandTreeViewCommand(this);
            Check = new CheckCommand(this);
            PublishAllSelectedRegisters = new PublishAllSelectedRegistersCommand(this);
            UnPublishAllSelectedRegisters = new UnPublishAllSelectedRegistersCommand(this);
        }

        private void OnTimerLabelCheckTick(object sender, EventArgs e)
        {
            // Stopping first makes this a one-shot timer: it fires once for each Start.
            TimerLabelCheck.Stop();
            LblError = Visibility.Collapsed;
            LblOk = Visibility.Collapsed;
        }
        private void OnInputDelayTimerTick(object sender, EventArgs e)
        {
            // Stopped before the filter runs, so one pause in typing triggers one filter pass.
            _inputDelayTimer.Stop();
            OnPropertyChanged(nameof(FilterModbusDeviceRegisterText));
            RaiseApplyFiltersCommand();
        }



        private void DesignTimeSetupData()
        {
            OnPropertyChanged(nameof(Locals));
        }

        /// <summary>
        /// Runs on the worker thread started by the InfoDevice setter. It makes two calls in order:
        /// first the import of InfoDevice, then the list of mapped devices. An import response that
        /// carries an Error ends the run after showing that error, and the list is never fetched.
        /// Responses of another type become null through the as casts; a null import response skips
        /// the TCP label, and a null list response leaves the grid and status unchanged.
        /// </summary>
        private void RuntimeSetupData()
        {
            try
            {
                var manager = ImportManager.Instance;

                ImportDeviceResponse resp = manager.ProcessToken(TokenFactory.ImportDevicesRequest(InfoDevice)) as ImportDeviceResponse;
                if (resp != null && resp.Error != null)
                {
                    ImportStatus = resp.Error;
                    LblOk = Visibility.Collapsed;
                    LblError = Visibility.Visible;
                    LblTcpEnabled = Visibility.Collapsed;
                    // This early return also passes through the finally block, which clears
                    // IsWorking a second time. Unlike the other outcomes, this branch does not
                    // start TimerLabelCheck, so the error label stays up.
                    IsWorking = false;
                    return;
                }

                GetListModbusDeviceResponse lstRes = manager.ProcessToken(TokenFactory.GetListModbusDevice()) as GetListModbusDeviceResponse;
                if (resp != null)

                {
                    // The TCP warning is shown only when the device reports TCP explicitly
                    // disabled: true and unknown (no value) both keep it collapsed.
                    if (resp.IsEnableTcp.HasValue && resp.IsEnableTcp.Value)
                    {
                        LblTcpEnabled = Visibility.Collapsed;
                    }
                    else if (resp.IsEnableTcp.HasValue && !resp.IsEnableTcp.Value)
                    {
                        LblTcpEnabled = Visibility.Visible;
                    }
                    else
                    {
                        LblTcpEnabled = Visibility.Collapsed;
                    }
                }

                if (lstRes != null)
                {
                    // The model list is stored before the rows are built, so later Update calls
                    // find the same objects that the rows came from.
                    ListMappedModbusDevice = lstRes.ListMappedModbusDevices;
                    FillDevice(lstRes.ListMappedModbusDevices);
                    ImportStatus = UILabels.ImportManagerCompleted.Localize();
                    LblOk = Visibility.Visible;
                    LblError = Visibility.Collapsed;
                    // Starts the ten-second countdown that hides the OK label again.
                    TimerLabelCheck.Start();
                }
            }
            catch (Exception ex)
            {
                LogController.AddLogError(_logger, ex.ToString(), new[] { "View", nameof(ImportManagerViewModel) }, ex);
                LblOk = Visibility.Collapsed;
                LblError = Visibility.Visible;
                TimerLabelCheck.Start();
                ImportStatus = UILabels.DeviceDriverNotCompatible.Localize();
            }
            finally
            {
                // Runs on success, on failure and on the early return, so the busy state never
                // stays set.
                IsWorking = false;
            }
        }
        /// <summary>
        /// Rebuilds the grid from scratch: the list is cleared first, so calling this again
        /// replaces the rows instead of appending to them. For each device it adds the device row
        /// and then one row per register, linking each register row into the device row's Registers
        /// as well. Progress is reported per device. With 4 devices the bar moves 0%, 25%, 50%, 75%
        /// and 100%, and the last call repeats 100%.
        /// </summary>
        internal void FillDevice(ICollection<MappedModbusDevice> listMappedModbusDevices)
        {
            ProgressBarVisibility = Visibility.Visible;

            // Context strings of registers already present are fetched once for the whole fill;
            // each register is checked against this list to decide whether its row is enabled.
            var lstAlreadyAdded = ModbusAddressHelper.GetModbusDevicesRegisterContextString();

            ResetDeviceModbusViewModelList();
            int contDevice = 0;
            foreach (var modbusDeviceItem in listMappedModbusDevices)
            {
                UpdateProgressBarValues(contDevice, listMappedModbusDevices.Count);
                var modbusDeviceViewModel = GetModbusDeviceViewModel(modbusDeviceItem);
                _deviceModbusRegisterViewModelList.Add(modbusDeviceViewModel);
                foreach (var mappedModbusDeviceRegister in modbusDeviceItem.ModbusRegisters)
                {
                    var modebusDeviceRegisterViewModel = GetModbusDeviceRegisterViewModel(modbusDeviceViewModel, mappedModbusDeviceRegister, lstAlreadyAdded);
                    modbusDeviceViewModel.Registers.Add(modebusDeviceRegisterViewModel);
                    _deviceModbusRegisterViewModelList.Add(modebusDeviceRegisterViewModel);
                }
                // Called only after all of the device's register rows are attached, so it sees the
                // complete Registers list.
                modbusDeviceViewModel.RefreshIsPublished();
                UpdateProgressBarValues(++contDevice, listMappedModbusDevices.Count);
            }
            // Final call with equal values; with an empty device list this is (0, 0), which the
            // equality branch turns into 100% instead of dividing by zero.
            UpdateProgressBarValues(listMappedModbusDevices.Count, listMappedModbusDevices.Count);
        }


        /// <summary>
        /// Builds a register row linked to its device row in two ways: DeviceId holds the device
        /// row's ManagerId and ModbusDevice holds the row itself. NameBackup keeps the loaded name
        /// next to the editable Name. HasError starts false whatever Error holds, and the function
        /// code is stored as text.
        /// </summary>
        private static ModbusDeviceRegisterViewModel GetModbusDeviceRegisterViewModel(ModbusDeviceRegisterViewModel modbusDevice, MappedModbusDeviceRegister mappedModbusDeviceRegister, List<string> lstAlreadyAdded)
        {
            return new ModbusDeviceRegisterViewModel
            {
                DeviceId = modbusDevice.ManagerId,
                ManagerId = mappedModbusDeviceRegister.InternalId,
                AssignedRegisterAddress = mappedModbusDeviceRegister.AssignedRegisterAddress,
                DataType = mappedModbusDeviceRegister.DataType,
                Error = mappedModbusDeviceRegister.Error,
                FunctionCode = mappedModbusDeviceRegister.FunctionCode.ToString(),
                IsPublished = mappedModbusDeviceRegister.IsPublished,
                MaxValue = mappedModbusDeviceRegister.MaxValue,
                MeasureUnit = mappedModbusDeviceRegister.MeasureUnit,
                MinValue = mappedModbusDeviceRegister.MinValue,
                Multiplier = mappedModbusDeviceRegister.Multiplier,
                Name = mappedModbusDeviceRegister.Name,
                NameBackup = mappedModbusDeviceRegister.Name,
                NumOfWords = mappedModbusDeviceRegister.NumOfWords,
                SystemName = mappedModbusDeviceRegister.SystemName,
                ImagePath = "pack://application:,,,/UWP.UI;component/Resources/parameter-32x32.png",
                HasError = false,
                ModbusDevice = modbusDevice,
                IsDigital = mappedModbusDeviceRegister.IsDigital,
                IsRowEnabled = GetIfAlreadyAdded(modbusDevice, mappedModbusDeviceRegister, lstAlreadyAdded)
            };
        }

        /// <summary>
        /// Returns true when the register is not yet in use, so registers that are already present
        /// get disabled rows. The lookup key combines the device row's IP address, the function
        /// code, the assigned register address and the owner device's virtual address; a virtual
        /// address without a value contributes its type's default.
        /// </summary>
        private static bool GetIfAlreadyAdded(ModbusDeviceRegisterViewModel modbusDevice, MappedModbusDeviceRegister mappedModbusDeviceRegister, ICollection<string> lstAlreadyAdded)
        {
            return !lstAlreadyAdded
                .Contains(ModbusAddressHelper
                    .CreateModbusSignalContextString(
                        modbusDevice.IpAddress,
                        mappedModbusDeviceRegister.FunctionCode,
                        mappedModbusDeviceRegister.AssignedRegisterAddress,
                        mappedModbusDeviceRegister.OwnerDeviceModbus.VirtualAddress.GetValueOrDefault()
                    )
                );
        }

        /// <summary>
        /// Builds the row for a device. DeviceId -1 marks it as a device row rather than a register
        /// row. Location id and name default to the installation's root location until SetLocation
        /// changes them, and device rows are always enabled.
        /// </summary>
        private static ModbusDeviceRegisterViewModel GetModbusDeviceViewModel(MappedModbusDevice mappedModbusDevice)
        {
            return new ModbusDeviceRegisterViewModel
            {
                DeviceId = -1,
                ManagerId = mappedModbusDevice.InternalId,
                Family = mappedModbusDevice.Family,
                IpAddress = mappedModbusDevice.IpOrHostname,
                IsPublished = mappedModbusDevice.IsPublished,
                LocationId = Model.Installation.Installation.GetInstance().RootLocation.UId,
                Modality = mappedModbusDevice.Modality.ToString(),
                Name = mappedModbusDevice.Name,
                NameBackup = mappedModbusDevice.Name,
                Port = mappedModbusDevice.Port,
                VirtualAddress = mappedModbusDevice.VirtualAddress,
                LocationName = Model.Installation.Installation.GetInstance().RootLocation.Name,
                ImagePath = "pack://application:,,,/UWP.UI;component/Resources/parameter-32x32.png",
                IsRowEnabled = true
            };
        }

        private void ResetDeviceModbusViewModelList()
        {
            _deviceModbusRegisterViewModelList.Clear();
        }
        /// <summary>
        /// Filtering happens only when the command allows it; otherwise the filter change is just
        /// stored and no refresh takes place.
        /// </summary>
        private void RaiseApplyFiltersCommand()
        {
            if (ApplyFilters.CanExecute(null))
            {
                ApplyFilters.Execute(null);
            }
        }

        /// <summary>
        /// Fills the labels in place on the given instance. Localized keys are resolved at this
        /// point, CommonEntries values are copied as they are, and the check button text is a fixed
        /// string.
        /// </summary>
        private static void InitLocalization(Localization locals)
        {
            locals.WindowTitle = UILabels.ImportManager.Localize();

            locals.CmdSave = CommonEntries.Button.Ok;
            locals.CmdCancel = CommonEntries.Button.Cancel;
            locals.CmdCheck = "Check";
            locals.Loading = UILabels.Loading.Localize();
            locals.LblOk = UILabels.Ok.Localize();
            locals.LblTcpNotEnabled = UILabels.TcpConnectionNotEnabled.Localize();
            locals.LblError = UILabels.Error.Localize();
            locals.ColName = CommonEntries.Name;
            locals.ColSystemName = UILabels.SystemName.Localize();
            locals.ColIpAddress = UILabels.IPAddress.Localize();
            locals.ColVirtualAddress = UILabels.Address.Localize();
            locals.ColPort = UILabels.TCPPort.Localize();
            locals.ColModality = UILabels.Modality.Localize();
            locals.ColLocation = CommonEntries.Location;
            locals.ColAssignedRegisterAddress = UILabels.AssignAddressToActive.Localize();
            locals.ColType = UILabels.Type.Localize();
            locals.ColLength = UILabels.LenghtWord.Localize();
            locals.ColMultiplier = UILabels.Multiplier.Localize();
            locals.ColMeasureUnit = UILabels.UnitOfMeasure.Localize();
            locals.ColIsDigital = UILabels.DefineVariableType.Localize();
        }
        /// <summary>
        /// Both values are doubles, so the percentage is not cut short by integer division. For
        /// example, actual 1 and max 3 give 100 / 3 * 1 = 33.33, which shows as "33%" and value 33.
        /// The equality branch catches the finished state and the zero-maximum case, so that case
        /// never divides by zero.
        /// </summary>
        internal void UpdateProgressBarValues(double actualProgress, double maxProgress)
        {
            // Can be called from the worker thread; the property updates are routed through the
            // dispatcher at Normal priority.
            Dispatcher.InvokeIfRequired(() =>
           {
               if (Math.Abs(actualProgress - maxProgress) <= 0)
               {
                   ProgressBarContent = $"{100}%";
                   ProgressBarValue = 100;
               }
               else
               {
                   double percent = 100.00 / maxProgress * actualProgress;
                   ProgressBarContent = $"{(int)percent}%";
                   ProgressBarValue = (int)percent;
               }
           }, DispatcherPriority.Normal);
        }
        #region Create

        /// <summary>
        /// Copies only the id, location and name from a device row; the other row fields are not
        /// carried over.
        /// </summary>
        internal MappedModbusDevice CreateMappedModbusDevice(ModbusDeviceRegisterViewModel modbusDeviceRegisterViewModel)
        {
            var mappedModbusDevice = new MappedModbusDevice
            {
                InternalId = modbusDeviceRegisterViewModel.ManagerId,
                LocationId = modbusDeviceRegisterViewModel.LocationId,
                Name = modbusDeviceRegisterViewModel.Name
            };

            return mappedModbusDevice;
        }

        /// <summary>
        /// Copies only the id, published flag and name, and ties the new register to the given
        /// device through its constructor.
        /// </summary>
        internal MappedModbusDeviceRegister CreateMappedModbusDeviceRegister(ModbusDeviceRegisterViewModel modbusRegisterViewModel, MappedModbusDevice deviceModbus)
        {
            var mappedModbusDeviceRegister = new MappedModbusDeviceRegister(deviceModbus)
            {
                InternalId = modbusRegisterViewModel.ManagerId,
                IsPublished = modbusRegisterViewModel.IsPublished,
                Name = modbusRegisterViewModel.Name
            };

            return mappedModbusDeviceRegister;
        }

        #endregion Create
        #region Update
        /// <summary>
        /// Writes edits from a device row back onto the matching model in ListMappedModbusDevice,
        /// matched by InternalId against the row's ManagerId. No match leaves every model
        /// unchanged. After the device's name and location, each register row in Registers is
        /// matched by id in the same way, and its published flag, name and digital flag are copied
        /// onto the model.
        /// </summary>
        internal void UpdateMappedModbusDevice(ModbusDeviceRegisterViewModel modbusDeviceViewModel)
        {
            var modbusDevice = ListMappedModbusDevice.GetSingleOrDefault(
                    m => m.InternalId == modbusDeviceViewModel.ManagerId,
                    $"A ModbusDeviceViewModel has more than one occurence with Uid: {modbusDeviceViewModel.ManagerId}");

            if (modbusDevice == null)
            {
                return;
            }

            modbusDevice.Name = modbusDeviceViewModel.Name;
            modbusDevice.LocationId = modbusDeviceViewModel.LocationId;

            foreach (var modbusRegisterViewModel in modbusDeviceViewModel.Registers)
            {
                var modbusRegister = modbusDevice.ModbusRegisters.GetSingleOrDefault(m => m.InternalId == modbusRegisterViewModel.ManagerId,
                    $"A ModbusRegisterViewModel has more than one occurence with Uid: {modbusDeviceViewModel.ManagerId}");

                if (modbusRegister == null)
                {
                    return;
                }

                modbusRegister.IsPublished = modbusRegisterViewModel.IsPublished;
                modbusRegister.Name = modbusRegisterViewModel.Name;
                modbusRegister.IsDigital = modbusRegisterViewModel.IsDigital;
            }
        }
        #endregion

        /// <summary>
        /// Plain holder of the display texts the view binds to; every property is a settable
        /// string, and none raises change notifications.
        /// </summary>
        public class Localization
        {
            public string CmdSave { get; set; }

            public string CmdCancel { get; set; }

            public string CmdRefresh { get; set; }

            public string CmdCheck { get; set; }

            public string WindowTitle { get; set; }

            public string ColIpAddress { get; set; }

            public string ColName { get; set; }

            public string Loading { get; set; }

            public string LblOk { get; set; }

            public string LblNetwork { get; set; }

            public string ColVirtualAddress { get; set; }

            public string ColPort { get; set; }

            public string ColModality { get; set; }

            public string ColLocation { get; set; }

            public string ColAssignedRegisterAddress { get; set; }

            public string ColTypeColLength { get; set; }

            public string ColMultiplier { get; set; }

            public string ColMeasureUnit { get; set; }

            public string ColSystemName { get; set; }

            public string ColIsDigital { get; set; }

            public string ColType { get; set; }

            public string ColLength { get; set; }

            public string LblError { get; set; }
            public string LblTcpNotEnabled { get; set; }
        }
    }
}

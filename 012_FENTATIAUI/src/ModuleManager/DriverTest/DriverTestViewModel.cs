/*
 * Drives a Modbus driver test screen: it turns a loaded driver into a tree of rows, turns the
 * selected frame into read and write grids, and sends test requests over the transport chosen in
 * PanelTestSettings. Reload builds the tree and selects the first row with frames. That selection
 * fills FramesDataList, picks its first frame, and so calls LoadDataGrid, one setter after
 * another. PanelCmdExecute runs Start, Connect and Disconnect on new threads. Start builds a
 * transport-specific ModbusDriverTest, sends read or write requests, and collects result rows and
 * error counts through its NewRowDataAdded event. DriverInfo must be set by Reload before any grid
 * load or test, and the secure bridge type needs a successful Connect before Start and Stop are
 * enabled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using DevExpress.Xpf.Grid;
using Dispatcher.Library;
using ResourceLoader.Images;
using FENTATIA.Extensions;
using FENTATIA.Localization;
using FENTATIA.Model.ModbusDrivers;
using FENTATIA.Model.ModbusDriverTest;
using FENTATIA.Model.ModbusDriverTest.Common.Enums;
using FENTATIA.Model.ModbusDriverTest.Helpers;
using FENTATIA.Model.WorkSpace.Dialog;
using FENTATIA.ObjectModel.ModbusDriverEditor.Common;
using FENTATIA.ObjectModel.ModbusDriverEditor.Models;
using FENTATIA.Remote.ModbusClient;
using static FENTATIA.Remote.ModbusClient.Common.Enums;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls;
using FENTATIA.UI.ModuleManager.DriverTest.Panels.TestSettings;
using FENTATIA.UI.ModuleManager.ModuleTemplates;
using ModuleManagerViewModel = FENTATIA.UI.ModuleManager.ModuleManagerViewModel;
using BaseViewModel = FENTATIA.UI.Controls.BaseViewModel;
using System.Windows;
using FENTATIA.Model.Helpers.UwpBridge;
using FENTATIA.Model.Helpers.UwpBridge.Enumerators;
using static FENTATIA.Model.ModbusDriverTest.Helpers.TrafficLigth;
using FENTATIA.UI.Extensions;
using UserMessages = FENTATIA.Localization.Keys.DriverEditor.UserMessages;
#nullable enable

namespace FENTATIA.UI.ModuleManager.DriverTest
{
    using System.Windows;

    /// <summary>
    /// View model behind the driver test control; its setters chain the tree selection, frame list,
    /// frame selection and grid contents together.
    /// </summary>
    public class DriverTestViewModel : BaseViewModel
    {
        #region _Constructor
        /// <summary>
        /// Creates empty bound collections and a settings panel that gets this view model. The
        /// initial "open" expander image matches the default of _toggleExpander, which is true.
        /// </summary>
        public DriverTestViewModel(ModuleManagerViewModel mmvm, ModuleTemplatesViewModel mtvm)
        {
            ModuleManagerViewModel = mmvm;
            ModuleTemplateViewModel = mtvm;
            PanelCmd = new PanelCommand(this);
            FramesDataList = new AsyncObservableCollection<CalculationFrame>();
            ReadDataSourceMaster = new AsyncObservableCollection<FENTATIA.Model.ModbusDriverTest.ResponseRowMaster>();
            WriteDataSource = new AsyncObservableCollection<FENTATIA.Model.ModbusDriverTest.RequestRowWrite>();
            DriverTreeFramesDataSource = new AsyncObservableCollection<DriverTestFrameRow>();
            PanelTestSettings = new PanelTestSettingsViewModel(this);
            ButtonExpanderImage = ImageCache.SvgToImage("Command/AdvancedSettingsOpen.svg", 20, 20);
        }
        #endregion
        #region Public properties
        internal ModuleManagerViewModel ModuleManagerViewModel
        {
            get => mModuleManagerViewModel;
            set
            {
                if (object.Equals(mModuleManagerViewModel, value)) { return; }

                mModuleManagerViewModel = value;
                OnPropertyChanged(nameof(ModuleManagerViewModel));
            }
        }
        internal ModuleTemplatesViewModel ModuleTemplateViewModel
        {
            get => mModuleTemplateViewModel;
            set
            {
                if (object.Equals(mModuleTemplateViewModel, value)) { return; }

                mModuleTemplateViewModel = value;
                OnPropertyChanged(nameof(ModuleTemplateViewModel));
            }
        }
        public PanelTestSettingsViewModel PanelTestSettings
        {
            get => mPanelTestSettings;
            set
            {
                if (object.Equals(mPanelTestSettings, value)) { return; }

                mPanelTestSettings = value;
                OnPropertyChanged(nameof(PanelTestSettings));
            }
        }
        /// <summary>
        /// Switches the expander image between the open and close icons; the image changes only
        /// when the value changes.
        /// </summary>
        public bool ToggleExpander
        {
            get => _toggleExpander;
            set
            {
                if (_toggleExpander != value)
                {
                    _toggleExpander = value;
                    OnPropertyChanged(nameof(ToggleExpander));
                    if (_toggleExpander)
                    {
                        ButtonExpanderImage = ImageCache.SvgToImage("Command/AdvancedSettingsOpen.svg", 20, 20);
                    }
                    else
                    {
                        ButtonExpanderImage = ImageCache.SvgToImage("Command/AdvancedSettingsClose.svg", 20, 20);
                    }
                }
            }
        }
        public ImageSource ButtonExpanderImage
        {
            get => mButtonExpanderImage;
            set
            {
                if (object.Equals(mButtonExpanderImage, value)) { return; }

                mButtonExpanderImage = value;
                OnPropertyChanged(nameof(ButtonExpanderImage));
            }
        }
        /// <summary>
        /// Width of the settings panel, 450 until changed.
        /// </summary>
        public double PanelSettingsWidth
        {
            get => mPanelSettingsWidth;
            set
            {
                if (mPanelSettingsWidth == value) { return; }

                mPanelSettingsWidth = value;
                OnPropertyChanged(nameof(PanelSettingsWidth));
            }
        }
        /// <summary>
        /// Error dialogs in this class go through the workspace-wide dialog helper.
        /// </summary>
        private IDialog Dialog => FENTATIA.Model.WorkSpace.WorkSpace.DialogHelper;
        /// <summary>
        /// Also raises IsNotWorking so bindings to the negated flag refresh. GetTestInstance also
        /// hands this property to the test instance by name.
        /// </summary>
        public bool IsWorking
        {
            get => mIsWorking;
            set
            {
                if (mIsWorking == value) { return; }

                mIsWorking = value;
                OnPropertyChanged(nameof(IsNotWorking));
                OnPropertyChanged(nameof(IsWorking));
            }
        }
        public bool IsNotWorking
        {
            get => !IsWorking;
        }
        /// <summary>
        /// IsNotADigitalGroup is derived from this flag, so the setter raises both names.
        /// </summary>
        public bool IsADigitalGroup
        {
            get => mIsADigitalGroup;
            set
            {
                if (mIsADigitalGroup == value) { return; }

                mIsADigitalGroup = value;
                OnPropertyChanged(nameof(IsNotADigitalGroup));
                OnPropertyChanged(nameof(IsADigitalGroup));
            }
        }
        public bool IsNotADigitalGroup
        {
            get => !IsADigitalGroup;
        }
        public bool TestConnectEnable
        {
            get => mTestConnectEnable;
            set
            {
                if (mTestConnectEnable == value) { return; }
                mTestConnectEnable = value;
                OnPropertyChanged(nameof(TestConnectEnable));
            }
        }
        public bool TestDisconnectEnable
        {
            get => mTestDisconnectEnable;
            set
            {
                if (mTestDisconnectEnable == value) { return; }
                mTestDisconnectEnable = value;
                OnPropertyChanged(nameof(TestDisconnectEnable));
            }
        }
        public bool TestStartEnable
        {
            get => mTestStartEnable;
            set
            {
                if (mTestStartEnable == value) { return; }
                mTestStartEnable = value;
                OnPropertyChanged(nameof(TestStartEnable));
            }
        }
        public bool TestStopEnable
        {
            get => mTestStopEnable;
            set
            {
                if (mTestStopEnable == value) { return; }
                mTestStopEnable = value;
                OnPropertyChanged(nameof(TestStopEnable));
            }
        }
        public bool TestDisconnectVisible
        {
            get => mTestDisconnectVisible;
            set
            {
                if (mTestDisconnectVisible == value) { return; }
                mTestDisconnectVisible = value;
                OnPropertyChanged(nameof(TestDisconnectVisible));
            }
        }
        /// <summary>
        /// Keeps TestDisconnectVisible the opposite of this flag, so exactly one of the Connect and
        /// Disconnect commands is visible after any change made here. The defaults (true and false)
        /// already match that rule.
        /// </summary>
        public bool TestConnectVisible
        {
            get => _TestConnectVisible;
            set
            {
                if(value != _TestConnectVisible)
                {
                    _TestConnectVisible = value;
                    if(_TestConnectVisible == true)
                    {
                        TestDisconnectVisible = false;
                    }
                    else
                    {
                        TestDisconnectVisible = true;
                    }
                    OnPropertyChanged(nameof(TestConnectVisible));
                    OnPropertyChanged(nameof(TestDisconnectVisible));
                }
            }
        }
        public string RequestString
        {
            get => mRequestString;
            set
            {
                if (string.Equals(mRequestString, value, StringComparison.Ordinal)) { return; }

                mRequestString = value;
                OnPropertyChanged(nameof(RequestString));
            }
        }
        public string ResponseString
        {
            get => mResponseString;
            set
            {
                if (string.Equals(mResponseString, value, StringComparison.Ordinal)) { return; }

                mResponseString = value;
                OnPropertyChanged(nameof(ResponseString));
            }
        }
        /// <summary>
        /// Computed only from FrameSelectedItem; the FrameSelectedItem setter raises its change so
        /// the write grid shows just for write frames.
        /// </summary>
        public Visibility WriteGridVisibility
        {
            get
            {
                if (FrameSelectedItem != null && FrameSelectedItem.FrameTypeIsWrite())
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Collapsed;
                }
            }
        }
        public AsyncObservableCollection<FENTATIA.Model.ModbusDriverTest.ResponseRowMaster> ReadDataSourceMaster
        {
            get => mReadDataSource;
            set
            {
                if (object.Equals(mReadDataSource, value)) { return; }

                mReadDataSource = value;
                OnPropertyChanged(nameof(ReadDataSourceMaster));
            }
        }
        public AsyncObservableCollection<FENTATIA.Model.ModbusDriverTest.RequestRowWrite> WriteDataSource
        {
            get => mWriteDataSource;
            set
            {
                if (object.Equals(mWriteDataSource, value)) { return; }

                mWriteDataSource = value;
                OnPropertyChanged(nameof(WriteDataSource));
            }
        }
        public AsyncObservableCollection<CalculationFrame> FramesDataList
        {
            get => mFramesDataList;
            set
            {
                if (object.Equals(mFramesDataList, value)) { return; }

                mFramesDataList = value;
                OnPropertyChanged(nameof(FramesDataList));
            }
        }
        public AsyncObservableCollection<DriverTestFrameRow> DriverTreeFramesDataSource
        {
            get => mDriverTreeFramesDataSource;
            set
            {
                if (object.Equals(mDriverTreeFramesDataSource, value)) { return; }

                mDriverTreeFramesDataSource = value;
                OnPropertyChanged(nameof(DriverTreeFramesDataSource));
            }
        }
        /// <summary>
        /// A new selection rebuilds FramesDataList from this row and its descendants. The
        /// comparison is by reference, so assigning the same row again does nothing.
        /// </summary>
        public DriverTestFrameRow DriverTreeFramesDataSelectedItem
        {
            get => _DriverTreeFramesDataSelectedItem;
            set
            {
                if (_DriverTreeFramesDataSelectedItem != value)
                {
                    _DriverTreeFramesDataSelectedItem = value;
                    OnPropertyChanged(nameof(DriverTreeFramesDataSelectedItem));
                    LoadFramesList(DriverTreeFramesDataSelectedItem);
                }
            }
        }
        /// <summary>
        /// Depth-first walk that adds this row's frames and then those of every row whose
        /// RowParentId is this row's RowId. The RowId != 0 filter keeps the root row (RowId 0,
        /// RowParentId 0) from matching itself as its own child and recursing forever. Example: for
        /// config 1, group 2 (parent 1) and subgroup 3 (parent 2), selecting 1 collects the frames
        /// of 2 and then 3. Selecting the root (0) collects every configuration, because
        /// configurations have RowParentId 0.
        /// </summary>
        private void SearchFrameList(DriverTestFrameRow row, List<CalculationFrame> frameList)
        {
            if (row == null)
            {
                return;
            }

            if (row.Frames != null && row.Frames.Any())
            {
                frameList.AddRange(row.Frames);
            }

            var rows = DriverTreeFramesDataSource.Where(o => o.RowId != 0 && o.RowParentId == row.RowId);

            if (rows != null)
            {
                foreach (var item in rows)
                {
                    SearchFrameList(item, frameList);
                }
            }
        }

        /// <summary>
        /// Replaces the frame list with everything collected under the row; a null row yields an
        /// empty list. Selecting the first frame loads the data grids. When no frames are found,
        /// FrameSelectedItem is left as it was.
        /// </summary>
        private void LoadFramesList(DriverTestFrameRow frameDataSelectedItem)
        {
            var frameList = new List<CalculationFrame>();

            SearchFrameList(frameDataSelectedItem, frameList);

            FramesDataList.Clear();
            foreach (CalculationFrame frame in frameList)
            {
                FramesDataList.Add(frame);
            }
            if (FramesDataList.Any())
            {
                FrameSelectedItem = FramesDataList.First();
            }
        }


        /// <summary>
        /// Traffic-light brush for the connection, set from GetColor.
        /// </summary>
        public System.Windows.Media.Brush ConnectionIcon
        {
            get => mConnectionIcon;
            set
            {
                if (object.Equals(mConnectionIcon, value)) { return; }

                mConnectionIcon = value;
                OnPropertyChanged(nameof(ConnectionIcon));
            }
        }
        /// <summary>
        /// ConnectingString depends on this flag, so its change is raised too.
        /// </summary>
        public bool IsConnecting
        {
            get => mIsConnecting;
            set
            {
                if (mIsConnecting == value) { return; }

                mIsConnecting = value;
                OnPropertyChanged(nameof(ConnectingString));
                OnPropertyChanged(nameof(IsConnecting));
            }
        }
        /// <summary>
        /// Going connected hides Connect and shows Disconnect through TestConnectVisible. Going
        /// disconnected does the reverse.
        /// </summary>
        public bool IsConnected
        {
            get => _IsConnected;
            set
            {
                if(value != _IsConnected)
                {
                    _IsConnected = value;
                    OnPropertyChanged(nameof(ConnectingString));
                    TestConnectVisible = !_IsConnected;
                    OnPropertyChanged(nameof(IsConnected));
                }
            }
        }
        /// <summary>
        /// Text shown only while a connection change is in progress. Because IsConnected still
        /// holds the old state at that point, true means a disconnect is running and false means a
        /// connect. Outside a transition the text is empty.
        /// </summary>
        public string ConnectingString
        {
            get
            {
                if (IsConnecting)
                {
                    if (IsConnected)
                        return UserMessages.Disconnecting;
                    else
                        return UserMessages.Connecting;
                }
                else
                {
                    return string.Empty;
                }
            }
        }
        /// <summary>
        /// A new frame raises WriteGridVisibility and rebuilds the grids. LoadDataGrid returns
        /// early on null, so clearing the selection leaves the grids as they are.
        /// </summary>
        public CalculationFrame FrameSelectedItem
        {
            get => _FrameSelectedItem;
            set
            {
                if (_FrameSelectedItem != value)
                {
                    _FrameSelectedItem = value;
                    OnPropertyChanged(nameof(WriteGridVisibility));
                    OnPropertyChanged(nameof(FrameSelectedItem));
                    LoadDataGrid(FrameSelectedItem);
                }
            }
        }
        /// <summary>
        /// Starts at 1; passed to both the read and the write send calls in StartDriverTest.
        /// </summary>
        public int RequestNumber
        {
            set
            {
                if (requestNumber == value) { return; }

                requestNumber = value;
                OnPropertyChanged(nameof(RequestNumber));
            }
            get => requestNumber;
        }
        /// <summary>
        /// Like the other error counters below, this is only incremented by UpdateErrorCounters and
        /// reset to 0 by ClearDriverTest.
        /// </summary>
        public int ErrorsTimeout
        {
            set
            {
                if (_errorsTimeout == value) { return; }

                _errorsTimeout = value;
                OnPropertyChanged(nameof(ErrorsTimeout));
            }
            get => _errorsTimeout;
        }
        public int ErrorsAddress
        {
            set
            {
                if (_errorsAddress == value) { return; }

                _errorsAddress = value;
                OnPropertyChanged(nameof(ErrorsAddress));
            }
            get => _errorsAddress;
        }
        public int ErrorsData
        {
            set
            {
                if (_errorsData == value) { return; }

                _errorsData = value;
                OnPropertyChanged(nameof(ErrorsData));
            }
            get => _errorsData;
        }
        public int ErrorsCrc
        {
            set
            {
                if (_errorsCrc == value) { return; }

                _errorsCrc = value;
                OnPropertyChanged(nameof(ErrorsCrc));
            }
            get => _errorsCrc;
        }
        public int ErrorsOther
        {
            set
            {
                if (_errorsOther == value) { return; }

                _errorsOther = value;
                OnPropertyChanged(nameof(ErrorsOther));
            }
            get => _errorsOther;
        }
        /// <summary>
        /// Not changed anywhere in this class, and not reset by ClearDriverTest.
        /// </summary>
        public int NumberOfRequests
        {
            set
            {
                if (_numberOfRequests == value) { return; }

                _numberOfRequests = value;
                OnPropertyChanged(nameof(NumberOfRequests));
            }
            get => _numberOfRequests;
        }
        /// <summary>
        /// Counts every row received during a test, with or without an error.
        /// </summary>
        public int NumberOfReads
        {
            set
            {
                if (_numberOfReads == value) { return; }

                _numberOfReads = value;
                OnPropertyChanged(nameof(NumberOfReads));
            }
            get => _numberOfReads;
        }
        #endregion
        #region Private fields
        private ModuleManagerViewModel mModuleManagerViewModel;
        private ModuleTemplatesViewModel mModuleTemplateViewModel;
        private PanelTestSettingsViewModel mPanelTestSettings;
        private ImageSource mButtonExpanderImage;
        /// <summary>
        /// Control that owns the grids. It may be null, and OpenFirstRowDetail checks for that.
        /// </summary>
        internal DriverTestUc _driverTestUc;
        /// <summary>
        /// Null until Reload and again after ClearData. LoadDataGrid, GetFrameVariables and
        /// GetModbusRequest read DriverItem from it, so Reload must run first.
        /// </summary>
        private DriverInfo? DriverInfo;
        private bool mIsWorking;
        private bool mIsADigitalGroup;
        private bool mTestConnectEnable;
        private bool mTestDisconnectEnable;
        private bool mTestStartEnable;
        private bool mTestStopEnable;
        private bool mTestDisconnectVisible;
        private string mRequestString;
        private string mResponseString;
        private AsyncObservableCollection<FENTATIA.Model.ModbusDriverTest.ResponseRowMaster> mReadDataSource;
        private AsyncObservableCollection<FENTATIA.Model.ModbusDriverTest.RequestRowWrite> mWriteDataSource;
        private AsyncObservableCollection<CalculationFrame> mFramesDataList;
        private AsyncObservableCollection<DriverTestFrameRow> mDriverTreeFramesDataSource;
        private DriverTestFrameRow _DriverTreeFramesDataSelectedItem;
        private System.Windows.Media.Brush mConnectionIcon;
        private bool mIsConnecting;
        private double mPanelSettingsWidth = 450;
        /// <summary>
        /// Captured when the view model is constructed, so it is the dispatcher of the creating
        /// thread. Background test threads use it to run UI work there.
        /// </summary>
        private readonly System.Windows.Threading.Dispatcher ThreadDispatcher = System.Windows.Threading.Dispatcher.CurrentDispatcher;

        public bool _IsConnected;
        private bool _toggleExpander = true;
        private bool _TestConnectVisible = true;
        /// <summary>
        /// Set by StartModbusBridge on each failure path and shown by BridgeConnection. It is never
        /// cleared here.
        /// </summary>
        internal string BridgeErrorMsg = "";

        /// <summary>
        /// Created on each successful start attempt in StartModbusBridge and stopped by
        /// StopModbusBridge.
        /// </summary>
        private ConnectionUwpBridgeBase UwpBridgeConn = null;

        #endregion
        #region Public fields
        private CalculationFrame _FrameSelectedItem;

        private int requestNumber = 1;
        private int _errorsTimeout;
        private int _errorsAddress;
        private int _errorsData;
        private int _errorsCrc;
        private int _errorsOther;
        private int _numberOfRequests;
        private int _numberOfReads;

        /// <summary>
        /// Search panel mode for the grids; hidden by default.
        /// </summary>
        private ShowSearchPanelMode mph = ShowSearchPanelMode.Never;
        private PanelCommand _PanelCmd;
        #endregion
        #region Methods
        /// <summary>
        /// Builds a flat tree with unique RowIds from a running counter (root 0, then 1, 2, ...).
        /// RowType is 0 for the root, 1 for configurations, 2 for groups and 3 for both subgroup
        /// levels. Configurations hang under the root through RowParentId 0. Only groups and
        /// subgroups carry frames, and only two subgroup levels below a group are loaded. Example:
        /// one configuration holding a group with one subgroup gives rows 0, 1 (parent 0), 2
        /// (parent 1) and 3 (parent 2).
        /// </summary>
        public void Reload(DriverInfo drvInfo)
        {
            DriverInfo = drvInfo;
            IsWorking = true;

            // The indicator stays gray until a bridge connection succeeds.
            ConnectionIcon = GetColor(Status.Disabled);

            FramesDataList.Clear();
            // Clearing first means a newly selected frame always differs from the current one, so
            // LoadDataGrid runs for it.
            FrameSelectedItem = null;

            //carico elenco file modbus
            DriverTreeFramesDataSource.Clear();
            DriverTreeFramesDataSource.Add(new DriverTestFrameRow { RowId = 0, RowParentId = 0, RowType = 0, Name = DriverInfo.Name});
            int conta = 0;
            foreach (DriverConfiguration dc in DriverInfo.DriverItem.ConfigurationList)
            {
                DriverTestFrameRow DriverTestFrameRowConf = new DriverTestFrameRow { RowId = ++conta, RowParentId = 0, RowType = 1, Name = dc.Name};
                DriverTreeFramesDataSource.Add(DriverTestFrameRowConf);
                
                foreach (DriverGroup gd in dc.GroupList)
                {
                    DriverTestFrameRow DriverTestFrameRowGrp = new DriverTestFrameRow { RowId = ++conta, RowParentId = DriverTestFrameRowConf.RowId, RowType = 2, Name = gd.Name, Frames = gd.FrameList };
                    DriverTreeFramesDataSource.Add(DriverTestFrameRowGrp);

                    if(gd.SubGroupsList != null)
                    {
                        foreach (DriverGroup sg in gd.SubGroupsList)
                        {
                            DriverTestFrameRow DriverTestFrameRowSGrp = new DriverTestFrameRow { RowId = ++conta, RowParentId = DriverTestFrameRowGrp.RowId, RowType = 3, Name = sg.Name, Frames = sg.FrameList };
                            DriverTreeFramesDataSource.Add(DriverTestFrameRowSGrp);
                            if(sg.SubGroupsList != null)
                            {
                                foreach (DriverGroup ssg in sg.SubGroupsList)
                                {
                                    DriverTestFrameRow DriverTestFrameRowSSGrp = new DriverTestFrameRow { RowId = ++conta, RowParentId = DriverTestFrameRowSGrp.RowId, RowType = 3, Name = ssg.Name, Frames = ssg.FrameList };
                                    DriverTreeFramesDataSource.Add(DriverTestFrameRowSSGrp);
                                }
                            }
                        }
                    }
                }
            }
            // Selects the first row that has frames, which loads that row's frame list and the
            // grids of its first frame. If none has frames, the selection is null; the frame list
            // was already cleared above.
            DriverTreeFramesDataSelectedItem = DriverTreeFramesDataSource.FirstOrDefault(o => o.Frames != null && o.Frames.Any());
            // The settings panel is reloaded after the tree so it sees the same DriverInfo.
            PanelTestSettings.OnReload(DriverInfo);
            IsWorking = false;
        }

        /// <summary>
        /// Resets the driver, frame list, tree, settings panel and test counters. The read and
        /// write grids and the current selections are not cleared here.
        /// </summary>
        public void ClearData()
        {
            DriverInfo = null;
            FramesDataList.Clear();
            DriverTreeFramesDataSource.Clear();
            PanelTestSettings.ClearData();
            ClearDriverTest();
        }

        /// <summary>
        /// Builds one master read row whose Info list gets one detail row per frame variable, plus
        /// one editable write row per variable.
        /// </summary>
        internal void LoadDataGrid(CalculationFrame frameData)
        {
            if (frameData == null)
            {
                return;
            }

            IsWorking = true;

            ReadDataSourceMaster.Clear();
            WriteDataSource.Clear();

            var masterRow = new FENTATIA.Model.ModbusDriverTest.ResponseRowMaster();
            ReadDataSourceMaster.Add(masterRow);

            foreach (var variable in ModbusRequestHelper.GetFrameVariables(frameData, DriverInfo.DriverItem.AddressMapSize))
            {
                bool isDigital = false;
                bool isAlreadyInList = false;
                // A variable counts as digital when its ancestor group is a digital input or
                // output group. Several digital bits can share one register address.
                if (variable.GetAncestorGroupNode().GroupType == GroupType.DIGITAL_IN || variable.GetAncestorGroupNode().GroupType == GroupType.DIGITAL_OUT)
                {
                    isDigital = true;
                    //Check if already in list (bitfield)
                    if (ReadDataSourceMaster.ToList().Exists(o => o.Info.ToList().Exists(o2 => o2.Address == variable.AddressHexGet())))
                    {
                        isAlreadyInList = true;
                    }
                }

                // The detail row and the write row are added together, so both grids hold the same
                // set of variables in the same order.
                if (!isAlreadyInList) 
                { 
                    var detailRow = new ResponseRowDetail
                    {
                        VariableName = !string.IsNullOrEmpty(variable.Label) ? variable.Label : variable.Name,
                        BitfieldLabel = variable.DigitalBitfieldLabel,
                        Address = variable.AddressHexGet(),
                        Length = (variable.GetLengthInWord()),
                        Type = variable.VarType,
                        IsDigital = isDigital
                    };

                    // Write rows start with the hex value "0". Their bitfield label is the digital
                    // bitfield label only for names starting with "digitvar"; otherwise it is the
                    // variable label.
                    WriteDataSource.Add(new FENTATIA.Model.ModbusDriverTest.RequestRowWrite
                    {
                        VariableName = !string.IsNullOrEmpty(variable.Label) ? variable.Label : variable.Name,
                        BitfieldLabel = variable.Name.StartsWith("digitvar") ? variable.DigitalBitfieldLabel : variable.Label,
                        Address = variable.AddressHexGet(),
                        Length = (variable.GetLengthInWord()),
                        Type = variable.VarType,
                        HexVal = 0.ToString(),
                        IsDigital = isDigital,
                    });

                    masterRow.Info.Add(detailRow);
                }
            }

            // Runs after the master row is filled, so the control expands a row that already has
            // its details.
            OpenFirstRowDetail();
            IsWorking = false;
        }

        /// <summary>
        /// Calls the control through the dispatcher, because StartDriverTest calls this from a
        /// worker thread.
        /// </summary>
        private void OpenFirstRowDetail()
        {
            ThreadDispatcher.InvokeIfRequired(() =>
            {
                if (_driverTestUc != null)
                {
                    _driverTestUc.OpenFirstRowDetail();
                }
            });
        }

        /// <summary>
        /// In bridge mode only Connect and Disconnect are enabled; Start and Stop wait until
        /// BridgeConnection succeeds. RTU_COM also needs a COM port, while other types count the
        /// port as defined. Example: RTU_COM with an empty port disables Start and Stop; TCP_IP
        /// enables them.
        /// </summary>
        internal void SetTestCommandsEnabling(TestTypeEnum testType)
        {
            bool isBridgeMode = testType == TestTypeEnum.CG_SECURE_BRIDGE;
            bool portIsDefined = true;

            if (testType == TestTypeEnum.RTU_COM)
            {
                portIsDefined = PanelTestSettings.PcComPort.IsNotNullOrEmpty();
            }

            TestConnectEnable = isBridgeMode;
            TestDisconnectEnable = isBridgeMode;
            TestStartEnable = !isBridgeMode & portIsDefined;
            TestStopEnable = !isBridgeMode & portIsDefined;
        }

        /// <summary>
        /// Resets the text and error counters of a run. RequestNumber and NumberOfRequests are
        /// kept.
        /// </summary>
        private void ClearDriverTest()
        {
            RequestString = string.Empty;
            ResponseString = string.Empty;
            ErrorsTimeout = 0;
            ErrorsAddress = 0;
            ErrorsData = 0;
            ErrorsCrc = 0;
            ErrorsOther = 0;
            NumberOfReads = 0;
        }

        /// <summary>
        /// Runs on a worker thread started by PanelCmdExecute. It clears the read grid, including
        /// the master row from LoadDataGrid, because result rows arrive through the test's event
        /// instead.
        /// </summary>
        public void StartDriverTest()
        {
            ClearDriverTest();
            ReadDataSourceMaster.Clear();

            //Connection
            ModbusDriverTest? driverTest = GetTestInstance();
            // The request text comes from the freshly built test instance.
            RequestString = driverTest.RequestString;

            // Subscribing before sending makes sure every row produced during the send reaches the
            // grid. Unsubscribing afterwards detaches this view model from the discarded instance.
            RegisterAddRowEvent(driverTest);

            // Read-write requests send the values currently in the write grid; other requests only
            // read, RequestNumber times.
            if (driverTest.Request.IsReadWriteRequest())
            {
                driverTest.SendModbusWriteRequests(WriteDataSource.ToList(), RequestNumber);
            }
            else
            {
                driverTest.SendModbusReadRequests(RequestNumber);
            }
            UnregisterAddRowEvent(driverTest);

            OpenFirstRowDetail();

            // The connection is closed after the grid detail is opened.
            driverTest.CloseTestConnection();
        }

        private void UnregisterAddRowEvent(ModbusDriverTest driverTest)
        {
            driverTest.NewRowDataAdded -= NewRowAddedEvent;
        }

        private void RegisterAddRowEvent(ModbusDriverTest driverTest)
        {
            driverTest.NewRowDataAdded += NewRowAddedEvent;
        }

        /// <summary>
        /// Each row from the test is appended to the read grid and classified into the error
        /// counters.
        /// </summary>
        private void NewRowAddedEvent(object sender, NewRowDataEventArgs e)
        {
                ReadDataSourceMaster.Add(e.row);
                UpdateErrorCounters(e.row.ModbusError);
        }

        /// <summary>
        /// Builds the test instance for the selected transport; any type not listed falls back to
        /// RTU.
        /// </summary>
        private ModbusDriverTest GetTestInstance()
        {
            TestTypeEnum selectedType = PanelTestSettings.TestTypeSelected.Type;
            ModbusDriverTest driverTest;

            switch (selectedType)
            {
                case TestTypeEnum.RTU_COM:
                    driverTest = GetRtuTestInstance();
                    break;
                case TestTypeEnum.TCP_IP:
                    driverTest = GetTcpTestInstance();
                    break;
                case TestTypeEnum.UWP_GATEWAY:
                    driverTest = GetGatewayTestInstance();
                    break;
                case TestTypeEnum.CG_SECURE_BRIDGE:
                    driverTest = GetSecureBridgeTestInstance();
                    break;
                default:
                    driverTest = GetRtuTestInstance();
                    break;
            }

            // Passes this view model and the name of IsWorking to the test.
            driverTest.SetWorkingProperty(this, nameof(IsWorking));

            return driverTest;
        }

        /// <summary>
        /// The port name comes from the selected type's own setting. For TCP_IP the name stays
        /// empty, and only the RTU, gateway and bridge builders call this method. int.Parse throws
        /// on non-numeric baud rate or data bits; during Start that exception reaches the catch in
        /// PanelCmdExecute and is shown in a dialog.
        /// </summary>
        private System.IO.Ports.SerialPort GetSerialPort()
        {
            var selectedPort = string.Empty;
            switch (PanelTestSettings.TestTypeSelected.Type)
            {
                case TestTypeEnum.CG_SECURE_BRIDGE:
                    selectedPort = PanelTestSettings.CgSecureBridgeSerial;
                    break;
                case TestTypeEnum.UWP_GATEWAY:
                    selectedPort = PanelTestSettings.UwpGatewaySerial;
                    break;
                case TestTypeEnum.RTU_COM:
                    selectedPort = PanelTestSettings.PcComPort;
                    break;
            }

            return ModbusClient.CreateSerialPort(
                                portName: selectedPort,
                                baudRate: int.Parse(PanelTestSettings.BaudRate),
                                dataBits: int.Parse(PanelTestSettings.DataBits),
                                parity: PanelTestSettings.Parity.GetSerialParity(),
                                stopBits: PanelTestSettings.StopBit.GetStopBitsParity(),
                                timeout: PanelTestSettings.CommunicationTimeOut);
        }

        /// <summary>
        /// The gateway test gets both a TCP client and a serial port.
        /// </summary>
        private ModbusDriverTest GetGatewayTestInstance()
        {
            var tcpClient = GetTcpClient();
            var serialPort = GetSerialPort();
            var modbusRequest = GetModbusRequest();
            var driverVariables = GetFrameVariables();
            var formatter = new ModbusDataFormatter(modbusRequest);
            var modbusClient = new ModbusClient();
            var driverTest = new ModbusDriverTestUwpGateway(modbusClient, formatter);

            driverTest.Initialize(tcpClient, serialPort, modbusRequest);

            return driverTest;
        }

        /// <summary>
        /// Like the gateway, but also passes the bridge type code, which also decides the TCP
        /// endpoint in GetTcpClient.
        /// </summary>
        private ModbusDriverTest GetSecureBridgeTestInstance()
        {
            var tcpClient = GetTcpClient();
            var serialPort = GetSerialPort();
            var modbusRequest = GetModbusRequest();
            var driverVariables = GetFrameVariables();
            var formatter = new ModbusDataFormatter(modbusRequest);
            var modbusClient = new ModbusClient();
            var driverTest = new ModbusDriverTestSecureBridge(modbusClient, formatter);

            driverTest.Initialize(tcpClient, serialPort, modbusRequest, PanelTestSettings.SecureBridgeTypeCode);

            return driverTest;
        }

        /// <summary>
        /// The RTU test uses only the serial port.
        /// </summary>
        private ModbusDriverTest GetRtuTestInstance()
        {
            var serialPort = GetSerialPort();
            var modbusRequest = GetModbusRequest();
            var formatter = new ModbusDataFormatter(modbusRequest);
            var modbusClient = new ModbusClient();
            var driverTest = new ModbusDriverTestRtu(modbusClient, formatter);

            driverTest.Initialize(serialPort, modbusRequest);

            return driverTest;
        }

        /// <summary>
        /// The TCP test uses only a TCP client.
        /// </summary>
        private ModbusDriverTest GetTcpTestInstance()
        {
            var tcpClient = GetTcpClient();
            var modbusRequest = GetModbusRequest();
            var driverVariables = GetFrameVariables();
            var formatter = new ModbusDataFormatter(modbusRequest);
            var modbusClient = new ModbusClient();
            var driverTest = new ModbusDriverTestTcp(modbusClient, formatter);

            driverTest.Initialize(tcpClient, modbusRequest);

            return driverTest;
        }

        /// <summary>
        /// Needs both FrameSelectedItem and DriverInfo set; the address map size decides how
        /// variables are laid out.
        /// </summary>
        private DriverVar[] GetFrameVariables()
        {
            return ModbusRequestHelper.GetFrameVariables(FrameSelectedItem, DriverInfo.DriverItem.AddressMapSize).ToArray();
        }

        /// <summary>
        /// Combines the panel's device address, timeout and interframe rate with the selected frame
        /// and its variables into one request description.
        /// </summary>
        private ModbusRequest GetModbusRequest()
        {
            return ModbusRequestHelper.GetModbusRequestParameters(
                deviceAddress: PanelTestSettings.ModbusAddress,
                frameSelected: FrameSelectedItem,
                frameVariables: GetFrameVariables(),
                timeout: PanelTestSettings.CommunicationTimeOut,
                interframe: PanelTestSettings.InterframeRate,
                mapSize: DriverInfo.DriverItem.AddressMapSize);
        }

        /// <summary>
        /// Picks the endpoint by test type. A secure bridge over WIFI uses the bridge address with
        /// fixed port 503; other bridge types reuse the plain TCP settings. When connecting fails,
        /// CreateTcpClient yields null plus a code and message in its out tuple, and the null
        /// client is returned as it is.
        /// </summary>
        private System.Net.Sockets.TcpClient GetTcpClient()
        {
            string ip = "";
            int port = 0;

            switch (PanelTestSettings.TestTypeSelected.Type)
            {
                case TestTypeEnum.TCP_IP:
                    ip = PanelTestSettings.TcpIpAddress;
                    port = PanelTestSettings.TcpIpPort;
                    break;
                case TestTypeEnum.UWP_GATEWAY:
                    ip = PanelTestSettings.UwpGatewayAddress;
                    port = PanelTestSettings.UwpGatewayPort;
                    break;
                case TestTypeEnum.CG_SECURE_BRIDGE:
                    if (PanelTestSettings.SecureBridgeTypeCode == TestSecureBridgeEnum.WIFI)
                    {
                        ip = PanelTestSettings.CgSecureBridgeUwpAddress;
                        port = 503;
                    }
                    else
                    {
                        ip = PanelTestSettings.TcpIpAddress;
                        port = PanelTestSettings.TcpIpPort;
                    }
                    break;
            }

            var Client = ModbusClient.CreateTcpClient(ip, port, PanelTestSettings.CommunicationTimeOut, out var item);

            var error = new ModbusError();
            if (Client == null)
            {
                error.ExceptionCode = item.Item1;
                error.ErrorMessage = item.Item2;
            }
                
            return Client;
        }

        /// <summary>
        /// Only sets IsWorking to false, on the dispatcher thread. The test instance was given this
        /// property by name in GetTestInstance.
        /// </summary>
        public void StopDriverTest()
        {
            ThreadDispatcher.InvokeIfRequired(() =>
            {
                IsWorking = false;
            });
        }

        /// <summary>
        /// Every result counts as one read, and known exception codes raise their own counter.
        /// Example: a timeout row adds 1 to NumberOfReads and 1 to ErrorsTimeout. None adds only
        /// the read, and any unlisted code goes to ErrorsOther.
        /// </summary>
        internal void UpdateErrorCounters(ModbusError error)
        {
            NumberOfReads++;
            switch (error.ExceptionCode)
            {
                case ExcCodes.IllegalDataAddress:
                    ErrorsAddress++;
                    break;
                case ExcCodes.IllegalDataValue:
                    ErrorsData++;
                    break;
                case ExcCodes.ErrorCommunicationTimeout:
                    ErrorsTimeout++;
                    break;
                case ExcCodes.ErrorInvalidCrc:
                    ErrorsCrc++;
                    break;
                case ExcCodes.None:
                    break;
                default:
                    ErrorsOther++;
                    break;
            }
        }

        /// <summary>
        /// Runs on a worker thread. For any type other than the secure bridge, StartModbusBridge
        /// returns true, so the result is simply "connected" with a green icon.
        /// </summary>
        public void BridgeConnection()
        {
            ConnectionIcon = GetColor(Status.Disabled);
            IsConnecting = true;
            // Setting IsConnected also swaps the visible Connect and Disconnect commands.
            IsConnected = StartModbusBridge(PanelTestSettings.TestTypeSelected.Type);

            IsConnecting = false;

            if(IsConnected)
            {
                TestStartEnable = true;
                TestStopEnable = true;
            }


            // On failure the specific bridge message is shown if there is one, else a generic
            // localized internal error.
            if (!IsConnected)
            {
                TestStartEnable = false;
                TestStopEnable = false;
                ConnectionIcon = GetColor(Status.Error);
                if (!string.IsNullOrEmpty(BridgeErrorMsg))
                {
                    Dialog.ShowDialogError(BridgeErrorMsg, DialogChoices.Ok);
                }
                else
                {
                    Dialog.ShowDialogError(UserMessages.ErrorInternal.Localize(), DialogChoices.Ok);
                }
            }
            else
            {
                ConnectionIcon = GetColor(Status.Ok);
            }
        }

        /// <summary>
        /// IsConnecting is raised while IsConnected is still true, so ConnectingString reads as
        /// disconnecting during the stop. The icon stays gray afterwards.
        /// </summary>
        public void BridgeDisconnection()
        {
            ConnectionIcon = GetColor(Status.Disabled);
            IsConnecting = true;

            StopModbusBridge(PanelTestSettings.TestTypeSelected.Type);

            IsConnected = false;
            IsConnecting = false;
            TestStartEnable = false;
            TestStopEnable = false;
        }

        /// <summary>
        /// Starts a bridge connection only for the secure bridge type; all other types succeed at
        /// once. Each failure leaves its reason in BridgeErrorMsg for BridgeConnection.
        /// </summary>
        internal bool StartModbusBridge(TestTypeEnum testType)
        {
            if (testType != TestTypeEnum.CG_SECURE_BRIDGE)
            {
                return true;
            }

            // A missing password fails before any connection object is created.
            if(PanelTestSettings.CgSecureBridgePassword.IsNullOrEmpty())
            {
                BridgeErrorMsg = UserMessages.DriverTestBridgePasswordMissing;
                return false;
            }

            UwpBridgeConn = new ConnectionUwpBridgeBase();
            // The special flag is on only when the loaded driver's protocol is MODBUS. A null
            // DriverInfo or DriverItem makes the comparison false.
            var status = UwpBridgeConn.Start(
                address: PanelTestSettings.CgSecureBridgeUwpAddress,
                password: PanelTestSettings.CgSecureBridgePassword,
                port: (uint)PanelTestSettings.CgSecureBridgePort,
                specialV3:(DriverInfo?.DriverItem?.Protocol == ObjectModel.ModbusDriverEditor.Common.PROTOCOL_TYPE.MODBUS) ? true : false);

            // A null status becomes the generic connection failure text. A status other than OK
            // reports its own error text in the same format.
            if (status == null)
            {
                BridgeErrorMsg = string.Format(UserMessages.DriverTestBridgeCheckConnectionSettings, UserMessages.DriverTestBridgeConnectionFailure);
                return false;
            }
            else if(status?.status != START_STATUS.OK)
            {
                BridgeErrorMsg = string.Format(UserMessages.DriverTestBridgeCheckConnectionSettings, status.error);
                return false;
            }

            return true;
        }

        /// <summary>
        /// The null-conditional call makes a stop before any started connection do nothing. The
        /// connection object is kept after stopping.
        /// </summary>
        internal void StopModbusBridge(TestTypeEnum testType)
        {
            if (testType != TestTypeEnum.CG_SECURE_BRIDGE)
            {
                return;
            }

            UwpBridgeConn?.Stop();
        }
        #endregion
        #region Change Layout methods

        public ShowSearchPanelMode SearchPanelMode
        {
            get => mph;
            set
            {
                if (mph == value) { return; }

                mph = value;
                OnPropertyChanged(nameof(SearchPanelMode));
            }
        }
        
        public PanelCommand PanelCmd
        {
            get => _PanelCmd;
            set
            {
                if (object.Equals(_PanelCmd, value)) { return; }

                _PanelCmd = value;
                OnPropertyChanged(nameof(PanelCmd));
            }
        }

        /// <summary>
        /// Dispatches panel commands by name; "Open" and unknown names do nothing. Start, Connect
        /// and Disconnect each run on a new thread so the UI thread is not blocked during I/O.
        /// </summary>
        public void PanelCmdExecute(string cmd)
        {
            switch (cmd)
            {
                case "Open":
                    
                    break;
                case "ToggleSearchPanelLocation":
                    // Flips between Always and Never; any other current mode becomes Always.
                    SearchPanelMode = SearchPanelMode == ShowSearchPanelMode.Always ? ShowSearchPanelMode.Never : ShowSearchPanelMode.Always;
                    break;
                case "Start":
                    var threadStart = new Thread(() =>
                    {
                        // Any exception during a test clears IsWorking and shows its message in an
                        // error dialog.
                        try
                        {
                            StartDriverTest();
                        }
                        catch (Exception ex)
                        {
                            StopDriverTest();
                            Dialog.ShowDialogError(ex.Message, DialogChoices.Ok);
                        }
                    });
                    threadStart.Start();
                    break;
                case "Stop":
                    StopDriverTest();
                    break;
                case "Connect":
                    var threadConnect = new Thread(() =>
                    {
                        BridgeConnection();
                    });
                    threadConnect.Start();
                    break;
                case "Disconnect":
                    var threadDisconnect = new Thread(() =>
                    {
                        BridgeDisconnection();
                    });
                    threadDisconnect.Start();
                    break;
            }
        }
        #endregion
        #region Function SetTrafficLightStatus
        /// <summary>
        /// This maps a connection status to a colour for the indicator: gray for disabled or
        /// unmatched values, green for OK and red for an error. A new brush is created on every
        /// call.
        /// </summary>
        public static Brush GetColor(TrafficLigth.Status status)
        {
            Brush brush;
            switch (status)
            {
                case Status.Disabled:
                    brush = (Brush)new BrushConverter().ConvertFrom("Gray");
                    break;
                case Status.Ok:
                    brush = (Brush)new BrushConverter().ConvertFrom("Green");
                    break;
                case Status.Error:
                    brush = (Brush)new BrushConverter().ConvertFrom("Red");
                    break;
                default:
                    brush = (Brush)new BrushConverter().ConvertFrom("Gray");
                    break;
            };

            return brush;
        }
        #endregion
    }
}

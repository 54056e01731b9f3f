namespace FENTATIA.UI.Controls.CarParkDiagnosticManager
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Windows;
    using DevExpress.Xpf.Core;
    using DevExpress.Xpf.Core.Native;
    using Microsoft.Win32;
    using NLog;
    using FENTATIA.Model.Installation;
    using FENTATIA.Model.Interfaces;
    using FENTATIA.Model.Tasks.V2.CarParkCalibrationCommand.Events;
    using FENTATIA.Model.Management.CarParkLlpManager.Tokens.Response;
    using FENTATIA.ObjectModel.OptionModels.CarParkModels;
    using FENTATIA.UI.Properties;
    using FENTATIA.UI.Controls.CarParkDiagnosticManager;

    public partial class UcCarParkDiagnosticManagerViewModel : BaseViewModel, FENTATIA.Model.Interfaces.ILiveSubscriber
    {
        #region PROPERTIES

        private string _filterDiagnosticObjectText;
        public string FilterDiagnosticObjectText
        {
            get
            {
                return this._filterDiagnosticObjectText;
            }
            set
            {
                if (this._filterDiagnosticObjectText != value)
                {
                    this._filterDiagnosticObjectText = value;
                    this.OnPropertyChanged("FilterDiagnosticObjectText");
                    // Every changed value starts the input delay timer, so filtering follows
                    // typing instead of running on each keystroke. Assigning the same text again
                    // returns early and does not start the timer.
                    this._inputDelayDiagnosticTimer.Start();
                }
            }
        }

        public bool PropertyGridControlIsEnabled
        {
            get
            {
                // Rules, checked in order: false while work is in progress; false if any checked
                // module has ParentId -1; if a counter module is checked, true only when no line
                // module is also checked; otherwise true. For example, one counter plus one line
                // module gives false, and two counter modules give true. This property has no
                // backing field and raises no notification itself, so the view only re-reads it
                // when a notification is raised for its name.
                return !this._isWorking ?
                       (!this.CheckedModules.Where(p => p.ParentId == -1).Any() ?
                            (this.CheckedModules.Where(p => p.IsCounterModule).Any() ?
                                 !this.CheckedModules.Where(p => p.IsLineModule).Any() : true) : false) : false;
            }
        }

        ModuleData _selectedSensor;
        /// <summary>
        /// This property contains the currently selected module/location to set data.
        /// </summary>
        public ModuleData SelectedSensor
        {
            get { return this._selectedSensor; }
            set
            {
                // SelectedSensor is compared by reference, so assigning a different object with
                // equal data still notifies both names.
                if (this._selectedSensor != value)
                {
                    this._selectedSensor = value;
                    this.OnPropertyChanged("SelectedSensor");
                    // CurrentSelectedRowProperty is derived from SelectedSensor, so it must be
                    // notified together with it or the displayed row name goes stale.
                    this.OnPropertyChanged("CurrentSelectedRowProperty");
                }
            }
        }

        ObservableCollection<ModuleData> _selectedSensors;
        /// <summary>
        /// This property contains the currently selected modules/locations to set data.
        /// </summary>
        public ObservableCollection<ModuleData> SelectedSensors
        {
            get { return this._selectedSensors; }
            set
            {
                if (this._selectedSensors != value)
                {
                    this._selectedSensors = value;
                    this.OnPropertyChanged("SelectedSensors");
                }
            }
        }

        /// <summary>
        /// This property identifies the name of the currently selected row and adds it to the title of the
        /// Windows form that contains the modules/locations data grid.
        /// </summary>
        public string CurrentSelectedRowProperty
        {
            get
            {
                // An empty string, not null, is returned when nothing is selected, so bindings
                // always receive a string.
                if (this.SelectedSensor != null)
                    return this.SelectedSensor.RowTooltip;
                return string.Empty;
            }
        }

        private int _lastSensorIdUpdate;

        private int LastSensorIdUpdate
        {
            get
            {
                return this._lastSensorIdUpdate;
            }
            set
            {
                // This property is private, yet it still raises a change notification under its
                // name.
                if (this._lastSensorIdUpdate == value)
                    return;
                this._lastSensorIdUpdate = value;
                this.OnPropertyChanged("LastSensorIdUpdate");
            }
        }

        private bool _enableLocalCalibration;
        // In the setup form this section remains reserved for the BASIC OPTIONS *****************************************
        // ---------------------------------------------------------------------------------------------------------------

        private double _vacantDistance;
        private double _globalVacantDistance;
        /// <summary>
        /// This property is used to showcase the vacant distance setting which the user wants to set ONLY from
        /// the top navigation bar.
        /// </summary>
        public double GlobalVacantDistance
        {
            get
            {
                return this._globalVacantDistance;
            }
            set
            {
                if (this._globalVacantDistance != value)
                {
                    this._globalVacantDistance = value;
                    this.OnPropertyChanged("GlobalVacantDistance");
                }
            }
        }

        private int _sdNetwork;
        public int SdNetwork
        {
            get { return this._sdNetwork; }
            set
            {
                if (this._sdNetwork != value)
                {
                    this._sdNetwork = value;
                    this.OnPropertyChanged("SdNetwork");
                }
            }
        }

        private int _sdData1;
        public int SdData1
        {
            get { return this._sdData1; }
            set
            {
                if (this._sdData1 != value)
                {
                    this._sdData1 = value;
                    this.OnPropertyChanged("SdData1");
                }
            }
        }

        private int _sdData2;
        public int SdData2
        {
            get { return this._sdData2; }
            set
            {
                if (this._sdData2 != value)
                {
                    this._sdData2 = value;
                    this.OnPropertyChanged("SdData2");
                }
            }
        }

        private int _sdData3;
        public int SdData3
        {
            get { return this._sdData3; }
            set
            {
                if (this._sdData3 != value)
                {
                    this._sdData3 = value;
                    this.OnPropertyChanged("SdData3");
                }
            }
        }

        private int _sdData4;
        public int SdData4
        {
            get { return this._sdData4; }
            set
            {
                if (this._sdData4 != value)
                {
                    this._sdData4 = value;
                    this.OnPropertyChanged("SdData4");
                }
            }
        }

        private int _sdData5;
        public int SdData5
        {
            get { return this._sdData5; }
            set
            {
                if (this._sdData5 != value)
                {
                    this._sdData5 = value;
                    this.OnPropertyChanged("SdData5");
                }
            }
        }

        private int _sdResponse1;
        private int _sdResponse2;
        private int _sdResponse3;
        private int _sdResponse4;
        private int _sdResponse5;
        #region LINE CONFIGURATION FIELDS

        private Dictionary<AvailableModeSensor, string> _lineAvailableModes;
        public Dictionary<AvailableModeSensor, string> LineAvailableModes
        {
            get
            {
                return this._lineAvailableModes;
            }
            set
            {
                // object.Equals compares these dictionaries by reference. Assigning a new
                // dictionary with the same content still notifies, while changing entries in the
                // current instance notifies nothing.
                if (object.Equals(this._lineAvailableModes, value))
                    return;
                this._lineAvailableModes = value;
                this.OnPropertyChanged("LineAvailableModes");
            }
        }

        private Dictionary<AvailableFilter, string> _lineAvailableFilters;
        public Dictionary<AvailableFilter, string> LineAvailableFilters
        {
            get
            {
                return this._lineAvailableFilters;
            }
            set
            {
                if (object.Equals(this._lineAvailableFilters, value))
                    return;
                this._lineAvailableFilters = value;
                this.OnPropertyChanged("LineAvailableFilters");
            }
        }

        private Dictionary<AvailableFilter, string> _counterAvailableFilters;
        public Dictionary<AvailableFilter, string> CounterAvailableFilters
        {
            get
            {
                return this._counterAvailableFilters;
            }
            set
            {
                if (object.Equals(this._counterAvailableFilters, value))
                    return;
                this._counterAvailableFilters = value;
                this.OnPropertyChanged("CounterAvailableFilters");
            }
        }

        private AvailableModeSensor _lineSelectedMode;
        public AvailableModeSensor LineSelectedMode
        {
            get
            {
                return this._lineSelectedMode;
            }
            set
            {
                if (this._lineSelectedMode != value)
                {
                    this._lineSelectedMode = value;
                    this.OnPropertyChanged("LineSelectedMode");
                    // InDebugAndLaneModeOptionActive depends on the selected mode, so it is
                    // notified here. Debug mode is not tracked, so a change in that flag is not
                    // announced.
                    this.OnPropertyChanged("InDebugAndLaneModeOptionActive");
                }
            }
        }

        private bool _lineSelectedBayWidth;
        public bool LineSelectedBayWidth
        {
            get
            {
                return this._lineSelectedBayWidth;
            }
            set
            {
                if (this._lineSelectedBayWidth != value)
                {
                    this._lineSelectedBayWidth = value;
                    this.OnPropertyChanged("LineSelectedBayWidth");
                }
            }
        }

        private AvailableFilter _lineSelectedFilters;
        public AvailableFilter LineSelectedFilters
        {
            get
            {
                return this._lineSelectedFilters;
            }
            set
            {
                if (this._lineSelectedFilters != value)
                {
                    this._lineSelectedFilters = value;
                    this.OnPropertyChanged("LineSelectedFilters");
                }
            }
        }

        private bool _lineMainPeak;
        public bool LineMainPeak
        {
            get
            {
                return this._lineMainPeak;
            }
            set
            {
                if (this._lineMainPeak != value)
                {
                    this._lineMainPeak = value;
                    this.OnPropertyChanged("LineMainPeak");
                }
            }
        }

        private bool _lineCalLimit;
        public bool LineCalLimit
        {
            get
            {
                return this._lineCalLimit;
            }
            set
            {
                if (this._lineCalLimit != value)
                {
                    this._lineCalLimit = value;
                    this.OnPropertyChanged("LineCalLimit");
                }
            }
        }

        private bool _linePeaksZone;
        public bool LinePeaksZone
        {
            get
            {
                return this._linePeaksZone;
            }
            set
            {
                if (this._linePeaksZone != value)
                {
                    this._linePeaksZone = value;
                    this.OnPropertyChanged("LinePeaksZone");
                }
            }
        }

        private bool _linePeaksLimit;
        public bool LinePeaksLimit
        {
            get
            {
                return this._linePeaksLimit;
            }
            set
            {
                if (this._linePeaksLimit != value)
                {
                    this._linePeaksLimit = value;
                    this.OnPropertyChanged("LinePeaksLimit");
                }
            }
        }

        private double _lineVacantDistance;
        public double LineVacantDistance
        {
            get
            {
                return this._lineVacantDistance;
            }
            set
            {
                if (this._lineVacantDistance != value)
                {
                    this._lineVacantDistance = value;
                    this.OnPropertyChanged("LineVacantDistance");
                }
            }
        }

        private double _lineOccupiedThreshold;
        public double LineOccupiedThreshold
        {
            get
            {
                return this._lineOccupiedThreshold;
            }
            set
            {
                if (this._lineOccupiedThreshold != value)
                {
                    this._lineOccupiedThreshold = value;
                    this.OnPropertyChanged("LineOccupiedThreshold");
                }
            }
        }

        private double _lineMaxDistance;
        public double LineMaxDistance
        {
            get
            {
                return this._lineMaxDistance;
            }
            set
            {
                if (this._lineMaxDistance != value)
                {
                    this._lineMaxDistance = value;
                    this.OnPropertyChanged("LineMaxDistance");
                }
            }
        }

        private bool _lineColorTable;
        public bool LineColorTable
        {
            get
            {
                return this._lineColorTable;
            }
            set
            {
                if (this._lineColorTable != value)
                {
                    this._lineColorTable = value;
                    this.OnPropertyChanged("LineColorTable");
                }
            }
        }

        /// <summary>
        /// Returns a Visibility rather than a bool so it can be bound directly to element
        /// visibility.
        /// </summary>
        public Visibility InDebugAndLaneModeOptionActive
        {
            get
            {
                // Visible only when installation debug mode is on and the line mode is Lane. Debug
                // mode is read on every get, so the result follows the installation flag only when
                // the binding is refreshed.
                return FENTATIA.Model.Installation.Installation.GetInstance().IsDebugMode &&
                       this.LineSelectedMode == AvailableModeSensor.Lane
                       ? Visibility.Visible
                       : Visibility.Collapsed;
            }
        }

        #endregion

        #region COUNTER CONFIGURATION FIELDS

        private AvailableFilter _counterSelectedFilters;
        /// <summary>
        /// This property is used to showcase the counter filters setting which the user wants to set from
        /// the configuration panel.
        /// </summary>
        public AvailableFilter CounterSelectedFilters
        {
            get
            {
                return this._counterSelectedFilters;
            }
            set
            {
                if (this._counterSelectedFilters != value)
                {
                    this._counterSelectedFilters = value;
                    this.OnPropertyChanged("CounterSelectedFilters");
                }
            }
        }

        private bool _counterPeaksLimit;
        /// <summary>
        /// This property is used to showcase the counter peaks limit setting which the user wants to set from
        /// the configuration panel.
        /// </summary>
        public bool CounterPeaksLimit
        {
            get
            {
                return this._counterPeaksLimit;
            }
            set
            {
                if (this._counterPeaksLimit != value)
                {
                    this._counterPeaksLimit = value;
                    this.OnPropertyChanged("CounterPeaksLimit");
                }
            }
        }

        private double _counterVacantDistance;
        /// <summary>
        /// This property is used to showcase the counter vacant distance setting which the user wants to set from
        /// the configuration panel.
        /// </summary>
        public double CounterVacantDistance
        {
            get
            {
                return this._counterVacantDistance;
            }
            set
            {
                if (this._counterVacantDistance != value)
                {
                    this._counterVacantDistance = value;
                    this.OnPropertyChanged("CounterVacantDistance");
                }
            }
        }

        private double _counterOccupiedThreshold;
        /// <summary>
        /// This property is used to showcase the counter occupied threshold setting which the user wants to set from
        /// the configuration panel.
        /// </summary>
        public double CounterOccupiedThreshold
        {
            get
            {
                return this._counterOccupiedThreshold;
            }
            set
            {
                if (this._counterOccupiedThreshold != value)
                {
                    this._counterOccupiedThreshold = value;
                    this.OnPropertyChanged("CounterOccupiedThreshold");
                }
            }
        }

        private double _counterMaxDistance;
        /// <summary>
        /// This property is used to showcase the counter Peak Threshold Value setting which the user wants to set from
        /// the configuration panel.
        /// </summary>
        public double CounterMaxDistance
        {
            get
            {
                return this._counterMaxDistance;
            }
            set
            {
                if (this._counterMaxDistance != value)
                {
                    this._counterMaxDistance = value;
                    this.OnPropertyChanged("CounterMaxDistance");
                }
            }
        }

        private bool _counterSelectedBayWidth;
        /// <summary>
        /// This property is used to showcase the counter set bay width setting which the user wants to set from
        /// the configuration panel.
        /// </summary>
        public bool CounterSelectedBayWidth
        {
            get
            {
                return this._counterSelectedBayWidth;
            }
            set
            {
                if (this._counterSelectedBayWidth != value)
                {
                    this._counterSelectedBayWidth = value;
                    this.OnPropertyChanged("CounterSelectedBayWidth");
                }
            }
        }

        private bool _counterPeaksZone;
        /// <summary>
        /// This property is used to showcase the counter peaks zone setting which the user wants to set from
        /// from the configuration panel.
        /// </summary>
        public bool CounterPeaksZone
        {
            get
            {
                return this._counterPeaksZone;
            }
            set
            {
                if (this._counterPeaksZone != value)
                {
                    this._counterPeaksZone = value;
                    this.OnPropertyChanged("CounterPeaksZone");
                }
            }
        }

        private bool _counterCalLimit;
        /// <summary>
        /// This property is used to showcase the counter cal limit setting which the user wants to set from
        /// from the configuration panel.
        /// </summary>
        public bool CounterCalLimit
        {
            get
            {
                return this._counterCalLimit;
            }
            set
            {
                if (this._counterCalLimit != value)
                {
                    this._counterCalLimit = value;
                    this.OnPropertyChanged("CounterCalLimit");
                }
            }
        }

        private bool _counterMainPeak;
        /// <summary>
        /// This property is used to showcase the counter main peak setting which the user wants to set from
        /// from the configuration panel.
        /// </summary>
        public bool CounterMainPeak
        {
            get
            {
                return this._counterMainPeak;
            }
            set
            {
                if (this._counterMainPeak != value)
                {
                    this._counterMainPeak = value;
                    this.OnPropertyChanged("CounterMainPeak");
                }
            }
        }

        private bool _counterColorTable;
        /// <summary>
        /// This property is used to showcase the color table setting which the user wants to set from
        /// from the configuration panel.
        /// </summary>
        public bool CounterColorTable
        {
            get
            {
                return this._counterColorTable;
            }
            set
            {
                if (this._counterColorTable != value)
                {
                    this._counterColorTable = value;
                    this.OnPropertyChanged("CounterColorTable");
                }
            }
        }
        #endregion

        private int _progressBarValue;
        public int ProgressBarValue
        {
            get
            {
                return this._progressBarValue;
            }
            set
            {
                if (this._progressBarValue != value)
                {
                    this._progressBarValue = value;
                    this.OnPropertyChanged("ProgressBarValue");
                }
            }
        }

        private string _progressBarContent;
        public string ProgressBarContent
        {
            get
            {
                return _progressBarContent;
            }
            set
            {
                if (this._progressBarContent != value)
                {
                    this._progressBarContent = value;
                    this.OnPropertyChanged("ProgressBarContent");
                }
            }
        }

        private Visibility _progressBarVisibility;
        public Visibility ProgressBarVisibility
        {
            get
            {
                return this._progressBarVisibility;
            }
            set
            {
                if (this._progressBarVisibility != value)
                {
                    this._progressBarVisibility = value;
                    this.OnPropertyChanged("ProgressBarVisibility");
                }
            }
        }

        private bool _echoArrayIsEnabled;
        /// <summary>
        /// This property is used to enable echo array reading.
        /// </summary>
        public bool EchoArrayIsEnabled
        {
            get
            {
                return this._echoArrayIsEnabled;
            }
            set
            {
                if (this._echoArrayIsEnabled != value)
                {
                    this._echoArrayIsEnabled = value;
                    this.OnPropertyChanged("EchoArrayIsEnabled");
                }
            }
        }

        private bool _isEchoMaskEditShown;
        /// <summary>
        /// This property is used to show configuration fields which the user needs to set the data in the sensor.
        /// </summary>
        public bool IsEchoMaskEditShown
        {
            get
            {
                return this._isEchoMaskEditShown;
            }
            set
            {
                if (this._isEchoMaskEditShown != value)
                {
                    this._isEchoMaskEditShown = value;
                    this.OnPropertyChanged("IsEchoMaskEditShown");
                }
            }
        }

        #region DISTANCE MEASUREMENT SECTION
        private string _echoArrayDistanceMeasurement;
        private string _currentGraphDataInReading;
        /// <summary>
        /// This property is used to showcase the latest data in the graph to analyse the real time reading.
        /// </summary>
        public string CurrentGraphDataInReading
        {
            get
            {
                // Null or empty reads back as an empty string, with no label. Any other value gets
                // the "Current reading: " prefix, so the same double-wrapping rule applies as for
                // the distance text.
                return string.IsNullOrEmpty(_currentGraphDataInReading) ? string.Empty : "Current reading: " + this._currentGraphDataInReading;
            }
            set
            {
                if (this._currentGraphDataInReading != value)
                {
                    this._currentGraphDataInReading = value;
                    this.OnPropertyChanged("CurrentGraphDataInReading");
                }
            }
        }
        #endregion

        #region CUSTOM MASK FIELDS
        private double _customMaskA0;
        /// <summary>
        /// This property is used to showcase the values of specific points of the
        /// Echo Mask Custom Chart.
        /// </summary>
        public double CustomMaskA0
        {
            get
            {
                return this._customMaskA0;
            }
            set
            {
                if (this._customMaskA0 != value)
                {
                    this._customMaskA0 = value;
                    this.OnPropertyChanged("CustomMaskA0");
                    // Each changed mask point redraws the custom echo mask chart. Setting all
                    // nineteen points one by one causes up to nineteen redraws, one per value that
                    // actually differs.
                    this.UpdateCustomEchoMaskChart();
                }
            }
        }

        private double _customMaskA1;
        /// <summary>
        /// This property is used to showcase the values of specific points of the
        /// Echo Mask Custom Chart.
        /// </summary>
        public double CustomMaskA1
        {
            get
            {
                return this._customMaskA1;
            }
            set
            {
                if (this._customMaskA1 != value)
                {
                    this._customMaskA1 = value;
                    this.OnPropertyChanged("CustomMaskA1");
                    this.UpdateCustomEchoMaskChart();
                }
            }
        }

        private double _customMaskB0;
        /// <summary>
        /// This property is used to showcase the values of specific points of the
        /// Echo Mask Custom Chart.
        /// </summary>
        public double CustomMaskB0
        {
            get
            {
                return this._customMaskB0;
            }
            set
            {
                if (this._customMaskB0 != value)
                {
                    this._customMaskB0 = value;
                    this.OnPropertyChanged("CustomMaskB0");
                    this.UpdateCustomEchoMaskChart();
                }
            }
        }

        private double _customMaskB1;
        /// <summary>
        /// This property is used to showcase the values of specific points of the
        /// Echo Mask Custom Chart.
        /// </summary>
        public double CustomMaskB1
        {
            get
            {
                return this._customMaskB1;
            }
            set
            {
                if (this._customMaskB1 != value)
                {
                    this._customMaskB1 = value;
                    this.OnPropertyChanged("CustomMaskB1");
                    this.UpdateCustomEchoMaskChart();
                }
            }
        }

        private double _customMaskC0;
        /// <summary>
        /// This property is used to showcase the values of specific points of the
        /// Echo Mask Custom Chart.
        /// </summary>
        public double CustomMaskC0
        {
            get
            {
                return this._customMaskC0;
            }
            set
            {
                if (this._customMaskC0 != value)
                {
                    this._customMaskC0 = value;
                    this.OnPropertyChanged("CustomMaskC0");
                    this.UpdateCustomEchoMaskChart();
                }
            }
        }

        private double _customMaskC1;
        /// <summary>
        /// This property is used to showcase the values of specific points of the
        /// Echo Mask Custom Chart.
        /// </summary>
        public double CustomMaskC1
        {
            get
            {
                return this._customMaskC1;
            }
            set
            {
                if (this._customMaskC1 != value)
                {
                    this._customMaskC1 = value;
                    this.OnPropertyChanged("CustomMaskC1");
                    this.UpdateCustomEchoMaskChart();
                }
            }
        }

        private double _customMaskD0;
        /// <summary>
        /// This property is used to showcase the values of specific points of the
        /// Echo Mask Custom Chart.
        /// </summary>
        public double CustomMaskD0
        {
            get
            {
                return this._customMaskD0;
            }
            set
            {
                if (this._customMaskD0 != value)
                {
                    this._customMaskD0 = value;
                    this.OnPropertyChanged("CustomMaskD0");
                    this.UpdateCustomEchoMaskChart();
                }
            }
        }

        private double _customMaskD1;
        /// <summary>
        /// This property is used to showcase the values of specific points of the
        /// Echo Mask Custom Chart.
        /// </summary>
        public double CustomMaskD1
        {
            get
            {
                return this._customMaskD1;
            }
            set
            {
                if (this._customMaskD1 != value)
                {
                    this._customMaskD1 = value;
                    this.OnPropertyChanged("CustomMaskD1");
                    this.UpdateCustomEchoMaskChart();
                }
            }
        }

        private double _customMaskE0;
        /// <summary>
        /// This property is used to showcase the values of specific points of the
        /// Echo Mask Custom Chart.
        /// </summary>
        public double CustomMaskE0
        {
            get
            {
                return this._customMaskE0;
            }
            set
            {
                if (this._customMaskE0 != value)
                {
                    this._customMaskE0 = value;
                    this.OnPropertyChanged("CustomMaskE0");
                    this.UpdateCustomEchoMaskChart();
                }
            }
        }

        private double _customMaskE1;
        /// <summary>
        /// This property is used to showcase the values of specific points of the
        /// Echo Mask Custom Chart.
        /// </summary>
        public double CustomMaskE1
        {
            get
            {
                return this._customMaskE1;
            }
            set
            {
                if (this._customMaskE1 != value)
                {
                    this._customMaskE1 = value;
                    this.OnPropertyChanged("CustomMaskE1");
                    this.UpdateCustomEchoMaskChart();
                }
            }
        }

        private double _customMaskF0;
        /// <summary>
        /// This property is used to showcase the values of specific points of the
        /// Echo Mask Custom Chart.
        /// </summary>
        public double CustomMaskF0
        {
            get
            {
                return this._customMaskF0;
            }
            set
            {
                if (this._customMaskF0 != value)
                {
                    this._customMaskF0 = value;
                    this.OnPropertyChanged("CustomMaskF0");
                    this.UpdateCustomEchoMaskChart();
                }
            }
        }

        private double _customMaskF1;
        /// <summary>
        /// This property is used to showcase the values of specific points of the
        /// Echo Mask Custom Chart.
        /// </summary>
        public double CustomMaskF1
        {
            get
            {
                return this._customMaskF1;
            }
            set
            {
                if (this._customMaskF1 != value)
                {
                    this._customMaskF1 = value;
                    this.OnPropertyChanged("CustomMaskF1");
                    this.UpdateCustomEchoMaskChart();
                }
            }
        }

        private double _customMaskG0;
        /// <summary>
        /// This property is used to showcase the values of specific points of the
        /// Echo Mask Custom Chart.
        /// </summary>
        public double CustomMaskG0
        {
            get
            {
                return this._customMaskG0;
            }
            set
            {
                if (this._customMaskG0 != value)
                {
                    this._customMaskG0 = value;
                    this.OnPropertyChanged("CustomMaskG0");
                    this.UpdateCustomEchoMaskChart();
                }
            }
        }

        private double _customMaskG1;
        /// <summary>
        /// This property is used to showcase the values of specific points of the
        /// Echo Mask Custom Chart.
        /// </summary>
        public double CustomMaskG1
        {
            get
            {
                return this._customMaskG1;
            }
            set
            {
                if (this._customMaskG1 != value)
                {
                    this._customMaskG1 = value;
                    this.OnPropertyChanged("CustomMaskG1");
                    this.UpdateCustomEchoMaskChart();
                }
            }
        }

        private double _customMaskHeight;
        /// <summary>
        /// This property is used to showcase the values of specific points of the
        /// Echo Mask Custom Chart.
        /// </summary>
        public double CustomMaskHeight
        {
            get
            {
                return this._customMaskHeight;
            }
            set
            {
                if (this._customMaskHeight != value)
                {
                    this._customMaskHeight = value;
                    this.OnPropertyChanged("CustomMaskHeight");
                    this.UpdateCustomEchoMaskChart();
                }
            }
        }

        private double _customMaskHA;
        /// <summary>
        /// This property is used to showcase the values of specific points of the
        /// Echo Mask Custom Chart.
        /// </summary>
        public double CustomMaskHA
        {
            get
            {
                return this._customMaskHA;
            }
            set
            {
                if (this._customMaskHA != value)
                {
                    this._customMaskHA = value;
                    this.OnPropertyChanged("CustomMaskHA");
                    this.UpdateCustomEchoMaskChart();
                }
            }
        }

        private double _customMaskHB;
        /// <summary>
        /// This property is used to showcase the values of specific points of the
        /// Echo Mask Custom Chart.
        /// </summary>
        public double CustomMaskHB
        {
            get
            {
                return this._customMaskHB;
            }
            set
            {
                if (this._customMaskHB != value)
                {
                    this._customMaskHB = value;
                    this.OnPropertyChanged("CustomMaskHB");
                    this.UpdateCustomEchoMaskChart();
                }
            }
        }

        private double _customMaskHC;
        /// <summary>
        /// This property is used to showcase the values of specific points of the
        /// Echo Mask Custom Chart.
        /// </summary>
        public double CustomMaskHC
        {
            get
            {
                return this._customMaskHC;
            }
            set
            {
                if (this._customMaskHC != value)
                {
                    this._customMaskHC = value;
                    this.OnPropertyChanged("CustomMaskHC");
                    this.UpdateCustomEchoMaskChart();
                }
            }
        }

        private double _customMaskHD;
        /// <summary>
        /// This property is used to showcase the values of specific points of the
        /// Echo Mask Custom Chart.
        /// </summary>
        public double CustomMaskHD
        {
            get
            {
                return this._customMaskHD;
            }
            set
            {
                if (this._customMaskHD != value)
                {
                    this._customMaskHD = value;
                    this.OnPropertyChanged("CustomMaskHD");
                    this.UpdateCustomEchoMaskChart();
                }
            }
        }

        private double _customMaskHE;
        /// <summary>
        /// This property is used to showcase the values of specific points of the
        /// Echo Mask Custom Chart.
        /// </summary>
        public double CustomMaskHE
        {
            get
            {
                return this._customMaskHE;
            }
            set
            {
                if (this._customMaskHE != value)
                {
                    this._customMaskHE = value;
                    this.OnPropertyChanged("CustomMaskHE");
                    this.UpdateCustomEchoMaskChart();
                }
            }
        }
        
        #endregion

        #region DEBUG MODE

        /// <summary>
        /// This flag allows the application to operate in debug mode support.
        /// </summary>
        public Visibility IsDebugMode
        {
            get
            {
                // Always the opposite of IsNotDebugMode. None of these three debug properties
                // raise a notification, so the view sees a new value only when it re-reads them.
                return FENTATIA.Model.Installation.Installation.GetInstance().IsDebugMode ? Visibility.Visible : Visibility.Collapsed;
            }
        }
        public Visibility IsNotDebugMode
        {
            get
            {
                return !FENTATIA.Model.Installation.Installation.GetInstance().IsDebugMode ? Visibility.Visible : Visibility.Collapsed;
            }
        }
        public bool IsDebugModeEnabled
        {
            get
            {
                return FENTATIA.Model.Installation.Installation.GetInstance().IsDebugMode;
            }
        }

        #endregion

        private List<object> _selectedWorkMode;
        /// <summary>
        /// This property stores selected items of the work mode combobox.
        /// </summary>
        public List<object> SelectedWorkMode
        {
            get { return this._selectedWorkMode; }
            set
            {
                // A changed list both notifies and reapplies the filters, so assigning it
                // repeatedly reapplies the filters each time.
                if (this._selectedWorkMode != value)
                {
                    this._selectedWorkMode = value;
                    this.OnPropertyChanged("SelectedWorkMode");
                    // The list is compared by reference. Adding to or removing from the current
                    // list neither notifies nor reapplies the filters; a new list instance must be
                    // assigned.
                    this.RaiseApplyFiltersCommand();
                }
            }
        }

        private ObservableCollection<AvailableWorkMode> _obsWorkMode;
        /// <summary>
        /// This property stores the work modes to load from the database to showcase.
        /// </summary>
        public ObservableCollection<AvailableWorkMode> ObsWorkMode
        {
            get { return this._obsWorkMode; }
            set
            {
                if (this._obsWorkMode != value)
                {
                    this._obsWorkMode = value;
                    this.OnPropertyChanged("ObsWorkMode");
                }
            }
        }

        #endregion

        /// <summary>
        /// Holds the window's localized texts as plain auto-properties. They raise no change
        /// notification, so values set after the view has bound to them are not shown.
        /// </summary>
        public class Localization
        {
            public string WindowTitle { get; set; }
            public string TxtTabCalibration { get; set; }
            public string TxtTabEchoMask { get; set; }
            public string TxtExecuteCalibration { get; set; }
            public string TxtEnableLocalButton { get; set; }
            public string TxtOverrideVacantDistance { get; set; }
            public string TxtSendCommand { get; set; }
            public string TxtRefreshSensorData { get; set; }
            public string TxtUpdating { get; set; }
            public string CmdConfirmLabel { get; set; }
            public string CmdCancelLabel { get; set; }
            public string CmdSendCommandLabel { get; set; }
            public string TxtAutomaticMode { get; set; }
            public string TxtStartCalibration { get; set; }
            public string TxtEchoArray { get; set; }
            public string TxtEchoImage { get; set; }
            public string TxtEchoMask { get; set; }
            public string TxtManualMode { get; set; }
            public string TxtSelectAll { get; set; }
            public string TxtUnSelectAll { get; set; }
            public string TxtRefreshData { get; set; }
            public string TxtSelectAllOfThisLocation { get; set; }
            public string TxtDeSelectAllOfThisLocation { get; set; }
            public string FindText { get; set; }
            public string TxtAddSelectedModules { get; set; }
            public string TxtUpdateDiagnostic { get; set; }
            public string TxtClearDiagnosticData { get; set; }
            public string TxtClearChartData { get; set; }
            public string TxtEditEchoMask { get; set; }
            public string TxtUserEchoMask { get; set; }
            public string TxtSetData { get; set; }
            public string TxtFilter { get; set; }
            public string TxtSetVacantDistance { get; set; }
            public string TxtName { get; set; }
            public string TxtSinAddress { get; set; }
            public string TxtLlp { get; set; }
            public string TxtWorkMode { get; set; }
            public string TxtPeaksLimit { get; set; }
            public string TxtVacantDistance { get; set; }
            public string TxtOccupiedThreshold { get; set; }
            public string TxtMaxDistancePeakThresold { get; set; }
            public string TxtCopyToClipboard { get; set; }
            public string TxtMultiEditing { get; set; }
            public string TxtApplyValue { get; set; }
            public string TxtApplyToAll { get; set; }
            public string TxtFields { get; set; }
            public string TxtApplyToColumn { get; set; }
            public string TxtLineModeDisplayName { get; set; }
            public string TxtLineBayWidthDisplayName { get; set; }
            public string TxtLineMainPeakDisplayName { get; set; }
            public string TxtLineCalLimitDisplayName { get; set; }
            public string TxtLineFilterDisplayName { get; set; }
            public string TxtLinePeakZoneDisplayName { get; set; }
            public string TxtLinePeakLimitDisplayName { get; set; }
            public string TxtLineVacantDistanceDisplayName { get; set; }
            public string TxtLineOccupiedThresholdDisplayName { get; set; }
            public string TxtLineMaxDistanceDisplayName { get; set; }
            public string TxtWriteData { get; set; }
            public string TxtModules { get; set; }
            public string TxtOptions { get; set; }
            public string TxtGenerateAllGraphs { get; set; }
            public string TxtApplyChanged { get; set; }
            public string TxtLoadFromExcel { get; set; }
            public string TxtGenerateChartsFile { get; set; }
            public string TxtColorTableDefaultDisplayName { get; set; }
            public string TxtSetColorTableDisplayName { get; set; }
        }
    }
}

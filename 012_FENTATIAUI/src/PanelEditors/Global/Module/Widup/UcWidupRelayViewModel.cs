/*
 * Edits the settings of one relay option. The constructor builds the fixed combo lists. OnLoad
 * caches the option as a WidupRelay, and OnUndo, OnDefault and OnSave then copy each setting
 * between that option and the bindable properties. Until a WidupRelay is cached, those three
 * methods do nothing. Settings stored as indexes call the inherited UpdateVisibility when they
 * change. OnUpdateVisibility turns the current indexes into panel visibility and into time labels
 * with units. OnCopyFrom takes every editable value from another panel of the same kind instead of
 * from the option.
 */
using System.Collections.Generic;
using System.Windows;
using FENTATIA.EngUnit;
using FENTATIA.Localization;
using FENTATIA.Localization.Keys;
using FENTATIA.ObjectModel.OptionModels.Modules.Widup;

namespace FENTATIA.UI.PanelEditors.Global.Module.Widup
{
    public class UcWidupRelayViewModel : GlobalPanelBaseSinViewModel
    {
        #region Private Properties
        /// <summary>
        /// Set by OnLoad. It stays null while Option is not a WidupRelay, and then undo, default
        /// and save return without doing anything.
        /// </summary>
        private FENTATIA.ObjectModel.OptionModels.Modules.Widup.WidupRelay _opt;
        /// <summary>
        /// Backing stores for the combo lists. Each maps the int held in the matching property to
        /// the text shown for it.
        /// </summary>
        private IDictionary<int, string> _PowerTxList;
        private IDictionary<int, string> _FailStateModeList;
        private IDictionary<int, string> _AnalogPackList;
        #endregion // Private Properties

        #region Public Properties
        private int _RouterId;
        public int RouterId
        {
            get => _RouterId;
            set
            {
                if (_RouterId != value)
                {
                    _RouterId = value;
                    OnPropertyChanged("RouterId");
                }
            }
        }

        private int _IsRouter;
        public int IsRouter
        {
            get => _IsRouter;
            set
            {
                if (_IsRouter != value)
                {
                    _IsRouter = value;
                    OnPropertyChanged("IsRouter");
                }
            }
        }

        private int _PowerTx;
        /// <summary>
        /// Key into PowerTxList. Like every property here, the setter raises PropertyChanged only
        /// when the value really differs, so assigning an unchanged value during undo or copy stays
        /// silent.
        /// </summary>
        public int PowerTx
        {
            get => _PowerTx;
            set
            {
                if (_PowerTx != value)
                {
                    _PowerTx = value;
                    OnPropertyChanged("PowerTx");
                }
            }
        }

        private int _Encrypt;
        public int Encrypt
        {
            get => _Encrypt;
            set
            {
                if (_Encrypt != value)
                {
                    _Encrypt = value;
                    OnPropertyChanged("Encrypt");
                }
            }
        }

        /// <summary>
        /// Display label rebuilt by OnUpdateVisibility from TimeHearConfig. It is never written to
        /// the option.
        /// </summary>
        private string _TimeHearConfigStr;
        public string TimeHearConfigStr
        {
            get => _TimeHearConfigStr;
            set
            {
                if (_TimeHearConfigStr != value)
                {
                    _TimeHearConfigStr = value;
                    OnPropertyChanged("TimeHearConfigStr");
                }
            }
        }
        private int _TimeHearConfig;
        /// <summary>
        /// A step index, not a time. OnUpdateVisibility converts it for display, and a change calls
        /// the inherited UpdateVisibility.
        /// </summary>
        public int TimeHearConfig
        {
            get => _TimeHearConfig;
            set
            {
                if (_TimeHearConfig != value)
                {
                    _TimeHearConfig = value;
                    OnPropertyChanged("TimeHearConfig");
                    UpdateVisibility();
                }
            }
        }

        private string _TimeoutConfigStr;
        public string TimeoutConfigStr
        {
            get => _TimeoutConfigStr;
            set
            {
                if (_TimeoutConfigStr != value)
                {
                    _TimeoutConfigStr = value;
                    OnPropertyChanged("TimeoutConfigStr");
                }
            }
        }
        private int _TimeoutConfig;
        /// <summary>
        /// A step index, shown in milliseconds by OnUpdateVisibility.
        /// </summary>
        public int TimeoutConfig
        {
            get => _TimeoutConfig;
            set
            {
                if (_TimeoutConfig != value)
                {
                    _TimeoutConfig = value;
                    OnPropertyChanged("TimeoutConfig");
                    UpdateVisibility();
                }
            }
        }

        private string _TimeHeartbeatStr;
        public string TimeHeartbeatStr
        {
            get => _TimeHeartbeatStr;
            set
            {
                if (_TimeHeartbeatStr != value)
                {
                    _TimeHeartbeatStr = value;
                    OnPropertyChanged("TimeHeartbeatStr");
                }
            }
        }
        private int _TimeHeartbeat;
        /// <summary>
        /// A step index on an 8-second scale, shown by OnUpdateVisibility.
        /// </summary>
        public int TimeHeartbeat
        {
            get => _TimeHeartbeat;
            set
            {
                if (_TimeHeartbeat != value)
                {
                    _TimeHeartbeat = value;
                    OnPropertyChanged("TimeHeartbeat");
                    UpdateVisibility();
                }
            }
        }

        private string _TimeOrphanStr;
        public string TimeOrphanStr
        {
            get => _TimeOrphanStr;
            set
            {
                if (_TimeOrphanStr != value)
                {
                    _TimeOrphanStr = value;
                    OnPropertyChanged("TimeOrphanStr");
                }
            }
        }
        private int _TimeOrphan;
        /// <summary>
        /// A step index on the same 8-second scale as TimeHeartbeat.
        /// </summary>
        public int TimeOrphan
        {
            get => _TimeOrphan;
            set
            {
                if (_TimeOrphan != value)
                {
                    _TimeOrphan = value;
                    OnPropertyChanged("TimeOrphan");
                }
            }
        }

        private int _TimeSendAnalog;
        public int TimeSendAnalog
        {
            get => _TimeSendAnalog;
            set
            {
                if (_TimeSendAnalog != value)
                {
                    _TimeSendAnalog = value;
                    OnPropertyChanged("TimeSendAnalog");
                }
            }
        }

        private int _TimeFailState;
        public int TimeFailState
        {
            get => _TimeFailState;
            set
            {
                if (_TimeFailState != value)
                {
                    _TimeFailState = value;
                    OnPropertyChanged("TimeFailState");
                }
            }
        }

        private int _FailStateMode;
        /// <summary>
        /// Key into FailStateModeList. Only value 3, the Recycling entry, makes VisibilityRecycling
        /// visible.
        /// </summary>
        public int FailStateMode
        {
            get => _FailStateMode;
            set
            {
                if (_FailStateMode != value)
                {
                    _FailStateMode = value;
                    OnPropertyChanged("FailStateMode");
                    UpdateVisibility();
                }
            }
        }
        private int _FailStateTon;
        public int FailStateTon
        {
            get => _FailStateTon;
            set
            {
                if (_FailStateTon != value)
                {
                    _FailStateTon = value;
                    OnPropertyChanged("FailStateTon");
                }
            }
        }
        private int _FailStateToff;
        public int FailStateToff
        {
            get => _FailStateToff;
            set
            {
                if (_FailStateToff != value)
                {
                    _FailStateToff = value;
                    OnPropertyChanged("FailStateToff");
                }
            }
        }

        private int _AnalogPack;
        /// <summary>
        /// Key into AnalogPackList. It decides which of the two delta visibility flags
        /// OnUpdateVisibility sets to Visible.
        /// </summary>
        public int AnalogPack
        {
            get => _AnalogPack;
            set
            {
                if (_AnalogPack != value)
                {
                    _AnalogPack = value;
                    OnPropertyChanged("AnalogPack");
                    UpdateVisibility();
                }
            }
        }
        private double _DeltaKwh;
        public double DeltaKwh
        {
            get => _DeltaKwh;
            set
            {
                // The comparison is exact, so a NaN value never equals the stored one and raises
                // PropertyChanged on every assignment.
                if (_DeltaKwh != value)
                {
                    _DeltaKwh = value;
                    OnPropertyChanged("DeltaKwh");
                }
            }
        }
        private double _DeltaKw;
        public double DeltaKw
        {
            get => _DeltaKw;
            set
            {
                if (_DeltaKw != value)
                {
                    _DeltaKw = value;
                    OnPropertyChanged("DeltaKw");
                }
            }
        }
        private double _DeltaV;
        public double DeltaV
        {
            get => _DeltaV;
            set
            {
                if (_DeltaV != value)
                {
                    _DeltaV = value;
                    OnPropertyChanged("DeltaV");
                }
            }
        }
        private double _DeltaA;
        public double DeltaA
        {
            get => _DeltaA;
            set
            {
                if (_DeltaA != value)
                {
                    _DeltaA = value;
                    OnPropertyChanged("DeltaA");
                }
            }
        }

        /// <summary>
        /// These fields are assigned only in OnUpdateVisibility. Until it first runs they hold
        /// default(Visibility), which is Visibility.Visible.
        /// </summary>
        private Visibility _VisibilityRecycling;
        public Visibility VisibilityRecycling
        {
            get => _VisibilityRecycling;
            set
            {
                if (_VisibilityRecycling != value)
                {
                    _VisibilityRecycling = value;
                    OnPropertyChanged("VisibilityRecycling");
                }
            }
        }
        private Visibility _VisibilityDelta_Kwh;
        public Visibility VisibilityDelta_Kwh
        {
            get => _VisibilityDelta_Kwh;
            set
            {
                if (_VisibilityDelta_Kwh != value)
                {
                    _VisibilityDelta_Kwh = value;
                    OnPropertyChanged("VisibilityDelta_Kwh");
                }
            }
        }
        private Visibility _VisibilityDelta_V_A_W;
        public Visibility VisibilityDelta_V_A_W
        {
            get => _VisibilityDelta_V_A_W;
            set
            {
                if (_VisibilityDelta_V_A_W != value)
                {
                    _VisibilityDelta_V_A_W = value;
                    OnPropertyChanged("VisibilityDelta_V_A_W");
                }
            }
        }
        #endregion // Public Properties

        #region Constructor
        /// <summary>
        /// The dictionary keys are the values stored in the properties and written to the option.
        /// Renumbering an entry therefore changes what gets saved for it.
        /// </summary>
        public UcWidupRelayViewModel()
        {
            PowerTxList = new Dictionary<int, string>();
            // Debug mode offers seven power levels, 0 to 6; otherwise only 0 to 2 are offered.
            // Outside debug mode, a loaded PowerTx above 2 has no matching entry.
            if (WorkSpace.CmdDebugMode)
            {
                PowerTxList.Add(0, $"(Default) {(string)PanelComboBox.Lowest} {(string)PanelComboBox.Level} 0");
                PowerTxList.Add(1, $"{(string)PanelComboBox.Level} 1");
                PowerTxList.Add(2, $"{(string)PanelComboBox.Level} 2");
                PowerTxList.Add(3, $"{(string)PanelComboBox.Level} 3");
                PowerTxList.Add(4, $"{(string)PanelComboBox.Level} 4");
                PowerTxList.Add(5, $"{(string)PanelComboBox.Level} 5");
                PowerTxList.Add(6, $"{(string)PanelComboBox.Level} 6");
            }
            else
            {
                PowerTxList.Add(0, $"(Default) {(string)PanelComboBox.Lowest} {(string)PanelComboBox.Level} 0");
                PowerTxList.Add(1, $"{(string)PanelComboBox.Level} 1");
                PowerTxList.Add(2, $"{(string)PanelComboBox.Level} 2");
            }

            FailStateModeList = new Dictionary<int, string>();
            FailStateModeList = new Dictionary<int, string>();
            // Key 3 must stay Recycling, because OnUpdateVisibility tests FailStateMode == 3.
            FailStateModeList.Add(0, (string)PanelComboBox.MantainStatus);
            FailStateModeList.Add(1, (string)PanelComboBox.AlwaysOff);
            FailStateModeList.Add(2, (string)PanelComboBox.AlwaysOn);
            FailStateModeList.Add(3, (string)PanelComboBox.Recycling);

            AnalogPackList = new Dictionary<int, string>();
            // AnalogPackList key 1 shows only the kWh delta, keys 2 and 3 show both delta groups,
            // and key 0 hides both.
            AnalogPackList.Add(0, (string)PanelComboBox.NoneF);
            AnalogPackList.Add(1, "Kwh");
            AnalogPackList.Add(2, "Kwh, V, A, W");
            AnalogPackList.Add(3, "Kwh, v, A, W, VA, var, PF");
        }
        #endregion // Constructor

        #region Override Methods

        protected override void OnLoad()
        {
            // The as cast gives null for any other option type instead of throwing, which switches
            // off undo, default and save.
            _opt = Option as FENTATIA.ObjectModel.OptionModels.Modules.Widup.WidupRelay;
        }

        protected override void OnUndo()
        {
            // Restores the editable properties from each option field's stored Value, which
            // discards unsaved edits. RouterId, IsRouter and the label strings are left as they
            // are.
            if (_opt == null)
                return;

            PowerTx = _opt.PowerTx.Value;
            Encrypt = _opt.Encrypt.Value;

            TimeHearConfig = _opt.TimeHearConfig.Value;
            TimeoutConfig = _opt.TimeoutConfig.Value;
            TimeHeartbeat = _opt.TimeHeartbeat.Value;
            TimeOrphan = _opt.TimeOrphan.Value;

            TimeSendAnalog = _opt.TimeSendAnalog.Value;

            TimeFailState = _opt.TimeFailState.Value;
            FailStateMode = _opt.FailStateMode.Value;
            FailStateTon = _opt.FailStateTon.Value;
            FailStateToff = _opt.FailStateToff.Value;

            AnalogPack = _opt.AnalogPack.Value;
            DeltaKwh = _opt.DeltaKwh.Value;
            DeltaKw = _opt.DeltaKw.Value;
            DeltaV = _opt.DeltaV.Value;
            DeltaA = _opt.DeltaA.Value;
        }

        protected override void OnDefault()
        {
            // Uses the same set and order as OnUndo but reads each field's Default. The option
            // itself is unchanged until OnSave.
            if (_opt == null)
                return;

            PowerTx = _opt.PowerTx.Default;
            Encrypt = _opt.Encrypt.Default;

            TimeHearConfig = _opt.TimeHearConfig.Default;
            TimeoutConfig = _opt.TimeoutConfig.Default;
            TimeHeartbeat = _opt.TimeHeartbeat.Default;
            TimeOrphan = _opt.TimeOrphan.Default;

            TimeSendAnalog = _opt.TimeSendAnalog.Default;

            TimeFailState = _opt.TimeFailState.Default;
            FailStateMode = _opt.FailStateMode.Default;
            FailStateTon = _opt.FailStateTon.Default;
            FailStateToff = _opt.FailStateToff.Default;

            AnalogPack = _opt.AnalogPack.Default;
            DeltaKwh = _opt.DeltaKwh.Default;
            DeltaKw = _opt.DeltaKw.Default;
            DeltaV = _opt.DeltaV.Default;
            DeltaA = _opt.DeltaA.Default;
        }

        protected override void OnCopyFrom(IGlobalEditorPanel gp)
        {
            // Copies the other panel's current editor values, not its saved option. A view model
            // of another type, or null, is ignored. A null gp throws when GetViewModel is called.
            var vm = gp.GetViewModel() as UcWidupRelayViewModel;
            if (vm == null)
                return;

            PowerTx = vm.PowerTx;
            Encrypt = vm.Encrypt;

            TimeHearConfig = vm.TimeHearConfig;
            TimeoutConfig = vm.TimeoutConfig;
            TimeHeartbeat = vm.TimeHeartbeat;
            TimeOrphan = vm.TimeOrphan;

            TimeSendAnalog = vm.TimeSendAnalog;

            TimeFailState = vm.TimeFailState;
            FailStateMode = vm.FailStateMode;
            FailStateTon = vm.FailStateTon;
            FailStateToff = vm.FailStateToff;

            AnalogPack = vm.AnalogPack;
            DeltaKwh = vm.DeltaKwh;
            DeltaKw = vm.DeltaKw;
            DeltaV = vm.DeltaV;
            DeltaA = vm.DeltaA;
        }

        protected override void OnSave()
        {
            // Writes the same values that OnUndo reads back into the option's Value fields. Labels
            // and visibility are derived and are not stored.
            if (_opt == null)
                return;

            _opt.PowerTx.Value = PowerTx;
            _opt.Encrypt.Value = Encrypt;

            _opt.TimeHearConfig.Value = TimeHearConfig;
            _opt.TimeoutConfig.Value = TimeoutConfig;
            _opt.TimeHeartbeat.Value = TimeHeartbeat;
            _opt.TimeOrphan.Value = TimeOrphan;

            _opt.TimeSendAnalog.Value = TimeSendAnalog;

            _opt.TimeFailState.Value = TimeFailState;
            _opt.FailStateMode.Value = FailStateMode;
            _opt.FailStateTon.Value = FailStateTon;
            _opt.FailStateToff.Value = FailStateToff;

            _opt.AnalogPack.Value = AnalogPack;
            _opt.DeltaKwh.Value = DeltaKwh;
            _opt.DeltaKw.Value = DeltaKw;
            _opt.DeltaV.Value = DeltaV;
            _opt.DeltaA.Value = DeltaA;
        }
        #endregion // Override Methods

        #region Comboboxes
        public IDictionary<int, string> PowerTxList
        {
            get => _PowerTxList;
            set
            {
                // For the Dictionary instances assigned here, Equals compares references. Only
                // assigning another dictionary raises PropertyChanged, and adding entries to the
                // current one raises nothing.
                if (Equals(_PowerTxList, value))
                    return;

                _PowerTxList = value;
                OnPropertyChanged("PowerTxList");
            }
        }

        public IDictionary<int, string> FailStateModeList
        {
            get => _FailStateModeList;
            set
            {
                if (Equals(_FailStateModeList, value))
                    return;

                _FailStateModeList = value;
                OnPropertyChanged("FailStateModeList");
            }
        }
        public IDictionary<int, string> AnalogPackList
        {
            get => _AnalogPackList;
            set
            {
                if (Equals(_AnalogPackList, value))
                    return;

                _AnalogPackList = value;
                OnPropertyChanged("AnalogPackList");
            }
        }

        /// <summary>
        /// Recomputes the visibility flags and the four time labels from the current property
        /// values only. Running it again gives the same result.
        /// </summary>
        protected override void OnUpdateVisibility()
        {
            if (FailStateMode == 3)
                VisibilityRecycling = Visibility.Visible;
            else
                VisibilityRecycling = Visibility.Collapsed;

            // Cases 2 and 3 set the same flags. Key 0 and any value outside 1 to 3 collapse both
            // delta groups.
            switch (AnalogPack)
            {
                case 1:
                    VisibilityDelta_Kwh = Visibility.Visible;
                    VisibilityDelta_V_A_W = Visibility.Collapsed;
                    break;
                case 2:
                    VisibilityDelta_Kwh = Visibility.Visible;
                    VisibilityDelta_V_A_W = Visibility.Visible;
                    break;
                case 3:
                    VisibilityDelta_Kwh = Visibility.Visible;
                    VisibilityDelta_V_A_W = Visibility.Visible;
                    break;
                case 0:
                default:
                    VisibilityDelta_Kwh = Visibility.Collapsed;
                    VisibilityDelta_V_A_W = Visibility.Collapsed;
                    break;
            }

            // The unit symbols are fetched from the EngUnit singleton on every call. Each label is
            // built as the number, a space, then the symbol.
            var sTimeSec = EngUnit.EngUnit.Instance.GetSymbol("EngTimeSec", false);
            var sTimeMilliSec = EngUnit.EngUnit.Instance.GetSymbol("EngTimeSecMilli", false);

            // Hear time is index × 2.5 + 2.5 seconds, so index 0 shows 2.5 and index 4 shows 12.5.
            // double.ToString uses the current culture, so the decimal separator may be a comma.
            double timeHearConfig = TimeHearConfig * 2.5 + 2.5;
            TimeHearConfigStr = timeHearConfig.ToString() + " " + sTimeSec;
            // Timeout is (index + 1) × 50 ms, so index 0 shows 50 and index 3 shows 200.
            int timeoutConfig = (TimeoutConfig + 1) * 50;
            TimeoutConfigStr = timeoutConfig.ToString() + " " + sTimeMilliSec;
            // Heartbeat is (index + 1) × 8 seconds, so index 2 shows 24.
            int timeHeartbeat = (TimeHeartbeat + 1) * 8;
            TimeHeartbeatStr = timeHeartbeat.ToString() + " " + sTimeSec;
            // Orphan time uses the heartbeat scale, so index 0 shows 8 seconds.
            int timeOrphan = (TimeOrphan + 1) * 8;
            TimeOrphanStr = timeOrphan.ToString() + " " + sTimeSec;
        }
        #endregion // Comboboxes
    }
}

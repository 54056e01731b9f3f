/*
 * Edits the settings of a WidupDimmer option through bindable properties. OnLoad binds the option.
 * OnUndo reads back its stored values, OnDefault reads its defaults, and OnSave writes the
 * properties back; until OnLoad has bound a WidupDimmer, all three return at once. OnCopyFrom
 * takes the current values from another panel's view model of the same type. The setters for the
 * four timing indexes and for AnalogPack call UpdateVisibility. OnUpdateVisibility uses AnalogPack
 * to choose which threshold rows are visible, and it turns each timing index into a seconds label.
 */
using System.Collections.Generic;
using System.Windows;
using DevExpress.Mvvm;
using FENTATIA.Assets;
using FENTATIA.Localization;
using FENTATIA.EngUnit;
using FENTATIA.ObjectModel.OptionModels.Modules.Widup;
using Keys = FENTATIA.Localization.Keys;

namespace FENTATIA.UI.PanelEditors.Global.Module.Widup
{
    public class UcWidupDimmerViewModel : GlobalPanelBaseSinViewModel
    {
        #region Option

        /// <summary>
        /// Set in OnLoad with a type test, so it stays null when the bound option is null or of
        /// another type.
        /// </summary>
        private WidupDimmer _opt;

        #endregion

        #region Field

        /// <summary>
        /// Choices for PowerTx: each key is the level number that PowerTx stores, and the value is
        /// the label shown for it.
        /// </summary>
        private IDictionary<int, string>
            _PowerTxList;

        private IDictionary<int, string>
            _AnalogPackList;


        /// <summary>
        /// Unit symbol for seconds, read once when the view model is built and appended to every
        /// timing label.
        /// </summary>
        private readonly string _sec = EngUnit.EngUnit.Instance.GetSymbol("EngTimeSec", false);
        private readonly string _msec = EngUnit.EngUnit.Instance.GetSymbol("EngTimeSecMilli", false);

        /// <summary>
        /// Builds both choice lists once. The level list depends on WorkSpace.CmdDebugMode as it is
        /// at construction, so a later change of mode does not alter an existing instance.
        /// </summary>
        public UcWidupDimmerViewModel()
        {
            PowerTxList = new Dictionary<int, string>();
            // Debug mode offers levels 0 to 6; otherwise only 0 to 2 are listed, so a stored
            // PowerTx above 2 has no matching key outside debug mode.
            if (WorkSpace.CmdDebugMode)
            {
                PowerTxList.Add(0, Keys.PanelComboBox.Lowest + " " + Keys.PanelComboBox.Level + " 0");
                PowerTxList.Add(1, Keys.PanelComboBox.Level + " 1");
                PowerTxList.Add(2, "(Default) " + Keys.PanelComboBox.Level + " 2");
                PowerTxList.Add(3, Keys.PanelComboBox.Level + " 3");
                PowerTxList.Add(4, Keys.PanelComboBox.Level + " 4");
                PowerTxList.Add(5, Keys.PanelComboBox.Level + " 5");
                PowerTxList.Add(6, Keys.PanelComboBox.Level + " 6");
            }
            else
            {
                PowerTxList.Add(0, Keys.PanelComboBox.Lowest + " " + Keys.PanelComboBox.Level + " 0");
                PowerTxList.Add(1, Keys.PanelComboBox.Level + " 1");
                PowerTxList.Add(2, "(Default) " + Keys.PanelComboBox.Level + " 2");
            }

            // Keys 0 to 3 are the AnalogPack values, the same numbers that OnUpdateVisibility
            // switches on.
            AnalogPackList = new Dictionary<int, string>();
            AnalogPackList.Add(0, Keys.PanelComboBox.NoneF);
            AnalogPackList.Add(1, "Kwh");
            AnalogPackList.Add(2, "Kwh, V, A, W");
            AnalogPackList.Add(3, "Kwh, v, A, W, VA, var, PF");
        }

        #endregion

        #region Override Method

        protected override void OnLoad()
        {
            // The as cast yields null instead of throwing when Option is another type.
            _opt = Option as WidupDimmer;
        }

        /// <summary>
        /// Discards unsaved edits by copying each option's stored Value back into the matching
        /// property.
        /// </summary>
        protected override void OnUndo()
        {
            if (_opt == null)
                return;
            PowerTx = _opt.PowerTx.Value;
            Encrypt = _opt.Encrypt.Value;
            TimeHearConfig = _opt.TimeHearConfig.Value;
            TimeoutConfig = _opt.TimeoutConfig.Value;
            TimeHeartbeat = _opt.TimeHeartbeat.Value;
            TimeOrphan = _opt.TimeOrphan.Value;
            TimeSendAnalog = _opt.TimeSendAnalog.Value;
            AnalogPack = _opt.AnalogPack.Value;
            DeltaKwh = _opt.DeltaKwh.Value;
            DeltaKw = _opt.DeltaKw.Value;
            DeltaV = _opt.DeltaV.Value;
            DeltaA = _opt.DeltaA.Value;
        }

        /// <summary>
        /// Same fields as OnUndo, but each property takes the option's Default.
        /// </summary>
        protected override void OnDefault()
        {
            if (_opt == null)
                return;
            PowerTx = _opt.PowerTx.Default;
            Encrypt = _opt.Encrypt.Default;
            TimeHearConfig = _opt.TimeHearConfig.Default;
            TimeoutConfig = _opt.TimeoutConfig.Default;
            TimeHeartbeat = _opt.TimeHeartbeat.Default;
            TimeOrphan = _opt.TimeOrphan.Default;
            TimeSendAnalog = _opt.TimeSendAnalog.Default;
            AnalogPack = _opt.AnalogPack.Default;
            DeltaKwh = _opt.DeltaKwh.Default;
            DeltaKw = _opt.DeltaKw.Default;
            DeltaV = _opt.DeltaV.Default;
            DeltaA = _opt.DeltaA.Default;
        }

        /// <summary>
        /// Acts only when the other panel's view model is also a UcWidupDimmerViewModel; otherwise
        /// nothing changes. It reads that panel's current properties, not its saved option, so _opt
        /// is not needed here.
        /// </summary>
        protected override void OnCopyFrom(IGlobalEditorPanel gp)
        {
            if ((gp.GetViewModel() as UcWidupDimmerViewModel) is not { } vm)
                return;

            PowerTx = vm.PowerTx;
            TimeHearConfig = vm.TimeHearConfig;
            TimeoutConfig = vm.TimeoutConfig;
            TimeHeartbeat = vm.TimeHeartbeat;
            TimeOrphan = vm.TimeOrphan;
            TimeSendAnalog = vm.TimeSendAnalog;
            AnalogPack = vm.AnalogPack;
            DeltaKwh = vm.DeltaKwh;
            DeltaKw = vm.DeltaKw;
            DeltaV = vm.DeltaV;
            DeltaA = vm.DeltaA;
        }

        /// <summary>
        /// The reverse of OnUndo: each property goes into the option's Value.
        /// </summary>
        protected override void OnSave()
        {
            // Like undo and reset, save does nothing until a WidupDimmer option is bound.
            if (_opt == null)
                return;
            _opt.PowerTx.Value = PowerTx;
            _opt.Encrypt.Value = Encrypt;
            _opt.TimeHearConfig.Value = TimeHearConfig;
            _opt.TimeoutConfig.Value = TimeoutConfig;
            _opt.TimeHeartbeat.Value = TimeHeartbeat;
            _opt.TimeOrphan.Value = TimeOrphan;
            _opt.TimeSendAnalog.Value = TimeSendAnalog;
            _opt.AnalogPack.Value = AnalogPack;
            _opt.DeltaKwh.Value = DeltaKwh;
            _opt.DeltaKw.Value = DeltaKw;
            _opt.DeltaV.Value = DeltaV;
            _opt.DeltaA.Value = DeltaA;
        }

        #endregion

        #region Property

        public IDictionary<int, string>
            PowerTxList
        {
            get { return _PowerTxList; }
            set
            {
                // Assigning the instance that is already held raises no notification.
                if (Equals(_PowerTxList, value)) return;
                _PowerTxList = value;
                OnPropertyChanged("PowerTxList");
            }
        }

        public IDictionary<int, string>
            AnalogPackList
        {
            get { return _AnalogPackList; }
            set
            {
                if (Equals(_AnalogPackList, value)) return;
                _AnalogPackList = value;
                OnPropertyChanged("AnalogPackList");
            }
        }

        /// <summary>
        /// Recomputes row visibility and the four timing labels from the current raw values.
        /// </summary>
        protected override void OnUpdateVisibility()
        {
            // AnalogPack 1 (Kwh only) shows just the energy row; 2 and 3 show both rows; 0 or any
            // other number hides both.
            switch (AnalogPack)
            {
                default:
                    VisibilityDeltaE = Visibility.Collapsed;
                    VisibilityDeltaA = Visibility.Collapsed;
                    break;
                case 1:
                    VisibilityDeltaE = Visibility.Visible;
                    VisibilityDeltaA = Visibility.Collapsed;
                    break;
                case 2:
                    VisibilityDeltaE = Visibility.Visible;
                    VisibilityDeltaA = Visibility.Visible;
                    break;
                case 3:
                    VisibilityDeltaE = Visibility.Visible;
                    VisibilityDeltaA = Visibility.Visible;
                    break;
            }

            // Index to seconds in 2.5 s steps starting at 2.5: index 0 gives 2.5, and index 3
            // gives 3 * 2.5 + 2.5 = 10. The double is formatted with the current culture, so the
            // decimal separator may be a comma.
            double f = TimeHearConfig * 2.5 + 2.5;
            TimeHearConfigStr = f + @" " + _sec;
            // Steps of 50 s starting at 50: index 2 gives (2 + 1) * 50 = 150.
            int i = (TimeoutConfig + 1) * 50;
            TimeoutConfigStr = i + @" " + _sec;
            // Steps of 8 s starting at 8: index 1 gives 16. TimeOrphan below uses the same scale.
            int n = (TimeHeartbeat + 1) * 8;
            TimeHeartbeatStr = n + @" " + _sec;
            int o = (TimeOrphan + 1) * 8;
            TimeOrphanStr = o + @" " + _sec;
        }

        #region Row1
        private int
            _PowerTx;

        public int
            PowerTx
        {
            get { return _PowerTx; }
            set
            {
                // Like every setter here, it returns early on an unchanged value, so no
                // PropertyChanged is raised in that case.
                if (_PowerTx == value) return;
                _PowerTx = value;
                OnPropertyChanged("PowerTx");
            }
        }
        #endregion

        #region Row2
        private int _Encrypt;

        public int Encrypt
        {
            get { return _Encrypt; }
            set
            {
                if (_Encrypt == value) return;
                _Encrypt = value;
                OnPropertyChanged("Encrypt");
            }
        }
        #endregion

        #region TIME_HEARTBEAT_CONFIG
        /// <summary>
        /// Display text written by OnUpdateVisibility; TimeHearConfig holds the raw index it is
        /// built from.
        /// </summary>
        private string
            _TimeHearConfigStr;

        public string
            TimeHearConfigStr
        {
            get { return _TimeHearConfigStr; }
            set
            {
                if (string.Equals(_TimeHearConfigStr, value)) return;
                _TimeHearConfigStr = value;
                OnPropertyChanged("TimeHearConfigStr");
            }
        }

        private int
            _TimeHearConfig;

        public int
            TimeHearConfig
        {
            get { return _TimeHearConfig; }
            set
            {
                if (_TimeHearConfig == value) return;
                _TimeHearConfig = value;
                OnPropertyChanged("TimeHearConfig");
                // The four timing setters and AnalogPack call UpdateVisibility after notifying.
                // PowerTx, Encrypt, TimeSendAnalog and the Delta setters do not.
                UpdateVisibility();
            }
        }
        #endregion

        #region TIMEOUT_CONFIG
        /// <summary>
        /// Label built from TimeoutConfig by OnUpdateVisibility in 50 s steps.
        /// </summary>
        private string
            _TimeoutConfigStr;

        public string
            TimeoutConfigStr
        {
            get { return _TimeoutConfigStr; }
            set
            {
                if (string.Equals(_TimeoutConfigStr, value)) return;
                _TimeoutConfigStr = value;
                OnPropertyChanged("TimeoutConfigStr");
            }
        }

        private int
            _TimeoutConfig;

        public int
            TimeoutConfig
        {
            get { return _TimeoutConfig; }
            set
            {
                if (_TimeoutConfig == value) return;
                _TimeoutConfig = value;
                OnPropertyChanged("TimeoutConfig");
                UpdateVisibility();
            }
        }
        #endregion

        #region TIME_HEARTBEAT
        /// <summary>
        /// Label built from TimeHeartbeat by OnUpdateVisibility in 8 s steps.
        /// </summary>
        private string
            _TimeHeartbeatStr;

        public string
            TimeHeartbeatStr
        {
            get { return _TimeHeartbeatStr; }
            set
            {
                if (string.Equals(_TimeHeartbeatStr, value)) return;
                _TimeHeartbeatStr = value;
                OnPropertyChanged("TimeHeartbeatStr");
            }
        }

        private int
            _TimeHeartbeat;

        public int
            TimeHeartbeat
        {
            get { return _TimeHeartbeat; }
            set
            {
                if (_TimeHeartbeat == value) return;
                _TimeHeartbeat = value;
                OnPropertyChanged("TimeHeartbeat");
                UpdateVisibility();
            }
        }
        #endregion

        #region TIME_ORPHAN
        /// <summary>
        /// Label built from TimeOrphan by OnUpdateVisibility, on the same 8 s scale as the
        /// heartbeat.
        /// </summary>
        private string
       _TimeOrphanStr;

        public string
            TimeOrphanStr
        {
            get { return _TimeOrphanStr; }
            set
            {
                if (string.Equals(_TimeOrphanStr, value)) return;
                _TimeOrphanStr = value;
                OnPropertyChanged("TimeOrphanStr");
            }
        }

        private int
       _TimeOrphan;

        public int
            TimeOrphan
        {
            get { return _TimeOrphan; }
            set
            {
                if (_TimeOrphan == value) return;
                _TimeOrphan = value;
                OnPropertyChanged("TimeOrphan");
                UpdateVisibility();
            }
        }
        #endregion


        #region aplog
        #region TIME_SEND_ANALOG

        /// <summary>
        /// Stored and saved as a raw number; no label is derived from it in this class.
        /// </summary>
        private int
            _TimeSendAnalog;

        public int
            TimeSendAnalog
        {
            get { return _TimeSendAnalog; }
            set
            {
                if (_TimeSendAnalog == value) return;
                _TimeSendAnalog = value;
                OnPropertyChanged("TimeSendAnalog");
            }
        }
        #endregion

        #region eat_a_power_pack

        /// <summary>
        /// Selects an entry of AnalogPackList by key, and through OnUpdateVisibility it also
        /// decides which threshold rows are visible.
        /// </summary>
        private int
            _AnalogPack;

        public int
            AnalogPack
        {
            get { return _AnalogPack; }
            set
            {
                if (_AnalogPack == value) return;
                _AnalogPack = value;
                OnPropertyChanged("AnalogPack");
                UpdateVisibility();
            }
        }

        #endregion

        #region Analog Change Threshold
        /// <summary>
        /// The setters compare these thresholds with exact double equality, so any different value,
        /// however small, notifies.
        /// </summary>
        private double _DeltaKwh;
        public double DeltaKwh
        {
            get { return _DeltaKwh; }
            set
            {
                if (_DeltaKwh == value) return;
                _DeltaKwh = value;
                OnPropertyChanged("DeltaKwh");
            }
        }
        private double _DeltaKw;
        public double DeltaKw
        {
            get { return _DeltaKw; }
            set
            {
                if (_DeltaKw == value) return;
                _DeltaKw = value;
                OnPropertyChanged("DeltaKw");
            }
        }
        private double _DeltaV;
        public double DeltaV
        {
            get { return _DeltaV; }
            set
            {
                if (_DeltaV == value) return;
                _DeltaV = value;
                OnPropertyChanged("DeltaV");
            }
        }
        private double _DeltaA;
        public double DeltaA
        {
            get { return _DeltaA; }
            set
            {
                if (_DeltaA == value) return;
                _DeltaA = value;
                OnPropertyChanged("DeltaA");
            }
        }
        #endregion


        /// <summary>
        /// Written only by OnUpdateVisibility. Until that first runs, it holds the enum's default
        /// value, Visible.
        /// </summary>
        private Visibility
            _VisibilityDeltaE;
        public Visibility VisibilityDeltaE
        {
            get { return _VisibilityDeltaE; }
            set
            {
                if (_VisibilityDeltaE == value)
                    return;
                _VisibilityDeltaE = value;
                OnPropertyChanged("VisibilityDeltaE");
            }
        }
        /// <summary>
        /// Visible only for AnalogPack 2 or 3; AnalogPack 1 keeps it collapsed while the energy row
        /// shows.
        /// </summary>
        private Visibility
            _VisibilityDeltaA;
        public Visibility VisibilityDeltaA
        {
            get { return _VisibilityDeltaA; }
            set
            {
                if (_VisibilityDeltaA == value)
                    return;
                _VisibilityDeltaA = value;
                OnPropertyChanged("VisibilityDeltaA");
            }
        }
        #endregion


        #endregion
    }
}

/*
 * Backs an editor panel for a WidupWindowSensor option with bindable properties for its timing,
 * blink, flag, router and battery settings. OnLoad caches the option. OnUndo and OnDefault then
 * fill the properties from its stored values or its defaults, OnCopyFrom takes most of them from
 * another panel of this type, and OnSave writes them back. Five label lists are built once in the
 * constructor from engineering unit symbols. RepeatList and TimeSendAnalogList are instead rebuilt
 * in OnUpdateVisibility from TimeSleep, so their steps scale with the chosen interval. TimeSleep's
 * setter is the only one here that calls UpdateVisibility.
 */
using System.Collections.Generic;
using FENTATIA.Assets;
using FENTATIA.EngUnit;
using FENTATIA.ObjectModel.OptionModels.Modules.Widup;

namespace FENTATIA.UI.PanelEditors.Global.Module.Widup
{
    /// <summary>
    /// 视图模型
    /// </summary>
    public class UcWidupWindowSensorViewModel : GlobalPanelBaseSinViewModel
    {
        #region Field

        /// <summary>
        /// Null until OnLoad sees a WidupWindowSensor Option. OnUndo, OnDefault and OnSave return
        /// early while it is null, so OnLoad must run before them.
        /// </summary>
        private WidupWindowSensor _opt;

        /// <summary>
        /// Each list maps an integer key from 0 to 7 to a display label. TimeSleep is read as a key
        /// of TimeSleepList: OnUpdateVisibility's case 1 uses the 5 s step that key 1 labels.
        /// </summary>
        private IDictionary<int, string> _TimeSleepList;

        /// <summary>
        /// The constructor does not fill this one. RepeatList stays null until OnUpdateVisibility
        /// first runs, and is then replaced on every run.
        /// </summary>
        private IDictionary<int, string> _RepeatList;

        private IDictionary<int, string> _TimeoutConfigList;

        private IDictionary<int, string> _TimeSleepOnList;

        private IDictionary<int, string> _BlinkLinkedList;

        private IDictionary<int, string> _BlinkOrphanList;

        /// <summary>
        /// Filled the same way as _RepeatList, from TimeSleep in OnUpdateVisibility.
        /// </summary>
        private IDictionary<int, string> _TimeSendAnalogList;

        private IDictionary<int, string> _PowerTxList;

        private int _RouterId;

        private int _TimeSleep;

        private int _TimeHearConfig;

        private int _TimeoutConfig;

        private int _TimeHeartbeat;

        private int _TimeOrphan;

        private int _TimeSleepOn;

        private int _BlinkLinked;

        private int _BlinkOrphan;

        private int _OptionFlags;

        private double _BatteryWarningLevel;

        /// <summary>
        /// Field initializers run before the constructor body, so this symbol is ready when the
        /// labels below are built. The labels are plain strings, so they keep the symbol they were
        /// built with.
        /// </summary>
        private readonly string sec = EngUnit.EngUnit.Instance.GetSymbol("EngTimeSec", false);

        /// <summary>
        /// Millisecond symbol for the timeout, radio-on and blink labels.
        /// </summary>
        private readonly string msec = EngUnit.EngUnit.Instance.GetSymbol("EngTimeSecMilli", false);

        #endregion

        #region Constructor

        /// <summary>
        /// 构造方法
        /// </summary>
        public UcWidupWindowSensorViewModel()
        {
            // Keys 1 to 6 show 5, 10, 20, 30, 40 and 50 seconds. Key 0 and key 7 both show 60
            // seconds, and OnUpdateVisibility treats those two alike.
            TimeSleepList = new Dictionary<int, string>();
            TimeSleepList.Add(0, "60 " + sec);
            TimeSleepList.Add(1, "5 " + sec);
            TimeSleepList.Add(2, "10 " + sec);
            TimeSleepList.Add(3, "20 " + sec);
            TimeSleepList.Add(4, "30 " + sec);
            TimeSleepList.Add(5, "40 " + sec);
            TimeSleepList.Add(6, "50 " + sec);
            TimeSleepList.Add(7, "60 " + sec);

            // Steps of 50 ms: key k shows (k + 1) × 50 ms, so key 3 shows 200 ms.
            TimeoutConfigList = new Dictionary<int, string>();
            TimeoutConfigList.Add(0, "50 " + msec);
            TimeoutConfigList.Add(1, "100 " + msec);
            TimeoutConfigList.Add(2, "150 " + msec);
            TimeoutConfigList.Add(3, "200 " + msec);
            TimeoutConfigList.Add(4, "250 " + msec);
            TimeoutConfigList.Add(5, "300 " + msec);
            TimeoutConfigList.Add(6, "350 " + msec);
            TimeoutConfigList.Add(7, "400 " + msec);

            // Key 0 shows the same 500 ms as key 5, and key 7 switches to the seconds symbol for 1
            // s.
            TimeSleepOnList = new Dictionary<int, string>();
            TimeSleepOnList.Add(0, "500 " + msec);
            TimeSleepOnList.Add(1, "100 " + msec);
            TimeSleepOnList.Add(2, "200 " + msec);
            TimeSleepOnList.Add(3, "300 " + msec);
            TimeSleepOnList.Add(4, "400 " + msec);
            TimeSleepOnList.Add(5, "500 " + msec);
            TimeSleepOnList.Add(6, "750 " + msec);
            TimeSleepOnList.Add(7, "1 " + sec);

            // Key 0 shows 100 ms, the same label as key 2.
            BlinkLinkedList = new Dictionary<int, string>();
            BlinkLinkedList.Add(0, "100 " + msec);
            BlinkLinkedList.Add(1, "50 " + msec);
            BlinkLinkedList.Add(2, "100 " + msec);
            BlinkLinkedList.Add(3, "150 " + msec);
            BlinkLinkedList.Add(4, "200 " + msec);
            BlinkLinkedList.Add(5, "300 " + msec);
            BlinkLinkedList.Add(6, "400 " + msec);
            BlinkLinkedList.Add(7, "500 " + msec);

            // Key 0 shows 500 ms, the same label as key 7. Keys 1 to 7 match BlinkLinkedList.
            BlinkOrphanList = new Dictionary<int, string>();
            BlinkOrphanList.Add(0, "500 " + msec);
            BlinkOrphanList.Add(1, "50 " + msec);
            BlinkOrphanList.Add(2, "100 " + msec);
            BlinkOrphanList.Add(3, "150 " + msec);
            BlinkOrphanList.Add(4, "200 " + msec);
            BlinkOrphanList.Add(5, "300 " + msec);
            BlinkOrphanList.Add(6, "400 " + msec);
            BlinkOrphanList.Add(7, "500 " + msec);
        }

        #endregion

        #region Base On IGlobalEditorPanel

        /// <summary>
        /// 加载
        /// </summary>
        protected override void OnLoad()
        {
            // The as-cast leaves _opt null when Option is not a WidupWindowSensor, which makes the
            // other hooks return without effect.
            _opt = (Option as WidupWindowSensor);
        }

        /// <summary>
        /// 撤销
        /// </summary>
        protected override void OnUndo()
        {
            if (_opt == null)
                return;

            // Values pass through the setters, so only changed ones raise PropertyChanged. When
            // the stored TimeSleep differs from the current one, its setter also calls
            // UpdateVisibility.
            TimeSleep = _opt.TimeSleep.Value;
            RouterId = _opt.RouterId.Value;
            TimeHearConfig = _opt.TimeHearConfig.Value;
            TimeoutConfig = _opt.TimeoutConfig.Value;
            TimeHeartbeat = _opt.TimeHeartbeat.Value;
            TimeOrphan = _opt.TimeOrphan.Value;
            TimeSleepOn = _opt.TimeSleepOn.Value;
            BlinkLinked = _opt.BlinkLinked.Value;
            BlinkOrphan = _opt.BlinkOrphan.Value;
            OptionFlags = _opt.OptionFlags.Value;
            BatteryWarningLevel = _opt.BatteryWarningLevel.Value;
        }

        /// <summary>
        /// 默认
        /// </summary>
        protected override void OnDefault()
        {
            if (_opt == null)
                return;

            // Same order and effects as OnUndo, but each entry's Default is used in place of its
            // Value.
            TimeSleep = _opt.TimeSleep.Default;
            RouterId = _opt.RouterId.Default;
            TimeHearConfig = _opt.TimeHearConfig.Default;
            TimeoutConfig = _opt.TimeoutConfig.Default;
            TimeHeartbeat = _opt.TimeHeartbeat.Default;
            TimeOrphan = _opt.TimeOrphan.Default;
            TimeSleepOn = _opt.TimeSleepOn.Default;
            BlinkLinked = _opt.BlinkLinked.Default;
            BlinkOrphan = _opt.BlinkOrphan.Default;
            OptionFlags = _opt.OptionFlags.Default;
            BatteryWarningLevel = _opt.BatteryWarningLevel.Default;
        }

        /// <summary>
        /// 复制
        /// </summary>
        protected override void OnCopyFrom(IGlobalEditorPanel gp)
        {
            // A null gp throws NullReferenceException. A panel of another type yields null here
            // and leaves this view model unchanged.
            var vm = gp.GetViewModel() as UcWidupWindowSensorViewModel;

            if (vm == null)
                return;

            // RouterId is not among the copied values, so this panel keeps its own. The label
            // lists are not copied either.
            TimeSleep = vm.TimeSleep;
            TimeHearConfig = vm.TimeHearConfig;
            TimeoutConfig = vm.TimeoutConfig;
            TimeHeartbeat = vm.TimeHeartbeat;
            TimeOrphan = vm.TimeOrphan;
            TimeSleepOn = vm.TimeSleepOn;
            BlinkLinked = vm.BlinkLinked;
            BlinkOrphan = vm.BlinkOrphan;
            OptionFlags = vm.OptionFlags;
            BatteryWarningLevel = vm.BatteryWarningLevel;
        }

        /// <summary>
        /// 保存
        /// </summary>
        protected override void OnSave()
        {
            if (_opt == null)
                return;

            // RouterId is written back here, with the value that undo or default loaded into it
            // or that was set since.
            _opt.RouterId.Value = RouterId;
            _opt.TimeSleep.Value = TimeSleep;
            _opt.TimeHearConfig.Value = TimeHearConfig;
            _opt.TimeoutConfig.Value = TimeoutConfig;
            _opt.TimeHeartbeat.Value = TimeHeartbeat;
            _opt.TimeOrphan.Value = TimeOrphan;
            _opt.TimeSleepOn.Value = TimeSleepOn;
            _opt.BlinkLinked.Value = BlinkLinked;
            _opt.BlinkOrphan.Value = BlinkOrphan;
            // OptionFlags is stored as one whole int; no bits are split or checked here.
            _opt.OptionFlags.Value = OptionFlags;
            _opt.BatteryWarningLevel.Value = BatteryWarningLevel;
        }

        #endregion

        #region Base on View

        #region Field

        /// <summary>
        /// 掉网时发送模式帧时间间隔时间列表
        /// </summary>
        public IDictionary<int, string> TimeSleepList
        {
            get { return _TimeSleepList; }
            set
            {
                // Equals(object, object) on two dictionaries compares references, since Dictionary
                // does not override Equals. A new dictionary with the same entries therefore still
                // counts as a change and raises PropertyChanged.
                if (Equals(_TimeSleepList, value)) return;
                _TimeSleepList = value;
                OnPropertyChanged(nameof(TimeSleepList));
            }
        }

        /// <summary>
        /// 掉网时发送模式帧重发次数列表
        /// </summary>
        public IDictionary<int, string> RepeatList
        {
            get { return _RepeatList; }
            set
            {
                if (Equals(_RepeatList, value)) return;
                _RepeatList = value;
                OnPropertyChanged(nameof(RepeatList));
            }
        }

        /// <summary>
        /// 超时等待时间设置列表
        /// </summary>
        public IDictionary<int, string> TimeoutConfigList
        {
            get { return _TimeoutConfigList; }
            set
            {
                if (Equals(_TimeoutConfigList, value)) return;
                _TimeoutConfigList = value;
                OnPropertyChanged(nameof(TimeoutConfigList));
            }
        }

        /// <summary>
        /// 无线开启间隔时间设置列表
        /// </summary>
        public IDictionary<int, string> TimeSleepOnList
        {
            get { return _TimeSleepOnList; }
            set
            {
                if (Equals(_TimeSleepOnList, value)) return;
                _TimeSleepOnList = value;
                OnPropertyChanged(nameof(TimeSleepOnList));
            }
        }

        /// <summary>
        /// 连接状态的闪烁间隔设置列表
        /// </summary>
        public IDictionary<int, string> BlinkLinkedList
        {
            get { return _BlinkLinkedList; }
            set
            {
                if (Equals(_BlinkLinkedList, value)) return;
                _BlinkLinkedList = value;
                OnPropertyChanged(nameof(BlinkLinkedList));
            }
        }

        /// <summary>
        /// 掉网状态的闪烁间隔设置列表
        /// </summary>
        public IDictionary<int, string> BlinkOrphanList
        {
            get { return _BlinkOrphanList; }
            set
            {
                if (Equals(_BlinkOrphanList, value)) return;
                _BlinkOrphanList = value;
                OnPropertyChanged(nameof(BlinkOrphanList));
            }
        }

        /// <summary>
        /// 发送模拟量的时间设置列表
        /// </summary>
        public IDictionary<int, string> TimeSendAnalogList
        {
            get { return _TimeSendAnalogList; }
            set
            {
                if (Equals(_TimeSendAnalogList, value)) return;
                _TimeSendAnalogList = value;
                OnPropertyChanged(nameof(TimeSendAnalogList));
            }
        }

        /// <summary>
        /// 发送功率列表
        /// </summary>
        public IDictionary<int, string> PowerTxList
        {
            get { return _PowerTxList; }
            set
            {
                if (Equals(_PowerTxList, value)) return;
                _PowerTxList = value;
                OnPropertyChanged(nameof(PowerTxList));
            }
        }

        #endregion

        #region Logic

        /// <summary>
        /// 更新可视性
        /// </summary>
        protected override void OnUpdateVisibility()
        {
            // Both dictionaries are new on every call, so the RepeatList and TimeSendAnalogList
            // setters always see a different reference and notify. That holds even when TimeSleep
            // maps to the same labels as before.
            var ss = new Dictionary<int, string>();
            var ts = new Dictionary<int, string>();
            // The step b equals the interval TimeSleepList labels for this key: 5, 10, 20, 30, 40
            // or 50 s for keys 1 to 6. Keys 0 and 7, and any value other than 1 to 6, fall to the
            // default branch with b = 60 s.
            switch (TimeSleep)
            {
                case 0:
                case 7:
                default:
                    // In RepeatList, key 0 is the literal text disable with no unit symbol, and
                    // key k from 1 to 7 shows k × b. Here keys 1 to 7 run from 60 to 420 s.
                    ss.Add(0, "disable");
                    ss.Add(1, "60 " + sec);
                    ss.Add(2, "120 " + sec);
                    ss.Add(3, "180 " + sec);
                    ss.Add(4, "240 " + sec);
                    ss.Add(5, "300 " + sec);
                    ss.Add(6, "360 " + sec);
                    ss.Add(7, "420 " + sec);

                    // In TimeSendAnalogList, key 0 repeats key 1's value b and key k shows k × b,
                    // so no entry reads disable.
                    ts.Add(0, "60 " + sec);
                    ts.Add(1, "60 " + sec);
                    ts.Add(2, "120 " + sec);
                    ts.Add(3, "180 " + sec);
                    ts.Add(4, "240 " + sec);
                    ts.Add(5, "300 " + sec);
                    ts.Add(6, "360 " + sec);
                    ts.Add(7, "420 " + sec);
                    break;
                case 1:
                    ss.Add(0, "disable");
                    // With b = 5 s, RepeatList key 7 reads 7 × 5 = 35 s, and TimeSendAnalogList
                    // keys 0 and 1 both read 5 s.
                    ss.Add(1, "5 " + sec);
                    ss.Add(2, "10 " + sec);
                    ss.Add(3, "15 " + sec);
                    ss.Add(4, "20 " + sec);
                    ss.Add(5, "25 " + sec);
                    ss.Add(6, "30 " + sec);
                    ss.Add(7, "35 " + sec);

                    ts.Add(0, "5 " + sec);
                    ts.Add(1, "5 " + sec);
                    ts.Add(2, "10 " + sec);
                    ts.Add(3, "15 " + sec);
                    ts.Add(4, "20 " + sec);
                    ts.Add(5, "25 " + sec);
                    ts.Add(6, "30 " + sec);
                    ts.Add(7, "35 " + sec);
                    break;
                case 2:
                    ss.Add(0, "disable");
                    ss.Add(1, "10 " + sec);
                    ss.Add(2, "20 " + sec);
                    ss.Add(3, "30 " + sec);
                    ss.Add(4, "40 " + sec);
                    ss.Add(5, "50 " + sec);
                    ss.Add(6, "60 " + sec);
                    ss.Add(7, "70 " + sec);

                    ts.Add(0, "10 " + sec);
                    ts.Add(1, "10 " + sec);
                    ts.Add(2, "20 " + sec);
                    ts.Add(3, "30 " + sec);
                    ts.Add(4, "40 " + sec);
                    ts.Add(5, "50 " + sec);
                    ts.Add(6, "60 " + sec);
                    ts.Add(7, "70 " + sec);
                    break;
                case 3:
                    ss.Add(0, "disable");
                    // With b = 20 s, key 4 gives 4 × 20 = 80 s in both dictionaries.
                    ss.Add(1, "20 " + sec);
                    ss.Add(2, "40 " + sec);
                    ss.Add(3, "60 " + sec);
                    ss.Add(4, "80 " + sec);
                    ss.Add(5, "100 " + sec);
                    ss.Add(6, "120 " + sec);
                    ss.Add(7, "140 " + sec);

                    ts.Add(0, "20 " + sec);
                    ts.Add(1, "20 " + sec);
                    ts.Add(2, "40 " + sec);
                    ts.Add(3, "60 " + sec);
                    ts.Add(4, "80 " + sec);
                    ts.Add(5, "100 " + sec);
                    ts.Add(6, "120 " + sec);
                    ts.Add(7, "140 " + sec);
                    break;
                case 4:
                    ss.Add(0, "disable");
                    ss.Add(1, "30 " + sec);
                    ss.Add(2, "60 " + sec);
                    ss.Add(3, "90 " + sec);
                    ss.Add(4, "120 " + sec);
                    ss.Add(5, "150 " + sec);
                    ss.Add(6, "180 " + sec);
                    ss.Add(7, "210 " + sec);

                    ts.Add(0, "30 " + sec);
                    ts.Add(1, "30 " + sec);
                    ts.Add(2, "60 " + sec);
                    ts.Add(3, "90 " + sec);
                    ts.Add(4, "120 " + sec);
                    ts.Add(5, "150 " + sec);
                    ts.Add(6, "180 " + sec);
                    ts.Add(7, "210 " + sec);
                    break;
                case 5:
                    ss.Add(0, "disable");
                    ss.Add(1, "40 " + sec);
                    ss.Add(2, "80 " + sec);
                    ss.Add(3, "120 " + sec);
                    ss.Add(4, "160 " + sec);
                    ss.Add(5, "200 " + sec);
                    ss.Add(6, "240 " + sec);
                    ss.Add(7, "280 " + sec);

                    ts.Add(0, "40 " + sec);
                    ts.Add(1, "40 " + sec);
                    ts.Add(2, "80 " + sec);
                    ts.Add(3, "120 " + sec);
                    ts.Add(4, "160 " + sec);
                    ts.Add(5, "200 " + sec);
                    ts.Add(6, "240 " + sec);
                    ts.Add(7, "280 " + sec);
                    break;
                case 6:
                    ss.Add(0, "disable");
                    ss.Add(1, "50 " + sec);
                    ss.Add(2, "100 " + sec);
                    ss.Add(3, "150 " + sec);
                    ss.Add(4, "200 " + sec);
                    ss.Add(5, "250 " + sec);
                    ss.Add(6, "300 " + sec);
                    ss.Add(7, "350 " + sec);

                    ts.Add(0, "50 " + sec);
                    ts.Add(1, "50 " + sec);
                    ts.Add(2, "100 " + sec);
                    ts.Add(3, "150 " + sec);
                    ts.Add(4, "200 " + sec);
                    ts.Add(5, "250 " + sec);
                    ts.Add(6, "300 " + sec);
                    ts.Add(7, "350 " + sec);
                    break;
            }

            RepeatList = ss;
            TimeSendAnalogList = ts;
        }

        #endregion

        #region Section

        #region Info

        /// <summary>
        /// 路由器ID
        /// </summary>
        public int RouterId
        {
            // RouterId has no label list. OnUndo and OnDefault fill it, and OnSave writes it, but
            // OnCopyFrom leaves it untouched.
            get { return _RouterId; }
            set
            {
                if (_RouterId == value) return;
                _RouterId = value;
                OnPropertyChanged(nameof(RouterId));
            }
        }

        #endregion

        #region Management

        /// <summary>
        /// 掉网时发送模式帧时间间隔时间设置
        /// </summary>
        public int TimeSleep
        {
            get { return _TimeSleep; }
            set
            {
                // Reassigning the current value returns here, so UpdateVisibility runs only on a
                // real change of TimeSleep.
                if (_TimeSleep == value)
                    return;
                _TimeSleep = value;
                OnPropertyChanged(nameof(TimeSleep));
                UpdateVisibility();
            }
        }

        /// <summary>
        /// 设备配置间隔时间设置
        /// </summary>
        public int TimeHearConfig
        {
            get { return _TimeHearConfig; }
            set
            {
                // Unlike TimeSleep, this and the remaining int settings only notify; none of their
                // setters calls UpdateVisibility.
                if (_TimeHearConfig == value) return;
                _TimeHearConfig = value;
                OnPropertyChanged(nameof(TimeHearConfig));
            }
        }

        /// <summary>
        /// 超时等待时间设置
        /// </summary>
        public int TimeoutConfig
        {
            get { return _TimeoutConfig; }
            set
            {
                if (_TimeoutConfig == value) return;
                _TimeoutConfig = value;
                OnPropertyChanged(nameof(TimeoutConfig));
            }
        }

        /// <summary>
        /// 设备在线时发送心跳的周期设置
        /// </summary>
        public int TimeHeartbeat
        {
            get { return _TimeHeartbeat; }
            set
            {
                if (_TimeHeartbeat == value) return;
                _TimeHeartbeat = value;
                OnPropertyChanged(nameof(TimeHeartbeat));
            }
        }

        /// <summary>
        /// 设备在超时多长时间后自动掉网设置
        /// </summary>
        public int TimeOrphan
        {
            get { return _TimeOrphan; }
            set
            {
                if (_TimeOrphan == value) return;
                _TimeOrphan = value;
                OnPropertyChanged(nameof(TimeOrphan));
            }
        }

        /// <summary>
        /// 发送无线开启间隔时间
        /// </summary>
        public int TimeSleepOn
        {
            get { return _TimeSleepOn; }
            set
            {
                if (_TimeSleepOn == value) return;
                _TimeSleepOn = value;
                OnPropertyChanged(nameof(TimeSleepOn));
            }
        }

        /// <summary>
        /// 连接状态的闪烁间隔设置
        /// </summary>
        public int BlinkLinked
        {
            get { return _BlinkLinked; }
            set
            {
                if (_BlinkLinked == value) return;
                _BlinkLinked = value;
                OnPropertyChanged(nameof(BlinkLinked));
            }
        }

        /// <summary>
        /// 掉网状态的闪烁间隔设置
        /// </summary>
        public int BlinkOrphan
        {
            get { return _BlinkOrphan; }
            set
            {
                if (_BlinkOrphan == value) return;
                _BlinkOrphan = value;
                OnPropertyChanged(nameof(BlinkOrphan));
            }
        }

        /// <summary>
        /// 选项标志
        /// </summary>
        public int OptionFlags
        {
            get { return _OptionFlags; }
            set
            {
                // The flags are compared and stored as a single int, so changing any bit raises
                // one PropertyChanged.
                if (_OptionFlags == value) return;
                _OptionFlags = value;
                OnPropertyChanged(nameof(OptionFlags));
            }
        }

        #endregion

        #region Battery

        /// <summary>
        /// 电池电量低告警阈值 (1..99)%
        /// </summary>
        public double BatteryWarningLevel
        {
            get { return _BatteryWarningLevel; }
            set
            {
                // The doubles are compared exactly, so any difference, however small, raises
                // PropertyChanged. The value is stored as given, without being clamped to the
                // range in the summary.
                if (_BatteryWarningLevel == value) return;
                _BatteryWarningLevel = value;
                OnPropertyChanged(nameof(BatteryWarningLevel));
            }
        }

        #endregion

        #endregion

        #endregion
    }
}

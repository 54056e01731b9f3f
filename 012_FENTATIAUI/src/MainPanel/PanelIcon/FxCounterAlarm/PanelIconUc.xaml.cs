/*
 * View model for a counter-alarm panel icon that maps the alarm function's status flags onto six
 * icons. The constructor resolves the element to the alarm model and creates every icon once:
 * OnOff with two images, and the rest with one image plus a text taken from a localization key or
 * from the flag's string. OnReload, the base view model's refresh hook, reads the flag word and
 * sets each icon's Bit. The icons are independent, so several can be lit at once, for example
 * Running with Alarm and AlarmAck.
 */
using CounterAlarmEnum = FENTATIA.ObjectModel.OptionModels.Functions.FnCounterAlarm.CounterAlarmEnum;

namespace FENTATIA.UI.MainPanel.PanelIcon.FxCounterAlarm
{
    public partial class PanelIconUc
    {
        public PanelIconUc()
        {
            InitializeComponent();
        }
    }

    public class PanelIconUcViewModel : PanelIconBaseViewModel
    {
        private Model.Core.Functions.v2.FnCounterAlarm _FxModel;
        public PanelIconUcViewModel(Model.Core.IElement iEle) : base(iEle)
        {
            // Null when the element is not a counter alarm; OnReload then returns early and leaves
            // every icon as the constructor built it.
            _FxModel = Model.Core.Functions.FunHelper.GetAsPredefinedFunction(iEle as Model.Core.Functions.IFunction) as Model.Core.Functions.v2.FnCounterAlarm;

            // Image order here is OnRun then OffStop, as in the counter panel; keep it
            // consistent with how IconItem maps Bit to the two images.
            OnOff = new IconItem(
                @"MainPanel/Functions/Status/Generali/OnRun.svg",
                @"MainPanel/Functions/Status/Generali/OffStop.svg",
                CounterAlarmEnum.GetFlagString(CounterAlarmEnum.FlagEnum.Running), Localization.Keys.Function.CounterAlarm.LiveIcon.Off.Localize());
            // Warning and Alarm take their text from localization keys, while Inactivity, AlarmAck
            // and Stop use GetFlagString of their own flag.
            Warning = new IconItem(
                @"MainPanel/Functions/Status/CounterAlarm/ThresholdWarning.svg",
                Localization.Keys.Function.CounterAlarm.LiveIcon.Warning.Localize());
            Alarm = new IconItem(
                @"MainPanel/Functions/Status/CounterAlarm/ThresholdAlarm.svg",
                Localization.Keys.Function.CounterAlarm.LiveIcon.Alarm.Localize());
            Inactivity = new IconItem(
                @"MainPanel/Functions/Status/CounterAlarm/InputAlarmOn.svg",
                CounterAlarmEnum.GetFlagString(CounterAlarmEnum.FlagEnum.Inactivity));
            AlarmAck = new IconItem(
                @"MainPanel/Functions/Status/CounterAlarm/Acknowledged.svg",
                CounterAlarmEnum.GetFlagString(CounterAlarmEnum.FlagEnum.AlarmAck));
            Stop = new IconItem(
                @"MainPanel/Functions/Status/Generali/DisableAutomation3.svg",
                CounterAlarmEnum.GetFlagString(CounterAlarmEnum.FlagEnum.Stop));
        }

        protected override void OnReload()
        {
            if (_FxModel == null)
            {
                return;
            }
            // The raw CurrentValue is cast to the flag enum so each icon can test its own bits
            // with HasFlag, which is true only when every bit of the tested flag is set.
            var flags = (CounterAlarmEnum.FlagEnum)_FxModel.Status.Flags.CurrentValue;
            OnOff.Bit = flags.HasFlag(CounterAlarmEnum.FlagEnum.Running);
            // Warning lights for either the active or the acknowledged warning flag; a word
            // holding only WaringAboveAck, for instance, still sets Bit to true.
            Warning.Bit = flags.HasFlag(CounterAlarmEnum.FlagEnum.WaringAbove) || flags.HasFlag(CounterAlarmEnum.FlagEnum.WaringAboveAck);
            // Alarm follows the same rule with AlarmAbove and AlarmAboveAck; AlarmAck is a
            // separate flag tested on its own below.
            Alarm.Bit = flags.HasFlag(CounterAlarmEnum.FlagEnum.AlarmAbove) || flags.HasFlag(CounterAlarmEnum.FlagEnum.AlarmAboveAck);
            Inactivity.Bit = flags.HasFlag(CounterAlarmEnum.FlagEnum.Inactivity);
            AlarmAck.Bit = flags.HasFlag(CounterAlarmEnum.FlagEnum.AlarmAck);
            Stop.Bit = flags.HasFlag(CounterAlarmEnum.FlagEnum.Stop);
        }

        /// <summary>
        /// Each property setter below skips a value equal to the current icon and otherwise raises
        /// a change notification. OnReload only updates Bit on existing icons, so these
        /// notifications fire when an icon object is replaced, as in the constructor.
        /// </summary>
        private IconItem _OnOff;
        public IconItem OnOff
        {
            get => _OnOff;
            set
            {
                if (Equals(_OnOff, value))
                {
                    return;
                }
                _OnOff = value;
                OnPropertyChanged(nameof(OnOff));
            }
        }

        private IconItem _Warning;
        public IconItem Warning
        {
            get => _Warning;
            set
            {
                if (Equals(_Warning, value))
                {
                    return;
                }
                _Warning = value;
                OnPropertyChanged(nameof(Warning));
            }
        }

        private IconItem _Alarm;
        public IconItem Alarm
        {
            get => _Alarm;
            set
            {
                if (Equals(_Alarm, value))
                {
                    return;
                }
                _Alarm = value;
                OnPropertyChanged(nameof(Alarm));
            }
        }

        private IconItem _Inactivity;
        public IconItem Inactivity
        {
            get => _Inactivity;
            set
            {
                if (Equals(_Inactivity, value))
                {
                    return;
                }
                _Inactivity = value;
                OnPropertyChanged(nameof(Inactivity));
            }
        }

        private IconItem _AlarmAck;
        public IconItem AlarmAck
        {
            get => _AlarmAck;
            set
            {
                if (Equals(_AlarmAck, value))
                {
                    return;
                }
                _AlarmAck = value;
                OnPropertyChanged(nameof(AlarmAck));
            }
        }

        /// <summary>
        /// Stop is the last of the six icons and follows the same guarded-notify setter pattern.
        /// </summary>
        private IconItem _Stop;
        public IconItem Stop
        {
            get => _Stop;
            set
            {
                if (Equals(_Stop, value))
                {
                    return;
                }
                _Stop = value;
                OnPropertyChanged(nameof(Stop));
            }
        }
    }
}

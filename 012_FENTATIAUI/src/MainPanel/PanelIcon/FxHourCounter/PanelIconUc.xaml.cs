/*
 * Shows the live state of an hour counter function as five icons. The constructor resolves the
 * hour counter model and builds each icon with its image and flag text. Each reload casts the
 * model's current status flags to the hour counter enum and sets each icon's Bit from exactly one
 * flag. OnOff is the only icon built with a second image and a second text, used for its cleared
 * state.
 */
using System.Windows.Controls;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.ObjectModel.OptionModels.Functions.FnHourCounter;
using FENTATIA.Localization;
using static FENTATIA.Localization.Keys.Function.HourCounter.LiveIcon;

namespace FENTATIA.UI.MainPanel.PanelIcon.FxHourCounter
{
    /// <summary>
    /// PanelIconUc.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class PanelIconUc : UserControl
    {
        public PanelIconUc()
        {
            InitializeComponent();
        }
    }

    /// <summary>
    /// Follows the same pattern as the other panel icon view models: icons are created at
    /// construction, and OnReload refreshes their Bit from the flags.
    /// </summary>
    public class PanelIconUcViewModel : PanelIconBaseViewModel
    {
        /// <summary>
        /// Null when the element is not an IFunction resolving to an FnHourCounter, since the as
        /// casts yield null. OnReload checks this before reading any flags.
        /// </summary>
        private FnHourCounter _FxModel;
        private IconItem _onOff;
        private IconItem _disable;
        private IconItem _warning;
        private IconItem _alarm;
        private IconItem _alarmAck;
        /// <summary>
        /// Each setter skips the assignment and the notification when Equals says the value is
        /// unchanged.
        /// </summary>
        public IconItem OnOff { get => _onOff; set { if (Equals(_onOff, value)) { return; } _onOff = value; OnPropertyChanged(nameof(OnOff)); } }
        public IconItem Disable { get => _disable; set { if (Equals(_disable, value)) { return; } _disable = value; OnPropertyChanged(nameof(Disable)); } }
        public IconItem Warning { get => _warning; set { if (Equals(_warning, value)) { return; } _warning = value; OnPropertyChanged(nameof(Warning)); } }
        public IconItem Alarm { get => _alarm; set { if (Equals(_alarm, value)) { return; } _alarm = value; OnPropertyChanged(nameof(Alarm)); } }
        public IconItem AlarmAck { get => _alarmAck; set { if (Equals(_alarmAck, value)) { return; } _alarmAck = value; OnPropertyChanged(nameof(AlarmAck)); } }

        public PanelIconUcViewModel(IElement iEle):base(iEle)
        {
            // Here GetFlagString takes the enum member directly rather than an int. OnOff pairs
            // the OnRun and OffStop images with the flag text and the localized Off key.
            _FxModel = FunHelper.GetAsPredefinedFunction(iEle as IFunction) as FnHourCounter;

            // On/Off : On
            OnOff = new IconItem("MainPanel/Functions/Status/Generali/OnRun.svg",
                "MainPanel/Functions/Status/Generali/OffStop.svg",
                HourCounterEnum.GetFlagString(HourCounterEnum.FlagEnum.OnOff), Off.Localize());

            // Disable : enable / disable 작업 중 
            Disable = new IconItem("MainPanel/Functions/Status/Generali/DisableAutomation3.svg", HourCounterEnum.GetFlagString(HourCounterEnum.FlagEnum.Disable));

            // Warning : 임계 상태 - 경고
            Warning = new IconItem("MainPanel/Functions/Status/HourCounter/ThresholdWarning.svg", HourCounterEnum.GetFlagString(HourCounterEnum.FlagEnum.WarningThreshold));

            // Alarm : 임계 상태 - 위험
            Alarm = new IconItem("MainPanel/Functions/Status/HourCounter/ThresholdAlarm.svg", HourCounterEnum.GetFlagString(HourCounterEnum.FlagEnum.AlarmThreshold));

            // AlarmAck : 임계 상태에서 제어한 후에 변경
            AlarmAck = new IconItem("MainPanel/Functions/Status/HourCounter/AlarmAck.svg", HourCounterEnum.GetFlagString(HourCounterEnum.FlagEnum.AlarmAck));
        }

        /// <summary>
        /// Maps flags to icons one to one with no combined conditions. WarningThreshold and
        /// AlarmThreshold are tested separately, so both threshold icons can be lit at the same
        /// time.
        /// </summary>
        protected override void OnReload()
        {
            // With no resolved model the icons keep their previous Bit values.
            if (_FxModel == null)
                return;

            var flags = (HourCounterEnum.FlagEnum)_FxModel.Status.Flags.CurrentValue;
            // A cleared OnOff Bit still has its own image and text, given in the constructor,
            // whereas the other four icons were built with only one of each.
            OnOff.Bit = flags.HasFlag(HourCounterEnum.FlagEnum.OnOff);
            Disable.Bit = flags.HasFlag(HourCounterEnum.FlagEnum.Disable);
            Warning.Bit = flags.HasFlag(HourCounterEnum.FlagEnum.WarningThreshold);
            Alarm.Bit = flags.HasFlag(HourCounterEnum.FlagEnum.AlarmThreshold);
            AlarmAck.Bit = flags.HasFlag(HourCounterEnum.FlagEnum.AlarmAck);
        }
    }
}

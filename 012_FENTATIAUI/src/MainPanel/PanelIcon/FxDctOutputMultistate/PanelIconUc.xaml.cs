/*
 * Shows a multistate output function's status as five icons. The view model resolves the element's
 * model once in its constructor. It creates each icon with a fixed image and its flag's text as
 * tooltip. On reload it copies the model's current status flags into the icons' Bit values. The
 * user control only loads its XAML, and the view model exposes the icons as properties that raise
 * change notification.
 */
using System.Windows.Controls;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.ObjectModel.OptionModels.Functions.FnDctOutputMultistate;

namespace FENTATIA.UI.MainPanel.PanelIcon.FxDctOutputMultistate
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
    /// Holds one IconItem per output flag. In the shown code the icon instances are set only in the
    /// constructor, and OnReload afterwards changes only their Bit.
    /// </summary>
    public class PanelIconUcViewModel : PanelIconBaseViewModel
    {
        /// <summary>
        /// Null when the element does not resolve to an FnDctOutputMultistate, because the as casts
        /// yield null on a type mismatch. In that case OnReload returns without touching any icon.
        /// </summary>
        private FnDctOutputMultistate _FxModel;
        private IconItem _running;
        private IconItem _forced;
        private IconItem _disabled;
        private IconItem _timerDisable;
        private IconItem _errorWrite;
        /// <summary>
        /// Each setter returns early when Equals reports the new icon equal to the current one, so
        /// assigning the same instance again raises no PropertyChanged.
        /// </summary>
        public IconItem Running { get => _running; set { if (Equals(_running, value)) { return; } _running = value; OnPropertyChanged(nameof(Running)); } }
        public IconItem Forced { get => _forced; set { if (Equals(_forced, value)) { return; } _forced = value; OnPropertyChanged(nameof(Forced)); } }
        public IconItem Disabled { get => _disabled; set { if (Equals(_disabled, value)) { return; } _disabled = value; OnPropertyChanged(nameof(Disabled)); } }
        public IconItem TimerDisable { get => _timerDisable; set { if (Equals(_timerDisable, value)) { return; } _timerDisable = value; OnPropertyChanged(nameof(TimerDisable)); } }
        public IconItem ErrorWrite { get => _errorWrite; set { if (Equals(_errorWrite, value)) { return; } _errorWrite = value; OnPropertyChanged(nameof(ErrorWrite)); } }

        public PanelIconUcViewModel(IElement iEle):base(iEle)
        {
            _FxModel = FunHelper.GetAsPredefinedFunction(iEle as IFunction) as FnDctOutputMultistate;

            // 켜집니다.
            Running = new IconItem("MainPanel/Functions/Status/Generali/OnRun.svg", DctOutputMultistateEnum.GetFlagString((int)DctOutputMultistateEnum.FlagEnum.Running));

            // 강제로 작동되었습니다.
            Forced = new IconItem("MainPanel/Functions/Status/Generali/StatusForceOn.svg", DctOutputMultistateEnum.GetFlagString((int)DctOutputMultistateEnum.FlagEnum.Forced));

            // 강제로 비활성화합니다.
            Disabled = new IconItem("MainPanel/Functions/Status/AnalogOutput/ResetStatus.svg", DctOutputMultistateEnum.GetFlagString((int)DctOutputMultistateEnum.FlagEnum.Disabled));

            // 타이머를 비활성화합니다.
            TimerDisable = new IconItem("MainPanel/Functions/Status/Generali/DisableTimerRunning.svg", DctOutputMultistateEnum.GetFlagString((int)DctOutputMultistateEnum.FlagEnum.TimerDisable));

            // Like the four icons above, the tooltip comes from GetFlagString called with the flag
            // cast to int. The text therefore follows the enum entry rather than a localization
            // key.
            ErrorWrite = new IconItem("MainPanel/Functions/Status/Generali/Error.svg", DctOutputMultistateEnum.GetFlagString((int)DctOutputMultistateEnum.FlagEnum.ErrorWrite));
        }

        /// <summary>
        /// Copies each output flag into its icon one to one; Forced and Disabled are tested
        /// independently, so both icons light if the device reports both.
        /// </summary>
        protected override void OnReload()
        {
            // Without a resolved model the icons keep whatever Bit they already hold instead of
            // being cleared.
            if (_FxModel == null)
                return;

            // The raw flags value is cast straight to the enum, and each HasFlag call tests one
            // icon's member independently. For example, a value carrying both Running and
            // ErrorWrite sets those two icons' Bit to true and the other three to false.
            var flags = (DctOutputMultistateEnum.FlagEnum)_FxModel.Status.Flags.CurrentValue;
            Running.Bit = flags.HasFlag(DctOutputMultistateEnum.FlagEnum.Running);
            Forced.Bit = flags.HasFlag(DctOutputMultistateEnum.FlagEnum.Forced);
            Disabled.Bit = flags.HasFlag(DctOutputMultistateEnum.FlagEnum.Disabled);
            TimerDisable.Bit = flags.HasFlag(DctOutputMultistateEnum.FlagEnum.TimerDisable);
            ErrorWrite.Bit = flags.HasFlag(DctOutputMultistateEnum.FlagEnum.ErrorWrite);
        }
    }
}

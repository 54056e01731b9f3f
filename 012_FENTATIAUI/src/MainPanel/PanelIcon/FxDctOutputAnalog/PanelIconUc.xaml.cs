/*
 * View model for an analog output's panel icon, showing eight status icons driven by the
 * function's flag word. The constructor resolves the element to the analog-output model and builds
 * each icon from one image and the display string of its flag. OnReload, the base view model's
 * refresh hook, re-reads the flags and sets every icon's Bit independently. Three input-signal
 * icons share one image and differ only in their flag and text, and several icons can be lit
 * together, such as Running with Forced.
 */
using DctOutputAnalogEnum = FENTATIA.ObjectModel.OptionModels.Functions.FnDctOutputAnalog.DctOutputAnalogEnum;

namespace FENTATIA.UI.MainPanel.PanelIcon.FxDctOutputAnalog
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
        private Model.Core.Functions.v2.FnDctOutputAnalog _FxModel;
        public PanelIconUcViewModel(Model.Core.IElement iEle) : base(iEle)
        {
            // Null when the element is not an analog output; OnReload then returns before touching
            // Status, leaving every Bit unchanged.
            _FxModel = Model.Core.Functions.FunHelper.GetAsPredefinedFunction(iEle as Model.Core.Functions.IFunction) as Model.Core.Functions.v2.FnDctOutputAnalog;

            // GetFlagString is given the enum value directly here, and its result becomes the
            // icon's text.
            Running = new IconItem(@"MainPanel/Functions/Status/Generali/OnRun.svg", DctOutputAnalogEnum.GetFlagString(DctOutputAnalogEnum.FlagEnum.Running));
            Forced = new IconItem(@"MainPanel/Functions/Status/Generali/StatusForceOn.svg", DctOutputAnalogEnum.GetFlagString(DctOutputAnalogEnum.FlagEnum.Forced));
            Disabled = new IconItem(@"MainPanel/Functions/Status/AnalogOutput/ResetStatus.svg", DctOutputAnalogEnum.GetFlagString(DctOutputAnalogEnum.FlagEnum.Disabled));
            TimerDisable = new IconItem(@"MainPanel/Functions/Status/Generali/DisableTimerRunning.svg", DctOutputAnalogEnum.GetFlagString(DctOutputAnalogEnum.FlagEnum.TimerDisable));
            // ErrorWrite is built from, and later tested against, the Fault flag rather than a
            // flag of its own name.
            ErrorWrite = new IconItem(@"MainPanel/Functions/Status/Generali/Error.svg", DctOutputAnalogEnum.GetFlagString(DctOutputAnalogEnum.FlagEnum.Fault));
            // The three input-signal icons reuse InputSignalError.svg, so their flag text is what
            // tells null, over and under apart.
            ErrorInputNull = new IconItem(@"MainPanel/Functions/Status/AnalogOutput/InputSignalError.svg", DctOutputAnalogEnum.GetFlagString(DctOutputAnalogEnum.FlagEnum.InputSignalNull));
            ErrorInputOver = new IconItem(@"MainPanel/Functions/Status/AnalogOutput/InputSignalError.svg", DctOutputAnalogEnum.GetFlagString(DctOutputAnalogEnum.FlagEnum.InputSignalOver));
            ErrorInputUnder = new IconItem(@"MainPanel/Functions/Status/AnalogOutput/InputSignalError.svg", DctOutputAnalogEnum.GetFlagString(DctOutputAnalogEnum.FlagEnum.InputSignalUnder));
        }

        protected override void OnReload()
        {
            if (_FxModel == null)
            {
                return;
            }
            // CurrentValue is cast to the flag enum so each line below can test one flag with
            // HasFlag, which is true only when all bits of that flag are set.
            var flags = (DctOutputAnalogEnum.FlagEnum)_FxModel.Status.Flags.CurrentValue;
            // Each Bit is set on every reload, so a flag that clears also turns its icon off; no
            // icon depends on another.
            Running.Bit = flags.HasFlag(DctOutputAnalogEnum.FlagEnum.Running);
            Forced.Bit = flags.HasFlag(DctOutputAnalogEnum.FlagEnum.Forced);
            Disabled.Bit = flags.HasFlag(DctOutputAnalogEnum.FlagEnum.Disabled);
            TimerDisable.Bit = flags.HasFlag(DctOutputAnalogEnum.FlagEnum.TimerDisable);
            ErrorWrite.Bit = flags.HasFlag(DctOutputAnalogEnum.FlagEnum.Fault);
            // With the null and over input-signal bits both set, for example, ErrorInputNull and
            // ErrorInputOver both light while ErrorInputUnder stays off.
            ErrorInputNull.Bit = flags.HasFlag(DctOutputAnalogEnum.FlagEnum.InputSignalNull);
            ErrorInputOver.Bit = flags.HasFlag(DctOutputAnalogEnum.FlagEnum.InputSignalOver);
            ErrorInputUnder.Bit = flags.HasFlag(DctOutputAnalogEnum.FlagEnum.InputSignalUnder);
        }

        /// <summary>
        /// The setters below store a new icon only when it differs by Equals, then raise the
        /// property's change notification. Reloads only modify Bit and never go through them.
        /// </summary>
        private IconItem _Running;
        public IconItem Running
        {
            get => _Running;
            set
            {
                if (Equals(_Running, value))
                {
                    return;
                }
                _Running = value;
                OnPropertyChanged(nameof(Running));
            }
        }

        private IconItem _Forced;
        public IconItem Forced
        {
            get => _Forced;
            set
            {
                if (Equals(_Forced, value))
                {
                    return;
                }
                _Forced = value;
                OnPropertyChanged(nameof(Forced));
            }
        }

        private IconItem _Disabled;
        public IconItem Disabled
        {
            get => _Disabled;
            set
            {
                if (Equals(_Disabled, value))
                {
                    return;
                }
                _Disabled = value;
                OnPropertyChanged(nameof(Disabled));
            }
        }

        private IconItem _TimerDisable;
        public IconItem TimerDisable
        {
            get => _TimerDisable;
            set
            {
                if (Equals(_TimerDisable, value))
                {
                    return;
                }
                _TimerDisable = value;
                OnPropertyChanged(nameof(TimerDisable));
            }
        }

        private IconItem _ErrorWrite;
        public IconItem ErrorWrite
        {
            get => _ErrorWrite;
            set
            {
                if (Equals(_ErrorWrite, value))
                {
                    return;
                }
                _ErrorWrite = value;
                OnPropertyChanged(nameof(ErrorWrite));
            }
        }

        private IconItem _ErrorInputNull;
        public IconItem ErrorInputNull
        {
            get => _ErrorInputNull;
            set
            {
                if (Equals(_ErrorInputNull, value))
                {
                    return;
                }
                _ErrorInputNull = value;
                OnPropertyChanged(nameof(ErrorInputNull));
            }
        }

        private IconItem _ErrorInputOver;
        public IconItem ErrorInputOver
        {
            get => _ErrorInputOver;
            set
            {
                if (Equals(_ErrorInputOver, value))
                {
                    return;
                }
                _ErrorInputOver = value;
                OnPropertyChanged(nameof(ErrorInputOver));
            }
        }

        /// <summary>
        /// ErrorInputUnder closes the set of eight icons with the same guarded setter.
        /// </summary>
        private IconItem _ErrorInputUnder;
        public IconItem ErrorInputUnder
        {
            get => _ErrorInputUnder;
            set
            {
                if (Equals(_ErrorInputUnder, value))
                {
                    return;
                }
                _ErrorInputUnder = value;
                OnPropertyChanged(nameof(ErrorInputUnder));
            }
        }
    }
}

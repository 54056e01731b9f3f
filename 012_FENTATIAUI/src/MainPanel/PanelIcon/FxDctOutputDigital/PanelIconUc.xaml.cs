/*
 * View model for a digital output's panel icon that shows six status flags of the function as
 * icons. The constructor resolves the element to the digital-output model and builds each icon
 * from an image and its flag's display string. OnReload, the base view model's refresh hook,
 * re-reads the flag word and sets each icon's Bit on its own, so any mix of flags shows as the
 * same mix of lit icons.
 */
using DctOutputDigitalEnum = FENTATIA.ObjectModel.OptionModels.Functions.FnDctOutputDigital.DctOutputDigitalEnum;

namespace FENTATIA.UI.MainPanel.PanelIcon.FxDctOutputDigital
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
        private Model.Core.Functions.v2.FnDctOutputDigital _FxModel;

        public PanelIconUcViewModel(Model.Core.IElement iEle) : base(iEle)
        {
            // A failed as cast leaves _FxModel null, and OnReload then does nothing.
            _FxModel = Model.Core.Functions.FunHelper.GetAsPredefinedFunction(iEle as Model.Core.Functions.IFunction) as Model.Core.Functions.v2.FnDctOutputDigital;

            // Unlike the analog output, each flag is cast to int before GetFlagString, which
            // supplies the icon's text.
            Running = new IconItem(@"MainPanel/Functions/Status/Generali/OnRun.svg", DctOutputDigitalEnum.GetFlagString((int)DctOutputDigitalEnum.FlagEnum.Running));
            Forced = new IconItem(@"MainPanel/Functions/Status/Generali/StatusForceOn.svg", DctOutputDigitalEnum.GetFlagString((int)DctOutputDigitalEnum.FlagEnum.Forced));
            // Disabled reuses the ResetStatus image from the AnalogOutput folder, as
            // ErrorInputNull below reuses InputSignalError.
            Disabled = new IconItem(@"MainPanel/Functions/Status/AnalogOutput/ResetStatus.svg", DctOutputDigitalEnum.GetFlagString((int)DctOutputDigitalEnum.FlagEnum.Disabled));
            TimerDisable = new IconItem(@"MainPanel/Functions/Status/Generali/DisableTimerRunning.svg", DctOutputDigitalEnum.GetFlagString((int)DctOutputDigitalEnum.FlagEnum.TimerDisable));
            // The ErrorWrite icon is driven by the ErrorWrite flag.
            ErrorWrite = new IconItem(@"MainPanel/Functions/Status/Generali/Error.svg", DctOutputDigitalEnum.GetFlagString((int)DctOutputDigitalEnum.FlagEnum.ErrorWrite));
            ErrorInputNull = new IconItem(@"MainPanel/Functions/Status/AnalogOutput/InputSignalError.svg", DctOutputDigitalEnum.GetFlagString((int)DctOutputDigitalEnum.FlagEnum.ErrorInputNull));
        }

        protected override void OnReload()
        {
            if (_FxModel == null)
            {
                return;
            }
            // CurrentValue is reinterpreted as the digital flag enum; HasFlag then reports true
            // only when every bit of the tested flag is set.
            var flags = (DctOutputDigitalEnum.FlagEnum)_FxModel.Status.Flags.CurrentValue;
            // Each assignment runs on every reload, so clearing a flag in the model turns its icon
            // off at the next reload.
            Running.Bit = flags.HasFlag(DctOutputDigitalEnum.FlagEnum.Running);
            Forced.Bit = flags.HasFlag(DctOutputDigitalEnum.FlagEnum.Forced);
            Disabled.Bit = flags.HasFlag(DctOutputDigitalEnum.FlagEnum.Disabled);
            TimerDisable.Bit = flags.HasFlag(DctOutputDigitalEnum.FlagEnum.TimerDisable);
            ErrorWrite.Bit = flags.HasFlag(DctOutputDigitalEnum.FlagEnum.ErrorWrite);
            // ErrorInputNull is the only input-signal icon here, with no over or under counterpart
            // as in the analog output.
            ErrorInputNull.Bit = flags.HasFlag(DctOutputDigitalEnum.FlagEnum.ErrorInputNull);
        }

        /// <summary>
        /// The setters below replace an icon and notify only when the new value is not equal to the
        /// current one; OnReload never calls them.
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

        /// <summary>
        /// Last of the six icons, with the same equality-guarded setter.
        /// </summary>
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
    }
}

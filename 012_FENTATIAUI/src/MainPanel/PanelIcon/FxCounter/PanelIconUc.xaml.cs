/*
 * View model for a counter's panel icon that shows whether the counter is running. The constructor
 * resolves the element to a counter model and builds one two-image icon. OnReload, an override of
 * the base view model's hook, reads the model's current status flags and copies the Running bit
 * onto that icon.
 */
using CounterEnum = FENTATIA.ObjectModel.OptionModels.Functions.FnCounter.CounterEnum;

namespace FENTATIA.UI.MainPanel.PanelIcon.FxCounter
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
        private Model.Core.Functions.v2.FnCounter _FxModel;
        public PanelIconUcViewModel(Model.Core.IElement iEle) : base(iEle)
        {
            // The as casts leave _FxModel null when the element is not this counter type, and
            // OnReload checks for that before touching Status.
            _FxModel = Model.Core.Functions.FunHelper.GetAsPredefinedFunction(iEle as Model.Core.Functions.IFunction) as Model.Core.Functions.v2.FnCounter;

            // The first image (OnRun) shows while Bit is set and the second (OffStop) while it is
            // clear, the same order as the counter alarm panel.
            OnOff = new IconItem(
                @"MainPanel/Functions/Status/Generali/OnRun.svg",
                @"MainPanel/Functions/Status/Generali/OffStop.svg",
                CounterEnum.GetFlagString(CounterEnum.FlagEnum.Running), Localization.Keys.Function.Counter.LiveIcon.UnFreeze.Localize());
        }

        protected override void OnReload()
        {
            if (_FxModel == null)
            {
                return;
            }
            var flags = (CounterEnum.FlagEnum)_FxModel.Status.Flags.CurrentValue;
            // Only Bit changes here; the OnOff instance is kept, so its setter does not notify on
            // reload.
            OnOff.Bit = flags.HasFlag(CounterEnum.FlagEnum.Running);
        }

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
    }
}

/*
 * Keeps local, bindable copies of an intruder-zone function's auto-reset flag, four timers and log
 * setting. EditorVm supplies FxBase, and OnLoad casts it to the typed model. Every other hook then
 * reads from that model: OnReload loads current values, OnDefault loads defaults, OnCheckData
 * compares the local copies with current values and OnSave writes them back. Each hook does
 * nothing when FxModel is null, so the hooks need OnLoad to have set the typed model first.
 */
using FENTATIA.UI.FunctionManagers.FxIntruderZone;
using FENTATIA.UI.FunctionManagers.FxIntruderZone.Editor;
using FENTATIA.UI.FunctionManagers.BaseEditor;

namespace FENTATIA.UI.FunctionManagers.FxIntruderZone.Editor
{
    public partial class EditorUc
    {
        /// <summary>
        /// Partial code-behind for the control; InitializeComponent builds the part declared in
        /// markup.
        /// </summary>
        public EditorUc()
        {
            InitializeComponent();
        }
    }

    public class EditorViewModel : EditorVm
    {
        private FENTATIA.Model.Core.Functions.v2.FnIntruderZone _fxModel;

        private bool _autoReset;
        private int _timerArming;
        private int _timerDisarming;
        private int _timerReset;
        private int _timerSiren;

        /// <summary>
        /// All arguments go straight to EditorVm, with defaults of no owner, type 0 and
        /// function-manager mode on; the typed model is not set here but in OnLoad.
        /// </summary>
        public EditorViewModel(FENTATIA.Model.Core.Functions.FnBase fun,
            FENTATIA.UI.FunctionManagers.FunctionManagerBaseViewModel fvm = null, int type = 0,
            bool functionManagerMode = true)
            : base(fun, fvm, type, functionManagerMode)
        {
        }

        public FENTATIA.Model.Core.Functions.v2.FnIntruderZone FxModel
        {
            get => _fxModel;
            set
            {
                if (Equals(_fxModel, value))
                    return;
                _fxModel = value;
                OnPropertyChanged(nameof(FxModel));
            }
        }

        protected override void OnLoad()
        {
            // The as cast gives null when FxBase is not an intruder zone, which turns every other
            // hook into a no-op.
            FxModel = FxBase as FENTATIA.Model.Core.Functions.v2.FnIntruderZone;
        }

        protected override void OnReload()
        {
            if (FxModel == null)
                return;
            // Reload takes CurrentValue from each field, whereas OnDefault takes Default, so the
            // two hooks differ only in which value they copy.
            AutoReset = FxModel.AutoReset.Content.CurrentValue;
            TimerArming = FxModel.TimerArming.Content.CurrentValue;
            TimerDisarming = FxModel.TimerDisarming.Content.CurrentValue;
            TimerReset = FxModel.TimerReset.Content.CurrentValue;
            TimerSiren = FxModel.TimerSiren.Content.CurrentValue;
            // The log setting lives in the editor's Log helper rather than in a field of this
            // class, and it is set from Printf.
            Log.SetEnable(FxModel.Printf.Content.CurrentValue);
        }

        protected override void OnDefault()
        {
            if (FxModel == null)
                return;
            AutoReset = FxModel.AutoReset.Content.Default;
            TimerArming = FxModel.TimerArming.Content.Default;
            TimerDisarming = FxModel.TimerDisarming.Content.Default;
            TimerReset = FxModel.TimerReset.Content.Default;
            TimerSiren = FxModel.TimerSiren.Content.Default;
            Log.SetEnable(FxModel.Printf.Content.Default);
        }

        /// <summary>
        /// Returns true as soon as any local copy differs from the model's current value; with no
        /// model it reports no change.
        /// </summary>
        protected override bool OnCheckData()
        {
            if (FxModel == null)
                return false;
            // The leading false is the neutral start of the or-chain, so every compared field sits
            // on its own line.
            return false
                   || (AutoReset != FxModel.AutoReset.Content.CurrentValue)
                   || (TimerArming != FxModel.TimerArming.Content.CurrentValue)
                   || (TimerDisarming != FxModel.TimerDisarming.Content.CurrentValue)
                   || (TimerReset != FxModel.TimerReset.Content.CurrentValue)
                   || (TimerSiren != FxModel.TimerSiren.Content.CurrentValue)
                   || (Log.LogEnable != FxModel.Printf.Content.CurrentValue)
                ;
        }

        protected override void OnSave()
        {
            if (FxModel == null)
                return;
            // SaveBool and SaveInt come from EditorVm; the log setting is stored back into Printf
            // from Log.LogEnable.
            SaveBool(FxModel.AutoReset, AutoReset);
            SaveInt(FxModel.TimerArming, TimerArming);
            SaveInt(FxModel.TimerDisarming, TimerDisarming);
            SaveInt(FxModel.TimerReset, TimerReset);
            SaveInt(FxModel.TimerSiren, TimerSiren);
            SaveInt(FxModel.Printf, Log.LogEnable);
        }

        /// <summary>
        /// Each property raises PropertyChanged only when the value changes, so reloading identical
        /// values causes no UI update.
        /// </summary>
        public bool AutoReset
        {
            get => _autoReset;
            set
            {
                if (_autoReset == value)
                    return;
                _autoReset = value;
                OnPropertyChanged(nameof(AutoReset));
            }
        }

        public int TimerArming
        {
            get => _timerArming;
            set
            {
                if (_timerArming == value)
                    return;
                _timerArming = value;
                OnPropertyChanged(nameof(TimerArming));
            }
        }

        public int TimerDisarming
        {
            get => _timerDisarming;
            set
            {
                if (_timerDisarming == value)
                    return;
                _timerDisarming = value;
                OnPropertyChanged(nameof(TimerDisarming));
            }
        }

        public int TimerReset
        {
            get => _timerReset;
            set
            {
                if (_timerReset == value)
                    return;
                _timerReset = value;
                OnPropertyChanged(nameof(TimerReset));
            }
        }

        public int TimerSiren
        {
            get => _timerSiren;
            set
            {
                if (_timerSiren == value)
                    return;
                _timerSiren = value;
                OnPropertyChanged(nameof(TimerSiren));
            }
        }
    }
}

/*
 * Edits the interval and log setting of an FnTimerInterval. OnLoad casts the function; OnReload
 * fills the fields from the model's current values, and OnDefault fills them from its defaults.
 * OnCheckData compares the fields with the current values, and OnSave writes them through SaveInt.
 * Every hook returns early when the function is not an FnTimerInterval, so OnCheckData then
 * reports no change.
 */
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.UI.FunctionManagers.BaseEditor;

namespace FENTATIA.UI.FunctionManagers.FxTimerInterval.Editor
{
    public class EditorViewModel : EditorVm
    {
        /// <summary>
        /// Only the function is required; the other arguments are passed unchanged to EditorVm.
        /// </summary>
        public EditorViewModel(FnBase fun, FunctionManagerBaseViewModel fvm = null,
            int type = 0, bool functionManagerMode = true) : base(fun, fvm, type, functionManagerMode) { }

        public FnTimerInterval FxModel
        {
            get => field;
            set
            {
                if (Equals(field, value)) return;
                field = value;
                OnPropertyChanged();
            }
        }

        protected override void OnLoad()
        {
            FxModel = FxBase as FnTimerInterval;
        }

        protected override void OnReload()
        {
            if (FxModel == null) return;
            TimerInterval = FxModel.TimerInterval.Content.CurrentValue;
            Log.SetEnable(FxModel.Printf.Content.CurrentValue);
        }

        protected override void OnDefault()
        {
            if (FxModel == null) return;
            TimerInterval = FxModel.TimerInterval.Content.Default;
            Log.SetEnable(FxModel.Printf.Content.Default);
        }

        protected override bool OnCheckData()
        {
            if (FxModel == null) return false;
            // True if either field differs, e.g. TimerInterval 1000 against a stored 500 gives
            // true even when the log setting matches.
            return
                TimerInterval != FxModel.TimerInterval.Content.CurrentValue ||
                Log.LogEnable != FxModel.Printf.Content.CurrentValue;
        }

        protected override void OnSave()
        {
            if (FxModel == null) return;
            SaveInt(FxModel.TimerInterval, TimerInterval);
            SaveInt(FxModel.Printf, Log.LogEnable);
        }

        /// <summary>
        /// Working copy edited in the UI; the model changes only when OnSave runs.
        /// </summary>
        public int TimerInterval
        {
            get => field;
            set
            {
                if (field == value) return;
                field = value;
                OnPropertyChanged();
            }
        }
    }
}

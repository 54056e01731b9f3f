/*
 * Editor view model for an FnIntruderMain function, holding two of its settings as editable state:
 * the timer reset value and the log enable flag. Its overrides of the base hooks form the edit
 * cycle: OnLoad casts the bound function to FnIntruderMain, OnReload and OnDefault copy the stored
 * current or default values into the editable state, OnCheckData compares that state with the
 * model, and OnSave writes it back. Each hook does nothing, or reports no change, when the bound
 * function is not an FnIntruderMain.
 */
namespace FENTATIA.UI.FunctionManagers.FxIntruderMain.Editor
{
    using FENTATIA.Assets;
    using FENTATIA.Model.Core.Functions;
    using FENTATIA.Model.Core.Functions.v2;
    using FENTATIA.UI.FunctionManagers.BaseEditor;

    public class EditorViewModel : EditorVm
    {
        FnIntruderMain fxModel;

        public EditorViewModel(FnBase fun, FunctionManagerBaseViewModel fvm = null, int type = 0, bool functionManagerMode = true)
             : base(fun, fvm, type, functionManagerMode, false)
        {
        }

        public FnIntruderMain FxModel
        {
            get => fxModel;
            set
            {
                if (Equals(fxModel, value))
                    return;

                fxModel = value;
                OnPropertyChanged(nameof(this.FxModel));
            }
        }

        protected override void OnLoad()
        {
            // The as-cast leaves FxModel null when the function is another type, and that null
            // turns every later hook into a no-op.
            this.FxModel = this.FxBase as FnIntruderMain;
        }

        protected override void OnReload()
        {
            if (this.FxModel is null)
                return;

            // Copies the stored values into the editable copy; the log flag is kept on the base
            // Log object rather than in a local field.
            this.TimerReset = this.FxModel.TimerReset.Content.CurrentValue;
            this.Log.SetEnable(this.FxModel.Printf.Content.CurrentValue);
        }

        protected override void OnDefault()
        {
            if (this.FxModel is null)
                return;

            this.TimerReset = this.FxModel.TimerReset.Content.Default;
            this.Log.SetEnable(this.FxModel.Printf.Content.Default);
        }

        protected override bool OnCheckData()
        {
            if (this.FxModel is null)
                return false;

            // Each comparison is ORed into isModified, so a difference in either setting gives
            // true; for example, TimerReset 5 against a stored 10.
            var isModified = false;
            var intVal = 0;

            intVal = this.FxModel.TimerReset.Content.CurrentValue;
            isModified |= this.TimerReset != intVal;

            intVal = this.FxModel.Printf.Content.CurrentValue;
            isModified |= this.Log.LogEnable != intVal;

            return isModified;
        }

        protected override void OnSave()
        {
            if (this.FxModel is null)
                return;

            this.SaveInt(this.FxModel.TimerReset, this.TimerReset);
            this.SaveInt(this.FxModel.Printf, this.Log.LogEnable);
        }

        #region ViewEditorIntruderMain
        int timerReset;
        
        public int TimerReset
        {
            get => timerReset;
            set
            {
                if (timerReset == value)
                    return;

                timerReset = value;
                OnPropertyChanged(nameof(this.TimerReset));
            }
        }
        #endregion
    }
}

/*
 * Edits the two timers and the log flag of an FnSwitch function. OnLoad casts the base model.
 * OnReload copies the stored current values into the properties, and OnDefault copies the
 * defaults. OnCheckData reports whether any of the three differs from the stored value, and OnSave
 * writes them back through SaveInt. When the model is not an FnSwitch, FxModel stays null: every
 * hook then returns at once and OnCheckData reports no change.
 */
#region using

using FENTATIA.Assets;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.UI.FunctionManagers.BaseEditor;
using FENTATIA.UI.FunctionManagers.BaseLiveEditor;

#endregion


namespace FENTATIA.UI.FunctionManagers.FxSwitch.Editor
{
    public class EditorViewModel : EditorVm
    {
        public EditorViewModel(FnBase fun, FunctionManagerBaseViewModel fvm = null, int type = 0, bool functionManagerMode = true)
            : base(fun, fvm, type, functionManagerMode)
        {
        }

        #region variables

        private FnSwitch fxModel;

        private int timerOff;
        private int timerDisable;

        #endregion




        public FnSwitch FxModel
        {
            get { return fxModel; }
            set
            {
                if (Equals(fxModel, value)) return;
                fxModel = value;
                OnPropertyChanged("FxModel");
            }
        }

        /// <summary>
        /// The `as` cast leaves FxModel null for a non-switch function, which turns the other hooks
        /// into no-ops.
        /// </summary>
        protected override void OnLoad()
        {
            FxModel = FxBase as FnSwitch;
        }







        protected override void OnReload()
        {
            if (FxModel == null) return;

            TimerOff = FxModel.TimerOff.Content.CurrentValue;
            TimerDisable = FxModel.TimerDisable.Content.CurrentValue;

            // The log flag comes from the model's Printf setting and is kept in Log rather than in
            // a property of this class.
            Log.SetEnable(FxModel.Printf.Content.CurrentValue);

        }

        protected override void OnDefault()
        {
            if (FxModel == null) return;

            TimerOff = FxModel.TimerOff.Content.Default;
            TimerDisable = FxModel.TimerDisable.Content.Default;

            Log.SetEnable(FxModel.Printf.Content.Default);
        }

        /// <summary>
        /// True if at least one value differs from the model's current value. For example, TimerOff
        /// 5 against a stored 3 returns true even when the other two match.
        /// </summary>
        protected override bool OnCheckData()
        {
            if (FxModel == null) return false;

            return TimerOff != FxModel.TimerOff.Content.CurrentValue
                   || TimerDisable != FxModel.TimerDisable.Content.CurrentValue
                   || Log.LogEnable != FxModel.Printf.Content.CurrentValue;
        }

        protected override void OnSave()
        {
            if (FxModel == null) return;
            SaveInt(FxModel.TimerOff, TimerOff);
            SaveInt(FxModel.TimerDisable, TimerDisable);
            SaveInt(FxModel.Printf, Log.LogEnable);
        }


        #region Properties


        public int TimerOff
        {
            get { return timerOff; }
            set
            {
                if (timerOff == value) return;
                timerOff = value;
                OnPropertyChanged("TimerOff");
            }
        }

        public int TimerDisable
        {
            get { return timerDisable; }
            set
            {
                if (timerDisable == value) return;
                timerDisable = value;
                OnPropertyChanged("TimerDisable");
            }
        }


        #endregion
    }
}

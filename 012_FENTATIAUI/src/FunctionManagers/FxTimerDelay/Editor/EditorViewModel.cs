/*
 * Edits the settings of a timer-delay function: two integer delays (on and off) and a log switch
 * held by Log. OnLoad binds FxModel by casting the base function, then calls Reload. OnReload and
 * OnDefault copy stored or default values into the editable properties. OnCheckData compares those
 * properties with the stored values, and OnSave writes them back through SaveInt.
 */
using FENTATIA.Assets;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;

namespace FENTATIA.UI.FunctionManagers.FxTimerDelay.Editor
{
    public class EditorViewModel : BaseEditor.EditorVm
    {
        /// <summary>
        /// Stays null when the edited function is not an FnTimerDelay.
        /// </summary>
        FnTimerDelay fxModel;
        int timerDelayOn;
        int timerDelayOff;

        #region Ctor

        public EditorViewModel(FnBase fun, FunctionManagerBaseViewModel fvm = null, int type = 0, bool functionManagerMode = true) : base(fun, fvm, type, functionManagerMode, false)
        {
        }

        public FnTimerDelay FxModel
        {
            get => fxModel;
            set
            {
                if (Equals(fxModel, value)) return;

                fxModel = value;
                OnPropertyChanged(nameof(FxModel));
            }
        }

        #endregion Ctor
        #region Inherits

        protected override void OnLoad()
        {
            // The `as` cast yields null for any other function type, so every override below then
            // returns early and OnCheckData reports no changes.
            FxModel = FxBase as FnTimerDelay;

            Reload();
        }

        protected override void OnReload()
        {
            if (FxModel == null)
                return;

            // Overwrites any unsaved edits with the stored values.
            TimerDelayOn = FxModel.TimerDelayOn.Content.CurrentValue;
            TimerDelayOff = FxModel.TimerDelayOff.Content.CurrentValue;
            Log.SetEnable(FxModel.Printf.Content.CurrentValue);
        }

        protected override void OnDefault()
        {
            if (FxModel == null)
                return;

            TimerDelayOn = FxModel.TimerDelayOn.Content.Default;
            TimerDelayOff = FxModel.TimerDelayOff.Content.Default;
            Log.SetEnable(FxModel.Printf.Content.Default);
        }

        protected override bool OnCheckData()
        {
            if (FxModel == null)
                return false;

            // Each mismatch ORs a 1 into the flag. For example, TimerDelayOn = 5 against a stored
            // 3 sets the flag to 1, so the method returns true. It returns false only when all
            // three fields match.
            var flag = 0;
            flag |= (TimerDelayOn != FxModel.TimerDelayOn.Content.CurrentValue) ? 1 : 0;
            flag |= (TimerDelayOff != FxModel.TimerDelayOff.Content.CurrentValue) ? 1 : 0;
            flag |= (Log.LogEnable != FxModel.Printf.Content.CurrentValue) ? 1 : 0;

            return flag != 0;
        }

        protected override void OnSave()
        {
            if (FxModel == null)
                return;

            SaveInt(FxModel.TimerDelayOn, TimerDelayOn);
            SaveInt(FxModel.TimerDelayOff, TimerDelayOff);
            // The log switch is saved into the Printf setting through the same SaveInt path as the
            // delays.
            SaveInt(FxModel.Printf, Log.LogEnable);
        }

        #endregion Inherits

        #region Property

        public int TimerDelayOn
        {
            get => timerDelayOn;
            set
            {
                // Skips the change notification when the value is unchanged.
                if (timerDelayOn == value) return;

                timerDelayOn = value;
                OnPropertyChanged(nameof(TimerDelayOn));
            }
        }

        public int TimerDelayOff
        {
            get => timerDelayOff;
            set
            {
                if (timerDelayOff == value) return;

                timerDelayOff = value;
                OnPropertyChanged(nameof(TimerDelayOff));
            }
        }

        #endregion Property
    }
}

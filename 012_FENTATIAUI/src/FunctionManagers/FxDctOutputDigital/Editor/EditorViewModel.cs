/*
 * View model that edits three integer timer parameters and a log-enable flag of an
 * FnDctOutputDigital function through hooks overridden from EditorVm. OnLoad resolves the typed
 * model and localizes the timer labels. OnReload or OnDefault then fill the editable properties
 * from the model's current or default values. OnCheckData compares the edits with the stored
 * values, and OnSave writes them back. FxModel is set in OnLoad, and every other hook returns
 * early while it is null.
 */
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.UI.FunctionManagers.BaseEditor;

namespace FENTATIA.UI.FunctionManagers.FxDctOutputDigital.Editor
{
    public class EditorViewModel : EditorVm
    {
        #region FxModel
        private FnDctOutputDigital _fxModel;
        public FnDctOutputDigital FxModel
        {
            get => _fxModel;
            set
            {
                if (Equals(_fxModel, value))
                    return;
                _fxModel = value;
                OnPropertyChanged();
            }
        }
        #endregion

        /// <summary>
        /// Forwards the arguments to EditorVm along with a fixed false fifth argument; the typed
        /// model is resolved later, in OnLoad.
        /// </summary>
        public EditorViewModel(
            FENTATIA.Model.Core.Functions.FnBase fun,
            FunctionManagerBaseViewModel fvm = null,
            int type = 0,
            bool functionManagerMode = true)
            : base(fun, fvm, type, functionManagerMode, false)
        {
        }

        protected override void OnLoad()
        {
            // The as-cast yields null when the bound function is another type, so all later hooks
            // do nothing and OnCheckData reports no change.
            FxModel = FxBase as FnDctOutputDigital;
            if (FxModel == null) return;

            // Label texts are localized once here and are not refreshed by OnReload.
            TimerDisableTxt = FxModel.TimerDisable.LocalizationKey.Localize();
            TimerRefreshTxt = FxModel.TimerRefresh.LocalizationKey.Localize();
            TimerWaitForWriteTxt = FxModel.TimerWaitForWrite.LocalizationKey.Localize();
        }

        protected override void OnReload()
        {
            if (FxModel == null) return;

            // Overwrites any unsaved edits with the stored values; the setters raise
            // PropertyChanged only for values that actually differ.
            TimerDisable = FxModel.TimerDisable.Content.CurrentValue;
            TimerRefresh = FxModel.TimerRefresh.Content.CurrentValue;
            TimerWaitForWrite = FxModel.TimerWaitForWrite.Content.CurrentValue;

            // The Printf parameter backs the switch held by the inherited Log object, and OnSave
            // writes it back to the same parameter.
            Log.SetEnable(FxModel.Printf.Content.CurrentValue);
        }

        protected override void OnDefault()
        {
            if (FxModel == null) return;

            // Only resets the edit copies; nothing is stored until OnSave, and OnCheckData reports
            // a change if any default differs from the current value.
            TimerDisable = FxModel.TimerDisable.Content.Default;
            TimerRefresh = FxModel.TimerRefresh.Content.Default;
            TimerWaitForWrite = FxModel.TimerWaitForWrite.Content.Default;

            Log.SetEnable(FxModel.Printf.Content.Default);
        }

        protected override bool OnCheckData()
        {
            if (FxModel == null) return false;

            // The non-short-circuit | evaluates every comparison and returns true if any one
            // differs. For example, TimerRefresh edited from 100 to 200 with the rest unchanged
            // gives true.
            return false
                | (TimerDisable != FxModel.TimerDisable.Content.CurrentValue)
                | (TimerRefresh != FxModel.TimerRefresh.Content.CurrentValue)
                | (TimerWaitForWrite != FxModel.TimerWaitForWrite.Content.CurrentValue)

                | (Log.LogEnable != FxModel.Printf.Content.CurrentValue);
        }

        protected override void OnSave()
        {
            if (FxModel == null) return;

            // SaveInt from the base class writes each edited value into its matching model
            // parameter.
            SaveInt(FxModel.TimerDisable, TimerDisable);
            SaveInt(FxModel.TimerRefresh, TimerRefresh);
            SaveInt(FxModel.TimerWaitForWrite, TimerWaitForWrite);

            SaveInt(FxModel.Printf, Log.LogEnable);
        }

        #region EditorVm

        #region TimerDisable
        /// <summary>
        /// These backing fields hold the edited copy, kept apart from the model until OnSave.
        /// </summary>
        private int _timerDisable;
        public int TimerDisable
        {
            get => _timerDisable;
            set
            {
                if (_timerDisable == value)
                    return;
                _timerDisable = value;
                OnPropertyChanged();
            }
        }
        #endregion

        #region TimerRefresh
        private int _timerRefresh;
        public int TimerRefresh
        {
            get => _timerRefresh;
            set
            {
                if (_timerRefresh == value)
                    return;
                _timerRefresh = value;
                OnPropertyChanged();
            }
        }
        #endregion

        #region TimerWaitForWrite
        private int _timerWaitForWrite;
        public int TimerWaitForWrite
        {
            get => _timerWaitForWrite;
            set
            {
                if (_timerWaitForWrite == value)
                    return;
                _timerWaitForWrite = value;
                OnPropertyChanged();
            }
        }
        #endregion

        #region TimerDisableTxt
        private string _timerDisableTxt;
        public string TimerDisableTxt
        {
            get => _timerDisableTxt;
            set
            {
                // The ordinal comparison skips the notification when the localized text has not
                // changed.
                if (string.Equals(_timerDisableTxt, value, System.StringComparison.Ordinal))
                    return;
                _timerDisableTxt = value;
                OnPropertyChanged();
            }
        }
        #endregion

        #region TimerRefreshTxt
        private string _timerRefreshTxt;
        public string TimerRefreshTxt
        {
            get => _timerRefreshTxt;
            set
            {
                if (string.Equals(_timerRefreshTxt, value, System.StringComparison.Ordinal))
                    return;
                _timerRefreshTxt = value;
                OnPropertyChanged();
            }
        }
        #endregion

        #region TimerWaitForWriteTxt
        private string _timerWaitForWriteTxt;
        public string TimerWaitForWriteTxt
        {
            get => _timerWaitForWriteTxt;
            set
            {
                if (string.Equals(_timerWaitForWriteTxt, value, System.StringComparison.Ordinal))
                    return;
                _timerWaitForWriteTxt = value;
                OnPropertyChanged();
            }
        }
        #endregion

        #endregion
    }
}

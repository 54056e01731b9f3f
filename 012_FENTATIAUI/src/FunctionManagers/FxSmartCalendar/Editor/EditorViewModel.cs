/*
 * Editor view model for an FnSmartCalendar function that mirrors its TimerDisable setting into a
 * property and its Printf setting into Log's enable flag. The override hooks reload or reset those
 * values from the current or default settings, report whether edits differ, and write them back.
 * OnLoad must run first, since every other hook returns early while FxModel is null.
 */
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.UI.FunctionManagers.BaseEditor;

namespace FENTATIA.UI.FunctionManagers.FxSmartCalendar.Editor
{
    public class EditorViewModel : EditorVm
    {
        public EditorViewModel(FnBase fun, FunctionManagerBaseViewModel fvm = null, int type = 0, bool functionManagerMode = true) : 
            base(fun, fvm, type, functionManagerMode, false)
        {
        }

        #region Property

        public FnSmartCalendar FxModel
        {
            get => _fxModel;
            set
            {
                if (Equals(_fxModel, value)) return;
                _fxModel = value;
                OnPropertyChanged();
            }
        }

        #endregion

        #region Override
        protected override void OnLoad()
        {
            // The as-cast leaves FxModel null for any other function type, which turns the
            // remaining hooks into no-ops and makes OnCheckData report no change.
            FxModel = FxBase as FnSmartCalendar;
        }

        protected override void OnReload()
        {
            if (null == FxModel) return;

            TimerDisable = FxModel.TimerDisable.Content.CurrentValue;
            Log.SetEnable(FxModel.Printf.Content.CurrentValue);
        }

        protected override void OnDefault()
        {
            if (null == FxModel) return;

            TimerDisable = FxModel.TimerDisable.Content.Default;
            Log.SetEnable(FxModel.Printf.Content.Default);
        }

        protected override bool OnCheckData()
        {
            if (null == FxModel) return false;

            // Counts the settings that differ from the stored values; for example, an edited
            // TimerDisable with an unchanged log flag gives 1, so the method returns true.
            var modified = 0;
            modified += TimerDisable != FxModel.TimerDisable.Content.CurrentValue ? 1 : 0;
            modified += Log.LogEnable != FxModel.Printf.Content.CurrentValue ? 1 : 0;


            return modified != 0;
        }

        protected override void OnSave()
        {
            if (null == FxModel) return;

            SaveInt(FxModel.TimerDisable, TimerDisable);
            // Printf is saved from Log's enable flag, not from a property of this class.
            SaveInt(FxModel.Printf, Log.LogEnable);
        }
        #endregion

        private FnSmartCalendar _fxModel;
        

        public int TimerDisable
        {
            get => _timerDisable;
            set
            {
                if (_timerDisable == value)return;
                _timerDisable = value;
                OnPropertyChanged();
            }
        }

        #region Private
        private int _timerDisable;
        
        #endregion
        
        
    }
}

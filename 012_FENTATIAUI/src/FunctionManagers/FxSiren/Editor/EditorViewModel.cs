/*
 * Provides the editor view model for a siren function. It holds editable copies of three siren
 * timers, a reset timer, a force-off flag and the log switch. The base EditorVm calls the hooks.
 * OnLoad casts FxBase to FnSiren, OnReload copies the current model values, OnDefault copies the
 * defaults, OnCheckData compares the edits with the current values, and OnSave writes them through
 * SaveInt and SaveBool. Every hook after OnLoad returns at once when FxModel is null, which
 * happens when FxBase is not an FnSiren.
 */
using FENTATIA.Assets;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.UI.FunctionManagers.BaseEditor;

namespace FENTATIA.UI.FunctionManagers.FxSiren.Editor
{
    public class EditorViewModel : EditorVm
    {
        private FnSiren _FxModel;
        private int _SirenTimerP1;
        private int _SirenTimerP2;
        private int _SirenTimerP3;
        private int _ResetTimer;
        private bool _ForceOff;

        /// <summary>
        /// All arguments are passed to EditorVm unchanged; the values are filled in later by the
        /// base class through the hooks below.
        /// </summary>
        public EditorViewModel(FnBase fun, FunctionManagerBaseViewModel fvm = null, int type = 0, 
            bool functionManagerMode = true) : base(fun, fvm, type, functionManagerMode)
        {
        }

        public FnSiren FxModel
        {
            get => _FxModel;
            set
            {
                if (Equals(_FxModel, value)) return;
                _FxModel = value;
                OnPropertyChanged("FxModel");
            }
        }

        /// <summary>
        /// An "as" cast, so a function of another type leaves FxModel null instead of throwing.
        /// </summary>
        protected override void OnLoad() => FxModel = FxBase as FnSiren;

        protected override void OnReload()
        {
            if (FxModel == null) return;
            SirenTimerP1 = FxModel.SirenTimerP1.Content.CurrentValue;
            SirenTimerP2 = FxModel.SirenTimerP2.Content.CurrentValue;
            SirenTimerP3 = FxModel.SirenTimerP3.Content.CurrentValue;
            ResetTimer = FxModel.ResetTimer.Content.CurrentValue;
            ForceOff = FxModel.ForceOff.Content.CurrentValue;
            // The log switch is kept in the shared Log object rather than in a property here,
            // taken from the model's Printf field.
            Log.SetEnable(FxModel.Printf.Content.CurrentValue);
        }

        /// <summary>
        /// Same fields as OnReload, filled from each field's Default rather than its CurrentValue.
        /// </summary>
        protected override void OnDefault()
        {
            if (FxModel == null) return;
            SirenTimerP1 = FxModel.SirenTimerP1.Content.Default;
            SirenTimerP2 = FxModel.SirenTimerP2.Content.Default;
            SirenTimerP3 = FxModel.SirenTimerP3.Content.Default;
            ResetTimer = FxModel.ResetTimer.Content.Default;
            ForceOff = FxModel.ForceOff.Content.Default;
            Log.SetEnable(FxModel.Printf.Content.Default);
        }

        protected override bool OnCheckData()
        {
            if (FxModel == null) return false;
            // Each comparison ORs 1 into the accumulator, so every field is checked; if only
            // ResetTimer differs, the result is 1 and the method returns true.
            var hasChanged = 0;
            hasChanged |= (SirenTimerP1 != FxModel.SirenTimerP1.Content.CurrentValue) ? 1 : 0;
            hasChanged |= (SirenTimerP2 != FxModel.SirenTimerP2.Content.CurrentValue) ? 1 : 0;
            hasChanged |= (SirenTimerP3 != FxModel.SirenTimerP3.Content.CurrentValue) ? 1 : 0;
            hasChanged |= (ResetTimer != FxModel.ResetTimer.Content.CurrentValue) ? 1 : 0;
            hasChanged |= (ForceOff != FxModel.ForceOff.Content.CurrentValue) ? 1 : 0;
            hasChanged |= (Log.LogEnable != FxModel.Printf.Content.CurrentValue) ? 1 : 0;
            return hasChanged != 0;
        }

        protected override void OnSave()
        {
            if (FxModel == null) return;
            // Timers and the log switch are written with SaveInt and ForceOff with SaveBool, in
            // the same field order as OnReload.
            SaveInt(FxModel.SirenTimerP1, SirenTimerP1);
            SaveInt(FxModel.SirenTimerP2, SirenTimerP2);
            SaveInt(FxModel.SirenTimerP3, SirenTimerP3);
            SaveInt(FxModel.ResetTimer, ResetTimer);
            SaveBool(FxModel.ForceOff, ForceOff);
            // The Printf field receives the Log object's LogEnable value, which mirrors how
            // OnReload enables Log from Printf.
            SaveInt(FxModel.Printf, Log.LogEnable);
        }

        public int SirenTimerP1
        {
            get => _SirenTimerP1;
            set
            {
                if (_SirenTimerP1 == value) return;
                _SirenTimerP1 = value;
                OnPropertyChanged("SirenTimerP1");
            }
        }

        public int SirenTimerP2
        {
            get => _SirenTimerP2;
            set
            {
                if (_SirenTimerP2 == value) return;
                _SirenTimerP2 = value;
                OnPropertyChanged("SirenTimerP2");
            }
        }
        public int SirenTimerP3
        {
            get => _SirenTimerP3;
            set
            {
                if (_SirenTimerP3 == value) return;
                _SirenTimerP3 = value;
                OnPropertyChanged("SirenTimerP3");
            }
        }
        public int ResetTimer
        {
            get => _ResetTimer;
            set
            {
                if (_ResetTimer == value) return;
                _ResetTimer = value;
                OnPropertyChanged("ResetTimer");
            }
        }
        public bool ForceOff
        {
            get => _ForceOff;
            set
            {
                if (_ForceOff == value) return;
                _ForceOff = value;
                OnPropertyChanged("ForceOff");
            }
        }
    }
}

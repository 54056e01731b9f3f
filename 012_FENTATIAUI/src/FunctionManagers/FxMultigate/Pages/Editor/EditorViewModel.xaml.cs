/*
 * Connects a multigate function's Printf setting to the Log control. OnLoad casts the base
 * function to FnMultigate. OnReload and OnDefault load the stored current or default value into
 * Log. OnCheckData reports whether Log differs from the stored value, and OnSave writes Log back
 * through SaveInt.
 */
using FENTATIA.Assets;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.UI.FunctionManagers.BaseEditor;
using FENTATIA.UI.FunctionManagers.LinkPage;

namespace FENTATIA.UI.FunctionManagers.FxMultigate.Pages.Editor
{
    public class EditorViewModel : EditorVm
    {
        private FnMultigate _FxModel;
        public FnMultigate FxModel
        {
            get => _FxModel;
            set
            {
                if (Equals(_FxModel, value)) return;
                _FxModel = value;
                OnPropertyChanged(nameof(FxModel));
            }
        }

        /// <summary>
        /// The trailing false is passed as the fifth base-constructor argument; the other arguments
        /// are forwarded unchanged.
        /// </summary>
        public EditorViewModel(FnBase fun, FunctionManagerBaseViewModel fvm = null, int type = 0, bool functionManagerMode = true) : base(fun, fvm, type, functionManagerMode, false)
        {
        }

        protected override void OnLoad()
        {
            // The as-cast yields null for a function that is not a FnMultigate; every other hook
            // then returns early, and OnCheckData reports no change.
            FxModel = FxBase as FnMultigate;
        }

        protected override void OnReload()
        {
            if (FxModel == null)
            {
                return;
            }
            Log.SetEnable(FxModel.Printf.Content.CurrentValue);
        }

        protected override void OnDefault()
        {
            if (FxModel == null)
            {
                return;
            }
            Log.SetEnable(FxModel.Printf.Content.Default);
        }

        protected override bool OnCheckData()
        {
            if (FxModel == null)
            {
                return false;
            }

            bool mod = false;
            // Compares against CurrentValue, not Default, so after OnDefault a changed default is
            // reported as a modification until it is saved.
            mod |= Log.LogEnable != FxModel.Printf.Content.CurrentValue;
            return mod;
        }

        protected override void OnSave()
        {
            if (FxModel == null)
            {
                return;
            }

            SaveInt(FxModel.Printf, Log.LogEnable);
        }
    }
}

/*
 * Links a log-enable flag to the Printf parameter of a math function through the load, reload,
 * default, check and save overrides of its editor base class. OnLoad casts the base function to
 * FnMath. Reload copies the parameter's current value into Log, and default copies its default
 * value. The check compares Log with the stored current value, and save writes Log back through
 * SaveInt.
 */
namespace FENTATIA.UI.FunctionManagers.FxMath.Pages.Editor
{
    using FENTATIA.Assets;
    using FENTATIA.Model.Core.Functions;
    using FENTATIA.Model.Core.Functions.v2;
    using FENTATIA.UI.FunctionManagers.BaseEditor;

    public class EditorViewModel : EditorVm
    {
        #region Private Fields

        private FnMath _FxModel;

        #endregion Private Fields

        #region Ctor

        public EditorViewModel(FnBase fun, FunctionManagerBaseViewModel fvm = null, int type = 0, bool functionManagerMode = true) : base(fun, fvm, type, functionManagerMode)
        {
        }

        #endregion

        #region Public Properties

        public FnMath FxModel
        {
            get => _FxModel;
            set
            {
                if (Equals(_FxModel, value))
                {
                    return;
                }

                _FxModel = value;
                OnPropertyChanged(nameof(FxModel));
            }
        }

        #endregion Public Properties

        #region Protected Methods

        protected override void OnLoad()
        {
            // The cast gives null when FxBase is not an FnMath. Each later override then returns
            // at once: the check reports no change, and the others do nothing.
            FxModel = FxBase as FnMath;
        }

        protected override void OnReload()
        {
            if (FxModel == null) return;
            Log.SetEnable(FxModel.Printf.Content.CurrentValue);
        }

        protected override void OnDefault()
        {
            if (FxModel == null) return;
            Log.SetEnable(FxModel.Printf.Content.Default);
        }

        protected override bool OnCheckData()
        {
            if (FxModel == null) return false;
            // The leading false does not affect the result. The method reports a change only when
            // the edited flag differs from the stored current value.
            return false || (Log.LogEnable != FxModel.Printf.Content.CurrentValue);
        }

        protected override void OnSave()
        {
            if (FxModel == null) return;
            SaveInt(FxModel.Printf, Log.LogEnable);
        }

        #endregion Protected Methods
    }
}

/*
 * Live-edit view model that reuses the Editor's EditorViewModel for an FnDctOutputDigital
 * function. OnBind takes the typed function, and OnLoadData builds an editor over it.
 * OnCheckChanged copies the editor's change check into IsModified, and OnSave hands saving to the
 * editor.
 */
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.UI.FunctionManagers.BaseLiveEditor;
using FENTATIA.UI.FunctionManagers.FxDctOutputDigital.Editor;

namespace FENTATIA.UI.FunctionManagers.FxDctOutputDigital.LiveEditor
{
    public class LiveEditorViewModel : LiveEditorBaseViewModel
    {
        #region FxModel
        private FnDctOutputDigital _fxModel;
        protected FnDctOutputDigital FxModel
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

        #region Editor
        private EditorViewModel _editor;
        public EditorViewModel Editor
        {
            get => _editor;
            set
            {
                if (Equals(_editor, value))
                    return;
                _editor = value;
                OnPropertyChanged();
            }
        }
        #endregion

        protected override void OnBind()
        {
            // FxModel is null when the bound function is not an FnDctOutputDigital.
            FxModel = FxBase as FnDctOutputDigital;
        }

        protected override void OnLoadData()
        {
            // Uses the constructor defaults, so functionManagerMode is true, and each load
            // replaces any earlier editor.
            Editor = new EditorViewModel(FxModel);
        }

        protected override void OnCheckChanged()
        {
            // IsModified stays untouched until OnLoadData has created the editor.
            if (Editor != null)
                IsModified = Editor.CheckData();
        }

        protected override void OnSave()
        {
            Editor?.Save();
        }
    }
}

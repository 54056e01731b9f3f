/*
 * Wraps an EditorViewModel for live editing of an FnSmsMail function: OnBind takes the function,
 * OnLoadData builds a fresh editor on it, and change checks and saves are passed on to that
 * editor.
 */
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.UI.FunctionManagers.BaseLiveEditor;
using FENTATIA.UI.FunctionManagers.FxSmsMail.Editor;

namespace FENTATIA.UI.FunctionManagers.FxSmsMail.LiveEditor
{
    public class LiveEditorViewModel : LiveEditorBaseViewModel
    {
        protected FnSmsMail FxModel
        {
            get { return _fxModel; }
            set
            {
                if (Equals(_fxModel, value)) return;
                _fxModel = value;
                OnPropertyChanged(nameof(FxModel));
            }
        }

        public EditorViewModel Editor
        {
            get { return _editor; }
            set
            {
                if (Equals(_editor, value)) return;
                _editor = value;
                OnPropertyChanged(nameof(Editor));
            }
        }

        protected override void OnBind()
        {
            FxModel = FxBase as FnSmsMail;
        }

        protected override void OnLoadData()
        {
            // Uses the FxModel stored by OnBind and the constructor's default arguments, so OnBind
            // must run first; each call replaces the previous editor.
            this.Editor = new EditorViewModel(FxModel);
        }

        protected override void OnCheckChanged()
        {
            // With no editor, IsModified keeps its previous value.
            if (this.Editor != null)
                IsModified = this.Editor.CheckData();
        }

        protected override void OnSave()
        {
            this.Editor?.Save();
        }

        private FENTATIA.Model.Core.Functions.v2.FnSmsMail _fxModel;
        private EditorViewModel _editor;
    }
}

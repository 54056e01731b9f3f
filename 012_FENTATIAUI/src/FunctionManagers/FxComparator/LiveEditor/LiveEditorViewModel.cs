/*
 * Live-editor view model for comparator functions, overriding the base class hooks for bind, load,
 * change check and save. The bind hook keeps the bound function as an FnComparator, and the load
 * hook wraps it in one EditorViewModel that serves the check and save hooks.
 */
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.Model.Core.Signals;
using FENTATIA.ObjectModel.OptionModels.Functions;
using FENTATIA.UI.FunctionManagers.BaseLiveEditor;
using FENTATIA.UI.FunctionManagers.FxComparator.Editor;

namespace FENTATIA.UI.FunctionManagers.FxComparator.LiveEditor
{
    public class LiveEditorViewModel : LiveEditorBaseViewModel
    {

        private FnComparator _fxModel;
        protected FnComparator FxModel
        {
            get => _fxModel;
            set
            {
                if (Equals(_fxModel, value)) return;
                _fxModel = value;
                OnPropertyChanged("FxModel");
            }
        }


        private EditorViewModel _editor;
        public EditorViewModel Editor
        {
            get => _editor;
            set
            {
                if (Equals(_editor, value)) return;
                _editor = value;
                OnPropertyChanged("Editor");
            }
        }
        protected override void OnBind()
        {
            // FxModel becomes null when the bound function is not an FnComparator.
            FxModel = FxBase as FnComparator;
        }

        protected override void OnLoadData()
        {
            // A new editor is built on each load and replaces any earlier one.
            this.Editor = new EditorViewModel(FxModel, null, 0, true);
        }

        protected override void OnCheckChanged()
        {
            if (this.Editor != null)
            {
                // Until the first load Editor is null, so IsModified keeps its current value.
                IsModified = this.Editor.CheckData();
            }
        }

        protected override void OnSave()
        {
            // Does nothing before an editor has been loaded.
            this.Editor?.Save();
        }

    }
}

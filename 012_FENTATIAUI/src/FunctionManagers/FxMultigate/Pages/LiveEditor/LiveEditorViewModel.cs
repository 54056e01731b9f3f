/*
 * Live-editor page for the multigate function that hands its work to an EditorViewModel. Binding
 * casts the base function to FnMultigate and loading builds the editor from it. Change checks and
 * saves are forwarded to that editor.
 */
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.UI.FunctionManagers.BaseLiveEditor;
using FENTATIA.UI.FunctionManagers.FxMultigate.Pages.Editor;

namespace FENTATIA.UI.FunctionManagers.FxMultigate.Pages.LiveEditor
{
    public class LiveEditorViewModel : LiveEditorBaseViewModel
    {
        private FnMultigate _fxModel;

        protected FnMultigate FxModel
        {
            get { return _fxModel; }
            set
            {
                if (Equals(_fxModel, value)) return;
                _fxModel = value;
                OnPropertyChanged(nameof(FxModel));
            }
        }
        
        private EditorViewModel _editor;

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
            // FxModel becomes null when FxBase is not an FnMultigate.
            FxModel = FxBase as FnMultigate;
        }

        protected override void OnLoadData()
        {
            // Each load replaces the editor with a new one built from the current FxModel, passing
            // null as the second argument.
            Editor = new EditorViewModel(FxModel,null);
        }

        protected override void OnCheckChanged()
        {
            // Without an editor, IsModified keeps its previous value.
            if(Editor!=null)
                IsModified=Editor.CheckData();
        }

        protected override void OnSave()
        {
            Editor?.Save();
        }
    }
}

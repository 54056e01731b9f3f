/*
 * Provides a siren live editor that hands its work to an EditorViewModel. OnBind casts FxBase to
 * FnSiren. OnLoadData creates the editor on that model. OnCheckChanged takes IsModified from the
 * editor's CheckData, and OnSave forwards to the editor's Save.
 */
using FENTATIA.Assets;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.UI.FunctionManagers.BaseLiveEditor;
using FENTATIA.UI.FunctionManagers.FxSiren.Editor;

namespace FENTATIA.UI.FunctionManagers.FxSiren.LiveEditor
{
    public class LiveEditorViewModel : LiveEditorBaseViewModel
    {
        private FnSiren _FxModel;
        private EditorViewModel _Editor;

        protected FnSiren FxModel
        {
            get => _FxModel;
            set
            {
                if (Equals(_FxModel, value)) return;
                _FxModel = value;
                OnPropertyChanged("FxModel");
            }
        }

        public EditorViewModel Editor
        {
            get => _Editor;
            set
            {
                if (Equals(_Editor, value)) return;
                _Editor = value;
                OnPropertyChanged("Editor");
            }
        }

        protected override void OnBind() => FxModel = FxBase as FnSiren;

        /// <summary>
        /// Each load makes a new editor in function-manager mode with no owning view model and type
        /// 0, replacing the previous one.
        /// </summary>
        protected override void OnLoadData() => Editor = new EditorViewModel(FxModel, null, 0, true);

        protected override void OnCheckChanged()
        {
            // With no editor, IsModified keeps its previous value.
            if (Editor != null)
                IsModified = Editor.CheckData();
        }

        protected override void OnSave() => Editor?.Save();
    }
}

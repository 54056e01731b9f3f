/*
 * Plugs the wind editor into the live-editor base. The bound function is kept as an FnMotor, and
 * an EditorWindViewModel is built over it when data loads. Change checks and saves are then
 * forwarded to that editor.
 */
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.UI.FunctionManagers.BaseLiveEditor;
using FENTATIA.UI.FunctionManagers.FxMotor.Editors.EditorWind;

namespace FENTATIA.UI.FunctionManagers.FxMotor.LiveEditor.WindEditor
{
    public class LiveEditorViewModel : LiveEditorBaseViewModel
    {
        private FnMotor _fxModel;
        private EditorWindViewModel _editor;

        protected FnMotor FxModel
        {
            get => _fxModel;
            set
            {
                if (Equals(_fxModel, value)) return;
                _fxModel = value;
                OnPropertyChanged("FxModel");
            }
        }

        #region Overrides of LiveEditorBaseViewModel

        protected override void OnBind()
        {
            // FxModel becomes null when the bound function is not an FnMotor. This must run before
            // OnLoadData, which hands FxModel to the editor.
            FxModel = FxBase as FnMotor;
        }

        protected override void OnLoadData()
        {
            Editor = new EditorWindViewModel(FxModel, null, 0, true);
        }

        protected override void OnCheckChanged()
        {
            if (Editor != null)
            {
                // IsModified takes the editor's CheckData result directly; while there is no
                // editor it keeps its previous value.
                IsModified = Editor.CheckData();
            }
        }

        protected override void OnSave()
        {
            Editor?.Save();
        }
        
        #endregion

        #region Proprieta pubbliche

        public EditorWindViewModel Editor
        {
            get => _editor;
            set
            {
                if (Equals(_editor, value)) return;
                _editor = value;
                OnPropertyChanged("Editor");
            }
        }

        #endregion        
    }
}

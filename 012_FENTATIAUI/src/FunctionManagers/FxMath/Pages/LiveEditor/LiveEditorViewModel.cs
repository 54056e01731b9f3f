/*
 * Live editor for a math function, passing its work to an EditorViewModel. The bind step must run
 * before loading, because the editor is built over FxModel. If FxBase is not an FnMath, FxModel
 * stays null. Change checks and saving do nothing until the load step has created the editor.
 */
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.ObjectModel.OptionModels.Functions;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty;
using FENTATIA.UI.FunctionManagers;
using FENTATIA.UI.FunctionManagers.FxMath.Pages.Editor;
using FENTATIA.UI.FunctionManagers.BaseLiveEditor;

namespace FENTATIA.UI.FunctionManagers.FxMath.Pages.LiveEditor
{
    public class LiveEditorViewModel : LiveEditorBaseViewModel
    {
        private FnMath fxModel;
        protected FnMath FxModel
        {
            get { return fxModel; }
            set
            {
                if (Equals(fxModel, value))
                    return;

                fxModel = value;
                OnPropertyChanged("FxModel");
            }
        }

        private EditorViewModel editor;
        public EditorViewModel Editor
        {
            get { return editor; }
            set
            {
                if (Equals(editor, value))
                    return;

                editor = value;
                OnPropertyChanged("Editor");
            }
        }

        protected override void OnBind()
        {
            FxModel = FxBase as FnMath;
        }

        protected override void OnLoadData()
        {
            Editor = new EditorViewModel(FxModel, null, 0, true);
        }

        protected override void OnCheckChanged()
        {
            if (Editor != null)
            {
                // IsModified is replaced on every check, so it also returns to false once the
                // editor reports no changes.
                IsModified = Editor.CheckData();
            }
        }

        protected override void OnSave()
        {
            if (Editor != null)
            {
                Editor.Save();
            }
        }
    }
}

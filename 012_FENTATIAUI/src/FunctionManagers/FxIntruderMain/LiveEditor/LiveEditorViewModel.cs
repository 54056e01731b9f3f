/*
 * Live editor view model for an FnIntruderMain function that hands all editing to an
 * EditorViewModel. OnBind casts the bound function, and OnLoadData builds a fresh editor from the
 * result. Change checks and saves are forwarded to that editor, so OnBind has to run before
 * OnLoadData.
 */
namespace FENTATIA.UI.FunctionManagers.FxIntruderMain.LiveEditor
{
    using FENTATIA.Model.Core.Functions.v2;
    using FENTATIA.UI.FunctionManagers.BaseLiveEditor;
    using FENTATIA.UI.FunctionManagers.FxIntruderMain.Editor;

    public class LiveEditorViewModel : LiveEditorBaseViewModel
    {
        FnIntruderMain fxModel;

        protected FnIntruderMain FxModel
        {
            get => fxModel;
            set
            {
                if (Equals(fxModel, value))
                    return;

                fxModel = value;
                OnPropertyChanged(nameof(this.FxModel));
            }
        }
        
        EditorViewModel editor;

        public EditorViewModel Editor
        {
            get => editor;
            set
            {
                if (Equals(editor, value))
                    return;

                editor = value;
                OnPropertyChanged(nameof(this.Editor));
            }
        }
        
        protected override void OnBind()
        {
            this.FxModel = this.FxBase as FnIntruderMain;
        }

        protected override void OnLoadData()
        {
            // A new editor is created on every load, which drops any unsaved edits held by the
            // previous one.
            this.Editor = new EditorViewModel(this.FxModel);
        }

        protected override void OnCheckChanged()
        {
            // Before any load, IsModified is left unchanged.
            if (this.Editor != null)
                this.IsModified = this.Editor.CheckData();
        }

        protected override void OnSave()
        {
            this.Editor?.Save();
        }
    }
}

/*
 * Live editor around an EditorCtrlLuxViewModel for an FnSmartLight function. Binding stores the
 * function cast to FnSmartLight, and loading builds the inner editor with one more flag argument
 * than the sibling live editors. Checks set IsModified from the editor's CheckData, and saving
 * goes through the editor's Save. Loading before binding would pass a null model.
 */
namespace FENTATIA.UI.FunctionManagers.FxSmartLight.LiveEditors.LiveEditorCtrlLux
{
    using System;
    using FENTATIA.Model.Core.Functions.v2;
    using FENTATIA.UI.FunctionManagers.BaseLiveEditor;
    using FENTATIA.UI.FunctionManagers.FxSmartLight.Editors.EditorCtrlLux;

    public class LiveEditorCtrlLuxViewModel : LiveEditorBaseViewModel
    {
        private EditorCtrlLuxViewModel editor;

        private FnSmartLight fxModel;

        public LiveEditorCtrlLuxViewModel()
        {
            this.Title = global::FENTATIA.Localization.Keys.Function.SmartLight.Parameters.CtrlLux.Title.Localize();
        }

        public EditorCtrlLuxViewModel Editor
        {
            get => this.editor; 
            set
            {
                // Reassigning the same editor raises no property change.
                if (object.Equals(this.editor, value))
                {
                    return;
                }
                this.editor = value;
                this.OnPropertyChanged("Editor");
            }
        }

        protected FnSmartLight FxModel
        {
            get => this.fxModel; 
            set
            {
                if (object.Equals(this.fxModel, value))
                {
                    return;
                }
                this.fxModel = value;
                this.OnPropertyChanged("FxModel");
            }
        }

        protected override void OnBind()
        {
            // Stays null when the bound function is not an FnSmartLight.
            this.FxModel = this.FxBase as FnSmartLight;
        }

        protected override void OnLoadData()
        {
            this.Editor = new EditorCtrlLuxViewModel(this.FxModel, null, 0, true, true);
        }

        protected override void OnCheckChanged()
        {
            // No editor yet means IsModified keeps its current value.
            if(this.Editor != null)
            {
                this.IsModified = this.Editor.CheckData();
            }
        }

        protected override void OnSave()
        {
            this.Editor?.Save();
        }
    }
}

/*
 * Live editor that wraps an EditorEnergySaveViewModel around an FnSmartLight function. OnBind
 * keeps the bound function cast to FnSmartLight, and OnLoadData constructs the inner editor from
 * it. OnCheckChanged copies the editor's CheckData result into IsModified, and OnSave delegates to
 * the editor's Save. The model is fixed at editor construction, so OnBind must precede OnLoadData.
 */
namespace FENTATIA.UI.FunctionManagers.FxSmartLight.LiveEditors.LiveEditorEnergySave
{
    using System;
    using FENTATIA.Model.Core.Functions.v2;
    using FENTATIA.UI.FunctionManagers.BaseLiveEditor;
    using FENTATIA.UI.FunctionManagers.FxSmartLight.Editors.EditorEnergySave;

    public class LiveEditorEnergySaveViewModel : LiveEditorBaseViewModel
    {
        private EditorEnergySaveViewModel editor;

        private FnSmartLight fxModel;

        public LiveEditorEnergySaveViewModel()
        {
            this.Title = global::FENTATIA.Localization.Keys.Function.SmartLight.Parameters.EnergySave.Title.Localize();
        }

        public EditorEnergySaveViewModel Editor
        {
            get => this.editor; 
            set
            {
                // Equal values skip both the store and the notification.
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
            // Null for any bound function that is not an FnSmartLight.
            this.FxModel = this.FxBase as FnSmartLight;
        }

        protected override void OnLoadData()
        {
            this.Editor = new EditorEnergySaveViewModel(this.FxModel, null, 0, true);
        }

        protected override void OnCheckChanged()
        {
            // Before an editor exists, IsModified stays as it was.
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

/*
 * Live editor that wraps an EditorCorridorLightViewModel around an FnSmartLight function. OnBind
 * casts the bound function to FnSmartLight, and OnLoadData creates the inner editor from it.
 * OnCheckChanged mirrors the editor's CheckData into IsModified, and OnSave calls the editor's
 * Save. Since the editor takes the model at construction, binding must come before loading.
 */
namespace FENTATIA.UI.FunctionManagers.FxSmartLight.LiveEditors.LiveEditorCorridorLight
{
    using System;
    using FENTATIA.Model.Core.Functions.v2;
    using FENTATIA.UI.FunctionManagers.BaseLiveEditor;
    using FENTATIA.UI.FunctionManagers.FxSmartLight.Editors.EditorCorridorLight;

    public class LiveEditorCorridorLightViewModel : LiveEditorBaseViewModel
    {
        private EditorCorridorLightViewModel editor;

        private FnSmartLight fxModel;

        public LiveEditorCorridorLightViewModel()
        {
            // The title reuses the Occupancy parameters key.
            this.Title = global::FENTATIA.Localization.Keys.Function.SmartLight.Parameters.Occupancy.Title.Localize();
        }

        public EditorCorridorLightViewModel Editor
        {
            get => this.editor; 
            set
            {
                // Assigning the same editor again raises no property change.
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
            // The as cast yields null for any function that is not an FnSmartLight.
            this.FxModel = this.FxBase as FnSmartLight;
        }

        protected override void OnLoadData()
        {
            this.Editor = new EditorCorridorLightViewModel(this.FxModel, null, 0, true);
        }

        protected override void OnCheckChanged()
        {
            // With no editor loaded yet, IsModified is not touched.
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

/*
 * Live editor that wraps an EditorOutdoorLightViewModel around an FnSmartLight function. OnBind
 * stores the bound function cast to FnSmartLight, and OnLoadData builds the inner editor from it.
 * OnCheckChanged sets IsModified from the editor's CheckData, and OnSave passes the save on to the
 * editor. Because the editor receives the model when it is constructed, binding has to happen
 * before loading.
 */
namespace FENTATIA.UI.FunctionManagers.FxSmartLight.LiveEditors.LiveEditorOutdoorLight
{
    using System;
    using FENTATIA.Model.Core.Functions.v2;
    using FENTATIA.UI.FunctionManagers.BaseLiveEditor;
    using FENTATIA.UI.FunctionManagers.FxSmartLight.Editors.EditorOutdoorLight;

    public class LiveEditorOutdoorLightViewModel : LiveEditorBaseViewModel
    {
        private EditorOutdoorLightViewModel editor;

        private FnSmartLight fxModel;

        public LiveEditorOutdoorLightViewModel()
        {
            this.Title = global::FENTATIA.Localization.Keys.Function.SmartLight.Parameters.OutdoorLight.Title.Localize();
        }

        public EditorOutdoorLightViewModel Editor
        {
            get => this.editor; 
            set
            {
                // Setting the editor it already holds is a no-op, with no notification.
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
            // Null whenever the bound function is not an FnSmartLight.
            this.FxModel = this.FxBase as FnSmartLight;
        }

        protected override void OnLoadData()
        {
            this.Editor = new EditorOutdoorLightViewModel(this.FxModel, null, 0, true);
        }

        protected override void OnCheckChanged()
        {
            // IsModified is left alone while no editor has been built.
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

/*
 * Live editor wrapping an EditorOccupancyViewModel around an FnSmartLight function. Binding casts
 * the base function to FnSmartLight, and loading creates the inner editor from that model. Change
 * checks copy the editor's CheckData into IsModified, and saving calls the editor's Save. If
 * loading ran before binding, the editor would receive a null model.
 */
namespace FENTATIA.UI.FunctionManagers.FxSmartLight.LiveEditors.LiveEditorOccupancy
{
    using System;
    using FENTATIA.Model.Core.Functions.v2;
    using FENTATIA.UI.FunctionManagers.BaseLiveEditor;
    using FENTATIA.UI.FunctionManagers.FxSmartLight.Editors.EditorOccupancy;

    public class LiveEditorOccupancyViewModel : LiveEditorBaseViewModel
    {
        private EditorOccupancyViewModel editor;

        private FnSmartLight fxModel;

        public LiveEditorOccupancyViewModel()
        {
            this.Title = global::FENTATIA.Localization.Keys.Function.SmartLight.Parameters.Occupancy.Title.Localize();
        }

        public EditorOccupancyViewModel Editor
        {
            get => this.editor; 
            set
            {
                // No notification is raised when the same editor is set again.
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
            // The cast leaves FxModel null for functions that are not FnSmartLight.
            this.FxModel = this.FxBase as FnSmartLight;
        }

        protected override void OnLoadData()
        {
            this.Editor = new EditorOccupancyViewModel(this.FxModel, null, 0, true);
        }

        protected override void OnCheckChanged()
        {
            // IsModified stays unchanged until an editor has been loaded.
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

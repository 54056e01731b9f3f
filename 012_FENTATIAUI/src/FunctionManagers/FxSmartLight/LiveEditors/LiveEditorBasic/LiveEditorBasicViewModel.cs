/*
 * Live editor for an FnSmartLight function that wraps an EditorBasicViewModel. Binding casts the
 * base function to FnSmartLight, and loading builds the inner editor from that model. A change
 * check copies the editor's CheckData result into IsModified, and saving hands off to the editor's
 * Save. OnBind has to run before OnLoadData, or the editor is built with a null model.
 */
namespace FENTATIA.UI.FunctionManagers.FxSmartLight.LiveEditors.LiveEditorBasic
{
    using System;
    using FENTATIA.Model.Core.Functions.v2;
    using FENTATIA.UI.FunctionManagers.BaseLiveEditor;
    using FENTATIA.UI.FunctionManagers.FxSmartLight.Editors.EditorBasic;

    public class LiveEditorBasicViewModel : LiveEditorBaseViewModel
    {
        private EditorBasicViewModel editor;

        private FnSmartLight fxModel;

        public LiveEditorBasicViewModel()
        {
            this.Title = global::FENTATIA.Localization.Keys.Function.Generic.Parameters.Editor.Localize();
        }

        public EditorBasicViewModel Editor
        {
            get => this.editor; 
            // The equality check skips the notification when the same editor is assigned again.
            set
            {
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
            // Null when the bound function is not an FnSmartLight.
            this.FxModel = this.FxBase as FnSmartLight;
        }

        protected override void OnLoadData()
        {
            this.Editor = new EditorBasicViewModel(this.FxModel, null, 0, true);
        }

        protected override void OnCheckChanged()
        {
            // Until OnLoadData has built an editor, IsModified keeps its previous value.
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

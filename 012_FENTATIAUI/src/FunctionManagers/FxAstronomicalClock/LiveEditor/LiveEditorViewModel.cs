/*
 * Live-editing view model for the clock function: OnBind takes the bound function as the typed
 * model, OnLoadData builds an editor on it, and change checks and saves go through that editor.
 */
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.UI.FunctionManagers.BaseLiveEditor;
using FENTATIA.UI.FunctionManagers.FxAstronomicalClock.Editor;

namespace FENTATIA.UI.FunctionManagers.FxAstronomicalClock.LiveEditor
{
    public class LiveEditorViewModel : LiveEditorBaseViewModel
    {
        protected FnAstronomicalClock FxModel { get => fxModel; set { if (Equals(fxModel, value)) return; fxModel = value; OnPropertyChanged(); } }
        public EditorViewModel Editor { get => editor; set { if (Equals(editor, value)) return; editor = value; OnPropertyChanged(); } }
        protected override void OnBind()
        {
            // The as-cast leaves FxModel null when the bound function is another type.
            FxModel = FxBase as FnAstronomicalClock;
        }
        protected override void OnLoadData()
        {
            Editor = new(FxModel, null);
        }

        protected override void OnCheckChanged()
        {
            // IsModified follows CheckData and is left as is while no editor exists.
            if (Editor != null) IsModified = Editor.CheckData();
        }

        protected override void OnSave()
        {
            Editor?.Save();
        }

        private FnAstronomicalClock fxModel;
        private EditorViewModel editor;
    }
}

/*
 * Adapts the live editor base to timer-delay functions. OnBind casts the bound function to
 * FnTimerDelay, OnLoadData wraps that model in an EditorViewModel, OnCheckChanged takes IsModified
 * from the editor, and OnSave passes saving on to the editor.
 */
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.UI.FunctionManagers.BaseEditor;
using FENTATIA.UI.FunctionManagers.BaseLiveEditor;
using FENTATIA.UI.FunctionManagers.FxTimerDelay.Editor;

namespace FENTATIA.UI.FunctionManagers.FxTimerDelay.LiveEditor
{
    public class LiveEditorViewModel : LiveEditorBaseViewModel
    {
        /// <summary>
        /// Null when the bound function is not an FnTimerDelay, because OnBind uses an as-cast.
        /// </summary>
        protected FnTimerDelay FxModel
        {
            get => field;
            set
            {
                if (Equals(field, value)) return;
                field = value;
                OnPropertyChanged();
            }
        }

        public EditorVm Editor
        {
            get => field;
            set
            {
                if (Equals(field, value)) return;
                field = value;
                OnPropertyChanged();
            }
        }

        protected override void OnBind()
        {
            FxModel = FxBase as FnTimerDelay;
        }

        protected override void OnLoadData()
        {
            // Uses the FxModel set in OnBind, so binding has to happen before loading.
            Editor = new EditorViewModel(FxModel);
        }

        protected override void OnCheckChanged()
        {
            // Editor stays null until OnLoadData runs; until then IsModified is left as it was.
            if (Editor != null) IsModified = Editor.CheckData();
        }

        protected override void OnSave()
        {
            Editor?.Save();
        }
    }
}

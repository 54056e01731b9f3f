/*
 * Adapts the live editor base to timer-interval functions. OnBind casts the bound function to
 * FnTimerInterval, and OnLoadData builds the interval EditorViewModel from it. OnCheckChanged sets
 * IsModified from the editor, and OnSave passes saving on to it. If the cast fails, the editor
 * still gets built, and its hooks skip work because of the null model.
 */
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.UI.FunctionManagers.BaseEditor;
using FENTATIA.UI.FunctionManagers.BaseLiveEditor;
using FENTATIA.UI.FunctionManagers.FxTimerInterval.Editor;

namespace FENTATIA.UI.FunctionManagers.FxTimerInterval.LiveEditor
{
    public class LiveEditorViewModel : LiveEditorBaseViewModel
    {
        /// <summary>
        /// Null when the bound function is not an FnTimerInterval, because OnBind uses an as-cast.
        /// </summary>
        protected FnTimerInterval FxModel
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
            FxModel = FxBase as FnTimerInterval;
        }

        protected override void OnLoadData()
        {
            Editor = new EditorViewModel(FxModel);
        }

        protected override void OnCheckChanged()
        {
            // Editor is null before OnLoadData; in that case IsModified is left as it was.
            if (Editor != null) IsModified = Editor.CheckData();
        }

        protected override void OnSave()
        {
            Editor?.Save();
        }
    }
}

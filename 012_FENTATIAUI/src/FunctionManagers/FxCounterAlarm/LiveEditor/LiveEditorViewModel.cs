/*
 * Live editor view model for counter alarms. OnBind narrows the bound function to FnCounterAlarm,
 * and OnLoadData wraps it in an EditorViewModel. Change checks and saves are then delegated to
 * that editor.
 */
using DevExpress.Mvvm;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.UI.FunctionManagers.BaseLiveEditor;

namespace FENTATIA.UI.FunctionManagers.FxCounterAlarm.LiveEditor {
    public class LiveEditorViewModel : LiveEditorBaseViewModel {
        private FnCounterAlarm fxModel;
        private Editor.EditorViewModel editor;

        protected FnCounterAlarm FxModel {
            get => fxModel;
            set {
                if (Equals(fxModel, value)) return;
                fxModel = value;
                OnPropertyChanged(nameof(FxModel));
            }
        }

        public Editor.EditorViewModel Editor {
            get => editor;
            set {
                if (Equals(editor, value)) return;
                editor = value;

                OnPropertyChanged(nameof(Editor));
            }
        }

        protected override void OnBind() {
            // Yields null when the bound function is not an FnCounterAlarm.
            FxModel = FxBase as FnCounterAlarm;
        }

        protected override void OnLoadData() {
            // Uses whatever FxModel holds at this moment, so OnBind must have run first.
            Editor = new Editor.EditorViewModel(FxModel, null,0,true);
        }

        protected override void OnCheckChanged() {
            // Skipped until OnLoadData has created the editor.
            if (Editor != null) {
                IsModified = Editor.CheckData();
            }
        }

        protected override void OnSave() {
            Editor?.Save();
        }
    }
}

/*
 * Delegates all live editing of an hour-counter function to an EditorViewModel. Binding casts the
 * function, and loading wraps it in a fresh editor. Change checks copy the editor's CheckData
 * result into IsModified, and saving forwards to the editor. Before loading, Editor is null, so
 * checks leave IsModified as it was and saves do nothing.
 */
using System.ComponentModel;
using System.Windows;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.UI.FunctionManagers.BaseLiveEditor;
using FENTATIA.UI.FunctionManagers.FxHourCounter.Editor;

namespace FENTATIA.UI.FunctionManagers.FxHourCounter.LiveEditor
{
    public class LiveEditorViewModel : LiveEditorBaseViewModel
    {
        private FnHourCounter mos_FxModel;
        private EditorViewModel mot_Editor;

        protected FnHourCounter FxModel
        {
            get { return mos_FxModel; }
            set
            {
                if (Equals(mos_FxModel, value)) return;
                mos_FxModel = value;
                OnPropertyChanged("FxModel");
            }
        }
        public EditorViewModel Editor
        {
            get { return mot_Editor; }
            set
            {
                if (Equals(mot_Editor, value)) return;
                mot_Editor = value;
                OnPropertyChanged("Editor");
            }
        }

        protected override void OnBind()
        {
            FxModel = FxBase as FnHourCounter;
        }

        protected override void OnLoadData()
        {
            // Builds a new editor on each load, without a function manager and with the
            // constructor's other defaults; any edits held by a previous editor are dropped.
            Editor = new EditorViewModel(FxModel, null);
        }
        protected override void OnCheckChanged()
        {
            if (Editor != null)
                IsModified = Editor.CheckData();
        }
        protected override void OnSave()
        {
            Editor?.Save();
        }
    }
}

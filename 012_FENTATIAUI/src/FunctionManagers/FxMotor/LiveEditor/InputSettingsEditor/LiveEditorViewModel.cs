/*
 * Live editor for an FnMotor: OnBind casts the bound function, OnLoadData wraps it in an
 * EditorAnalogInputViewModel, and the modified state and the save come from that editor.
 */
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.UI.FunctionManagers.BaseLiveEditor;
using FENTATIA.UI.FunctionManagers.FxMotor.Editors.EditorAnalogInput;

namespace FENTATIA.UI.FunctionManagers.FxMotor.LiveEditor.InputSettingsEditor
{
    public class LiveEditorViewModel : LiveEditorBaseViewModel
    {
        private FnMotor _FxModel;
        /// <summary>
        /// Assigned only in OnBind within this class; null if the bound function is not an FnMotor.
        /// </summary>
        protected FnMotor FxModel
        {
            get { return _FxModel; }
            set
            {
                if (Equals(_FxModel, value))
                    return;
                _FxModel = value;
                OnPropertyChanged(nameof(FxModel));
            }
        }

        private EditorAnalogInputViewModel _Editor;
        public EditorAnalogInputViewModel Editor
        {
            get { return _Editor; }
            set
            {
                // Reassigning the same instance raises no PropertyChanged.
                if (Equals(_Editor, value))
                    return;
                _Editor = value;
                OnPropertyChanged(nameof(Editor));
            }
        }

        protected override void OnBind()
        {
            this.FxModel = this.FxBase as FnMotor;
        }

        protected override void OnLoadData()
        {
            // Uses FxModel, so OnBind has to come first; each call discards the previous editor.
            this.Editor = new EditorAnalogInputViewModel(FxModel, null, 0, true);
        }

        protected override void OnCheckChanged()
        {
            // IsModified stays unchanged while no editor exists.
            if (this.Editor != null)
                this.IsModified = this.Editor.CheckData();
        }
        protected override void OnSave()
        {
            // Skipped when OnLoadData has not created an editor.
            this.Editor?.Save();
        }
    }
}

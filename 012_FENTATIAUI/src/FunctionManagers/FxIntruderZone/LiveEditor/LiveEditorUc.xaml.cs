/*
 * Lets an intruder-zone function be edited live. The control forwards BindFunction to the view
 * model in its DataContext. On bind, the view model casts FxBase to the typed model. On load it
 * builds an intruder-zone editor over that model, reports IsModified from the editor's CheckData
 * and saves through the editor.
 */
using System.Windows;
using FENTATIA.Model.Core.Functions;
using FENTATIA.UI.FunctionManagers.BaseLiveEditor;
using FENTATIA.Assets;

namespace FENTATIA.UI.FunctionManagers.FxIntruderZone.LiveEditor
{
    public partial class LiveEditorUc
    {
        public LiveEditorUc()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Null when the DataContext is not a LiveEditorBaseViewModel, so BindFunction needs the
        /// DataContext set first.
        /// </summary>
        public LiveEditorBaseViewModel ViewModel => DataContext as LiveEditorBaseViewModel;

        public void BindFunction(FnBase fun)
        {
            ViewModel.BindFunction(fun);
        }
    }

    public class LiveEditorViewModel : LiveEditorBaseViewModel
    {
        private FENTATIA.Model.Core.Functions.v2.FnIntruderZone _fxModel;
        private FENTATIA.UI.FunctionManagers.FxIntruderZone.Editor.EditorViewModel _editor;

        protected FENTATIA.Model.Core.Functions.v2.FnIntruderZone FxModel
        {
            get => _fxModel;
            set
            {
                if (Equals(_fxModel, value))
                    return;
                _fxModel = value;
                OnPropertyChanged(nameof(FxModel));
            }
        }

        public FENTATIA.UI.FunctionManagers.FxIntruderZone.Editor.EditorViewModel Editor
        {
            get => _editor;
            set
            {
                if (Equals(_editor, value))
                    return;
                _editor = value;
                OnPropertyChanged(nameof(Editor));
            }
        }

        protected override void OnBind()
        {
            // The as cast yields null for another function type, and that null is then handed to
            // the editor in OnLoadData.
            FxModel = FxBase as FENTATIA.Model.Core.Functions.v2.FnIntruderZone;
        }

        protected override void OnLoadData()
        {
            // Built with only the model, so the editor runs with its default arguments: no owner,
            // type 0 and function-manager mode.
            Editor = new FENTATIA.UI.FunctionManagers.FxIntruderZone.Editor.EditorViewModel(FxModel);
        }

        protected override void OnCheckChanged()
        {
            if (Editor == null)
                return;
            // With no editor, IsModified keeps its previous value; otherwise it mirrors the
            // editor's field-by-field comparison.
            IsModified = Editor.CheckData();
        }

        protected override void OnSave()
        {
            Editor?.Save();
        }
    }
}

/*
 * Live editor for a sequence function that delegates the actual editing to an EditorViewModel.
 * OnBind takes the bound function as an FnSequence, and OnLoadData wraps it in a fresh editor.
 * Change checks and saves then go through that editor.
 */
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.ObjectModel.Interfaces;
using FENTATIA.UI.FunctionManagers.BaseLiveEditor;
using FENTATIA.UI.FunctionManagers.FxSequence.Editor;

namespace FENTATIA.UI.FunctionManagers.FxSequence.LiveEditor;

public class LiveEditorViewModel : LiveEditorBaseViewModel
{
    FnSequence _fxModel;
    protected FnSequence FxModel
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

    EditorViewModel _editor;

    public EditorViewModel Editor
    {
        get { return _editor; }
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
        FxModel = FxBase as FnSequence;
    }

    protected override void OnLoadData()
    {
        // A new editor is built on each load with no function manager, type 0 and function manager
        // mode on.
        Editor = new EditorViewModel(FxModel, null, 0, true);
    }
    protected override void OnCheckChanged()
    {
        // IsModified is left untouched until an editor has been loaded.
        if (Editor is not null)
            IsModified = Editor.CheckData();
    }
    protected override void OnSave()
    {
        // Does nothing when no editor has been loaded yet.
        Editor?.Save();
    }
}

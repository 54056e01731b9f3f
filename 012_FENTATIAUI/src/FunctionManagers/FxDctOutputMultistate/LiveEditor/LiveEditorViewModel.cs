/*
 * Live-editor view model that reuses the multistate Editor view model. OnBind captures the typed
 * function, and OnLoadData builds a new Editor around it with the constructor defaults. Change
 * detection and saving both go through that Editor.
 */
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.UI.FunctionManagers.BaseLiveEditor;

namespace FENTATIA.UI.FunctionManagers.FxDctOutputMultistate.LiveEditor;

public class LiveEditorViewModel : LiveEditorBaseViewModel
{
    private FnDctOutputMultistate _fxModel;
    protected FnDctOutputMultistate FxModel
    {
        get => _fxModel;
        set
        {
            if (Equals(_fxModel, value)) return;
            _fxModel = value;
            OnPropertyChanged();
        }
    }

    private Editor.EditorViewModel _editor;
    public Editor.EditorViewModel Editor
    {
        get => _editor;
        set
        {
            if (Equals(_editor, value)) return;
            _editor = value;
            OnPropertyChanged();
        }
    }

    protected override void OnBind()
    {
        FxModel = FxBase as FnDctOutputMultistate;
    }

    protected override void OnLoadData()
    {
        // A fresh Editor is created on each load, so edits held by the previous instance are
        // discarded.
        Editor = new Editor.EditorViewModel(FxModel);
    }

    protected override void OnCheckChanged()
    {
        // When no Editor exists yet, IsModified keeps its previous value.
        if (Editor != null)
            IsModified = Editor.CheckData();
    }

    protected override void OnSave()
    {
        Editor?.Save();
    }
}

/*
 * Live editor for an FnTimerRecycle function. OnBind casts the bound function, and OnLoadData
 * wraps it in the recycle EditorViewModel. OnLoadData therefore depends on OnBind having already
 * set FxModel. The change check and the save both go through that editor.
 */
using FENTATIA.Model.Core.Functions;
using FENTATIA.UI.FunctionManagers.BaseEditor;
using FENTATIA.UI.FunctionManagers.BaseLiveEditor;
using FENTATIA.UI.FunctionManagers.FxTimerRecycle.Editor;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.UI.FunctionManagers.BaseEditor;


namespace FENTATIA.UI.FunctionManagers.FxTimerRecycle.LiveEditor;

public class LiveEditorViewModel : LiveEditorBaseViewModel
{
    private FnTimerRecycle _fxModel;

    private EditorVm _editor;

    protected FnTimerRecycle FxModel
    {
        get => _fxModel;
        set
        {
            if (Equals(_fxModel, value)) return;
            _fxModel = value;
            OnPropertyChanged("FxModel");
        }
    }

    public EditorVm Editor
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
        FxModel = FxBase as FnTimerRecycle;
    }

    protected override void OnLoadData()
    {
        Editor = new EditorViewModel(FxModel);
    }

    /// <summary>
    /// If no editor has been built, IsModified keeps whatever value it had before.
    /// </summary>
    protected override void OnCheckChanged()
    {
        if (Editor != null)
        {
            IsModified = Editor.CheckData();
        }
    }

    /// <summary>
    /// Does nothing until OnLoadData has created the editor.
    /// </summary>
    protected override void OnSave()
    {
        Editor?.Save();
    }
}

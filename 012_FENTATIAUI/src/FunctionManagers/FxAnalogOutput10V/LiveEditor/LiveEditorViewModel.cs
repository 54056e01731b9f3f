/*
 * Live-editing view model for an FnAnalogOutput10V that hands all editing to a nested
 * EditorViewModel. OnBind takes the model from FxBase, OnLoadData builds the editor over it, and
 * change checks and saves are forwarded to that editor. Until OnLoadData runs, Editor is null and
 * both of those do nothing.
 */
using FENTATIA.Localization;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.UI.FunctionManagers.BaseLiveEditor;
using FENTATIA.UI.FunctionManagers.FxAnalogOutput10V.Editor;

namespace FENTATIA.UI.FunctionManagers.FxAnalogOutput10V.LiveEditor;

public class LiveEditorViewModel : LiveEditorBaseViewModel
{
    private FnAnalogOutput10V _fxModel;
    
    private EditorViewModel _editor;

    protected FnAnalogOutput10V FxModel
    {
        get => _fxModel;
        set
        {
            if (Equals(_fxModel, value)) return;
            _fxModel = value;
            OnPropertyChanged(nameof(FxModel));
        }
    }
    
    public EditorViewModel Editor
    {
        get => _editor;
        set
        {
            if (Equals(_editor, value)) return;
            _editor = value;
            OnPropertyChanged(nameof(Editor));
        }
    }
    
    protected override void OnBind()
    {
        FxModel = FxBase as FnAnalogOutput10V;
    }

    protected override void OnLoadData()
    {
        // A fresh editor is built on each load, and it replaces any earlier one along with its
        // unsaved edits.
        Editor = new EditorViewModel(FxModel, null, 0, true);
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

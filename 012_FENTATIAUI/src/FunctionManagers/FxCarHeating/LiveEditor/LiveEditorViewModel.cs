/*
 * Live-editor wrapper that binds a function, builds a fresh EditorViewModel over it when data
 * loads, and forwards change checks and saves to that editor.
 */
using FENTATIA.Assets;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.ObjectModel;
using FENTATIA.UI.FunctionManagers.BaseLiveEditor;
using FENTATIA.UI.FunctionManagers.FxCarHeating.Editor;

namespace FENTATIA.UI.FunctionManagers.FxCarHeating.LiveEditor;

public class LiveEditorViewModel : LiveEditorBaseViewModel
{
    private FnCarHeating _fxModel;

    protected FnCarHeating FxModel
    {
        get => _fxModel;
        set
        {
            if (Equals(_fxModel, value)) return;
            _fxModel = value;
            OnPropertyChanged(nameof(FxModel));
        }
    }

    private EditorViewModel _editor;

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
        FxModel = FxBase as FnCarHeating;
    }

    protected override void OnLoadData()
    {
        // Each load creates a new editor from the function alone and replaces any earlier one
        // along with its pending values.
        Editor = new EditorViewModel(FxModel);
    }

    protected override void OnCheckChanged()
    {
        // Before the first load there is no editor, and IsModified keeps its value.
        if (Editor!=null)
        {
            IsModified = Editor.CheckData();
        }
    }

    protected override void OnSave()
    {
        Editor?.Save();
    }
}

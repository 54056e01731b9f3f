/*
 * Live editor for a calendar function. OnBind casts the bound function to FnCalendar, and
 * OnLoadData creates an EditorViewModel over it. OnCheckChanged sets IsModified from the editor's
 * CheckData, and OnSave calls the editor's Save. The editor then does the comparison and
 * write-back against the model's current values.
 */
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.UI.FunctionManagers.BaseLiveEditor;
using FENTATIA.UI.FunctionManagers.FxCalendar.Editor;

namespace FENTATIA.UI.FunctionManagers.FxCalendar.LiveEditor;

public class LiveEditorViewModel : LiveEditorBaseViewModel
{
    #region Function

    private FnCalendar _fxModel;

    protected FnCalendar FxModel
    {
        get => _fxModel;
        set
        {
            if (Equals(_fxModel, value)) return;
            _fxModel = value;
            OnPropertyChanged(nameof(FxModel));
        }
    }

    #region Editor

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

    #endregion

    #region Data Handling

    protected override void OnBind()
    {
        FxModel = FxBase as FnCalendar;
    }

    protected override void OnLoadData()
    {
        // Each load creates a new editor instance with no parent view model.
        Editor = new EditorViewModel(FxModel, null);
    }

    protected override void OnCheckChanged()
    {
        if (Editor!=null)
        {
            // IsModified is only updated while an editor exists; otherwise it keeps its last
            // value.
            IsModified = Editor.CheckData();
        }
    }

    protected override void OnSave()
    {
        Editor?.Save();
    }

    #endregion

    #endregion
}

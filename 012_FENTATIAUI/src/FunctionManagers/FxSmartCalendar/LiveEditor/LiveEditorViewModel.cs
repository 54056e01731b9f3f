/*
 * Live-editor view model that delegates editing to an EditorViewModel. Binding casts the function
 * to FnSmartCalendar, and loading data creates the editor. Change checks copy the editor's
 * CheckData result into IsModified, and saving calls the editor's Save.
 */
using FENTATIA.Assets;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.UI.FunctionManagers.BaseLiveEditor;
using FENTATIA.UI.FunctionManagers.FxSmartCalendar.Editor;

namespace FENTATIA.UI.FunctionManagers.FxSmartCalendar.LiveEditor;

public class LiveEditorViewModel : LiveEditorBaseViewModel
{
    #region Property

    protected FnSmartCalendar FxModel
    {
        get => _fxModel;
        set
        {
            if (Equals(_fxModel, value))return;
            _fxModel = value;
            OnPropertyChanged();
        }
    }

    public EditorViewModel Editor
    {
        get => _editor;
        set
        {
            if (Equals(_editor, value)) return;
            _editor = value;
            OnPropertyChanged();
        }
    }
    #endregion

    protected override void OnBind()
    {
        FxModel = FxBase as FnSmartCalendar;
    }

    protected override void OnLoadData()
    {
        // Only the function is passed, so the other constructor parameters keep their defaults.
        // FxModel is null here if the cast in OnBind failed.
        Editor = new EditorViewModel(FxModel);

    }

    protected override void OnCheckChanged()
    {
        if (Editor != null)
        {
            IsModified = Editor.CheckData();
        }
    }

    protected override void OnSave()
    {
        Editor?.Save();
    }

    #region Private
    private FnSmartCalendar _fxModel;
    
    private EditorViewModel _editor;
    #endregion

}

/*
 * Live editing view model for an alarm function that delegates all editing to an alarm
 * EditorViewModel. OnBind casts the bound function, OnLoadData creates a fresh editor for it,
 * OnCheckChanged copies the editor's change check into IsModified, and OnSave asks the editor to
 * save.
 */
using FENTATIA.Assets;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.UI.FunctionManagers.BaseLiveEditor;
using FENTATIA.UI.FunctionManagers.FxAlarm.Editor;

namespace FENTATIA.UI.FunctionManagers.FxAlarm.LiveEditor;

/// <summary>
/// Alarm实时编辑界面的ViewModel
/// </summary>
/// <inheritdoc />
public class LiveEditorViewModel : LiveEditorBaseViewModel
{
    #region Fx Model

    /// <summary>
    /// Fx模型基准
    /// </summary>
    protected FnAlarm? FxModel
    {
        get => _fxModel;
        set
        {
            if (Equals(_fxModel, value))
                return;
            _fxModel = value;
            OnPropertyChanged();
        }
    }
    private FnAlarm? _fxModel;

    #endregion Fx Model

    #region GridView Property

    /// <summary>
    /// 编辑器 编辑器
    /// </summary>
    public EditorViewModel? Editor
    {
        get => _editor;
        set
        {
            if (Equals(_editor, value))
                return;
            _editor = value;
            OnPropertyChanged();
        }
    }
    private EditorViewModel? _editor;

    #endregion GridView Property

    protected override void OnBind()
    {
        FxModel = this.FxBase as FnAlarm;
    }

    protected override void OnLoadData()
    {
        // A new editor is built on each load, using the constructor defaults for manager, type and
        // function manager mode.
        Editor = new EditorViewModel(FxModel);
    }

    protected override void OnCheckChanged()
    {
        if (this.Editor is not null)
        {
            // Before any load Editor is null, so IsModified keeps its previous value.
            IsModified = Editor.CheckData();
        }
    }

    protected override void OnSave()
    {
        // Nothing is saved when no editor has been created.
        Editor?.Save();
    }
}

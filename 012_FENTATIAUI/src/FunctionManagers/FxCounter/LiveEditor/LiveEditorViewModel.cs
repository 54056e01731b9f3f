using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.UI.FunctionManagers.BaseLiveEditor;
using FENTATIA.UI.FunctionManagers.FxCounter.Editor;

namespace FENTATIA.UI.FunctionManagers.FxCounter.LiveEditor;

/// <summary>
/// View model for the live editor.
/// </summary>
public class LiveEditorViewModel : LiveEditorBaseViewModel
{
    private FnCounter _model;
    private EditorViewModel _editor;

    /// <summary>
    /// The function model being edited.
    /// </summary>
    protected FnCounter FxModel
    {
        get => _model;
        set
        {
            if (Equals(_model, value))
            {
                return;
            }

            _model = value;
            OnPropertyChanged(nameof(FxModel));
        }
    }

    /// <summary>
    /// The editor view model.
    /// </summary>
    public EditorViewModel Editor
    {
        get => _editor;
        set
        {
            if (Equals(_editor, value))
            {
                return;
            }

            _editor = value;
            OnPropertyChanged(nameof(Editor));
        }
    }

    /// <summary>
    /// Binds the function to the view model.
    /// </summary>
    protected override void OnBind()
    {
        // Null when the bound function is not an FnCounter; later steps check for that.
        FxModel = FxBase as FnCounter;
    }

    /// <summary>
    /// Loads data into the editor view model.
    /// </summary>
    protected override void OnLoadData()
    {
        // A fresh editor per load drops any unsaved edits, so reload starts again from the model.
        Editor = new EditorViewModel(FxModel);
    }

    /// <summary>
    /// Called when check changed.
    /// </summary>
    protected override void OnCheckChanged()
    {
        // A check can arrive before any load has created the editor; then IsModified keeps its
        // last value.
        if (Editor != null)
        {
            // True when any edited value differs from the stored one.
            IsModified = Editor.CheckData();
        }
    }

    /// <summary>
    /// Saves the model.
    /// </summary>
    protected override void OnSave()
    {
        // Without a loaded editor there is nothing to write, so saving does nothing.
        Editor?.Save();
    }
}

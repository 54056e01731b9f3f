using System.Windows;
using ResourceLoader.Images;
using FENTATIA.Assets;
using FENTATIA.Events;
using FENTATIA.Localization;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.UI.FunctionManagers.BaseLiveEditor;
using FENTATIA.UI.FunctionManagers.FxDctOutputAnalog.Editor;

namespace FENTATIA.UI.FunctionManagers.FxDctOutputAnalog.LiveEditor;

public class LiveEditorViewModel : LiveEditorBaseViewModel
{
    #region Properties

    private FnDctOutputAnalog? fxModel;

    protected FnDctOutputAnalog? FxModel
    {
        get { return fxModel; }
        set
        {
            if (!Equals(fxModel, value))
            {
                fxModel = value;
                OnPropertyChanged(nameof(FxModel));
            }

        }
    }

    private EditorViewModel? editor;

    public EditorViewModel? Editor
    {
        get { return editor; }
        set
        {
            if (!Equals(editor, value))
            {
                editor = value;
                OnPropertyChanged(nameof(Editor));
            }
        }
    }

    #region overriden methods

    /// <summary>
    /// Invoked after function is bound - Bind function sub item to live editor viewmodel
    /// </summary>
    protected override void OnBind()
    {
        // Becomes null when the bound function is not an FnDctOutputAnalog, and later steps depend
        // on it.
        FxModel = FxBase as FnDctOutputAnalog;
    }

    /// <summary>
    /// Create editor subVm
    /// </summary>
    protected override void OnLoadData()
    {
        // Assumes OnBind already set FxModel; a null here is passed on to the editor unchecked.
        Editor = new EditorViewModel(FxModel!);
    }

    /// <summary>
    /// Verify that data has changed and set IsModified in this
    /// </summary>
    protected override void OnCheckChanged()
    { 
        // Before OnLoadData creates the editor, IsModified is left unchanged rather than reset.
        if (Editor != null)
            IsModified = Editor.CheckData();
    }

    /// <summary>
    /// Save all
    /// </summary>
    protected override void OnSave() => Editor?.Save();

    #endregion
    #endregion
}

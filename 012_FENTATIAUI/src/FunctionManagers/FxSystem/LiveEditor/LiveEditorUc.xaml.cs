/*
 * Hosts the live editor for the system function in a DevExpress window and connects it to the
 * shared FnSystem editor. The window forwards BindFunction to its DataContext view model. That
 * view model resolves the model in OnBind and builds an EditorViewModel over it in OnLoadData. It
 * then maps the editor's CheckData result to IsModified and hands saving to the editor's Save.
 */
using System.Windows;
using DevExpress.Xpf.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.UI.FunctionManagers.BaseLiveEditor;
using FENTATIA.UI.FunctionManagers.FxSystem.Editor;

namespace FENTATIA.UI.FunctionManagers.FxSystem.LiveEditor;

public partial class LiveEditorUc : DXWindow
{
    public LiveEditorUc()
    {
        InitializeComponent();
    }

    public LiveEditorBaseViewModel? ViewModel => DataContext as LiveEditorBaseViewModel;

    /// <summary>
    /// DataContext must already be a LiveEditorBaseViewModel; otherwise ViewModel is null and this
    /// call throws.
    /// </summary>
    public void BindFunction(FnBase fun)
    {
        ViewModel.BindFunction(fun);
    }
}

/// <summary>
/// ViewModel pro LiveEditorUc – plus 1 nová logika:
/// reakce na změny v Editoru vs hlavní ViewModel.
/// </summary>
public class LiveEditorViewModel : LiveEditorBaseViewModel
{
    private FnSystem? _fxModel;
    private EditorViewModel? _editor;

    protected FnSystem? FxModel
    {
        get => _fxModel;
        set
        {
            if (Equals(_fxModel, value)) return;
            _fxModel = value;
            OnPropertyChanged();
        }
    }

    public EditorViewModel? Editor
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
        FxModel = FxBase as FnSystem;
    }

    protected override void OnLoadData()
    {
        // Editor čte/zapisuje přímo do modelu
        Editor = new EditorViewModel(FxModel);
    }

    /// <summary>
    /// Editor is null until OnLoadData runs, and until then IsModified is left as it is.
    /// </summary>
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

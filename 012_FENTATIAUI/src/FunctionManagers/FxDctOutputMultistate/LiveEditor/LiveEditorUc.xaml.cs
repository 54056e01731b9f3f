/*
 * A DevExpress window whose view model is taken from its DataContext; BindFunction hands a
 * function to that view model.
 */
using DevExpress.Xpf.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.UI.FunctionManagers.BaseLiveEditor;

namespace FENTATIA.UI.FunctionManagers.FxDctOutputMultistate.LiveEditor;

public partial class LiveEditorUc : DXWindow
{
    public LiveEditorUc()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Null when the DataContext is not a LiveEditorBaseViewModel, so BindFunction needs one
    /// assigned first.
    /// </summary>
    public LiveEditorBaseViewModel ViewModel => DataContext as LiveEditorBaseViewModel;

    public void BindFunction(FnBase fun)
    {
        ViewModel.BindFunction(fun);
    }
}

/*
 * Window code-behind that loads its XAML and forwards BindFunction to the LiveEditorBaseViewModel
 * set as DataContext.
 */
using DevExpress.Xpf.Core;
using FENTATIA.Extensions;
using FENTATIA.UI.FunctionManagers.BaseLiveEditor;

namespace FENTATIA.UI.FunctionManagers.FxSequence.LiveEditor;

public partial class LiveEditorUc : DXWindow
{
    public LiveEditorUc()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Null when DataContext is not a LiveEditorBaseViewModel, so BindFunction needs that
    /// DataContext set beforehand.
    /// </summary>
    public LiveEditorBaseViewModel ViewModel => DataContext as LiveEditorBaseViewModel;

    public void BindFunction(Model.Core.Functions.FnBase fun)
    {
        ViewModel.BindFunction(fun);
    }

}

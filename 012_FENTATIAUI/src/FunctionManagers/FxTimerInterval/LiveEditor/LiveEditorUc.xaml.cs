/*
 * Window for live editing. BindFunction hands the function to the view model found in DataContext,
 * so DataContext must already hold a LiveEditorBaseViewModel; otherwise the cast gives null and
 * the call throws.
 */
using DevExpress.Xpf.Core;
using FENTATIA.Model.Core.Functions;

namespace FENTATIA.UI.FunctionManagers.FxTimerInterval.LiveEditor;

public partial class LiveEditorUc : DXWindow
{
    public LiveEditorUc()
    {
        InitializeComponent();
    }

    public FENTATIA.UI.FunctionManagers.BaseLiveEditor.LiveEditorBaseViewModel ViewModel => DataContext as FENTATIA.UI.FunctionManagers.BaseLiveEditor.LiveEditorBaseViewModel;

    public void BindFunction(FnBase fun)
    {
        ViewModel.BindFunction(fun);
    }
}

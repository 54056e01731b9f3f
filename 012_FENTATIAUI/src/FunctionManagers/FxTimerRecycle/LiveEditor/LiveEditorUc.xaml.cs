/*
 * Window for live editing. BindFunction passes the function to the view model in DataContext,
 * which must already be a LiveEditorBaseViewModel, or the call throws on null.
 */
using DevExpress.Xpf.Core;
using FENTATIA.Model.Core.Functions;

namespace FENTATIA.UI.FunctionManagers.FxTimerRecycle.LiveEditor;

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

/*
 * Window for a live editor whose view model is its DataContext. BindFunction hands a function
 * model on to that view model, so DataContext must already be a LiveEditorBaseViewModel when it is
 * called.
 */
using DevExpress.Xpf.Core;
using FENTATIA.Localization;
using FENTATIA.Model.Core.Functions;
using FENTATIA.UI.FunctionManagers.BaseLiveEditor;
using FENTATIA.UI.FunctionManagers.FxAnalogOutput10V;

namespace FENTATIA.UI.FunctionManagers.FxAnalogOutput10V.LiveEditor;

public partial class LiveEditorUc : DXWindow
{
    public LiveEditorUc()
    {
        InitializeComponent();
    }

    public LiveEditorBaseViewModel ViewModel => DataContext as LiveEditorBaseViewModel;

    public void BindFunction(FnBase fun)
    {
        ViewModel.BindFunction(fun);
    }
}

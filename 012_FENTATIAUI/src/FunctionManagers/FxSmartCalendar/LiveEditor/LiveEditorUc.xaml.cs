/*
 * Code-behind for a DevExpress window that hosts a live editor. BindFunction forwards the function
 * to the LiveEditorBaseViewModel in DataContext, so DataContext must be set before it is called.
 */
using System.Windows.Controls;
using DevExpress.Xpf.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.UI.FunctionManagers.BaseEditor;
using FENTATIA.UI.FunctionManagers.BaseLiveEditor;

namespace FENTATIA.UI.FunctionManagers.FxSmartCalendar.LiveEditor;

public partial class LiveEditorUc : DXWindow
{
    public LiveEditorUc()
    {
        InitializeComponent();

    }

    public LiveEditorBaseViewModel ViewModel => this.DataContext as LiveEditorBaseViewModel;
    public void BindFunction(FnBase fun)
    {
        ViewModel.BindFunction(fun);
    }
}

/*
 * Window for the TableTc live editor; BindFunction hands the function to the
 * LiveEditorBaseViewModel held in DataContext.
 */
using DevExpress.Xpf.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.UI.FunctionManagers.BaseLiveEditor;
namespace FENTATIA.UI.FunctionManagers.FxSmartLight.LiveEditors.LiveEditorTableTc;

public partial class LiveEditorTableTcUc : DXWindow
{
    public LiveEditorTableTcUc()
    {
        this.InitializeComponent();
    }

    public LiveEditorBaseViewModel ViewModel => this.DataContext as LiveEditorBaseViewModel;

    public void BindFunction(FnBase fun)
    {
        // DataContext must already hold a LiveEditorBaseViewModel, or ViewModel is null at this
        // call.
        this.ViewModel.BindFunction(fun);
    }
}

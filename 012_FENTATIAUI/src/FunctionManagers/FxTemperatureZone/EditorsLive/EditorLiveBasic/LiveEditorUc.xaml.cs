/*
 * This window hosts the live basic editor and hands a function to the live-editor view model held
 * in its DataContext.
 */
using DevExpress.Xpf.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.UI.FunctionManagers.BaseLiveEditor;

namespace FENTATIA.UI.FunctionManagers.FxTemperatureZone.EditorsLive.EditorLiveBasic;

public partial class LiveEditorUc : DXWindow
{
    public LiveEditorUc()
    {
        InitializeComponent();
    }

    public LiveEditorBaseViewModel? ViewModel =>
        DataContext as LiveEditorBaseViewModel;

    public void BindFunction(FnBase fun)
    {
        // This throws when the DataContext is not a LiveEditorBaseViewModel, so the view model
        // must be assigned before binding.
        ViewModel!.BindFunction(fun);
    }
}

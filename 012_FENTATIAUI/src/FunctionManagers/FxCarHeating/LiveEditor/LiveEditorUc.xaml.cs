/*
 * Code-behind for the live car-heating editor; it hands a function to whatever live-editor view
 * model is set as its DataContext.
 */
using FENTATIA.UI.FunctionManagers.BaseLiveEditor;

namespace FENTATIA.UI.FunctionManagers.FxCarHeating.LiveEditor;

/// <summary>
/// LiveEditorUc.xaml 的交互逻辑
/// </summary>
public partial class LiveEditorUc
{
    public LiveEditorUc()
    {
        InitializeComponent();
    }

    public LiveEditorBaseViewModel ViewModel => DataContext as LiveEditorBaseViewModel;

    public void BindFunction(Model.Core.Functions.FnBase fun)
    {
        ViewModel.BindFunction(fun);
    }
}

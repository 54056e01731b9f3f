/*
 * Hosts a live-editor window and forwards a function to its data context for binding.
 */
using DevExpress.Xpf.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.UI.FunctionManagers.BaseLiveEditor;

namespace FENTATIA.UI.FunctionManagers.FxCounter.LiveEditor;
/// <summary>
/// Interaction logic for LiveEditorUc.xaml
/// </summary>
public partial class LiveEditorUc : DXWindow
{
    public LiveEditorUc()
    {
        InitializeComponent();
    }

    /// <summary>
    /// The as cast yields null for any other data context, and BindFunction then throws
    /// NullReferenceException.
    /// </summary>
    public LiveEditorBaseViewModel ViewModel => DataContext as LiveEditorBaseViewModel;

    public void BindFunction(FnBase fun)
    {
        ViewModel.BindFunction(fun);
    }
}

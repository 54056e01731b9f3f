/*
 * DevExpress window hosting a live editor; binding a function is forwarded to the
 * LiveEditorBaseViewModel set as its DataContext.
 */
using System.Windows;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Core.Native;
using FENTATIA.UI.FunctionManagers.BaseLiveEditor;

namespace FENTATIA.UI.FunctionManagers.FxDctOutputAnalog.LiveEditor;

public partial class LiveEditorUc : DXWindow
{
    public LiveEditorUc()
    {
        InitializeComponent();
    }

    /// <summary>
    /// BindFunction requires DataContext to be a LiveEditorBaseViewModel, because it dereferences
    /// this value without a null check.
    /// </summary>
    public LiveEditorBaseViewModel? ViewModel => DataContext as LiveEditorBaseViewModel;

    /// <summary>
    /// Bind live editor to given function
    /// </summary>
    public void BindFunction(Model.Core.Functions.FnBase fun) => ViewModel!.BindFunction(fun);
}

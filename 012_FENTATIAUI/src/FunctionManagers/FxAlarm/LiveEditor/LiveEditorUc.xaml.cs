/*
 * Window hosting an alarm live editor; BindFunction forwards the function to the
 * LiveEditorBaseViewModel that must be set as its DataContext.
 */
using System.Windows;
using DevExpress.Xpf.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.UI.FunctionManagers.BaseLiveEditor;

namespace FENTATIA.UI.FunctionManagers.FxAlarm.LiveEditor;

/// <summary>
/// Interaction logic for LiveEditorUC.xaml.cs
/// </summary>
public partial class LiveEditorUc : DXWindow
{
    public LiveEditorUc()
    {
        InitializeComponent();
    }

    #region View Model Property

    /// <summary>
    /// Null when DataContext is not a LiveEditorBaseViewModel, in which case BindFunction throws.
    /// </summary>
    public LiveEditorBaseViewModel ViewModel => base.DataContext as LiveEditorBaseViewModel;

    #endregion View Model Property

    /// <inheritdoc />
    public void BindFunction(FnBase? fun)
    {
        ViewModel.BindFunction(fun);
    }
}

/*
 * Code-behind for a DevExpress window whose view model is the DataContext cast to
 * LiveEditorBaseViewModel. BindFunction forwards the given function to that view model.
 */
using DevExpress.Xpf.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.UI.FunctionManagers.BaseLiveEditor;
namespace FENTATIA.UI.FunctionManagers.FxCalendar.LiveEditor;

public partial class LiveEditorUc : DXWindow
{
    #region Interface

    /// <summary>
    /// Null when DataContext is unset or holds another type; BindFunction requires a
    /// LiveEditorBaseViewModel here.
    /// </summary>
    public LiveEditorBaseViewModel ViewModel => DataContext as LiveEditorBaseViewModel;

    public void BindFunction(FnBase fun)
    {
        this.ViewModel.BindFunction(fun);
    }

    #endregion

    #region Constructor

    public LiveEditorUc()
    {
		InitializeComponent();
	}

    #endregion
}

/*
 * A view for one function's detail panel that holds no state of its own. Each IDetailFunction call
 * is passed to the DetailFunctionBase set as its DataContext. Without such a DataContext, the
 * calls do nothing, GetId gives -1, GetSignalLinked gives null and GetTitle gives an empty string.
 */
using System.Windows.Controls;
using FENTATIA.Model.Core.Functions;

namespace FENTATIA.UI.MainPanel.DetailFunction.Multigate;

/// <summary>
/// Logica di interazione per MultigateUc.xaml
/// </summary>
public partial class MultigateUc : UserControl, IDetailFunction
{
    public MultigateUc()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Evaluated on every access, so a DataContext assigned after construction is picked up; null
    /// when the DataContext is absent or of another type.
    /// </summary>
    public DetailFunctionBase? ViewModel => DataContext as DetailFunctionBase;

    public void Bind(IFunction iFun, MainPanelViewModel mainPanelViewModel)
    {
        ViewModel?.Bind(iFun, mainPanelViewModel);
    }

    public void Unbind()
    {
        ViewModel?.Unbind();
    }

    public int GetId()
    {
        // -1 stands in for an id when no view model is attached.
        return ViewModel != null ? ViewModel.GetId() : -1;
    }

    public void UpdateLive()
    {
        ViewModel?.UpdateLive();
    }

    public System.Collections.Generic.IList<int>? GetSignalLinked()
    {
        return ViewModel?.GetSignalLinked();
    }

    public void UpdateLivelink(int id)
    {
        ViewModel?.UpdateLivelink(id);
    }

    public string GetTitle()
    {
        return ViewModel != null ? ViewModel.LinkedDetailTitle : string.Empty;
    }
}

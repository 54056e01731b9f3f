/*
 * Passes each IDetailFunction member of this WPF control through to the DetailFunctionBase held in
 * its DataContext, so the control does nothing useful until such a view model is attached.
 */
using System.Collections.Generic;
using System.Windows.Controls;
using FENTATIA.Model.Core.Functions;

namespace FENTATIA.UI.MainPanel.DetailFunction.CarHeating;

public partial class CarHeatingUc : UserControl, IDetailFunction
{
    public CarHeatingUc()
    {
        InitializeComponent();
    }

    public DetailFunctionBase ViewModel => DataContext as DetailFunctionBase;

    public void Bind(IFunction iFun, MainPanelViewModel mainPanelViewModel)
    {
        ViewModel?.Bind(iFun, mainPanelViewModel);
    }

    public void Unbind()
    {
        ViewModel?.Unbind();
    }

    /// <summary>
    /// With no view model attached, GetId returns -1, GetSignalLinked returns null and GetTitle
    /// returns an empty string, while the void members do nothing.
    /// </summary>
    public int GetId()
    {
        return ViewModel != null ? ViewModel.GetId() : -1;
    }

    public void UpdateLive()
    {
        ViewModel?.UpdateLive();
    }

    public IList<int> GetSignalLinked()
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

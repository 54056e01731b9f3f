/*
 * A WPF user control whose interface members all hand off to the DetailFunctionBase held in its
 * DataContext. When the DataContext is not a DetailFunctionBase, actions do nothing and queries
 * return fallback values.
 */
using FENTATIA.Model.Core.Functions;
using FENTATIA.UI.MainPanel;
using FENTATIA.UI.MainPanel.DetailFunction.MathFx;

using System.Collections.Generic;

using System.Windows.Controls;

namespace FENTATIA.UI.MainPanel.DetailFunction.MathFx;

public partial class MathUc : UserControl, IDetailFunction
{
    public MathUc()
    {
        InitializeComponent();
    }

    /// <summary>
    /// This is re-read on every access, so changing DataContext redirects later calls.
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
        // Without a view model, the result is -1.
        return ViewModel?.GetId() ?? -1;
    }

    public void UpdateLive()
    {
        ViewModel?.UpdateLive();
    }

    public IList<int>? GetSignalLinked()
    {
        return ViewModel?.GetSignalLinked();
    }

    public void UpdateLivelink(int id)
    {
        ViewModel?.UpdateLivelink(id);
    }

    public string GetTitle()
    {
        // Without a view model, the title is empty.
        return ViewModel != null ? ViewModel.LinkedDetailTitle : string.Empty;
    }
}

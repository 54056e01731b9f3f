/*
 * Forwards each IDetailFunction call to the DataContext when it is a DetailFunctionBase. With no
 * DataContext, or one of another type, calls do nothing, GetId gives -1, GetSignalLinked gives
 * null and GetTitle gives an empty string.
 */
using System.Windows;
using System.Windows.Controls;
using System.Collections.Generic;
using FENTATIA.Model.Core.Functions;

namespace FENTATIA.UI.MainPanel.DetailFunction.Comparator;

public partial class ComparatorUc : UserControl, IDetailFunction
{
    public ComparatorUc()
    {
        InitializeComponent();
    }

    public DetailFunctionBase ViewModel => DataContext as DetailFunctionBase;
    public void Bind(IFunction iFun, MainPanelViewModel mainPanelViewModel) { ViewModel?.Bind(iFun, mainPanelViewModel); }
    public void Unbind() { ViewModel?.Unbind(); }
    public int GetId() => ViewModel?.GetId() ?? -1;
    public void UpdateLive() { ViewModel?.UpdateLive(); }
    public IList<int> GetSignalLinked() => ViewModel?.GetSignalLinked();
    public void UpdateLivelink(int id) { ViewModel?.UpdateLivelink(id); }
    public string GetTitle() => ViewModel?.LinkedDetailTitle ?? string.Empty;
}

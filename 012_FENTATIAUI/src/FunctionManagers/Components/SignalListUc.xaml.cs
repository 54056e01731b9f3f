/*
 * Code-behind for the signal list control; its constructor only loads the XAML layout.
 */
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Grid;

namespace FENTATIA.UI.FunctionManagers.Components;

/// <summary>
/// SignalListUc.xaml 的交互逻辑
/// </summary>
public partial class SignalListUc
{
    public SignalListUc()
    {
        InitializeComponent();
    }
}

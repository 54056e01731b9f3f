/*
 * Code-behind for the signal control; its constructor only loads the XAML layout, nothing more.
 */
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Grid;

namespace FENTATIA.UI.FunctionManagers.Components;

/// <summary>
/// SignalUc.xaml 的交互逻辑
/// </summary>
public partial class SignalUc
{
    public SignalUc()
    {
        InitializeComponent();
    }
}

/*
 * Code-behind for TcComboUc; its constructor only loads the XAML layout.
 */
using System.Windows;
using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.Components.TcCombo;

/// <summary>
/// TcComboUc.xaml 的交互逻辑
/// </summary>
public partial class TcComboUc
{
    public TcComboUc()
    {
        InitializeComponent();
    }
}

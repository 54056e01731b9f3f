/*
 * Code-behind for the output page; it only loads its XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxDctOutputAnalog.Pages;

public partial class OutputUc : UserControl
{
    public OutputUc() => this.InitializeComponent();
}

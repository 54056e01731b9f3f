/*
 * Code-behind for the option page; it only loads its XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxDctOutputAnalog.Pages;

public partial class OptionUc : UserControl
{
    public OptionUc() => this.InitializeComponent();
}

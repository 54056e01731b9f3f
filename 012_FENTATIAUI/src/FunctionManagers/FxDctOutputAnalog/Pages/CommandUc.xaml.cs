/*
 * Code-behind for the command page; it only loads its XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxDctOutputAnalog.Pages;

public partial class CommandUc : UserControl
{
    public CommandUc() => this.InitializeComponent();
}

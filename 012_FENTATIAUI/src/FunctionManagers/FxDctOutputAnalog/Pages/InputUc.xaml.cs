/*
 * Code-behind for the input page; it only loads its XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxDctOutputAnalog.Pages;

public partial class InputUc : UserControl
{
    public InputUc() => this.InitializeComponent();
}

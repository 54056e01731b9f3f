/*
 * Code-behind for a WPF user control whose constructor only builds its XAML-defined layout.
 */
using System.Windows;
using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxCounter;

public partial class CounterUc : UserControl
{
    public CounterUc() => this.InitializeComponent();
}

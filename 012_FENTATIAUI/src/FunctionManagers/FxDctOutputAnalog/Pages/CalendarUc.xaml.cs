/*
 * Code-behind for the calendar page; it only loads its XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxDctOutputAnalog.Pages;

public partial class CalendarUc : UserControl
{
    public CalendarUc() => this.InitializeComponent();
}

/*
 * Code-behind for a WPF user control that only loads its XAML layout.
 */
using System.Windows;
using System.Windows.Controls;

namespace FENTATIA.UI.PanelEditors.Link.Value;

public partial class ValueUc
{
    public ValueUc()
    {
        InitializeComponent();
    }
}

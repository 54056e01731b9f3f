/*
 * Code-behind for a WPF user control that only loads its XAML layout.
 */
using System.Windows;
using System.Windows.Controls;

namespace FENTATIA.UI.PanelEditors.Link.TriggerValue;

public partial class TriggerValueUc
{
    public TriggerValueUc()
    {
        InitializeComponent();
    }
}

/*
 * Code-behind for the range editor control. Its help button anchors the help flyout to the clicked
 * button and toggles the view model's open flag.
 */
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Editors.Flyout;

namespace FENTATIA.UI.ModuleManager.DriverEditor.Panels.RowDriver.RangeEditor;

public partial class RangeEditorUc : UserControl
{
    public RangeEditorUc() => InitializeComponent();

    protected RangeEditorViewModel ViewModel => DataContext as RangeEditorViewModel;

    private void OnClickInterframeRate(object sender, RoutedEventArgs e)
    {
        FlayoutHelp.PlacementTarget = e.Source as Button;
        ViewModel.FlayoutHelpIsOpen = !ViewModel.FlayoutHelpIsOpen;
    }
}

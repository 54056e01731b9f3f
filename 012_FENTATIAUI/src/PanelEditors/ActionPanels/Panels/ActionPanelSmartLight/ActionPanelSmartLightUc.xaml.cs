/*
 * WPF user control that builds its XAML layout and reads its view model from DataContext.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.PanelEditors.ActionPanels.Panels.ActionPanelSmartLight;

public partial class ActionPanelSmartLightUc : UserControl, IActionPanel
{
    public ActionPanelSmartLightUc()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Returns null when DataContext is unset or not an ActionBaseViewModel, because "as" doesn't
    /// throw.
    /// </summary>
    public ActionBaseViewModel Vm => DataContext as ActionBaseViewModel;
}

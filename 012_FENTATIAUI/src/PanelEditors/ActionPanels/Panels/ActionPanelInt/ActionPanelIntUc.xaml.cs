/*
 * Code-behind for a WPF panel control. The constructor loads its XAML layout, and Vm returns the
 * DataContext as an ActionBaseViewModel, or null when the DataContext is of another type.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.PanelEditors.ActionPanels.Panels.ActionPanelInt
{
    /// <summary>
    /// Interaction logic for ActionPanelIntUc.xaml
    /// </summary>
    public partial class ActionPanelIntUc : UserControl, IActionPanel
    {
        public ActionPanelIntUc()
        {
            InitializeComponent();
        }

        public ActionBaseViewModel Vm => DataContext as ActionBaseViewModel;
    }


}

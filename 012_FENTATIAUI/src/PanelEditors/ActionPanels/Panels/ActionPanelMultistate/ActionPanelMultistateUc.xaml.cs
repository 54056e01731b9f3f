/*
 * Code-behind for a WPF user control that loads its XAML and returns its DataContext as Vm when it
 * is an ActionBaseViewModel, else null.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.PanelEditors.ActionPanels.Panels.ActionPanelMultistate
{
    /// <summary>
    /// Interaction logic for ActionPanelMultistateUc.xaml
    /// </summary>
    public partial class ActionPanelMultistateUc : UserControl, IActionPanel
    {
        public ActionPanelMultistateUc()
        {
            InitializeComponent();
        }

        public ActionBaseViewModel Vm => DataContext as ActionBaseViewModel;
    }
}

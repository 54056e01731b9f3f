/*
 * Code-behind for the math action panel control. It builds its XAML content on construction and
 * exposes the DataContext through the IActionPanel Vm property, cast to ActionBaseViewModel.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.PanelEditors.ActionPanels.Panels.ActionPanelMath
{
    /// <summary>
    /// Interaction logic for ActionPanelMathUc.xaml
    /// </summary>
    public partial class ActionPanelMathUc : UserControl, IActionPanel
    {
        public ActionPanelMathUc()
        {
            InitializeComponent();
        }

        public ActionBaseViewModel Vm => DataContext as ActionBaseViewModel;
    }

   
}

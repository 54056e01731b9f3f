/*
 * Code-behind for the Step view, which only loads its XAML.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.MainPanel.PanelIcon.Component.Step
{
    public partial class StepUc : UserControl
    {
        public StepUc()
        {
            InitializeComponent();
        }
    }
}

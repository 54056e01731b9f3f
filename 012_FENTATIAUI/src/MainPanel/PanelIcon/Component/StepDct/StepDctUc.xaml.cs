/*
 * Code-behind for the StepDct view, which only loads its XAML.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.MainPanel.PanelIcon.Component.StepDct
{
    public partial class StepDctUc : UserControl
    {
        public StepDctUc()
        {
            InitializeComponent();
        }
    }
}

/*
 * Code-behind for a link panel that only loads its XAML layout.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.PanelEditors.Link.DigitalOutput
{
    public partial class DigitalOutputUc : UserControl
    {
        public DigitalOutputUc()
        {
            InitializeComponent();
        }
    }
}

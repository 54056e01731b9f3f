/*
 * Code-behind for a user control that only loads its XAML layout.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.PanelEditors.Link.AlarmAnalog
{

    public partial class AlarmAnalogUc : UserControl
    {
        public AlarmAnalogUc()
        {
            InitializeComponent();
        }
    }

}

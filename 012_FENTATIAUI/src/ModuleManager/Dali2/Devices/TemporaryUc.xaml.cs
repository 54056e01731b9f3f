/*
 * Loads the control's XAML-defined layout and adds no other behaviour.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.ModuleManager.Dali2.Devices
{
    public partial class TemporaryUc : UserControl
    {
        public TemporaryUc()
        {
            InitializeComponent();
        }
    }
}

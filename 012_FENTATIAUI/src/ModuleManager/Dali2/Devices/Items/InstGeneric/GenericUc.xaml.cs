/*
 * Panel that takes any BaseInstRow as its data context, set before the XAML loads.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.ModuleManager.Dali2.Devices.Items.InstGeneric
{
    public partial class GenericUc : UserControl, IPanelUc
    {
        public GenericUc(BaseInstRow vm)
        {
            DataContext = vm;
            InitializeComponent();
        }
    }
}

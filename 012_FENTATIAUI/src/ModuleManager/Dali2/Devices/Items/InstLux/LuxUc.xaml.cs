/*
 * Panel for a light sensor view model, which is set as data context before the XAML loads.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.ModuleManager.Dali2.Devices.Items.InstLux
{
    public partial class LuxUc : UserControl, IPanelUc
    {
        public LuxUc(LuxVm vm)
        {
            DataContext = vm;
            InitializeComponent();
        }
    }
}

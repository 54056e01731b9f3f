/*
 * Panel for an analog input view model, which becomes the data context before the XAML loads.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.ModuleManager.Dali2.Devices.Items.InstAnalogInput
{
    public partial class AnalogInputUc : UserControl, IPanelUc
    {
        public AnalogInputUc(AnalogInputVm vm)
        {
            DataContext = vm;
            InitializeComponent();
        }
    }
}

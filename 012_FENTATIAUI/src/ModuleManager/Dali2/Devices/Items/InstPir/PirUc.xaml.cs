/*
 * Code-behind for the PIR panel; the view model is set as DataContext before the XAML loads.
 */
using System.Windows.Controls;
using FENTATIA.UI.ModuleManager.Dali2.Devices.Items;

namespace FENTATIA.UI.ModuleManager.Dali2.Devices.Items.InstPir
{
    public partial class PirUc : UserControl, IPanelUc
    {
        public PirUc(PirVm vm)
        {
            DataContext = vm;
            InitializeComponent();
        }
    }
}

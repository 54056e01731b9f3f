/*
 * Code-behind for the push-button panel; the view model is set as DataContext before the XAML
 * loads.
 */
using System.Windows.Controls;
using FENTATIA.UI.ModuleManager.Dali2.Devices.Items;

namespace FENTATIA.UI.ModuleManager.Dali2.Devices.Items.InstPushButton
{
    public partial class PushButtonUc : UserControl, IPanelUc
    {
        public PushButtonUc(PushButtonVm vm)
        {
            DataContext = vm;
            InitializeComponent();
        }
    }
}

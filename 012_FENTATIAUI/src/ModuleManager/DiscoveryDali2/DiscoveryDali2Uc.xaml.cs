/*
 * Code-behind that loads the XAML-defined content and exposes the control's DataContext as a
 * DiscoveryDali2ViewModel.
 */
using DevExpress.Xpf.Grid;
using FENTATIA.ObjectModel;
using FENTATIA.UI.Controls;
using System.Windows.Controls;

namespace FENTATIA.UI.ModuleManager.DiscoveryDali2
{
    /// <summary>
    /// Logica di interazione per DiscoveryDali2Uc.xaml
    /// </summary>
    public partial class DiscoveryDali2Uc : UserControl
    {
        public DiscoveryDali2Uc()
        {
            InitializeComponent();
        }

        public DiscoveryDali2ViewModel ViewModel
        {
            get
            {
                // Returns null when DataContext is unset or is another type.
                return this.DataContext as DiscoveryDali2ViewModel;
            }
        }
    }
}

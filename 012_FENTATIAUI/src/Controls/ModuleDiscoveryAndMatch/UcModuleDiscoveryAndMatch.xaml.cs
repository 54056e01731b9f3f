/*
 * Code-behind that, once the markup is loaded, passes the two child controls' view models to this
 * control's own view model.
 */
using System.Windows.Controls;
using FENTATIA.UI.Controls.ModuleDiscovery;
using FENTATIA.UI.Controls.ModuleMatch;
using Dispatcher.Library.Json.Messages;
using FENTATIA.Remote.TcpClients.Dispatcher.Events;

namespace FENTATIA.UI.Controls.ModuleDiscoveryAndMatch
{
    /// <summary>
    /// Interaction logic for UcModuleDiscoveryAndMatch.xaml
    /// </summary>
    public partial class UcModuleDiscoveryAndMatch : UserControl
    {

        public UcModuleDiscoveryAndMatch()
        {
            InitializeComponent();

            // Must run after InitializeComponent, which creates the named children; if DataContext
            // is not this view model type, ViewModel is null and this line throws.
            ViewModel.SetViewModels(this.ucModuleDiscovery.ViewModel, this.ucModuleMatch.ViewModel);

        }

        public UcModulediscoveryAndMatchViewModel ViewModel
        {
            get
            {
                return this.DataContext as UcModulediscoveryAndMatchViewModel;
            }

        }

    }
}

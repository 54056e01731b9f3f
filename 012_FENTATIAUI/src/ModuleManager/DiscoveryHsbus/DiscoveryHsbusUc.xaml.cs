/*
 * Code-behind that loads the discovery control's XAML and exposes its DataContext typed as the
 * discovery view model.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.ModuleManager.DiscoveryHsbus
{
    /// <summary>
    /// Interaction logic for DiscoveryHsbusUc.xaml
    /// </summary>
    public partial class DiscoveryHsbusUc : UserControl
    {
        #region Constructors

        public DiscoveryHsbusUc()
        {
            InitializeComponent();
        }
        #endregion Constructors

        #region Public Properties

        /// <summary>
        /// The as-cast yields null when DataContext is unset or holds another type.
        /// </summary>
        public DiscoveryHsbusViewModel ViewModel => DataContext as DiscoveryHsbusViewModel;
        #endregion Public Properties
    }
}

using System.Windows.Controls;

namespace FENTATIA.UI.MainPanel.FlyOut.FilterModule
{
    /// <summary>
    /// Interaction logic for FlyOutFilterModuleUc.xaml
    /// </summary>
    public partial class FlyOutFilterModuleUc : UserControl
    {
        #region Construction

        /// <summary>
        /// Constructor
        /// </summary>
        public FlyOutFilterModuleUc()
        {
            // Builds the visual tree from the XAML.
            InitializeComponent();
        }

        #endregion Construction
    }
}

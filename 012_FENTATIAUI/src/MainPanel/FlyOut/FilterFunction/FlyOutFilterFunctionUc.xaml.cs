using System.Windows.Controls;

namespace FENTATIA.UI.MainPanel.FlyOut.FilterFunction
{
    /// <summary>
    /// Interaction logic for FlyOutFilterFunctionUc.xaml
    /// </summary>
    public partial class FlyOutFilterFunctionUc : UserControl
    {
        #region Construction

        /// <summary>
        /// Constructor
        /// </summary>
        public FlyOutFilterFunctionUc()
        {
            // Builds the visual tree from the XAML.
            InitializeComponent();
        }

        #endregion Construction
    }
}

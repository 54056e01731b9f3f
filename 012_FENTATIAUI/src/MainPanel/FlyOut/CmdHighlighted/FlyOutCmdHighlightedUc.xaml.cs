using System.Windows.Controls;

namespace FENTATIA.UI.MainPanel.FlyOut.CmdHighlighted
{
    /// <summary>
    /// Interaction logic for FlyOutCmdHighlightedUc.xaml
    /// </summary>
    public partial class FlyOutCmdHighlightedUc : UserControl
    {
        #region Construction

        /// <summary>
        /// Constructor
        /// </summary>
        public FlyOutCmdHighlightedUc()
        {
            // Builds the visual tree from the XAML.
            InitializeComponent();
        }

        #endregion Construction
    }
}

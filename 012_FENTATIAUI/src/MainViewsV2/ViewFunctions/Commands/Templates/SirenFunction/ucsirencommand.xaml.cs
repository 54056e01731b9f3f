using System.Windows.Controls;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.SirenFunction
{
    /// <summary>
    ///   Interaction logic for ucsirencommand.xaml
    /// </summary>
    public partial class UcSirenCommand : UserControl
    {
        #region Constructor,Initialize

        /// <summary>
        /// creates the control
        /// </summary>
        public UcSirenCommand()
        {
            // Builds the control from its XAML; the markup declares no named elements.
            InitializeComponent();
        }
        #endregion Constructor,Initialize
    }
}

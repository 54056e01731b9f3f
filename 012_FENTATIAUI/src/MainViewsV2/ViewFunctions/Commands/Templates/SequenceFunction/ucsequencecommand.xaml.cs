using System.Windows.Controls;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.SequenceFunction
{
    /// <summary>
    ///    Interaction logic for ucsequencecommand.xaml
    /// </summary>
    public partial class UcSequenceCommand : UserControl
    {
        #region Constructor,Initialize

        /// <summary>
        /// creates the control
        /// </summary>
        public UcSequenceCommand()
        {
            // Builds the control from its XAML; the markup declares no named elements.
            InitializeComponent();
        }
        #endregion Constructor,Initialize
    }
}

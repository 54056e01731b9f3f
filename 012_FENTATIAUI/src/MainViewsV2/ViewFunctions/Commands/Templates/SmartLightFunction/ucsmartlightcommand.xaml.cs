using System.Windows.Controls;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.SmartLightFunction
{
    /// <summary>
    /// Interaction logic for ucsmartlightcommand.xaml
    /// </summary>
    public partial class UcSmartLightCommand : UserControl
    {
        #region Constructor,Initialize

        /// <summary>
        /// creates the control
        /// </summary>
        public UcSmartLightCommand()
        {
            // Builds the control from its XAML, so MainGrid exists only after this call returns.
            InitializeComponent();
        }
        #endregion Constructor,Initialize
    }
}

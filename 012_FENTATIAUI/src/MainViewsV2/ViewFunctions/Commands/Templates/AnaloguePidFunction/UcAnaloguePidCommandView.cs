using System.Windows.Controls;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.AnaloguePidFunction
{
    /// <summary>
    /// Interaktionslogik für UcAnaloguePidCommand.xaml
    /// </summary>
    public partial class UcAnaloguePidCommand : UserControl
    {
        #region [region] CTOR

        /// <summary>
        /// Initializes a new instance of the <see cref="UcAnaloguePidCommand"/> class.
        /// </summary>
        public UcAnaloguePidCommand()
        {
            // Loads the markup of UcAnaloguePidCommand.xaml; the control has no other logic.
            InitializeComponent();
        }

        #endregion [endregion]
    }
}

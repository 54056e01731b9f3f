using System.Windows.Controls;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.AnalogueOutputFunction
{
    /// <summary>
    /// Interaktionslogik für UcAnalogueOutputCommand.xaml
    /// </summary>
    public partial class UcAnalogueOutputCommand : UserControl
    {
        #region [region] CTOR

        /// <summary>
        /// Initializes a new instance of the <see cref="UcAnalogueOutputCommand"/> class.
        /// </summary>
        public UcAnalogueOutputCommand()
        {
            // Loads the markup of UcAnalogueOutputCommand.xaml; the control has no other logic.
            InitializeComponent();
        }

        #endregion [endregion]
    }
}

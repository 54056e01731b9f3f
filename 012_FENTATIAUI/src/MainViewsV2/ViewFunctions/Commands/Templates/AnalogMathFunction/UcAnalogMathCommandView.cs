using System.Windows.Controls;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.AnalogMathFunction
{
    /// <summary>
    /// Interaktionslogik für UcAnalogMathCommand.xaml
    /// </summary>
    public partial class UcAnalogMathCommand : UserControl
    {
        #region [region] CTOR

        /// <summary>
        /// Initializes a new instance of the <see cref="UcAnalogMathCommand"/> class.
        /// </summary>
        public UcAnalogMathCommand()
        {
            // Loads the markup of UcAnalogMathCommand.xaml; the control has no other logic.
            InitializeComponent();
        }

        #endregion [endregion]
    }
}

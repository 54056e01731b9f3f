/*
 * Code-behind for the hour-counting command view; its constructor only runs InitializeComponent to
 * load the XAML.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.HourCountingFunction
{
    public partial class UcHourCountingCommand : UserControl
    {
        #region Methods

        public UcHourCountingCommand()
        {
            InitializeComponent();
        }

        #endregion
    }
}

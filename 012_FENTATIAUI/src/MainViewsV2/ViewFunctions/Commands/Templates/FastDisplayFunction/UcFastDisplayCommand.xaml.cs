/*
 * Code-behind for the fast display command template; it only loads the control's markup when the
 * control is created.
 */
using System.Windows;
using System.Windows.Controls;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.FastDisplayFunction
{
    /// <summary>
    /// Interaction logic for UcFastDisplayCommand.xaml
    /// </summary>
    public partial class UcFastDisplayCommand : UserControl
    {
        public UcFastDisplayCommand()
        {
            // Loads the markup defined in the matching XAML file.
            InitializeComponent();
        }
    }
}

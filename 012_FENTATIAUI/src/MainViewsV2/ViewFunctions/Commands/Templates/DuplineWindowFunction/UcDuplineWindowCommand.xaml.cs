/*
 * Code-behind for the window-control command template; it only loads the control's markup when the
 * control is created.
 */
using System.Windows;
using System.Windows.Controls;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.DuplineWindowFunction
{
    /// <summary>
    /// Interaction logic for UcDuplineWindowCommand.xaml
    /// </summary>
    public partial class UcDuplineWindowCommand : UserControl
    {
        public UcDuplineWindowCommand()
        {
            // Loads the markup defined in the matching XAML file.
            InitializeComponent();
        }
    }
}

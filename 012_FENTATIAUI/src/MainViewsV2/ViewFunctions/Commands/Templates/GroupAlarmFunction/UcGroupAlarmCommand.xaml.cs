/*
 * Code-behind for the group alarm command template; it only loads the control's markup when the
 * control is created.
 */
using System.Windows;
using System.Windows.Controls;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.GroupAlarmFunction
{
    /// <summary>
    /// Interaction logic for UcGroupAlarmCommand.xaml
    /// </summary>
    public partial class UcGroupAlarmCommand : UserControl
    {
        public UcGroupAlarmCommand()
        {
            // Loads the markup defined in the matching XAML file.
            InitializeComponent();
        }
    }
}

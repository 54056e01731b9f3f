/*
 * Code-behind for the digital timer command user control; its constructor only loads the layout
 * defined in the XAML through the generated InitializeComponent.
 */
using System.Windows.Controls;
using FENTATIA.IO;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.LiveCommands;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.DigitalTimerFunction
{
    /// <summary>
    /// Interaction logic for UcDigitalTimerCommand.xaml
    /// </summary>
    public partial class UcDigitalTimerCommand : UserControl
    {
        public UcDigitalTimerCommand()
        {
            InitializeComponent();
        }
    }
}

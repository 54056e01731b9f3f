/*
 * Code-behind for the counter command user control; its constructor only loads the layout defined
 * in the XAML through the generated InitializeComponent.
 */
using System.Windows.Controls;
using FENTATIA.IO;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.LiveCommands;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.CounterFunction
{
    /// <summary>
    /// Interaction logic for UcCounterCommand.xaml
    /// </summary>
    public partial class UcCounterCommand : UserControl
    {
        public UcCounterCommand()
        {
            InitializeComponent();
        }
    }
}

/*
 * Code-behind for the twin output command user control; it only loads the layout declared in its
 * XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.TwinOutputDigitalAnalogueFunction
{
    /// <summary>
    /// Interaction logic for UcTwinOutputDigitalAnalogueCommand.xaml
    /// </summary>
    public partial class UcTwinOutputDigitalAnalogueCommand : UserControl
    {
        public UcTwinOutputDigitalAnalogueCommand()
        {
            InitializeComponent();
        }
    }
}

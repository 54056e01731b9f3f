/*
 * Code-behind with no behaviour of its own; its constructor only instantiates the layout declared
 * in XAML through InitializeComponent.
 */
using FENTATIA.UI.PanelEditors.ActionPanels;
using System.Windows;
using System.Windows.Controls;

namespace FENTATIA.UI.PanelEditor.Components
{
    /// <summary>
    /// Interaction logic for StdSignalIdentifier.xaml
    /// </summary>
    public partial class StdSignalIdentifier : UserControl
    {
        public StdSignalIdentifier()
        {
            InitializeComponent();
        }
    }
}

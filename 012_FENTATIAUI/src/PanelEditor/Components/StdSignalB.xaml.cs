/*
 * Code-behind with no logic of its own; the constructor only builds the XAML-declared content
 * through InitializeComponent.
 */
using FENTATIA.UI.PanelEditors.ActionPanels;
using System.Windows;
using System.Windows.Controls;

namespace FENTATIA.UI.PanelEditor.Components
{
    /// <summary>
    /// Interaction logic for StdSignalB.xaml
    /// </summary>
    public partial class StdSignalB : UserControl
    {
        public StdSignalB()
        {
            InitializeComponent();
        }
    }
}

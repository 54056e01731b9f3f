/*
 * Code-behind with no behaviour of its own; constructing the control just loads its XAML layout
 * through InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace FENTATIA.UI.PanelEditor.Components
{
    /// <summary>
    /// Interaction logic for StdCommandGlobalSignal.xaml
    /// </summary>
    public partial class StdCommandGlobalSignal : UserControl
    {
        public StdCommandGlobalSignal()
        {
            InitializeComponent();
        }
    }
}

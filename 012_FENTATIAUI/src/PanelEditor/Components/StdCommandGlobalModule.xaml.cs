/*
 * Code-behind with no logic of its own; the constructor only loads the control's XAML layout
 * through InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace FENTATIA.UI.PanelEditor.Components
{
    /// <summary>
    /// Interaction logic for StdCommandGlobalModule.xaml
    /// </summary>
    public partial class StdCommandGlobalModule : UserControl
    {
        public StdCommandGlobalModule()
        {
            InitializeComponent();
        }
    }
}

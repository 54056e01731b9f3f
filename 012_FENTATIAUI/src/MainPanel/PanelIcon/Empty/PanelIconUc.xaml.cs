/*
 * Code-behind for the Empty panel icon view; its constructor only builds the layout declared in
 * the XAML through InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;
using FENTATIA.Model.Core;
using FENTATIA.UI.MainPanel.PanelIcon;

namespace FENTATIA.UI.MainPanel.PanelIcon.Empty
{
    /// <summary>
    /// Interaction logic for PanelIconUc.xaml
    /// </summary>
    public partial class PanelIconUc : UserControl
    {
        public PanelIconUc()
        {
            InitializeComponent();
        }
    }
}

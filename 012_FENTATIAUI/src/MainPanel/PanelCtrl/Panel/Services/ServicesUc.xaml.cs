/*
 * Code-behind for the services panel view; its constructor only loads the XAML-defined layout
 * through InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace FENTATIA.UI.MainPanel.PanelCtrl.Panel.Services
{
    public partial class ServicesUc : UserControl
    {
        public ServicesUc()
        {
            InitializeComponent();
        }
    }
}

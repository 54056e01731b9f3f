/*
 * Code-behind with no behaviour of its own; constructing the control only loads its XAML-defined
 * layout through InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Media3D;
using DevExpress.Xpf.LayoutControl;

namespace FENTATIA.UI.PanelEditor.Components
{
    /// <summary>
    /// Interaction logic for StdSinModuleUc.xaml
    /// </summary>
    public partial class StdSinModuleUc : UserControl
    {

        public StdSinModuleUc()
        {
            InitializeComponent();
        }
    }
}

/*
 * Code-behind with no added behaviour; its constructor only loads the XAML-defined layout through
 * InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.LayoutControl;

namespace FENTATIA.UI.PanelEditor.Components
{
    /// <summary>
    /// Interaction logic for StdCommandLocal.xaml
    /// </summary>
    public partial class StdCommandLocal : UserControl
    {
        public StdCommandLocal()
        {
            InitializeComponent();
        }
    }
}

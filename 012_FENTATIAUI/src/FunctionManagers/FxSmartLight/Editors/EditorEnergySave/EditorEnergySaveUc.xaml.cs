/*
 * Code-behind for the energy-save editor control. Its constructor only calls InitializeComponent,
 * which builds the elements declared in the matching XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxSmartLight.Editors.EditorEnergySave
{
    /// <summary>
    /// Interaction logic for EditorEnergySaveUc.xaml
    /// </summary>
    public partial class EditorEnergySaveUc : UserControl
    {
        public EditorEnergySaveUc()
        {
            InitializeComponent();
        }
    }
}

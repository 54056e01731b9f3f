/*
 * Code-behind for the occupancy editor control. Its constructor only runs InitializeComponent,
 * which builds the elements declared in the matching XAML.
 */
using System.Windows;
using System.Windows.Controls;


namespace FENTATIA.UI.FunctionManagers.FxSmartLight.Editors.EditorOccupancy
{
    /// <summary>
    /// Interaction logic for EditorOccupancyUc.xaml
    /// </summary>
    public partial class EditorOccupancyUc: UserControl
    {
        public EditorOccupancyUc()
        {
            InitializeComponent();
        }
    }
}

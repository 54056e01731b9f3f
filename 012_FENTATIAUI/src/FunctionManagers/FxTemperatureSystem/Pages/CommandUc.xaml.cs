/*
 * Code-behind for the WPF user control that TemperatureSystemViewModel uses as its command-signals
 * page; it only loads its XAML.
 */
using System.Windows.Controls;
using FENTATIA.UI.FunctionManagers.FxTemperatureSystem.Editors.EditorAlgorithm;

namespace FENTATIA.UI.FunctionManagers.FxTemperatureSystem.Pages
{
    public partial class CommandUc : UserControl
    {
        public CommandUc()
        {
            InitializeComponent();
        }
    }
}

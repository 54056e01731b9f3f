/*
 * Code-behind for a WPF user control whose only logic is the constructor loading its XAML layout.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxTemperatureSystem.Editors.EditorSeasonCalendar
{
    public partial class EditorSeasonCalendarUc : UserControl
    {
        public EditorSeasonCalendarUc()
        {
            InitializeComponent();
        }
    }
}

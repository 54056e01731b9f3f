using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxTemperatureZone.Editors.EditorControlMode
{
    /// <summary>
    /// Logica di interazione per EditorControlModeUc.xaml
    /// </summary>
    public partial class EditorControlModeUc : UserControl
    {
        public EditorControlModeUc()
        {
            InitializeComponent();
        }
    }
}

using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxTemperatureZone
{
    public partial class TemperatureZoneUc : UserControl
    {
        /// <summary>
        /// Hosts the temperature-zone function view.
        /// </summary>
        public TemperatureZoneUc()
        {
            InitializeComponent();
        }
    }
}

using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxMotor
{
    /// <summary>
    /// Logica di interazione per MotorUc.xaml
    /// </summary>
    public partial class MotorUc : UserControl
    {
        /// <summary>
        /// Loads the XAML-defined layout of the motor page.
        /// </summary>
        public MotorUc()
        {
            InitializeComponent();
        }
    }
}

/*
 * Code-behind for the motor editor view: it only builds the XAML-defined content when the control
 * is constructed.
 */
namespace FENTATIA.UI.FunctionManagers.FxMotor.Editors.EditorMotor
{
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for EditorMotorUc.xaml
    /// </summary>
    public partial class EditorMotorUc : UserControl
    {
        #region Constructors

        public EditorMotorUc()
        {
            this.InitializeComponent();
        }

        #endregion
    }
}

/*
 * Code-behind for the limits panel, exposing the grid's view model and clearing spin editors set
 * to null.
 */
using System.Windows.Controls;
using DevExpress.Xpf.Editors;

namespace FENTATIA.UI.Controls.ModbusDriverEditor.PanelVariable
{
    /// <summary>
    /// Interaction logic for UcPanelVariableLimits.xaml
    /// </summary>
    public partial class UcPanelVariableLimits : UserControl
    {
        public UcPanelVariableLimits()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Gives null when grdMain's DataContext is not a limits view model.
        /// </summary>
        public UcPanelVariableLimitsViewModel ViewModel => grdMain.DataContext as UcPanelVariableLimitsViewModel;

        private void CheckForNullValuesEvent(object sender, EditValueChangingEventArgs e)
        {
            // A null new value empties the editor text so the field shows blank instead of a
            // number.
            if (e.NewValue == null)
            {
                ((SpinEdit)sender).Text = null;
            }
        }
    }
}

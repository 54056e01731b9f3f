/*
 * Code-behind for the rules panel, exposing the grid's view model and clearing spin editors set to
 * null.
 */
using System.Windows.Controls;
using DevExpress.Xpf.Editors;

namespace FENTATIA.UI.Controls.ModbusDriverEditor.PanelVariable
{
    /// <summary>
    /// Interaction logic for UcPanelVariableRules.xaml
    /// </summary>
    public partial class UcPanelVariableRules : UserControl
    {
        public UcPanelVariableRules()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Gives null when grdMain's DataContext is not a rules view model.
        /// </summary>
        public UcPanelVariableRulesViewModel ViewModel => grdMain.DataContext as UcPanelVariableRulesViewModel;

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

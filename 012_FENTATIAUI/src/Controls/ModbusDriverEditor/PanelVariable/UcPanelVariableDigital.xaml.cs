/*
 * Code-behind for a WPF control whose grid edits digital warning rows, and whose view model is
 * read from the grid's DataContext rather than the control's own. When a row is validated, it is
 * rejected if another row has the same alarm label and language. A rejected row shows a fixed
 * error text. A SpinEdit whose new value is null also has its text cleared.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using FENTATIA.ObjectModel.ModbusDriverEditor.Common;

namespace FENTATIA.UI.Controls.ModbusDriverEditor.PanelVariable
{
    /// <summary>
    /// Interaction logic for UcPanelVariableDigital.xaml
    /// </summary>
    public partial class UcPanelVariableDigital : UserControl
    {
        #region Ctor

        public UcPanelVariableDigital()
        {
            this.InitializeComponent();
        }

        #endregion


        #region Properties

        public UcPanelVariableDigitalViewModel ViewModel
        {
            get { return this.grdMain.DataContext as UcPanelVariableDigitalViewModel; }
        }

        #endregion


        /// <summary>
        /// Clears the SpinEdit text when the new value is null.
        /// </summary>
        void CheckForNullValuesEvent(object sender, EditValueChangingEventArgs e)
        {
            if (e.NewValue == null)
            {
                ((SpinEdit)sender).Text = null;
            }
        }

        void TableView_ValidateRow(object sender, GridRowValidationEventArgs e)
        {
            FentatiaDriverLanguageType lang = ((RowDigitalWarnViewModel)e.Row).DriverLanguage;
            string val = ((RowDigitalWarnViewModel)e.Row).AlarmLabel;

            // The count includes the row being checked, so a limit of 1 means no other row
            // matches. For example, two rows labelled "A" in the same language give a count of 2,
            // so the row is invalid.
            e.IsValid = this.ViewModel.DigitalSource.Count(d => d.AlarmLabel == val && d.DriverLanguage == lang) <= 1;
        }

        void TableView_InvalidRowException(object sender, InvalidRowExceptionEventArgs e)
        {
            e.ErrorText = "Duplicated language value*";
            e.ExceptionMode = ExceptionMode.DisplayError;
        }
    }
}

/*
 * Code-behind for the multi-state panel, whose view model comes from the grid's DataContext. Each
 * edited row is validated against the view model's row collection. A row is rejected when another
 * row already has the same multi-state value and language, and the localized "already exists"
 * message is attached as its error content. When the row is rejected, the grid is told to take no
 * further action.
 */
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using FENTATIA.ObjectModel.ModbusDriverEditor.Common;
using UserMessages = FENTATIA.Localization.Keys.Windows.Modbus.DriverEditorWindow.UserMessages;

namespace FENTATIA.UI.Controls.ModbusDriverEditor.PanelVariable
{
    /// <summary>
    /// Interaction logic for UcPanelVariableMultiState.xaml
    /// </summary>
    public partial class UcPanelVariableMultiState : UserControl
    {
        #region Private Attributes



        #endregion


        #region Public Properties

        public UcPanelVariableMultiStateViewModel ViewModel
        {
            get { return this.grdMain.DataContext as UcPanelVariableMultiStateViewModel; }
        }

        #endregion


        #region Ctor

        public UcPanelVariableMultiState()
        {
            this.InitializeComponent();
        }

        #endregion


        void OnValidateRow(object sender, GridRowValidationEventArgs e)
        {
            FentatiaDriverLanguageType lang = ((RowMultiStateWarnViewModel)e.Row).DriverLanguage;
            int val = ((RowMultiStateWarnViewModel)e.Row).MultiStateValue;

            // The row itself is in DigitalSource, so a count above 1 means a duplicate. For
            // example, two rows with value 3 in the same language give a count of 2.
            e.IsValid = this.ViewModel.DigitalSource.Count(d => d.MultiStateValue == val && d.DriverLanguage == lang) <= 1;
            // The error content is assigned on every validation, whether the row passed or failed.
            e.ErrorContent = UserMessages.InsertErrorValueAlreadyExists.Localize();
        }

        void OnInvalidRowException(object sender, InvalidRowExceptionEventArgs e)
        {
            // NoAction keeps the grid from raising its own error handling for the invalid row.
            e.ExceptionMode = ExceptionMode.NoAction;
        }


    }
}

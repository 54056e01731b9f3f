/*
 * Code-behind for a WPF user control that takes its view model from the DataContext of the grid
 * named grdMain and passes each category selection change on to that view model's
 * OnCategoryChanged.
 */
using System.Windows;
using System.Windows.Controls;
using static FENTATIA.Localization.Keys.Windows.Modbus;
using FENTATIA.ObjectModel.ModbusDriverEditor.Common;
using FENTATIA.UI.Controls.ModbusDriverEditor.Commands;

namespace FENTATIA.UI.Controls.ModbusDriverEditor.PanelGroup
{
    /// <summary>
    /// Description for PanelGroup.
    /// </summary>
    public partial class UcPanelGroup : UserControl
    {

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="UcPanelGroup"/> class.
        /// </summary>
        public UcPanelGroup()
        {
            this.InitializeComponent();
        }

        public UcPanelGroupViewModel ViewModel
        {
            get
            {
                return this.grdMain.DataContext as UcPanelGroupViewModel;
            }
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Runs on every selection change of the category selector and needs grdMain's DataContext
        /// to hold a UcPanelGroupViewModel by then, since ViewModel yields null otherwise.
        /// </summary>
        private void OnCategoryChanged(object sender, SelectionChangedEventArgs e)
        {
            this.ViewModel.OnCategoryChanged();
        }

        #endregion
    }
}

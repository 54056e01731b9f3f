/*
 * Shows a system function's options step, binding an options item and the wizard header, and
 * selects the Modbus master and slave timeouts for two combo boxes. On show, each selection starts
 * at the list entry whose Timeout is 40. It is replaced by the entry that matches the function's
 * current master or slave timeout, when one exists. Picking a combo entry writes its Timeout
 * straight into the function's RangeOne value. OnBeforeHide only unbinds, and OnBeforeAdvancedHide
 * resets the options item.
 */
using DevExpress.Xpf.Editors;
using System.Windows;
using System.Windows.Controls;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Common;

namespace FENTATIA.UI.Wizards.AddFunction.SystemFunction001
{
    /// <summary>
    /// Interaction logic for Step_Option.xaml
    /// </summary>
    public partial class Step_Option : WizardStepPage
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public Step_Option(FunctionItemSystemFunctionOptions fiSystemFunctionOptions, Localization.Keys.BaseKey header)
        {
            InitializeComponent();
            LocalizeComponent();
            UIStepName = header;
            FiSystemFunctionOptions = fiSystemFunctionOptions;
            AddFunctionItem(FiSystemFunctionOptions);
        }

        private void LocalizeComponent()
        {            
        }

        /// <summary>
        /// Get/Set function signal
        /// </summary>
        private FunctionItemSystemFunctionOptions FiSystemFunctionOptions { get; set; }

        /// <summary>
        /// Loacalize...
        /// </summary>
        protected override void OnLocalizePage()
        {
            return;
        }

        /// <summary>
        /// Delete current function
        /// </summary>
        public override void OnBeforeAdvancedHide()
        {
            FiSystemFunctionOptions.Reset();
        }

        /// <summary>
        /// Show My dataContext
        /// </summary>
        protected override void OnBeforeShow()
        {
            this.uwpHeader.DataContext = IWizardViewModel;
            this.grdContent.DataContext = FiSystemFunctionOptions;

            // Valore standard dei controlli
            FunctionItemSystemFunctionOptions.ModbusTimeoutInfo defaultVal = FiSystemFunctionOptions.ModbusTimeoutList.Find(i => i.Timeout == 40);
            FunctionItemSystemFunctionOptions.ModbusTimeoutInfo masterVal = defaultVal;
            FunctionItemSystemFunctionOptions.ModbusTimeoutInfo slaveVal = defaultVal;

            // Se ho già un valore che non è predefinito nella lista
            if (this.WizardViewModel.CurrentFunction.ModbusMasterTimeout != null)
            {
                // Restituisco la combo con il valore attuale
                int cercaVal = this.WizardViewModel.CurrentFunction.ModbusMasterTimeout.RangeOne.CurrentValue;
                FunctionItemSystemFunctionOptions.ModbusTimeoutInfo selectedTimeoutMaster = FiSystemFunctionOptions.ModbusTimeoutList.Find(i => i.Timeout == cercaVal);
                if (selectedTimeoutMaster != null)
                {
                    masterVal = selectedTimeoutMaster;
                }
            }

            // The slave timeout follows the same rule on its own, so master and slave can end on
            // different entries.
            if (this.WizardViewModel.CurrentFunction.ModbusSlaveTimeout != null)
            {
                // Restituisco la combo con il valore attuale
                int cercaVal = this.WizardViewModel.CurrentFunction.ModbusSlaveTimeout.RangeOne.CurrentValue;
                FunctionItemSystemFunctionOptions.ModbusTimeoutInfo selectedTimeoutSlave = FiSystemFunctionOptions.ModbusTimeoutList.Find(i => i.Timeout == cercaVal);
                if (selectedTimeoutSlave != null)
                {
                    slaveVal = selectedTimeoutSlave;
                }
            }

            FiSystemFunctionOptions.SelComboTimeoutMaster = masterVal;
            FiSystemFunctionOptions.SelComboTimeoutSlave = slaveVal;
        }

        /// <summary>
        /// Clear my dataContext
        /// </summary>
        protected override void OnBeforeHide()
        {
            // This only unbinds, because the combo handlers have already written the timeout
            // choices into the function.
            this.uwpHeader.DataContext = null;
            this.grdContent.DataContext = null;
        }

        /// <summary>
        /// Get view model
        /// </summary>
        private FnViewModel WizardViewModel
        {
            // Resolves to this namespace's FnViewModel, whose CurrentFunction holds the Modbus
            // timeouts that this page reads and writes.
            get { return (this.IWizardViewModel as FnViewModel); }
        }

        /// <summary>
        /// Writes the chosen entry's Timeout into the function at once, so the model changes when
        /// the selection changes rather than on hide. A sender or selection of another type is
        /// ignored.
        /// </summary>
        private void cmbTimeoutMaster_SelectedIndexChanged(object sender, RoutedEventArgs e)
        {
            ComboBoxEdit cmbTimeoutMaster = sender as ComboBoxEdit;
            if (cmbTimeoutMaster != null)
            {
                FunctionItemSystemFunctionOptions.ModbusTimeoutInfo selectedTimeout = cmbTimeoutMaster.SelectedItem as FunctionItemSystemFunctionOptions.ModbusTimeoutInfo;
                if (selectedTimeout != null)
                {
                    // Registro il valore Nel modello
                    WizardViewModel.CurrentFunction.ModbusMasterTimeout.RangeOne.CurrentValue = selectedTimeout.Timeout;
                }
            }
        }

        /// <summary>
        /// Mirrors the master handler but writes to ModbusSlaveTimeout.
        /// </summary>
        private void cmbTimeoutSlave_SelectedIndexChanged(object sender, RoutedEventArgs e)
        {
            ComboBoxEdit cmbTimeoutSlave = sender as ComboBoxEdit;
            if (cmbTimeoutSlave != null)
            {
                FunctionItemSystemFunctionOptions.ModbusTimeoutInfo selectedTimeout = cmbTimeoutSlave.SelectedItem as FunctionItemSystemFunctionOptions.ModbusTimeoutInfo;
                if (selectedTimeout != null)
                {
                    // Registro il valore Nel modello
                    WizardViewModel.CurrentFunction.ModbusSlaveTimeout.RangeOne.CurrentValue = selectedTimeout.Timeout;
                }
            }
        }
    }
}

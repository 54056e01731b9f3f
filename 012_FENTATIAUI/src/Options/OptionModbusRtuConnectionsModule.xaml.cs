/*
 * Edits a Modbus RTU connection option, covering its baud rate, parity, stop bit and data length,
 * and the converter it uses. BindOption first rebuilds the option's AvailableConverters from the
 * converter manager's list, then sets the DataContext so the XAML sees the filled list. While
 * rebuilding, UpdateConverters resets the option's IdConverter to -1 when the stored id is not
 * among the converters returned.
 */
#region Using Directives

using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using DevExpress.Xpf.Editors;
using NLog;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Management.Modbus.Converter;
using FENTATIA.Model.Options;
using FENTATIA.ObjectModel.Interfaces;
using FENTATIA.UI.Common;
using FENTATIA.UI.Extensions;

// ReSharper disable LocalizableElement
// ReSharper disable LocalizableElement

#endregion


namespace FENTATIA.UI.Options
{
    /// <summary>
    /// Interaction logic for OptionModbusRtuConnectionsModule.xaml
    /// </summary>
    public partial class OptionModbusRtuConnectionsModule : UserControl, IEditor
    {
        private OptionModbusRtuConnections _currentOption;
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        public OptionModbusRtuConnectionsModule()
        {
            InitializeComponent();
            LocalizeComponent();
        }

        public IEditable BoundElement => _currentOption;

        public void Unbind()
        {
            DataContext = null;
            _currentOption = null;
            BindingOperations.ClearAllBindings(this);
        }

        public void Bind(IEditable objToEdit)
        {
            if (objToEdit is OptionModbusRtuConnections optionModbusRtuConnections)
            {
                BindOption(optionModbusRtuConnections);
            }
            else
                Logger.Warn("ModbusRtu: richiesto bind di elemento non di tipo opzione.");
        }

        public void BindOption(OptionModbusRtuConnections optionModbusRtuConnections)
        {
            _currentOption = optionModbusRtuConnections;
            // UpdateConverters reads and writes _currentOption, so the field must be assigned
            // before this call.
            UpdateConverters();
            // Set once the converter list is filled: the combo takes its items when it is bound.
            DataContext = optionModbusRtuConnections;
        }

        private void UpdateConverters()
        {
            // Asks the converter manager for its list through a request token; a reply of any
            // other type, or none, becomes null through the as cast.
            GetConverterListResponse resp = Model.Management.Modbus.Converter.ConverterManager.Instance.ProcessToken(Model.Management.Modbus.Converter.TokenFactory.GetConverterListRequest()) as GetConverterListResponse;

            // Cleared before the null check, so a failed request leaves the option with an empty
            // list, without the "---" entry, and with its IdConverter untouched.
            _currentOption.AvailableConverters.Clear();

            if (resp == null)
                return;

            // Key -1 with text "---" is the no-converter entry, and -1 is also the value
            // IdConverter falls back to below.
            _currentOption.AvailableConverters.Add(-1, "---");

            // For example, converters 3 and 5 with a stored IdConverter of 7 give keys -1, 3, 5
            // and reset IdConverter to -1; an empty list also resets it, since All is true on no
            // items.
            foreach (var converter in resp.ConverterList)
            {
                // A repeated IdConverter keeps the first description seen, and later entries with
                // the same id are skipped.
                if (!_currentOption.AvailableConverters.ContainsKey(converter.IdConverter))
                    _currentOption.AvailableConverters.Add(converter.IdConverter, converter.Description);
            }

            // Forse non c'è il convertitore che mi serve, in tal caso evito che abbia quel valore
            if (resp.ConverterList.All((c) => c.IdConverter != _currentOption.IdConverter))
                _currentOption.IdConverter = -1;
        }

        public event EventHandler<StateChangedEventArgs> StateChanged;

        #region Private Methods
        private void LocalizeComponent()
        {
            lblBaudRate.Content = UILabels.BaudRate.Localize();
            lblParity.Content = UILabels.Parity.Localize();
            lblStopBit.Content = UILabels.StopBit.Localize();
            lblDataLength.Content = UILabels.DataLenght.Localize();
            lblConverter.Content = UILabels.ModbusConverter.Localize();
        }
        #endregion

        #region IEditor Members


        public EditorUiRequirements UiRequirements => EditorUiRequirements.None;

        /// <summary>
        /// Every action type falls to the default branch, so Execute has no effect.
        /// </summary>
        public void Execute(IEditorAction action)
        {
            switch (action.Type)
            {
                default: break;
            }
        }
        #endregion
    }
}

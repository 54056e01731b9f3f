/*
 * Edits a Modbus RTU connection option: baud rate, parity, stop bit, data length and converter. On
 * each bind, the converter list is fetched from the converter manager. That list becomes the
 * option's AvailableConverters, with a "not set" entry under key -1. The option is then set as the
 * DataContext for the XAML bindings. The option must be assigned before UpdateConverters runs,
 * because that method reads and writes it. Bind logs a warning for any item that is not this
 * option type. Unbind clears the context, the option and all bindings.
 */
using System;
using System.Linq;
using System.Windows.Controls;
using NLog;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Management;
using FENTATIA.Model.Management.Modbus.Converter;
using FENTATIA.Model.Options;
using FENTATIA.ObjectModel.Interfaces;
using FENTATIA.UI.Common;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Options
{
    /// <summary>
    /// Interaction logic for OptionModbusV5RtuConnectionsModule.xaml
    /// </summary>
    public partial class OptionModbusV5RtuConnectionsModule : UserControl, IEditor
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        #region Private fields

        private Model.Options.OptionModbusV5RtuConnections _currentOption;

        #endregion Private fields

        #region Ctor

        public OptionModbusV5RtuConnectionsModule()
        {
            InitializeComponent();
            LocalizeComponent();
        }

        #endregion Ctor
       
        #region IEditor Member

        public IEditable BoundElement
        {
            get { return this._currentOption; }
        }

        /// <summary>
        /// After Unbind, BoundElement returns null until the next bind.
        /// </summary>
        public void Unbind()
        {
            this.DataContext = null;
            this._currentOption = null;
            System.Windows.Data.BindingOperations.ClearAllBindings(this);
        }

        public void Bind(IEditable objToEdit)
        {
            var cfgItem = objToEdit as Model.Options.OptionModbusV5RtuConnections;
            if (cfgItem != null)
            {
                BindOption(cfgItem);
            }
            else
            {
                Logger.Warn("ModbusRtu: richiesto bind di elemento non di tipo opzione.");
            }
        }

        public void BindOption(OptionModbusV5RtuConnections optionModbusRtuConnections)
        {
            this._currentOption = optionModbusRtuConnections;
            // _currentOption must already be set here, because UpdateConverters reads and changes
            // it.
            UpdateConverters();
            // Set once the converter list is filled: the combo takes its items when it is bound.
            this.DataContext = optionModbusRtuConnections;
        }

        private void UpdateConverters()
        {
            // A null result or a response of another type gives null. AvailableConverters is
            // cleared before that check, so the list ends up empty and IdConverter keeps its
            // value.
            GetConverterListResponse converterList =
                ConverterManager.Instance.ProcessToken(
                    TokenFactory.GetConverterListRequest()) as GetConverterListResponse;
            _currentOption.AvailableConverters.Clear();
            if (converterList == null)
                return;
            // Inserimento di converter "non impostato"
            _currentOption.AvailableConverters.Add(-1, "---");
            // Ids already present are skipped and keep the first description. For example,
            // converters with ids 3, 5 and 3 give the keys -1, 3 and 5.
            foreach (Converter tempConverter in converterList.ConverterList)
            {
                if (!_currentOption.AvailableConverters.ContainsKey(tempConverter.IdConverter))
                {
                    _currentOption.AvailableConverters.Add(tempConverter.IdConverter, tempConverter.Description);
                }
            }
            // The check runs against the fetched list, not the dictionary. For example, if
            // IdConverter is 7 and the list holds ids 3 and 5, IdConverter becomes -1. An empty
            // list also resets IdConverter to -1.
            if (converterList.ConverterList.All(c => c.IdConverter != _currentOption.IdConverter))
            {
                _currentOption.IdConverter = -1;
            }
        }

        public event EventHandler<StateChangedEventArgs> StateChanged;

        #endregion IEditor Member

        #region Private methods

        /// <summary>
        /// The labels are localized once, when the control is created.
        /// </summary>
        private void LocalizeComponent()
        {
            this.lblBaudRate.Content = UILabels.BaudRate.Localize();
            this.lblParity.Content = UILabels.Parity.Localize();
            this.lblStopBit.Content = UILabels.StopBit.Localize();
            this.lblDataLength.Content = UILabels.DataLenght.Localize();
            this.lblConverter.Content = UILabels.ModbusConverter.Localize();
        }

        #endregion Private methods

        #region IEditor Member


        public EditorUiRequirements UiRequirements
        {
            get { return EditorUiRequirements.None; }
        }

        /// <summary>
        /// Actions sent to this editor are ignored.
        /// </summary>
        public void Execute(IEditorAction action)
        {
        }

        #endregion Execute
    }
}

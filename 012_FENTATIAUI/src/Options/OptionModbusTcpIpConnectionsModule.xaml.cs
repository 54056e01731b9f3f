/*
 * Edits a Modbus TCP/IP connection option: IP address, TCP port and timeout. The fields are wired
 * in XAML to the option, which BindOption sets as the DataContext. Bind binds only items of this
 * option type and logs a warning for any other item. Unbind clears the context, the option and all
 * bindings. The constructor only builds and labels the controls.
 */
using System;
using System.Windows.Controls;
using NLog;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;
using FENTATIA.ObjectModel.Interfaces;
using FENTATIA.UI.Common;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Options
{
    /// <summary>
    /// Interaction logic for OptionModbusTcpIpConnectionsModule.xaml
    /// </summary>
    public partial class OptionModbusTcpIpConnectionsModule : UserControl, IEditor
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        #region Private fields

        private Model.Options.OptionModbusTcpIpConnections _currentOption;

        #endregion Private fields

        #region Ctor

        public OptionModbusTcpIpConnectionsModule()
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
        /// The context is cleared before the bindings are removed, and the option reference is
        /// dropped. After this, BoundElement returns null.
        /// </summary>
        public void Unbind()
        {
            this.DataContext = null;
            this._currentOption = null;
            System.Windows.Data.BindingOperations.ClearAllBindings(this);
        }

        public void Bind(IEditable objToEdit)
        {
            // A null item or an item of another type gives null here, so both cases end in the
            // warning.
            var cfgItem = objToEdit as Model.Options.OptionModbusTcpIpConnections;
            if (cfgItem != null)
            {
                BindOption(cfgItem);
            }
            else
            {
                Logger.Warn("ModbusTcpIp: richiesto bind di elemento non di tipo opzione.");
            }
        }

        public void BindOption(Model.Options.OptionModbusTcpIpConnections optionModbusRtuConnections)
        {
            this._currentOption = optionModbusRtuConnections;
            // The context is not nulled first. Binding the same object again therefore leaves the
            // existing bindings as they are.
            this.DataContext = optionModbusRtuConnections;
        }

        public event EventHandler<StateChangedEventArgs> StateChanged;

        #endregion IEditor Member

        #region Private methods

        private void LocalizeComponent()
        {
            // The three labels are localized once, in the constructor. They are not refreshed when
            // a new option is bound.
            this.lblIpAddress.Content = UILabels.IPAddress.Localize();
            this.lblPort.Content = UILabels.TCPPort.Localize();
            this.lblTimeout.Content = UILabels.Timeout.Localize();
        }

        #endregion Private methods

        #region IEditor Member


        /// <summary>
        /// This editor asks its host for no extra UI.
        /// </summary>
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

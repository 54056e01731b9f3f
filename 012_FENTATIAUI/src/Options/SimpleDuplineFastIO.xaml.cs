/*
 * Edits an OptionSimpleDuplineFastIO by letting the user pick a channel address from a combo box.
 * The option's owner is expected to be a signal whose provider is a simple dupline module. From
 * that module's requested network, BuildChannels asks the configuration compile manager for all
 * addresses and their free flags and turns them into a sorted list of Address items. BindOption
 * fills the combo and subscribes to the module, so a change of UserRequestedNetwork rebuilds the
 * list. Unbind detaches the handlers and clears the list.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using NLog;
using FENTATIA.Model.Common;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Management.ConfigurationCompile;
using FENTATIA.Model.Management.ConfigurationCompile.Tokens.Responses;
using FENTATIA.Model.Options;
using FENTATIA.UI.Extensions;
using FENTATIA.Localization.Keys;
using Control = System.Windows.Controls.Control;
using UserControl = System.Windows.Controls.UserControl;
using ConfigurationCompileManager = FENTATIA.Model.Management.ConfigurationCompile.ConfigurationCompileManager;
using Installation = FENTATIA.Model.Installation.Installation;

namespace FENTATIA.UI.Options
{
    /// <summary>
    /// Logica di interazione per SimpleDuplineFastIO.xaml
    /// </summary>
    public partial class SimpleDuplineFastIO : UserControl, IEditor
    {
        private static readonly NLog.Logger Logger = LogManager.GetCurrentClassLogger();
        private OptionSimpleDuplineFastIO _currentOption;
        /// <summary>
        /// Cache behind Channels. It is null until first read, and it is reset by Unbind and by a
        /// network change.
        /// </summary>
        private IList<Address> _channels;

        public SimpleDuplineFastIO()
        {
            InitializeComponent();
        }

        public ObjectModel.Interfaces.IEditable BoundElement
        {
            get { return _currentOption; }
        }

        /// <summary>
        /// The option's owner as a signal module; null when the owner is of another kind.
        /// </summary>
        private ISignalModule SimpleDuplineSignal
        {
            get { return _currentOption.Owner as ISignalModule; }
        }

        /// <summary>
        /// Null when there is no signal module or its provider is not a simple dupline module.
        /// BindOption and Unbind use this to decide whether to touch the channel list.
        /// </summary>
        private IModuleSimpleDupline SimpleDuplineSourceModule
        {
            get
            {
                if(this.SimpleDuplineSignal == null)
                {
                    return null;
                }

                return this.SimpleDuplineSignal.Provider as IModuleSimpleDupline;
            }
        }

        public IList<Address> Channels
        {
            // Built on first access and reused until it is cleared.
            get { return _channels ?? (_channels = this.BuildChannels()); }
        }

        /// <summary>
        /// Callers reach this only when SimpleDuplineSourceModule is non-null, because the network
        /// and the signal direction are read from it and its signal.
        /// </summary>
        private IList<Address> BuildChannels()
        {
            var channels = new List<Address>();

            ConfigurationCompileManager configurationCompileManager = ConfigurationCompileManager.Instance;

            var network = Installation.GetInstance().NetRepos.GetNetwork(this.SimpleDuplineSourceModule.UserRequestedNetwork);

            // Inputs ask for cable channels; outputs ask for repeater I/O channels.
            KindOfRequest kindOfRequestForAdresses = KindOfRequest.CableChannel;

            if (this.SimpleDuplineSignal.Direction == SignalDirections.Output)
            {
                kindOfRequestForAdresses = KindOfRequest.RepeaterIOChannel;
            }

            var tokenRequest = TokenFactory.GetConfigurationCompileGetAllAddressListRequest(network, kindOfRequestForAdresses);

            ConfigurationCompileGetAllAddressListResponse response = configurationCompileManager.ProcessToken(tokenRequest) as ConfigurationCompileGetAllAddressListResponse;

            var currChannel    = this.SimpleDuplineSignal.ChannelAsByte();
            var sourceAddressList = response.Address;

            // An extra entry with Value -1, marked free, is added alongside the returned
            // addresses.
            channels.Add(new Address(){ Network = this.SimpleDuplineSourceModule.UserRequestedNetwork, Value = -1, IsFree = true});

            // Each key is an address value and each value is its free flag, copied into the
            // Address.
            foreach (var kvp in sourceAddressList)
            {
                channels.Add(new Address() { Network = this.SimpleDuplineSourceModule.UserRequestedNetwork, Value = kvp.Key, IsFree = kvp.Value});
            }
            
            // As a side effect, the combo is disabled only for signals in
            // Out_Real_Analogue_Temp_Sync mode. Owners that are not an ISignal leave it unchanged.
            if(_currentOption.Owner is ISignal)
            {
                if (((ISignal)_currentOption.Owner).CurrentWorkMode !=  SignalModalities.Out_Real_Analogue_Temp_Sync)
                {
                    this.cmbChannels.IsEnabled = true;
                }
                else
                {
                    this.cmbChannels.IsEnabled = false;
                }
            }

            // Sorted by the text form of each address, so where the -1 entry ends up depends on
            // how its text sorts.
            return new List<Address>(channels.OrderBy(i=>i.NetworkAddressText));
        }

        /// <summary>
        /// Returns without any change when there is no source module.
        /// </summary>
        public void Unbind()
        {
            if(this.SimpleDuplineSourceModule == null)
            {
                return;
            }

            this.SimpleDuplineSourceModule.PropertyChanged -= this.sourceModule_PropertyChanged;
            _currentOption.PropertyChanged -= this._currentOption_PropertyChanged;
            _currentOption = null;
            DataContext = null;
            this.cmbChannels.ItemsSource = null;
            this._channels.Clear();
            this._channels = null;
            System.Windows.Data.BindingOperations.ClearAllBindings(this);
        }

        public void Bind(ObjectModel.Interfaces.IEditable objToEdit)
        {
            OptionSimpleDuplineFastIO optRangeValuedDouble = objToEdit as OptionSimpleDuplineFastIO;
            if (optRangeValuedDouble != null)
            {
                BindOption(optRangeValuedDouble);
            }
            else
            {
                Logger.Warn("RangeValuedDouble: richiesto bind di elemento non di tipo opzione.");
            }
        }

        /// <summary>
        /// Channels are built only when a source module exists. Otherwise the combo gets no items,
        /// but the option still becomes the DataContext.
        /// </summary>
        public void BindOption(OptionSimpleDuplineFastIO optionToBind)
        {
            _currentOption = optionToBind;
            _currentOption.PropertyChanged += this._currentOption_PropertyChanged;
            var source = this.SimpleDuplineSourceModule != null ? this.Channels : null;
            this.cmbChannels.ItemsSource = source;
            this.DataContext = _currentOption;

            if (this.SimpleDuplineSourceModule != null)
            {
                this.SimpleDuplineSourceModule.PropertyChanged += this.sourceModule_PropertyChanged;
            }
        }

        void _currentOption_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// Only a change of UserRequestedNetwork triggers a rebuild; other property names are
        /// ignored.
        /// </summary>
        void sourceModule_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            switch(e.PropertyName)
            {
                case "UserRequestedNetwork":
                    this.ManageNetworkChangeOnAdddModuleSetup();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Detaches ItemsSource before clearing the old list and rebuilds it for the new network.
        /// It then re-raises the option's channel notification so the binding looks up the selected
        /// value again among the new items.
        /// </summary>
        private void ManageNetworkChangeOnAdddModuleSetup()
        {
            this.cmbChannels.ItemsSource = null;
            this._channels.Clear();
            this._channels = null;
            this._channels = this.BuildChannels();
            this.cmbChannels.ItemsSource = this._channels;
            _currentOption.ForceCurrentChannelPropertyChangeNotification();
        }

        public event EventHandler<StateChangedEventArgs> StateChanged;

        private void NotifyStateChanged()
        {
            if (StateChanged != null)
            {
                StateChanged(this, new StateChangedEventArgs());
            }
        }

        public EditorUiRequirements UiRequirements
        {
            get { return EditorUiRequirements.None; }
        }

        public void Execute(IEditorAction action)
        {
        }

        /// <summary>
        /// Item type for the channel combo: Value is the address, IsFree its availability and
        /// Network the network it was read from.
        /// </summary>
        public class Address
        {
            public int Value { get; set; }
            public string Network { get; set; }
            public bool IsFree { get; set; }
            /// <summary>
            /// Text form produced by an extension method; BuildChannels also uses it as the sort
            /// key.
            /// </summary>
            public string NetworkAddressText
            {
                get
                {
                    return this.Value.GetSimpleDuplineFastIOAsText();
                }
            }

            public string NetworkText
            {
                get
                {
                    return this.Network.LocalizeNetwork();
                }
            }
        }
    }
}

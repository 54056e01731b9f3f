namespace FENTATIA.UI.Controls.ModuleMatch.Commands
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Input;
    using System.Windows.Threading;
    using Dispatcher.Library.Json.Messages;
    using FENTATIA.Model.Extensions;
    using FENTATIA.Model.Installation;
    using FENTATIA.Remote.Tasks;
    using FENTATIA.Remote.Tasks.SendSmartDuplineCommands;
    using FENTATIA.Remote.TcpClients;
    using FENTATIA.Remote.TcpClients.Dispatcher;

using FENTATIA.UI.Extensions;
using IModule = FENTATIA.Model.Interfaces.IModule;
    /// <summary>
    /// Sends one calibration request to the wide PIR module selected in the grid, through the
    /// remote dispatcher client.
    /// </summary>
    public class CalibrateSxq360lCommand : ICommand
    {
        #region Fields

        /// <summary>
        /// The module match view model.
        /// </summary>
        private readonly UcModuleMatchViewModel _moduleMatchViewModel;

        /// <summary>
        /// The dispatcher.
        /// </summary>
        private readonly System.Windows.Threading.Dispatcher _dispatcher;

        #endregion

        #region Public Events

        /// <summary>
        /// The can execute changed.
        /// </summary>
        public event EventHandler CanExecuteChanged;

        #endregion

        #region Properties

        /// <summary>
        /// Gets the _dispatcher.
        /// </summary>
        protected System.Windows.Threading.Dispatcher Dispatcher => this._dispatcher;

        /// <summary>
        /// Gets the current installation.
        /// </summary>
        /// <value>
        /// The current installation.
        /// </value>
        private Installation CurrInstallation => Installation.GetInstance();

        /// <summary>
        /// Gets the remote dispatcher.
        /// </summary>
        private IRemoteDispatcherClient RemoteDispatcher => DispatcherClientFactory.GetRemoteDispatcherClient();

        /// <summary>
        /// Block number for the next command block. It starts at 1 and is increased before each
        /// send, so the first block sent is numbered 2.
        /// </summary>
        public int CommandIndex { get; set; }

        #endregion

        #region Constructors and Destructors

        public CalibrateSxq360lCommand(UcModuleMatchViewModel moduleMatchViewModel)
        {
            // Uses the application dispatcher when a WPF application exists, otherwise the
            // dispatcher of the constructing thread. CanExecuteChanged is raised on that
            // dispatcher.
            this._dispatcher = System.Windows.Application.Current != null ? System.Windows.Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;

            this._moduleMatchViewModel = moduleMatchViewModel;
            this.CommandIndex = 1;
            this._moduleMatchViewModel.PropertyChanged += this._moduleDiscoveryViewModel_PropertyChanged;
        }

        #endregion

        #region ICommand implementation.
        /// <summary>
        /// Defines the method that determines whether the command can execute in its current state.
        /// </summary>
        /// <param name="parameter">
        /// Data used by the command.  If the command does not require data to be passed, this object can be set to null.
        /// </param>
        /// <returns>
        /// true if this command can be executed; otherwise, false.
        /// </returns>
        public bool CanExecute(object parameter)
        {
            if (this._moduleMatchViewModel == null)
            {
                return false;
            }

            // Requires an idle view model, a connected controller, and a selected row whose part
            // number is a wide PIR. A row whose SIN address is zero is never calibrated.
            return this._moduleMatchViewModel.IsNotWorking && this._moduleMatchViewModel.SelectedLocationsModulesItem != null && this._moduleMatchViewModel.ControllerIsConnected && this._moduleMatchViewModel.SelectedLocationsModulesItem.PartNumber.IsWidePir() && !this._moduleMatchViewModel.SelectedLocationsModulesItem.SinAddress.IsZeroSinAddress();
        }

        /// <summary>
        /// Handles the PropertyChanged event of the _moduleDiscoveryViewModel control.
        /// </summary>
        /// <param name="sender">
        /// The source of the event.
        /// </param>
        /// <param name="e">
        /// The <see cref="PropertyChangedEventArgs"/> instance containing the event data.
        /// </param>
        private void _moduleDiscoveryViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Property names are compared as plain strings, so renaming any of these properties stops this
            // refresh without any compile error.
            if (e.PropertyName.Equals("IsWorking") || e.PropertyName.Equals("SelectedLocationsModulesItem") || e.PropertyName.Equals("ControllerIsConnected"))
            {
                // WPF command sources must be notified on their UI thread, hence the hop through
                // the stored dispatcher.
                this.Dispatcher.InvokeIfRequired(() =>
                {
                    this.CanExecuteChanged?.Invoke(this, new EventArgs());
                },
                               DispatcherPriority.Normal);
            }
        }

        /// <summary>
        /// Change state.
        /// </summary>
        /// <param name="parameter">
        /// The parameter.
        /// </param>
        public void Execute(object parameter)
        {
            if (this._moduleMatchViewModel.SelectedLocationsModulesItem == null)
            {
                return;
            }

            // The row only supplies an Id, so the SIN bytes and network are read from the
            // installation model. A row that is not an IModule fails the cast and nothing is sent.
            var item = Installation.GetInstance()[this._moduleMatchViewModel.SelectedLocationsModulesItem.Id] as IModule;
            if (item == null)
            {
                return;
            }
            var commandsBlocks = new List<CommandsBlock>();

            // Incremented before use, so successive executions send block numbers 2, 3, 4 and so
            // on.
            this.CommandIndex = this.CommandIndex + 1;
            var commandsBlock = new CommandsBlock();
            commandsBlock.BlockNumber = this.CommandIndex;
            commandsBlock.Repeats = 1;
            // Convert.ToByte throws OverflowException for a network address outside 0 to 255, and
            // this happens before anything is sent.
            commandsBlock.AddCommandItem(Convert.ToByte(item.GetNetwork().NetworkAddress), this.GetRequest(item.SinHigh, item.SinMed, item.SinLow));

            commandsBlocks.Add(commandsBlock);
            var di = TaskMessageFactory.GetSendSmartDuplineCommands(commandsBlocks);
            this.RemoteDispatcher.Send(di);
        }

        private byte[] GetRequest(byte sinHigh, byte sinMed, byte sinLow)
        {
            // Five-byte frame: 251, then the SIN bytes from low to high, then 252. For high 1, med
            // 2, low 3 the frame is 251, 3, 2, 1, 252.
            return new byte[] { 251, sinLow, sinMed, sinHigh, 252 };
        }
        #endregion


    }
}

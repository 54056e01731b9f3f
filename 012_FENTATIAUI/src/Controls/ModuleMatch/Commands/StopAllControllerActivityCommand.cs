namespace FENTATIA.UI.Controls.ModuleMatch.Commands
{
    using System;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Input;
    using System.Windows.Threading;
    using Dispatcher.Library.Json.Messages;
    using FENTATIA.Events;
    using FENTATIA.Localization;
    using static FENTATIA.Localization.Keys.Controller.UserMessages;
    using FENTATIA.Model.Configurations;
    using FENTATIA.Remote.Tasks;
    using FENTATIA.Remote.TcpClients;
    using FENTATIA.Remote.TcpClients.Dispatcher;
    using FENTATIA.UI.Controls.ModuleMatch.Events;

using FENTATIA.UI.Extensions;
using DialogChoices = FENTATIA.Model.Interfaces.DialogChoices;
using Keys = FENTATIA.Localization.Keys;
    /// <summary>
    /// Asks for confirmation, sends a cancel task to the controller, resets the local
    /// auto-addressing flags and publishes StopAllControllerActivitiesEventModel.
    /// </summary>
    public class StopAllControllerActivityCommand : ICommand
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
        /// The event service.
        /// </summary>
        private static IEventService EvtService => FactoryEventService.GetEventService();

        /// <summary>
        /// Gets the _dispatcher.
        /// </summary>
        protected System.Windows.Threading.Dispatcher Dispatcher => this._dispatcher;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// The stop all controller command constructor
        /// </summary>
        /// <param name="moduleMatchViewModel">
        /// The module match view model.
        /// </param>
        public StopAllControllerActivityCommand(UcModuleMatchViewModel moduleMatchViewModel)
        {
            this._dispatcher = System.Windows.Application.Current != null ? System.Windows.Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;

            this._moduleMatchViewModel = moduleMatchViewModel;

            this._moduleMatchViewModel.PropertyChanged += this._moduleDiscoveryViewModel_PropertyChanged;
        }

        #endregion

        #region Command Region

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

            // Blocked while missing modules are being added, whatever the connection state.
            if (this._moduleMatchViewModel.IsAddMissingModules)
            {
                return false;
            }

            return this._moduleMatchViewModel.ControllerIsConnected;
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
            // Property names are compared as plain strings, so a renamed property silently stops
            // the re-query.
            if (e.PropertyName.Equals("IsWorking") || e.PropertyName.Equals("ControllerIsConnected") || e.PropertyName.Equals("IsAddMissingModules"))
            {
                this.Dispatcher.InvokeIfRequired(
                    () => { this.CanExecuteChanged?.Invoke(this, new EventArgs()); },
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
            // The result is a nullable bool, and only an explicit Yes continues. No, or a null
            // result, returns without sending anything.
            var dialogViewModel = ConfigurationModel.DialogHelper.ShowDialogInfo(Keys.Controller.UserMessages.Questions.StopAllControllerActivities, DialogChoices.YesNo);
            if (dialogViewModel != true)
            {
                return;
            }


            // The cancel message is sent first, so the local flags are reset only after Send
            // returns.
            var message = TaskMessageFactory.GetCancel();
            var dispatcher = DispatcherClientFactory.GetRemoteDispatcherClient();
            dispatcher.Send(message);

            // The flags are cleared directly rather than through DisableAutoadressing, so any
            // indicator-mode queue is not applied here.
            this._moduleMatchViewModel.IsAutoAddressing = false;
            this._moduleMatchViewModel.IsIntelligentAutoadressing = false;
            this._moduleMatchViewModel.IsWorking = false;

            // Published last, so subscribers see the view model already reset.
            EvtService.Publish(new StopAllControllerActivitiesEventModel(true));
        }
        #endregion
    }
}

/*
 * Asks the user to confirm a configuration reset and, only on yes, sends a reset message through
 * the remote dispatcher client. It is enabled by the view model's ExecuteControllerCommand flag.
 */
using System;
using System.Windows;
using FENTATIA.IO.RemoteCommands;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Installation;
using FENTATIA.Remote.Live;
using FENTATIA.Remote.TcpClients;
using FENTATIA.Remote.TcpClients.Dispatcher;

namespace SxTOOL.Commands
{
    internal class ControllerResetConfigurationCommand : MainViewCommand
    {
        public ControllerResetConfigurationCommand(MainViewViewModel mainViewViewModel) : base(mainViewViewModel)
        {
        }

        private static InstallationCommunicationManager CommunicationManager => InstallationCommunicationManager.GetInstance();
        private static IRemoteDispatcherClient RemoteDispatcher => DispatcherClientFactory.GetRemoteDispatcherClient();

        protected override bool MainViewProperty
        {
            get { return MainViewViewModel.ExecuteControllerCommand; }
        }

        protected override string MainViewPropertyName
        {
            get { return nameof(MainViewViewModel.ExecuteControllerCommand); }
        }

        public override void Execute(object parameter)
        {
            // The warning dialog offers yes and no, and its nullable result stays null when the
            // dialog is closed without a choice.
            System.Nullable<bool> dialogResult = CommandBase.ConfigurationModel.Dialog.ShowDialogWarning(Controller.UserMessages.Questions.ResetConfiguration, FENTATIA.Model.Interfaces.DialogChoices.YesNo);

            // The pattern "is true" treats both false and null as a refusal, so closing the dialog
            // never sends the reset.
            if (dialogResult is true)
            {
                // The client is fetched from DispatcherClientFactory on each access to
                // RemoteDispatcher rather than kept in a field.
                RemoteDispatcher.Send(LiveMessageFactory.ResetConfiguration());
            }
        }
    }
}

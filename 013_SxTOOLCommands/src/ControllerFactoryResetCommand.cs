/*
 * Opens a modal captcha verification window while the view model's ExecuteControllerCommand flag
 * is true; ControllerResetConfigurationCommand uses the same flag.
 */
using System.Windows;
using Dispatcher.Library.Json.Messages;
using FENTATIA.IO.RemoteCommands;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Controller;
using FENTATIA.Model.Installation;
using FENTATIA.Remote.Live;
using FENTATIA.Remote.TcpClients;
using FENTATIA.Remote.TcpClients.Dispatcher;
using FENTATIA.Remote.TcpClients.Dispatcher.Events;
using FENTATIA.UI.Windows.CaptchaVerification;

namespace SxTOOL.Commands
{
    internal class ControllerFactoryResetCommand : MainViewCommand
    {
        public ControllerFactoryResetCommand(MainViewViewModel mainViewViewModel) : base(mainViewViewModel)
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

        /// <summary>
        /// Execute sends nothing to the controller itself and ignores the dialog's result, so any
        /// further step depends on the window alone; the parameter is not used.
        /// </summary>
        public override void Execute(object parameter)
        {
            CaptchaVerificationWindow captchaVerificationWindow = new CaptchaVerificationWindow();
            captchaVerificationWindow.ShowDialog();
        }
    }
}

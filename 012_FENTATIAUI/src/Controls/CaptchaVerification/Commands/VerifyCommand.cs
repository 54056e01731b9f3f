/*
 * Checks the user's captcha entry against the generated code and, on a match, triggers a remote
 * factory reset and closes the window. The command stays enabled at all times.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Windows.Input;
using FENTATIA.Model.Installation;
using FENTATIA.Remote.TcpClients;
using FENTATIA.Remote.TcpClients.Dispatcher;
using FENTATIA.Remote.Live;
using static FENTATIA.Localization.Keys.Windows;

namespace FENTATIA.UI.Controls.CaptchaVerification.Commands {
    public class VerifyCommand : ICommand {
        private readonly CaptchaVerificationViewModel _vm;
        
        /// COMMUNICATION MANAGER
        private static InstallationCommunicationManager CommunicationManager => InstallationCommunicationManager.GetInstance();

        // Remote dispatcher client
        private static IRemoteDispatcherClient RemoteDispatcher => DispatcherClientFactory.GetRemoteDispatcherClient();

        public event EventHandler CanExecuteChanged;

        public VerifyCommand(CaptchaVerificationViewModel vm) {
            _vm = vm;
            _vm.PropertyChanged += OnVmPropertyChanged;
        }

        private void OnVmPropertyChanged(object sender, PropertyChangedEventArgs e) {
            // Empty block
        }

        public bool CanExecute(object parameter) {
            if (_vm == null) {
                return false;
            }

            // Return everytime true since can be executed always
            return true;
        }

        /// <summary>
        /// The comparison ignores case because both strings are upper-cased, so an entry of
        /// "ab12cd" matches a code of "AB12CD". If either string is null, the attempt counts as a
        /// mismatch.
        /// </summary>
        public void Execute(object parameter) {
            bool notVerified = true;
            if (_vm.RandomCaptcha != null && _vm.VerifyCaptcha != null 
                && _vm.RandomCaptcha.ToUpper() == _vm.VerifyCaptcha.ToUpper()) 
            {
                notVerified = false;
                _vm.lblWrongCode = "";

                // Send the factory reset message
                RemoteDispatcher.Send(LiveMessageFactory.FactoryReset());
                // Order on success: send the reset message, block the calling thread for one
                // second, disconnect from the controller, then close the window. So the disconnect
                // always follows the send by at least that pause.
                Thread.Sleep(1000);
                _vm.OnDisconnect();

                _vm.OnCloseParentWindow();
            } 
            // On a mismatch a new code replaces the old one and the wrong-code text is shown. The
            // user's entry is left as typed.
            if(notVerified) {
                _vm.RandomCaptcha = _vm.GenerateCode();
                _vm.lblWrongCode = FENTATIA.Localization.Keys.Windows.CaptchaVerification.WrongCode.ToString();
            }
        }
    }
}

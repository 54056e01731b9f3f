/*
 * Sends a set-protection message to the controller through a remote dispatcher client obtained
 * once in the constructor. Both branches send the MD5 hash of the document's stored controller
 * password, an empty new password and zero protection flags. They differ only in the Action code:
 * 4 when the document reports the controller as unlocked, and 2 otherwise.
 */
using Dispatcher.Library.Json.Messages;
using FENTATIA.IO.Helpers;
using FENTATIA.Remote.Tasks;
using FENTATIA.Remote.Tasks.SetProtection;
using FENTATIA.Remote.TcpClients;
using FENTATIA.Remote.TcpClients.Dispatcher;
using FENTATIA.Helpers;

namespace SxTOOL.Commands
{
    internal class LockUnlockControllerFromPasswordToControllerCommand : MainViewCommand
    {
        /// <summary>
        /// Created once per command instance and reused by every Execute call.
        /// </summary>
        private readonly IRemoteDispatcherClient _dispatcher;


        public LockUnlockControllerFromPasswordToControllerCommand(MainViewViewModel mainViewViewModel) : base(mainViewViewModel)
        {
            _dispatcher = DispatcherClientFactory.GetRemoteDispatcherClient();
        }


        protected override bool MainViewProperty =>
            MainViewViewModel.ExecuteLockUnlockControllerFromPasswordToControllerCommand;
        protected override string MainViewPropertyName =>
            nameof(MainViewViewModel.ExecuteLockUnlockControllerFromPasswordToControllerCommand);


        public override void Execute(object parameter)
        {
            // The unlocked flag is only read here; this method does not update it after sending.
            if (CurrInstallation.Document.CurrentControllerIsUnlocked)
            {
                IMessage message = TaskMessageFactory.GetSetProtection(new SetProtectionRule
                {
                    Password = Md5CalculationHelper.GetMd5Hash(CurrInstallation.Document.CurrentControllerPassword),
                    NewPassword = string.Empty,
                    NewProtectionFlags = 0,
                    Action = 4
                });
                // Send is called without waiting for or checking a reply in this method.
                _dispatcher.Send(message);
            }
            else
            {
                IMessage message = TaskMessageFactory.GetSetProtection(new SetProtectionRule
                {
                    Password = Md5CalculationHelper.GetMd5Hash(CurrInstallation.Document.CurrentControllerPassword),
                    NewPassword = string.Empty,
                    NewProtectionFlags = 0,
                    Action = 2
                });
                // Same message as the unlocked branch except for Action 2.
                _dispatcher.Send(message);
            }
        }
    }
}

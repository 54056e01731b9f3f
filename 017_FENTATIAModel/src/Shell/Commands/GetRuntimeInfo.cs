/*
 * Requests runtime debug information from the controller and waits for the reply. OnExecute
 * subscribes to CommunicationChanged and sends the command built with LogFilePath. It then blocks
 * up to five seconds on an AutoResetEvent, which the handler sets once it has printed the returned
 * lines. The handler is removed afterwards.
 */
using System;
using System.Linq;
using System.Threading;
using FENTATIA.IO;
using FENTATIA.IO.RemoteCommands.Controller;
using FENTATIA.Model.Installation;

namespace FENTATIA.Model.Shell.Commands
{
    public class GetRuntimeInfo : BaseShellCommand
    {
        private readonly AutoResetEvent _wh = new AutoResetEvent(false);

        public GetRuntimeInfo(string cmdParams = null) : base(cmdParams)
        {
            LogFilePath = string.Empty;
        }

        public string LogFilePath { get; private set; }

        public override bool OnParseCmdParams(string[] cmdArgs)
        {
            if (cmdArgs == null || cmdArgs.Length < 1)
            {
                NotifyProgress("This command requires one LogFilePath");
                return true;
            }

            if (cmdArgs != null && cmdArgs.Length >= 1)
            {
                LogFilePath = cmdArgs[0];
            }
            return false;
        }

        public override string HelpString()
        {
            return "GetRuntimeInfo(path): ottiene le informazioni di debug dal controller";
        }

        protected override void OnExecute()
        {
            // Clears any signal left from an earlier run so the wait below cannot return at once.
            _wh.Reset();
            // Subscribing before sending ensures that a fast reply is not missed.
            CurrentInstallation.CommunicationManager.CommunicationChanged += CommunicationManager_CommunicationChanged;
            var cmd = CommunicationManagerFactory.GetCommand_ControllerGetRuntimeInfo(LogFilePath);
            CurrentInstallation.CommunicationManager.SendCommand(cmd);

            // Returns after 5000 ms even with no reply; a reply that arrives after the handler is
            // removed is not printed.
            _wh.WaitOne(5000);
            CurrentInstallation.CommunicationManager.CommunicationChanged -= CommunicationManager_CommunicationChanged;
        }

        private void CommunicationManager_CommunicationChanged(object sender, CommunicationManagerEventArgs e)
        {
            // Other commands passing through the same event are ignored.
            if (!(e.Command is Controller_GetRuntimeInfo))
                return;
            // Each entry is followed by a newline, so ["a", "b"] gives "a\nb\n".
            string output = ((e.Command as Controller_GetRuntimeInfo).RuntimeInfoList)
                .Aggregate(string.Empty, (current, info) => current + info + Environment.NewLine);

            NotifyProgress(">>Begin GetRuntimeInfo: ");
            NotifyProgress(output);
            NotifyProgress(">>End GetRuntimeInfo: ");
            _wh.Set();
        }
    }
}

/*
 * Holds the state for one network's remote command response: the command blocks that were sent,
 * the remote command, the Smart Dupline error recovery mode, an error counter that starts at zero,
 * and a list of commands not in error that starts empty.
 */
using System.Collections.Generic;
using FENTATIA.Remote.Tasks.SendSmartDuplineCommands;

namespace FENTATIA.Model.Tasks.V2.CarParkCalibrationCommand
{
    public class RemoteCommandResponsePackage
    {
        public RemoteCommandResponsePackage(List<CommandsBlock> sendedCmdBlock, int network, RemoteCommand remCommand, SmartDuplineErrors sdErrorRecoveryMode)
        {
            Network = network;
            RemCommand = remCommand;
            ResponseInErrorCounter = 0;
            SdErrorRecoveryMode = sdErrorRecoveryMode;
            SendedCmdBlock = sendedCmdBlock;
            CommandsNotInError = new List<CommandItem>();
        }

        public List<CommandsBlock> SendedCmdBlock { get; private set; }

        public int Network { get; private set; }

        public RemoteCommand RemCommand { get; private set; }

        /// <summary>
        /// This counter and CommandsNotInError have public setters, unlike the values fixed by the
        /// constructor.
        /// </summary>
        public int ResponseInErrorCounter { get; set; }

        public SmartDuplineErrors SdErrorRecoveryMode { get; private set; }

        public List<CommandItem> CommandsNotInError { get; set; }
    }
}

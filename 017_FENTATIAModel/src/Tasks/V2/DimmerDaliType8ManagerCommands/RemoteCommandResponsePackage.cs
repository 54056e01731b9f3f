/*
 * Bundles the command blocks sent to one network with their originating command and error recovery
 * mode, plus mutable state for tracking the reply. That state is a count of errored responses and
 * a list of command items not in error. The count starts at zero and the list starts empty.
 */
using System.Collections.Generic;
using FENTATIA.Remote.Tasks.SendSmartDuplineCommands;

namespace FENTATIA.Model.Tasks.V2.DimmerDaliType8ManagerCommands
{
    public class RemoteCommandResponsePackage
    {

	    public RemoteCommandResponsePackage(List<CommandsBlock> sendedCmdBlock, int network, RemoteCommand remCommand,
		    SmartDuplineErrors sdErrorRecoveryMode) {
		    Network = network;
		    RemCommand = remCommand;
            ResponseInErrorCounter = 0;
			SdErrorRecoveryMode = sdErrorRecoveryMode;
			SendedCmdBlock = sendedCmdBlock;
			// The list starts empty rather than null, so callers can add to it straight away, and
			// its public setter lets them replace it.
			CommandsNotInError = new List<CommandItem>();
	    }

	    public List<CommandsBlock> SendedCmdBlock { get; private set; }

	    public int Network { get; private set; }

	    public RemoteCommand RemCommand { get; private set; }

		public int ResponseInErrorCounter { get; set; }

		public SmartDuplineErrors SdErrorRecoveryMode { get; private set; }

		public List<CommandItem> CommandsNotInError { get; set; }
    }
}

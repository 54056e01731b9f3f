/*
 * Task parameters that collect remote commands in the order they are added.
 */
using System.Collections.Generic;
using System.Linq;

namespace FENTATIA.Model.Tasks.V2.DimmerDaliType8ManagerCommands
{
	public class StartParameters : BaseTaskParameters
    {
        private readonly IList<RemoteCommand> _commandToExecute;

        public StartParameters()
        {
            _commandToExecute = new List<RemoteCommand>();
        }

		public void AddCommand(RemoteCommand cmd)
        {
            _commandToExecute.Add(cmd);
        }

        public IList<RemoteCommand> GetCommands()
		{
			// ToList hands back a copy, so changes to the returned list never alter the stored
			// commands.
			return _commandToExecute.ToList();
		}

    }
}

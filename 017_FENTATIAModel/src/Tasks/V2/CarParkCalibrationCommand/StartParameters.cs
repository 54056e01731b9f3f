using System.Collections.Generic;
using System.Linq;

namespace FENTATIA.Model.Tasks.V2.CarParkCalibrationCommand
{
    /// <summary>
    /// Holds the ordered list of commands for a car-park command run.
    /// </summary>
    public class StartParameters : BaseTaskParameters
    {
        private readonly IList<RemoteCommand> _commandToExecute = new List<RemoteCommand>();

        public void AddCommand(RemoteCommand cmd)
        {
            _commandToExecute.Add(cmd);
        }

        public IList<RemoteCommand> GetCommands()
        {
            return _commandToExecute.ToList();
        }
    }
}

using FENTATIA.Events;
using FENTATIA.Remote.Tasks.SendSmartDuplineCommands;
using System.Collections.Generic;

namespace FENTATIA.Model.Tasks.V2.CarParkCalibrationCommand.Events
{
    /// <summary>
    /// The commands and replies of one feedback, with the number of failed commands counted so far by the task.
    /// </summary>
    public class SmartDuplineCommandResponseEventModel : BaseEventModel
    {
        public static string Name = "UWP.Model.Tasks.V2.CarParkCalibrationCommand.Events.SmartDuplineCommandResponseEventModel";

        public SmartDuplineCommandResponseEventModel(List<CommandItem> response, int errorsCount) : base(Name)
        {
            Response = response;
            ErrorsCount = errorsCount;
        }

        public List<CommandItem> Response { get; private set; }

        public int ErrorsCount { get; private set; }
    }
}

using FENTATIA.Events;
using FENTATIA.Remote.Tasks.SendSmartDuplineCommands;
using System.Collections.Generic;

namespace FENTATIA.Model.Tasks.V2.CarParkCalibrationCommand.Events
{
    /// <summary>
    /// The Smart-Dupline commands of one block as they are sent (published in debug mode).
    /// </summary>
    public class SmartDuplineCommandRequestEventModel : BaseEventModel
    {
        public static string Name = "UWP.Model.Tasks.V2.CarParkCalibrationCommand.Events.SmartDuplineCommandRequestEventModel";

        public SmartDuplineCommandRequestEventModel(List<CommandItem> request) : base(Name)
        {
            Request = request;
        }

        public List<CommandItem> Request { get; private set; }
    }
}

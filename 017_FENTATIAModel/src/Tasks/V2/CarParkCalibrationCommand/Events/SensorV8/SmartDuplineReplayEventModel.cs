using FENTATIA.Events;
using FENTATIA.Remote.Tasks.SendSmartDuplineCommands;
using System.Collections.Generic;

namespace FENTATIA.Model.Tasks.V2.CarParkCalibrationCommand.Events.SensorV8
{
    /// <summary>
    /// A Smart-Dupline command sent by hand to a V8 sensor got its reply.
    /// </summary>
    public class SmartDuplineReplayEventModel : BaseEventModel
    {
        public static string Name = "UWP.Model.Tasks.V2.CarParkCalibrationCommand.Events.SensorV8.SmartDuplineReplayEventModel";

        public SmartDuplineReplayEventModel(List<CommandItem> response) : base(Name)
        {
            Response = response;
        }

        public List<CommandItem> Response { get; private set; }
    }
}

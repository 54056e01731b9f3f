using FENTATIA.Events;
using FENTATIA.Model.Interfaces;
using System.Collections.Generic;

namespace FENTATIA.Model.Tasks.V2.CarParkCalibrationCommand.Events.SensorV8
{
    /// <summary>
    /// The settings of the V8 sensors were read and stored in their options.
    /// </summary>
    public class DataReadCompletedEventModel : BaseEventModel
    {
        public static string Name = "UWP.Model.Tasks.V2.CarParkCalibrationCommand.Events.SensorV8.DataReadCompletedEventModel";

        public DataReadCompletedEventModel(List<IModule> moduleRead) : base(Name)
        {
            ModuleRead = moduleRead;
        }

        public List<IModule> ModuleRead { get; private set; }
    }
}

/*
 * Carries the list of V8 modules whose settings were written, under the event name Name. The list
 * reference is kept as passed.
 */
using FENTATIA.Events;
using FENTATIA.Model.Interfaces;
using System.Collections.Generic;

namespace FENTATIA.Model.Tasks.V2.CarParkCalibrationCommand.Events.SensorV8
{
    /// <summary>
    /// The settings of the V8 sensors were written.
    /// </summary>
    public class DataWriteEventModel : BaseEventModel
    {
        public static string Name = "UWP.Model.Tasks.V2.CarParkCalibrationCommand.Events.SensorV8.DataWriteEventModel";

        public DataWriteEventModel(List<IModule> moduleWrite) : base(Name)
        {
            ModuleWrite = moduleWrite;
        }

        public List<IModule> ModuleWrite { get; private set; }
    }
}

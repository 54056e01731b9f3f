/*
 * Carries the list of modules that answered the V8 calibration command, under the event name Name.
 * The list is stored as the reference passed in.
 */
using FENTATIA.Events;
using FENTATIA.Model.Interfaces;
using System.Collections.Generic;

namespace FENTATIA.Model.Tasks.V2.CarParkCalibrationCommand.Events.SensorV8
{
    /// <summary>
    /// The V8 sensors answered the calibration command.
    /// </summary>
    public class CalibrateSensorEventModel : BaseEventModel
    {
        public static string Name = "UWP.Model.Tasks.V2.CarParkCalibrationCommand.Events.SensorV8.CalibrateSensorEventModel";

        public CalibrateSensorEventModel(List<IModule> moduleCalibrated) : base(Name)
        {
            ModuleCalibrated = moduleCalibrated;
        }

        public List<IModule> ModuleCalibrated { get; private set; }
    }
}

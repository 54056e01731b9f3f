using FENTATIA.Events;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Tasks.V2.CarParkCalibrationCommand.Events.SensorV8
{
    /// <summary>
    /// The peak data of a V8 sensor were read and stored in its options.
    /// </summary>
    public class ReadPeakDataEventModel : BaseEventModel
    {
        public static string Name = "UWP.Model.Tasks.V2.CarParkCalibrationCommand.Events.SensorV8.ReadPeakDataEventModel";

        public ReadPeakDataEventModel(IModule moduleRead) : base(Name)
        {
            ModuleRead = moduleRead;
        }

        public IModule ModuleRead { get; private set; }
    }
}

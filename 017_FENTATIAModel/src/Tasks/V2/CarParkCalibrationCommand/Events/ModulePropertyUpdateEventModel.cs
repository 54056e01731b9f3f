using FENTATIA.Events;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Tasks.V2.CarParkCalibrationCommand.Events
{
    /// <summary>
    /// The settings of a car-park module were read back from it and stored in its options.
    /// </summary>
    public class ModulePropertyUpdateEventModel : BaseEventModel
    {
        public static string Name = "UWP.Model.Tasks.V2.CarParkCalibrationCommand.Events.ModulePropertyUpdateEventModel";

        public ModulePropertyUpdateEventModel(IModule moduleToUpdate) : base(Name)
        {
            ModuleToUpdate = moduleToUpdate;
        }

        public IModule ModuleToUpdate { get; private set; }
    }
}

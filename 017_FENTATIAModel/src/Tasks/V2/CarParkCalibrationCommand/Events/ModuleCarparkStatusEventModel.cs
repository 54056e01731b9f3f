/*
 * Carries one module and the integer bay status read from it, under the event name Name passed to
 * the base event. The status is kept as the raw int, with no mapping here.
 */
using FENTATIA.Events;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Tasks.V2.CarParkCalibrationCommand.Events
{
    /// <summary>
    /// The bay status read from a car-park sensor.
    /// </summary>
    public class ModuleCarparkStatusEventModel : BaseEventModel
    {
        public static string Name = "UWP.Model.Tasks.V2.CarParkCalibrationCommand.Events.ModuleCarparkStatusEventModel";

        public ModuleCarparkStatusEventModel(IModule moduleToUpdate, int status) : base(Name)
        {
            ModuleToUpdate = moduleToUpdate;
            Status = status;
        }

        public IModule ModuleToUpdate { get; private set; }

        public int Status { get; private set; }
    }
}

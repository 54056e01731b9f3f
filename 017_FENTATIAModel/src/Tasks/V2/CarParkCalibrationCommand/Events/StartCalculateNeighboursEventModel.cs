using FENTATIA.Events;

namespace FENTATIA.Model.Tasks.V2.CarParkCalibrationCommand.Events
{
    /// <summary>
    /// Asks the diagnostic views to work out the sensors' neighbours again.
    /// </summary>
    public class StartCalculateNeighboursEventModel : BaseEventModel
    {
        public static string Name = "UWP.Model.Tasks.V2.CarParkCalibrationCommand.Events.StartCalculateNeighboursEventModel";

        public StartCalculateNeighboursEventModel() : base(Name)
        {
        }
    }
}

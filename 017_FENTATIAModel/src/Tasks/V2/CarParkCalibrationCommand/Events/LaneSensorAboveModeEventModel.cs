using FENTATIA.Events;

namespace FENTATIA.Model.Tasks.V2.CarParkCalibrationCommand.Events
{
    /// <summary>
    /// The above-mode readings of a lane sensor: new, calibrated and their difference.
    /// </summary>
    public class LaneSensorAboveModeEventModel : BaseEventModel
    {
        public static string Name = "UWP.Model.Tasks.V2.CarParkCalibrationCommand.Events.LaneSensorAboveModeEventModel";

        public LaneSensorAboveModeEventModel(int aNew, int aCal, int aDiff) : base(Name)
        {
            ANew = aNew;
            ACal = aCal;
            ADiff = aDiff;
        }

        public int ANew { get; private set; }

        public int ACal { get; private set; }

        public int ADiff { get; private set; }
    }
}

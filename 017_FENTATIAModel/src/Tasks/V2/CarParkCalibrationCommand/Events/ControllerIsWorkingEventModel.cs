using FENTATIA.Events;

namespace FENTATIA.Model.Tasks.V2.CarParkCalibrationCommand.Events
{
    /// <summary>
    /// The controller started (true) or finished (false) working through the queued car-park commands.
    /// </summary>
    public class ControllerIsWorkingEventModel : BaseEventModel
    {
        public static string Name = "UWP.Model.Tasks.V2.CarParkCalibrationCommand.Events.ControllerIsWorkingEventModel";

        public ControllerIsWorkingEventModel(bool isControllerWorking) : base(Name)
        {
            IsControllerWorking = isControllerWorking;
        }

        public bool IsControllerWorking { get; private set; }
    }
}

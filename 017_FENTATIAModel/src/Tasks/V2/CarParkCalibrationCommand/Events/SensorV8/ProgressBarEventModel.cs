using FENTATIA.Events;

namespace FENTATIA.Model.Tasks.V2.CarParkCalibrationCommand.Events.SensorV8
{
    /// <summary>
    /// A V8 request started: the time it is expected to take, in progress-bar steps.
    /// </summary>
    public class ProgressBarEventModel : BaseEventModel
    {
        public static string Name = "UWP.Model.Tasks.V2.CarParkCalibrationCommand.Events.SensorV8.ProgressBarEventModel";

        public ProgressBarEventModel(int expectedTime) : base(Name)
        {
            ExpectedTime = expectedTime;
        }

        public int ExpectedTime { get; private set; }
    }
}

/*
 * Carries one line of log text and whether it reports an error, under the event name Name passed
 * to the base event.
 */
using FENTATIA.Events;

namespace FENTATIA.Model.Tasks.V2.CarParkCalibrationCommand.Events.SensorV8
{
    /// <summary>
    /// A line for the V8 manager's log.
    /// </summary>
    public class LogEventModel : BaseEventModel
    {
        public static string Name = "UWP.Model.Tasks.V2.CarParkCalibrationCommand.Events.SensorV8.LogEventModel";

        public LogEventModel(string logText, bool isErrorLog) : base(Name)
        {
            LogText = logText;
            IsErrorLog = isErrorLog;
        }

        public string LogText { get; private set; }

        public bool IsErrorLog { get; private set; }
    }
}

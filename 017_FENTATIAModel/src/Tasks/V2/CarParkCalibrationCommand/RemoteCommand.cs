namespace FENTATIA.Model.Tasks.V2.CarParkCalibrationCommand
{
    /// <summary>
    /// One Smart-Dupline command of the car-park task, sent to a module of a network (as the DALI
    /// type 8 task's RemoteCommand, with the raw command it carries).
    /// </summary>
    public class RemoteCommand
    {
        public int ModuleNetwork { get; set; }

        public int[] RawData { get; set; }
    }
}

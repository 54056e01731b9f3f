/*
 * Event that carries only an error flag; the constructor passes the static Name to BaseEventModel
 * as the event name.
 */
using FENTATIA.Events;

namespace FENTATIA.Model.CtrlManager.Dali2Scan.Events
{
    public class Dali2EndTaskScanEvent : BaseEventModel
    {
        public Dali2EndTaskScanEvent(bool err)
           : base(Name)
        {
            Err = err;
        }
        public bool Err { get; }

        public static string Name = "UWP.Model.CtrlManager.Dali2.Events.Dali2EndTaskScanEvent";
    }
}

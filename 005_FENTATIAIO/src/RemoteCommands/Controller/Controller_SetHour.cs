/*
 * Sets the controller clock by writing the date and time from a DateTimeControllerInfo as six
 * unsigned fields, followed by the Olson zone name.
 */
using System;
using FENTATIA.IO.DataFormatter;
using FENTATIA.IO.RemoteCommands.BaseCommand;

namespace FENTATIA.IO.RemoteCommands.Controller
{
    [Serializable]
    public class Controller_SetHour : ControllerBase
    {
        public DateTimeControllerInfo TimeToSet { get; private set; }

        public Controller_SetHour()
            : base(ConfiguratorCommands.Controller_SetHour)
        {
            TimeToSet = null;
        }

        public Controller_SetHour(DateTimeControllerInfo timeToSet)
            : this()
        {
            TimeToSet = timeToSet;
        }

        protected override void SerializeOptionalParams(IDataFormatter formatter)
        {
            // Without a time to set, the command carries no parameters at all.
            if (null == TimeToSet)
                return;
            // Only the date, the time and the Olson zone are sent; GMT offset and DST are not part
            // of this payload. A negative value makes Convert.ToUInt32 throw OverflowException.
            formatter.WriteObjectAs(Convert.ToUInt32(TimeToSet.Year));
            formatter.WriteObjectAs(Convert.ToUInt32(TimeToSet.Month));
            formatter.WriteObjectAs(Convert.ToUInt32(TimeToSet.Day));
            formatter.WriteObjectAs(Convert.ToUInt32(TimeToSet.Hours));
            formatter.WriteObjectAs(Convert.ToUInt32(TimeToSet.Minutes));
            formatter.WriteObjectAs(Convert.ToUInt32(TimeToSet.Seconds));
            formatter.WriteObjectAs(TimeToSet.OlsonTimeZone);
        }
    }
}

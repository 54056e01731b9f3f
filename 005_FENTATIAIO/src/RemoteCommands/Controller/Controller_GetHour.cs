/*
 * Reads the controller's clock from a reply: six unsigned date and time fields, a GMT offset, a
 * DST value, an Olson zone name and an optional trailing info string. It then builds a
 * DateTimeControllerInfo from them.
 */
using System;
using FENTATIA.IO.DataFormatter;
using FENTATIA.IO.RemoteCommands.BaseCommand;

namespace FENTATIA.IO.RemoteCommands.Controller
{
    [Serializable]
    public class Controller_GetHour : ControllerBase
    {
        public DateTimeControllerInfo ControllerTime { get; private set; }

        public string AdditionalInfos { get; private set; }

        /// <summary>
        /// ControllerTime stays null until every reply field has been read, so this is false on a
        /// fresh instance.
        /// </summary>
        public bool ControllerTimeIsValid
        {
            get { return (ControllerTime != null); }
        }

        public Controller_GetHour()
            : base(ConfiguratorCommands.Controller_GetHour)
        {
        }

        protected override void DeserializeOptionalParams(IDataFormatter formatter)
        {
            uint year = formatter.ReadObjectAs<uint>();
            uint month = formatter.ReadObjectAs<uint>();
            uint day = formatter.ReadObjectAs<uint>();
            uint h = formatter.ReadObjectAs<uint>();
            uint m = formatter.ReadObjectAs<uint>();
            uint s = formatter.ReadObjectAs<uint>();
            int gmtOffset = formatter.ReadObjectAs<int>();
            int dst = formatter.ReadObjectAs<int>();
            string olsonTimeZone = formatter.ReadObjectAs<string>();

            // The info string is optional; when the reply ends early it becomes empty rather than
            // null.
            if (formatter.MoreInputDataAvailable())
            {
                AdditionalInfos = formatter.ReadObjectAs<string>();
            }
            else
            {
                AdditionalInfos = String.Empty;
            }

            ControllerTime = new DateTimeControllerInfo();

            // Convert.ToInt32 throws OverflowException for any uint above int.MaxValue, so such a
            // field stops the decode here.
            int iyear = Convert.ToInt32(year);
            int imonth = Convert.ToInt32(month);
            int iday = Convert.ToInt32(day);
            int ih = Convert.ToInt32(h);
            int im = Convert.ToInt32(m);
            int iss = Convert.ToInt32(s);

            ControllerTime.Update(iyear, imonth, iday, ih, im, iss, gmtOffset, dst, olsonTimeZone);
        }
    }
}

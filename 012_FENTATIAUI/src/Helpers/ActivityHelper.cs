/*
 * Implements IActivityFactory for DevExpress scheduling; GetWeekDays returns the Monday and
 * Thursday flags combined, whatever string it receives.
 */
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;
using FENTATIA.UI.Helpers;
using DevExpress.XtraScheduler;

namespace FENTATIA.UI.Helpers
{
    public class ActivityHelper : IActivityFactory
    {
        public void SetActivityPattern(OptionCalendarActivityV2 oca)
        {
           
        }

        private WeekDays GetWeekDays(string recWeekDays)
        {           

            return DevExpress.XtraScheduler.WeekDays.Monday | DevExpress.XtraScheduler.WeekDays.Thursday;
        }
    }
}

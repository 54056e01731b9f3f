/*
 * Holds error, work-hour and limit readings for a twin output function. After base parsing, four
 * additional strings are each parsed as invariant-culture doubles into the matching property:
 * "error_state", "work_hour_counter", "warning_limit_reached" and "working_time_limit". Any key
 * that is absent or unreadable is skipped.
 */
using System.Globalization;
using System.Linq;

namespace FENTATIA.IO.LiveSignals.LiveSignalInfoObject.LiveSignalInfoObject_PredefinedFunction
{
    public class LiveSignalInfo_TwinOutputFunction : LiveSignalInfo_PredefinedFunction
    {
        #region Constructors

        public LiveSignalInfo_TwinOutputFunction(LiveSignalData twinDigitalFunctionData) : base(twinDigitalFunctionData)
        {
        }

        #endregion Constructors

        #region Properties 
        /// <summary>
        /// Kept as a raw double rather than decoded into flags, so callers must compare it against
        /// the reported number themselves.
        /// </summary>
        public double? ErrorState
        {
            get;
            internal set;
        }

        public double? WorkHourCounter
        {
            get;
            internal set;
        }

        /// <summary>
        /// This is also a double, even though the name reads like a yes/no state; the parser stores
        /// the number exactly as sent.
        /// </summary>
        public double? WarningLimitReached
        {
            get;
            internal set;
        }

        public double? WorkingTimeLimit
        {
            get;
            internal set;
        }
        #endregion Properties

        #region Info Parsing

        protected override void ParseLiveInfo(LiveSignalData liveData)
        {
            base.ParseLiveInfo(liveData);

            if (liveData.AdditionalStrings.Keys.Contains("error_state"))
            {
                if (double.TryParse(liveData.AdditionalStrings["error_state"], NumberStyles.Float, CultureInfo.InvariantCulture, out double outputValue))
                {
                    ErrorState = outputValue;
                }
            }
            // For example, "1234.5" becomes 1234.5. "1,234" fails because Float style does not
            // allow group separators, and the old count is kept.
            if (liveData.AdditionalStrings.Keys.Contains("work_hour_counter"))
            {
                if (double.TryParse(liveData.AdditionalStrings["work_hour_counter"], NumberStyles.Float, CultureInfo.InvariantCulture, out double outputValue))
                {
                    WorkHourCounter = outputValue;
                }
            }

            if (liveData.AdditionalStrings.Keys.Contains("warning_limit_reached"))
            {
                if (double.TryParse(liveData.AdditionalStrings["warning_limit_reached"], NumberStyles.Float, CultureInfo.InvariantCulture, out double outputValue))
                {
                    WarningLimitReached = outputValue;
                }
            }

            // Parsed last and independently, so a bad limit entry does not undo the readings
            // above.
            if (liveData.AdditionalStrings.Keys.Contains("working_time_limit"))
            {
                if (double.TryParse(liveData.AdditionalStrings["working_time_limit"], NumberStyles.Float, CultureInfo.InvariantCulture, out double outputValue))
                {
                    WorkingTimeLimit = outputValue;
                }
            }
        }
        #endregion Info Parsing
    }
}

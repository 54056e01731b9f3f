/*
 * Adds a warning limit and a work-hour-set flag to the predefined-function live info. After base
 * parsing, "warning_limit" is read as an invariant-culture double. "work_hour_set" is read as an
 * integer whose lowest bit becomes the flag.
 */
using System.Globalization;
using System.Linq;

namespace FENTATIA.IO.LiveSignals.LiveSignalInfoObject.LiveSignalInfoObject_PredefinedFunction
{
    public class LiveSignalInfo_HourCountingFunction : LiveSignalInfo_PredefinedFunction
    {
        #region Constructors

        public LiveSignalInfo_HourCountingFunction(LiveSignalData hourCounterFunctionData) : base(hourCounterFunctionData)
        {
        }

        #endregion Constructors

        #region Properties 
        /// <summary>
        /// This setter is private, unlike WarningLimit's internal one, so only ParseLiveInfo in
        /// this class can change the flag.
        /// </summary>
        public bool? AddState_WorkHourSet 
        { 
            get;
            private set;
        }

        public double? WarningLimit
        {
            get;
            internal set;
        }
        #endregion Properties

        #region Info Parsing

        protected override void ParseLiveInfo(LiveSignalData liveData)
        {
            base.ParseLiveInfo(liveData);
            
            if (liveData.AdditionalStrings.Keys.Contains("warning_limit"))
            {
                if (double.TryParse(liveData.AdditionalStrings["warning_limit"], NumberStyles.Float, CultureInfo.InvariantCulture, out double outputValue))
                {
                    WarningLimit = outputValue;
                }
            }

            if (liveData.AdditionalStrings.Keys.Contains("work_hour_set"))
            {
                // Float style lets "1.0" parse as 1, giving true, and "2" gives false. "1.5"
                // fails, and the flag keeps its previous value.
                if (int.TryParse(liveData.AdditionalStrings["work_hour_set"], NumberStyles.Float, CultureInfo.InvariantCulture, out int output_WorkHourSet))
                {
                    AddState_WorkHourSet = (output_WorkHourSet & 1) == 1;
                }
            }
        }
        #endregion Info Parsing
    }
}

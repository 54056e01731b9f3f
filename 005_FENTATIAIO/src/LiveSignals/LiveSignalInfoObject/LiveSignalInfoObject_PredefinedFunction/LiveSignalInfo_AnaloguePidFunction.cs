/*
 * Holds two optional PID readings for an analogue signal. ParseLiveInfo lets the base class parse
 * the shared fields first. It then looks up "analogue_pid_value" and "analogue_pid_input_value" in
 * the additional strings and stores each one that parses as an invariant-culture double.
 */
using System.Globalization;
using System.Linq;

namespace FENTATIA.IO.LiveSignals.LiveSignalInfoObject.LiveSignalInfoObject_PredefinedFunction
{
    public class LiveSignalInfo_AnaloguePidFunction : LiveSignalInfo_PredefinedFunction
    {
        #region Constructors

        public LiveSignalInfo_AnaloguePidFunction(LiveSignalData counterFunctionData) : base(counterFunctionData)
        {
        }

        #endregion Constructors

        #region Properties 
        /// <summary>
        /// Null until a parse finds a readable "analogue_pid_value". A later parse that lacks the
        /// key keeps the last value.
        /// </summary>
        public double? AnaloguePidValue
        {
            get;
            internal set;
        }

        public double? AnaloguePidInputValue
        {
            get;
            internal set;
        }
        #endregion Properties

        #region Info Parsing
        protected override void ParseLiveInfo(LiveSignalData liveData)
        {
            base.ParseLiveInfo(liveData);

            if (liveData.AdditionalStrings.Keys.Contains("analogue_pid_value"))
            {
                if (double.TryParse(liveData.AdditionalStrings["analogue_pid_value"], NumberStyles.Float, CultureInfo.InvariantCulture, out double outputValue))
                {
                    AnaloguePidValue = outputValue;
                }
            }

            // This key is checked independently of the first one, so one reading can update while
            // the other stays at its earlier value or at null.
            if (liveData.AdditionalStrings.Keys.Contains("analogue_pid_input_value"))
            {
                if (double.TryParse(liveData.AdditionalStrings["analogue_pid_input_value"], NumberStyles.Float, CultureInfo.InvariantCulture, out double outputValue))
                {
                    AnaloguePidInputValue = outputValue;
                }
            }
        }
        #endregion Info Parsing
    }
}

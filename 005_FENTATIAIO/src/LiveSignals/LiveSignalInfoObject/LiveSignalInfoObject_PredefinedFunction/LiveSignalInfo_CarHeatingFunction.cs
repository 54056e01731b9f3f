/*
 * Adds a temperature reading and a feedback reading to the predefined-function live info. After
 * base parsing, the "temp_value" and "feedback_value" additional strings are each parsed as
 * invariant-culture doubles. Here each property changes only when its own key is present and
 * parses.
 */
using System.Globalization;
using System.Linq;

namespace FENTATIA.IO.LiveSignals.LiveSignalInfoObject.LiveSignalInfoObject_PredefinedFunction
{
    public class LiveSignalInfo_CarHeatingFunction : LiveSignalInfo_PredefinedFunction
    {
        #region Constructors

        public LiveSignalInfo_CarHeatingFunction(LiveSignalData constlightFunctionData) : base(constlightFunctionData)
        {
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Starts as null, so callers can tell a value that was never reported from a real 0.0
        /// reading.
        /// </summary>
        public double? AddState_Temperature { get; internal set; } = null;

        public double? AddState_Feedback { get; internal set; } = null;
        

        #endregion Properties

        #region Info Parsing

        protected override void ParseLiveInfo(LiveSignalData liveData)
        {
            base.ParseLiveInfo(liveData);

            if (liveData.AdditionalStrings.Keys.Contains("temp_value"))
            {
                if (double.TryParse(liveData.AdditionalStrings["temp_value"], NumberStyles.Float, CultureInfo.InvariantCulture, out double temp_value))
                {
                    AddState_Temperature = temp_value;
                }
            }

            if (liveData.AdditionalStrings.Keys.Contains("feedback_value"))
            {
                // Text such as "21,5" fails under the invariant culture, so the earlier feedback
                // value is kept rather than set to zero.
                if (double.TryParse(liveData.AdditionalStrings["feedback_value"], NumberStyles.Float, CultureInfo.InvariantCulture, out double feedback_value))
                {
                    AddState_Feedback = feedback_value;
                }
            }
        }

        #endregion Info Parsing
    }
}

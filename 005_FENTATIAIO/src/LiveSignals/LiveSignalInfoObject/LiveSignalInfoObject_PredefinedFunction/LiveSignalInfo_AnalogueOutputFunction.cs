/*
 * Extends the predefined-function live info with one optional number. After the shared base
 * parsing, the "reset_output" entry of the signal's additional strings is read as an
 * invariant-culture double and stored in ResetInputValue.
 */
using System.Globalization;
using System.Linq;

namespace FENTATIA.IO.LiveSignals.LiveSignalInfoObject.LiveSignalInfoObject_PredefinedFunction
{
    public class LiveSignalInfo_AnalogueOutputFunction : LiveSignalInfo_PredefinedFunction
    {
        #region Constructors

        public LiveSignalInfo_AnalogueOutputFunction(LiveSignalData counterFunctionData) : base(counterFunctionData)
        {
        }

        #endregion Constructors

        #region Properties 
        public double? ResetInputValue
        {
            get;
            internal set;
        }
        #endregion Properties

        #region Info Parsing
        protected override void ParseLiveInfo(LiveSignalData liveData)
        {
            base.ParseLiveInfo(liveData);
            if (liveData.AdditionalStrings.Keys.Contains("reset_output"))
            {
                // Float style with the invariant culture accepts "2.5", "-1" or "1e3" but rejects
                // "2,5". A failed parse leaves ResetInputValue as it was, or null if it was never
                // set.
                if (double.TryParse(liveData.AdditionalStrings["reset_output"], NumberStyles.Float, CultureInfo.InvariantCulture, out double outputValue))
                {
                    ResetInputValue = outputValue;
                }
            }
            
        }
        #endregion Info Parsing
    }
}

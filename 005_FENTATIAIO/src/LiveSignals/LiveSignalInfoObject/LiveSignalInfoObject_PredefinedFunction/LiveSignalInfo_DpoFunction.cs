/*
 * Tracks three counters for an entry/exit function. After base parsing, "entry_exit_counter",
 * "entry_counter" and "exit_counter" are each read from the additional strings as
 * invariant-culture doubles. The setters are private, so only this parsing can change them.
 */
using System.Globalization;
using System.Linq;

namespace FENTATIA.IO.LiveSignals.LiveSignalInfoObject.LiveSignalInfoObject_PredefinedFunction
{
    public class LiveSignalInfo_DpoFunction : LiveSignalInfo_PredefinedFunction
    {
        #region Constructors

        public LiveSignalInfo_DpoFunction(LiveSignalData counterFunctionData) : base(counterFunctionData)
        {
        }

        #endregion Constructors

        #region Properties 
        /// <summary>
        /// Stored as parsed. No relation between the three counters, such as entry minus exit, is
        /// computed or checked.
        /// </summary>
        public double? EntryExitCounter
        {
            get;
            private set;
        }

        public double? EntryCounter
        {
            get;
            private set;
        }

        public double? ExitCounter
        {
            get;
            private set;
        }
        #endregion Properties

        #region Info Parsing
        protected override void ParseLiveInfo(LiveSignalData liveData)
        {
            base.ParseLiveInfo(liveData);

            if (liveData.AdditionalStrings.Keys.Contains("entry_exit_counter"))
            {
                // Float style keeps large or fractional readings; for example, "1.5e3" becomes
                // 1500. Text that fails to parse keeps the previous counter value.
                if (double.TryParse(liveData.AdditionalStrings["entry_exit_counter"], NumberStyles.Float, CultureInfo.InvariantCulture, out double outputValue))
                {
                    EntryExitCounter = outputValue;
                }
            }   
            if (liveData.AdditionalStrings.Keys.Contains("entry_counter"))
            {
                // Each counter has its own guard, so one missing key does not block the others.
                if (double.TryParse(liveData.AdditionalStrings["entry_counter"], NumberStyles.Float, CultureInfo.InvariantCulture, out double outputValue))
                {
                    EntryCounter = outputValue;
                }
            }
            if (liveData.AdditionalStrings.Keys.Contains("exit_counter"))
            {
                if (double.TryParse(liveData.AdditionalStrings["exit_counter"], NumberStyles.Float, CultureInfo.InvariantCulture, out double outputValue))
                {
                    ExitCounter = outputValue;
                }
            }
        }
        #endregion Info Parsing
    }
}

/*
 * Aggregates the state of a group of twin outputs: a work-hour counter and six output counts
 * covering connected, available, service, fault, to-activate and activated outputs. After base
 * parsing, seven additional strings are checked one by one. Each entry that parses as an
 * invariant-culture double replaces its property; the rest keep their previous values.
 */
using System.Globalization;
using System.Linq;

namespace FENTATIA.IO.LiveSignals.LiveSignalInfoObject.LiveSignalInfoObject_PredefinedFunction
{
    public class LiveSignalInfo_TwinOutputGroupFunction : LiveSignalInfo_PredefinedFunction
    {
        #region Constructors

        public LiveSignalInfo_TwinOutputGroupFunction(LiveSignalData twinOutputGroup) : base(twinOutputGroup)
        {
        }

        #endregion Constructors

        #region Properties 
        /// <summary>
        /// Uses the same key, "work_hour_counter", and the same parsing as the single twin output
        /// function, but the value is held in this class's own property.
        /// </summary>
        public double? WorkHourCounter
        {
            get;
            internal set;
        }

        /// <summary>
        /// The six counts are independent doubles. The code does not check any relation between
        /// them, for example that available plus fault equals connected.
        /// </summary>
        public double? OutputsConnected
        {
            get;
            internal set;
        }

        public double? OutputsAvailable
        {
            get;
            internal set;
        }

        public double? OutputsService
        {
            get;
            internal set;
        }

        public double? OutputsFault
        {
            get;
            internal set;
        }

        /// <summary>
        /// Null until first parsed, so a 0 here means the group reported zero outputs to activate.
        /// </summary>
        public double? OutputsToActivate
        {
            get;
            internal set;
        }

        public double? OutputsActivated
        {
            get;
            internal set;
        }
        #endregion Properties

        #region Info Parsing

        protected override void ParseLiveInfo(LiveSignalData liveData)
        {
            base.ParseLiveInfo(liveData);

            if (liveData.AdditionalStrings.Keys.Contains("work_hour_counter"))
            {
                // Float style with the invariant culture: "12" gives 12 and "1.2e1" gives 12,
                // while "12,0" fails and keeps the old count.
                if (double.TryParse(liveData.AdditionalStrings["work_hour_counter"], NumberStyles.Float, CultureInfo.InvariantCulture, out double outputValue))
                {
                    WorkHourCounter = outputValue;
                }
            }
            if (liveData.AdditionalStrings.Keys.Contains("outputs_connected"))
            {
                if (double.TryParse(liveData.AdditionalStrings["outputs_connected"], NumberStyles.Float, CultureInfo.InvariantCulture, out double outputValue))
                {
                    OutputsConnected = outputValue;
                }
            }

            // Every key has its own guard, so a partial message updates only the counts it
            // contains.
            if (liveData.AdditionalStrings.Keys.Contains("outputs_available"))
            {
                if (double.TryParse(liveData.AdditionalStrings["outputs_available"], NumberStyles.Float, CultureInfo.InvariantCulture, out double outputValue))
                {
                    OutputsAvailable = outputValue;
                }
            }
            if (liveData.AdditionalStrings.Keys.Contains("outputs_service"))
            {
                if (double.TryParse(liveData.AdditionalStrings["outputs_service"], NumberStyles.Float, CultureInfo.InvariantCulture, out double outputValue))
                {
                    OutputsService = outputValue;
                }
            }

            // Counts arrive as doubles, so a fractional fault figure such as "0.5" is stored as
            // is.
            if (liveData.AdditionalStrings.Keys.Contains("outputs_fault"))
            {
                if (double.TryParse(liveData.AdditionalStrings["outputs_fault"], NumberStyles.Float, CultureInfo.InvariantCulture, out double outputValue))
                {
                    OutputsFault = outputValue;
                }
            }

            if (liveData.AdditionalStrings.Keys.Contains("outputs_to_activate"))
            {
                if (double.TryParse(liveData.AdditionalStrings["outputs_to_activate"], NumberStyles.Float, CultureInfo.InvariantCulture, out double outputValue))
                {
                    OutputsToActivate = outputValue;
                }
            }

            // The last of the seven entries. Like the others, its property is not reset to null
            // when the key is missing.
            if (liveData.AdditionalStrings.Keys.Contains("outputs_activated"))
            {
                if (double.TryParse(liveData.AdditionalStrings["outputs_activated"], NumberStyles.Float, CultureInfo.InvariantCulture, out double outputValue))
                {
                    OutputsActivated = outputValue;
                }
            }
        }
        #endregion Info Parsing
    }
}

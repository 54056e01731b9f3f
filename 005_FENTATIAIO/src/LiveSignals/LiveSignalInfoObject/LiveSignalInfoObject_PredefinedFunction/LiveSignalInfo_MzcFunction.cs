/*
 * Exposes two counts for this function: cars in transit and an over-total-available figure. After
 * the base parse, "car_in_transit" and "over_total_available" are read from the additional strings
 * as invariant-culture doubles. Both setters are private, so only this parse changes them.
 */
using System.Globalization;
using System.Linq;

namespace FENTATIA.IO.LiveSignals.LiveSignalInfoObject.LiveSignalInfoObject_PredefinedFunction
{
    public class LiveSignalInfo_MzcFunction : LiveSignalInfo_PredefinedFunction
    {
        #region Constructors

        public LiveSignalInfo_MzcFunction(LiveSignalData counterFunctionData) : base(counterFunctionData)
        {
        }

        #endregion Constructors

        #region Properties 
        /// <summary>
        /// Null until a readable "car_in_transit" entry arrives, and kept unchanged when a later
        /// parse lacks that entry.
        /// </summary>
        public double? CarsInTransit
        {
            get;
            private set;
        }

        public double? OverTotalAvailable
        {
            get;
            private set;
        }
        #endregion Properties

        #region Info Parsing
        protected override void ParseLiveInfo(LiveSignalData liveData)
        {
            base.ParseLiveInfo(liveData);

            if (liveData.AdditionalStrings.Keys.Contains("car_in_transit"))
            {
                if (double.TryParse(liveData.AdditionalStrings["car_in_transit"], NumberStyles.Float, CultureInfo.InvariantCulture, out double outputValue))
                {
                    CarsInTransit = outputValue;
                }
            }
            if (liveData.AdditionalStrings.Keys.Contains("over_total_available"))
            {
                // Stored as parsed with no limit check, so a negative or fractional figure such as
                // "-2" or "0.5" is kept.
                if (double.TryParse(liveData.AdditionalStrings["over_total_available"], NumberStyles.Float, CultureInfo.InvariantCulture, out double outputValue))
                {
                    OverTotalAvailable = outputValue;
                }
            }
        }
        #endregion Info Parsing
    }
}

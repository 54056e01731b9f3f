/*
 * Extends the interval-manager signal info with one optional numeric state. ParseLiveInfo runs the
 * inherited parsing first, then reads an "enable_state" entry from the signal's additional
 * strings.
 */
using System;
using System.Globalization;
using System.Linq;

namespace FENTATIA.IO.LiveSignals.LiveSignalInfoObject.LiveSignalInfoObject_BaseFunction
{
    public class LiveSignalInfo_CalendarFunction : LiveSignalInfo_IntervalManager
    {
        #region Additional States, "AddState_x"
        public double? AddState_EnableState { get; private set; }
        #endregion //End Additional States

        public LiveSignalInfo_CalendarFunction(LiveSignalData calendarFunction) : base(calendarFunction)
        {

        }

        #region Live ParseLiveInfo function
        protected override void ParseLiveInfo(LiveSignalData liveData)
        {
            base.ParseLiveInfo(liveData);


            double internalReference;

            // The value is parsed as an invariant-culture float. If the key is missing or the text
            // does not parse, AddState_EnableState keeps its earlier value, which is null until a
            // parse succeeds.
            if (liveData.AdditionalStrings.Keys.Contains("enable_state") &&
                double.TryParse(liveData.AdditionalStrings["enable_state"], NumberStyles.Float, CultureInfo.InvariantCulture, out internalReference))
            {
                AddState_EnableState = internalReference;
            }
        }
        #endregion //End
    }
}

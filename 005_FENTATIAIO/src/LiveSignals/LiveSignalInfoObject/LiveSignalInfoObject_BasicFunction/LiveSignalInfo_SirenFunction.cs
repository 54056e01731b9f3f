/*
 * Extends the digital-timer signal info with a reset timer. ParseLiveInfo runs the digital-timer
 * parsing first, then reads an optional "reset_timer" entry from the additional strings.
 */
using System;
using System.Globalization;
using System.Linq;
using FENTATIA.IO.LiveSignals.LiveSignalInfoObject.BasicFunction;
using FENTATIA.Localization;

namespace FENTATIA.IO.LiveSignals.LiveSignalInfoObject.LiveSignalInfoObject_BasicFunction
{
    public class LiveSignalInfo_SirenFunction : LiveSignalInfo_DigitalTimerFunction
    {
        public double? AddState_ResetTimer { get; internal set; }

        public LiveSignalInfo_SirenFunction(LiveSignalData digitalTimerFunctionData) : base(digitalTimerFunctionData)
        {

        }

        protected override void ParseLiveInfo(LiveSignalData liveData)
        {
            base.ParseLiveInfo(liveData);

            double internalReference;

            // The value is parsed as an invariant-culture float. A missing or unparsable entry
            // leaves AddState_ResetTimer at its earlier value, which is null until a parse
            // succeeds.
            if (liveData.AdditionalStrings.Keys.Contains("reset_timer") &&
                double.TryParse(liveData.AdditionalStrings["reset_timer"], NumberStyles.Float, CultureInfo.InvariantCulture, out internalReference))
            {
                AddState_ResetTimer = internalReference;
            }
        }
    }
}

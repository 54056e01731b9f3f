/*
 * Extends the predefined-function live signal with a zone alarm's arming and disarming timers.
 * They are parsed from additional strings as invariant-culture floats once the base parse has set
 * the shared flags.
 */
using System;
using System.Linq;

namespace FENTATIA.IO.LiveSignals.LiveSignalInfoObject.LiveSignalInfoObject_PredefinedFunction
{
    public class LiveSignalInfo_ZoneAlarmFunction : LiveSignalInfo_PredefinedFunction
    {
        #region Additional States
        /// <summary>
        /// Typed as double?, so fractional values such as 12.5 are kept as received.
        /// </summary>
        public double? AddState_ArmingTimer { get; internal set; }
        public double? AddState_DisarmingTimer { get; internal set; }
        #endregion

        #region CTOR
        /// <summary>
        /// Constructor for the <see cref="LiveSignalInfo_ZoneAlarmFunction"/>.
        /// </summary>
        /// <param name="zoneAlarmFunctionData">The raw <see cref="LiveSignalData"/> from the SignalStream.</param>
        public LiveSignalInfo_ZoneAlarmFunction(LiveSignalData zoneAlarmFunctionData) : base(zoneAlarmFunctionData) { }
        #endregion

        #region Methods

        protected override void ParseLiveInfo(LiveSignalData liveData)
        {
            base.ParseLiveInfo(liveData);

            #region Additional States

            // The two timers are independent: a message with only "arming_timer" updates that one
            // and leaves the disarming timer at its last value or null.
            if (liveData.AdditionalStrings.Keys.Contains("arming_timer") &&
                double.TryParse(liveData.AdditionalStrings["arming_timer"], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out double parseInt))
            { AddState_ArmingTimer = parseInt; }

            if (liveData.AdditionalStrings.Keys.Contains("disarming_timer") &&
                double.TryParse(liveData.AdditionalStrings["disarming_timer"], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out double parseInt2))
            { AddState_DisarmingTimer = parseInt2; }
            #endregion
        }
        #endregion
    }
}

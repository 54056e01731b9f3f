/*
 * Extends the predefined-function live signal with one extra reading, the group automation enable
 * timer. It is parsed as an invariant-culture float after the base parse has set the shared flags
 * and the function's own automation timer.
 */
using System;
using System.Linq;

namespace FENTATIA.IO.LiveSignals.LiveSignalInfoObject.LiveSignalInfoObject_PredefinedFunction
{
    public class LiveSignalInfo_GroupAlarmFunction : LiveSignalInfo_PredefinedFunction
    {
        #region Additional States
        public double? AddState_GroupAutomationTimer { get; internal set; }
        #endregion

        #region CTOR
        /// <summary>
        /// Constructor for the <see cref="LiveSignalInfo_GroupAlarmFunction"/>.
        /// </summary>
        /// <param name="groupAlarmFunctionData">The raw <see cref="LiveSignalData"/> from the SignalStream.</param>
        public LiveSignalInfo_GroupAlarmFunction(LiveSignalData groupAlarmFunctionData) : base(groupAlarmFunctionData) { }
        #endregion

        #region Methods

        protected override void ParseLiveInfo(LiveSignalData liveData)
        {
            base.ParseLiveInfo(liveData);

            // A missing or unparsable key keeps the previous value, so the timer stays null until
            // the first message that carries it.
            if (liveData.AdditionalStrings.Keys.Contains("group_automation_enable_timer") &&
                double.TryParse(liveData.AdditionalStrings["group_automation_enable_timer"], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out double parseInt))
            { AddState_GroupAutomationTimer = parseInt; }
        }
        #endregion
    }
}

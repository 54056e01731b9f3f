/*
 * Decodes the live state of a DALI smart-light dimmer function. After base parsing, two integer
 * bitmasks are split into boolean flags: "smartlight_working_mode_state" gives seven working-mode
 * flags (bits 0 to 6) and "smartlight_automation_state" gives five automation flags (bits 0 to 4).
 * Level and colour are kept as integers. The disable, force-high and force-low entries become
 * flags from their lowest bit. All entries parse with Integer style and the invariant culture, and
 * a missing or unparsable entry leaves its properties untouched.
 */
using System.Globalization;
using System.Linq;

namespace FENTATIA.IO.LiveSignals.LiveSignalInfoObject.LiveSignalInfoObject_PredefinedFunction
{
    public class LiveSignalInfo_DimmerDaliFunction : LiveSignalInfo_PredefinedFunction
    {
        #region Constructors

        public LiveSignalInfo_DimmerDaliFunction(LiveSignalData dimmerDaliFunctionData) : base(dimmerDaliFunctionData)
        {
        }

        #endregion Constructors

        #region Properties 

        /// <summary>
        /// The seven WorkingModeState flags are always set together from one mask, so after the
        /// first readable mask all of them are non-null.
        /// </summary>
        public bool? WorkingModeStateLuxActive { get; internal set; } = null;

        public bool? WorkingModeStateAutoColour { get; internal set; } = null;

        public bool? WorkingModeStateForceActive { get; internal set; } = null;

        public bool? WorkingModeStateDisableAutomationActive { get; internal set; } = null;

        public bool? WorkingModeStateVirtualOffActive { get; internal set; } = null;

        public bool? WorkingModeStateLuxSafeActive { get; internal set; } = null;

        public bool? WorkingModeStateDimmerSafeActive { get; internal set; } = null;

        /// <summary>
        /// The five AutomationState flags follow the same pattern and share the
        /// "smartlight_automation_state" mask.
        /// </summary>
        public bool? AutomationStateRoomPresenceStatus { get; internal set; } = null;

        public bool? AutomationStateNightTimeStatus { get; internal set; } = null;

        public bool? AutomationStateDayTimeStatus { get; internal set; } = null;

        public bool? AutomationStateRtcStatus { get; internal set; } = null;

        public bool? AutomationStateNearPresenceStatus { get; internal set; } = null;

        public int? AddStateSmartLightLevelOutputState { get; internal set; } = null;

        public int? AddStateSmartLightColourOutputState { get; internal set; } = null;

        public int? AddStateSmartLightRoomLuxState { get; internal set; } = null;

        public int? AddStateSmartLightRoomSetLuxState { get; internal set; } = null;

        public int? AddStateSmartLightLevelSlave1State { get; internal set; } = null;

        public int? AddStateSmartLightLevelSlave2State { get; internal set; } = null;

        public int? AddStateSmartLightEnergySaveTimeoutState { get; internal set; } = null;

        public int? AddStateSmartLightDisableAutomationTimeoutState { get; internal set; } = null;

        public int? AddStateSmartLightManualColourTimeoutState { get; internal set; } = null;

        public int? AddStateSmartLightDimmerModeTimeoutState { get; internal set; } = null;

        /// <summary>
        /// Filled from "smartlight_level" and "smartlight_colour" as plain integers, with no
        /// scaling or range check.
        /// </summary>
        public int? AddState_SmartLightLevel { get; internal set; } = null;

        public int? AddState_SmartLightColour { get; internal set; } = null;

        /// <summary>
        /// Three single-flag states. Unlike the masks, each comes from its own entry and uses only
        /// that entry's lowest bit.
        /// </summary>
        public bool? AddState_DisableState { get; internal set; } = null;

        public bool? AddState_ForceHigh { get; internal set; } = null;

        public bool? AddState_ForceLow { get; internal set; } = null;

        #endregion Properties

        #region Info Parsing

        protected override void ParseLiveInfo(LiveSignalData liveData)
        {
            base.ParseLiveInfo(liveData);

            if (liveData.AdditionalStrings.Keys.Contains("smartlight_working_mode_state"))
            {
                // Integer style rejects decimals such as "5.0", so a mask written that way updates
                // none of the seven flags.
                if (int.TryParse(liveData.AdditionalStrings["smartlight_working_mode_state"], NumberStyles.Integer, CultureInfo.InvariantCulture, out int outputValue))
                {
                    // Each flag tests one power of two. Example: 37 is 32 + 4 + 1, so LuxActive,
                    // ForceActive and LuxSafeActive become true and the other four become false.
                    // Bits above 64 are ignored.
                    WorkingModeStateLuxActive = (outputValue & 1) == 1;
                    WorkingModeStateAutoColour = (outputValue & 2) == 2;
                    WorkingModeStateForceActive = (outputValue & 4) == 4;
                    WorkingModeStateDisableAutomationActive = (outputValue & 8) == 8;
                    WorkingModeStateVirtualOffActive = (outputValue & 16) == 16;
                    WorkingModeStateLuxSafeActive = (outputValue & 32) == 32;
                    WorkingModeStateDimmerSafeActive = (outputValue & 64) == 64;
                }
            }

            if (liveData.AdditionalStrings.Keys.Contains("smartlight_automation_state"))
            {
                if (int.TryParse(liveData.AdditionalStrings["smartlight_automation_state"], NumberStyles.Integer, CultureInfo.InvariantCulture, out int outputValue))
                {
                    // Example: 10 is 8 + 2, so NightTimeStatus and RtcStatus become true, and
                    // RoomPresence, DayTime and NearPresence become false.
                    AutomationStateRoomPresenceStatus = (outputValue & 1) == 1;
                    AutomationStateNightTimeStatus = (outputValue & 2) == 2;
                    AutomationStateDayTimeStatus = (outputValue & 4) == 4;
                    AutomationStateRtcStatus = (outputValue & 8) == 8;
                    AutomationStateNearPresenceStatus = (outputValue & 16) == 16;
                }
            }
            // These entries are read after the two masks but independently of them, so a failed
            // mask parse does not stop them from being read.
            if (liveData.AdditionalStrings.Keys.Contains("smartlight_level"))
            {
                if (int.TryParse(liveData.AdditionalStrings["smartlight_level"], NumberStyles.Integer, CultureInfo.InvariantCulture, out int output_SmartLightLevel))
                {
                    AddState_SmartLightLevel = output_SmartLightLevel;
                }
            }
            if (liveData.AdditionalStrings.Keys.Contains("smartlight_colour"))
            {
                if (int.TryParse(liveData.AdditionalStrings["smartlight_colour"], NumberStyles.Integer, CultureInfo.InvariantCulture, out int output_SmartLightColour))
                {
                    AddState_SmartLightColour = output_SmartLightColour;
                }
            }
            if (liveData.AdditionalStrings.Keys.Contains("smartlight_disable"))
            {
                if (int.TryParse(liveData.AdditionalStrings["smartlight_disable"], NumberStyles.Integer, CultureInfo.InvariantCulture, out int output_SmartLightDisable))
                {
                    // Only bit 0 counts: "1" and "3" give true, "2" gives false, and a negative
                    // odd value such as "-1" also gives true.
                    AddState_DisableState = (output_SmartLightDisable & 1) == 1;
                }
            }
            if (liveData.AdditionalStrings.Keys.Contains("smartlight_force_high"))
            {
                if (int.TryParse(liveData.AdditionalStrings["smartlight_force_high"], NumberStyles.Integer, CultureInfo.InvariantCulture, out int output_SmartLightForceHigh))
                {
                    // Force-high and force-low are read separately, so both can be true at once if
                    // both entries have bit 0 set.
                    AddState_ForceHigh = (output_SmartLightForceHigh & 1) == 1;
                }
            }
            if (liveData.AdditionalStrings.Keys.Contains("smartlight_force_low"))
            {
                if (int.TryParse(liveData.AdditionalStrings["smartlight_force_low"], NumberStyles.Integer, CultureInfo.InvariantCulture, out int output_SmartLightForceLow))
                {
                    // A false value here is a reported state, while null means the entry has not
                    // yet been read successfully.
                    AddState_ForceLow = (output_SmartLightForceLow & 1) == 1;
                }
            }
        }
        #endregion Info Parsing
    }
}

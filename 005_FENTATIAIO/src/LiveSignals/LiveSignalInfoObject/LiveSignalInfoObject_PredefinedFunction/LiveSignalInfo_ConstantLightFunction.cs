/*
 * Extends the dimmer live info with constant-light state: a lux set point, per-zone dimmer
 * percentages, and setup, PIR and target values. ParseLiveInfo runs the dimmer parsing first and
 * then reads its own keys from the additional strings. Each key is guarded by a key check and a
 * TryParse, so a missing or unreadable entry leaves its property unchanged. Three integer entries
 * become flags by testing only their lowest bit.
 */
using System.Globalization;
using System.Linq;

namespace FENTATIA.IO.LiveSignals.LiveSignalInfoObject.LiveSignalInfoObject_PredefinedFunction
{
    public class LiveSignalInfo_ConstantLightFunction : LiveSignalInfo_DimmerFunction
    {
        #region Constructors

        public LiveSignalInfo_ConstantLightFunction(LiveSignalData constlightFunctionData) : base(constlightFunctionData)
        {
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Unlike the integer zone percentages, this is a double, so a fractional set point such as
        /// "350.5" is kept.
        /// </summary>
        public double? AddState_LuxSet { get; internal set; } = null;
        public int? AddState_DimmerPercentageZone1 { get; internal set; } = null;

        public int? AddState_DimmerPercentageZone2 { get; internal set; } = null;

        /// <summary>
        /// Set from bit 0 of "setup_flags"; the higher bits of that value are ignored here.
        /// </summary>
        public bool? AddState_SetupMasterEnabled { get; internal set; } = null;

        public bool? AddState_PirMovement { get; internal set; } = null;

        public bool? AddState_PirPresence { get; internal set; } = null;

        public int? AddState_ManualTarget { get; internal set; } = null;

        public int? AddState_AutoTarget { get; internal set; } = null;

        #endregion Properties

        #region Info Parsing

        protected override void ParseLiveInfo(LiveSignalData liveData)
        {
            // This call runs first, so the "dimmer_percentage" value parsed below overwrites
            // whatever the base call put into the inherited AddState_DimmerPercentage.
            base.ParseLiveInfo(liveData);

            if (liveData.AdditionalStrings.Keys.Contains("lux_set"))
            {
                if (double.TryParse(liveData.AdditionalStrings["lux_set"], NumberStyles.Float, CultureInfo.InvariantCulture, out double oluxSet))
                {
                    AddState_LuxSet = oluxSet;
                }
            }
            if (liveData.AdditionalStrings.Keys.Contains("dimmer_percentage"))
            {
                // Parsing an int with Float style accepts "40.0" and "4e1" as 40. It rejects
                // "40.5", which leaves the percentage unchanged.
                if (int.TryParse(liveData.AdditionalStrings["dimmer_percentage"], NumberStyles.Float, CultureInfo.InvariantCulture, out int olddimmerperc))
                {
                    AddState_DimmerPercentage = olddimmerperc;
                }
            }

            // Zone values are written to their own properties and do not touch the inherited
            // overall percentage.
            if (liveData.AdditionalStrings.Keys.Contains("dimmer_percentage_zone1"))
            {
                if (int.TryParse(liveData.AdditionalStrings["dimmer_percentage_zone1"], NumberStyles.Float, CultureInfo.InvariantCulture, out int dimmerperczone1))
                {
                    AddState_DimmerPercentageZone1 = dimmerperczone1;
                }
            }

            if (liveData.AdditionalStrings.Keys.Contains("dimmer_percentage_zone2"))
            {
                if (int.TryParse(liveData.AdditionalStrings["dimmer_percentage_zone2"], NumberStyles.Float, CultureInfo.InvariantCulture, out int dimmerperczone2))
                {
                    AddState_DimmerPercentageZone2 = dimmerperczone2;
                }
            }

            if (liveData.AdditionalStrings.Keys.Contains("setup_flags"))
            {
                if (int.TryParse(liveData.AdditionalStrings["setup_flags"], NumberStyles.Float, CultureInfo.InvariantCulture, out int setupmasterenabled))
                {
                    // Example: "5" is binary 101, so the flag is true; "6" is binary 110, so it is
                    // false.
                    AddState_SetupMasterEnabled = (setupmasterenabled & 1) == 1;
                }
            }

            if (liveData.AdditionalStrings.Keys.Contains("pir_movement"))
            {
                // This uses Integer style, unlike the Float style used for "setup_flags", so "1.0"
                // fails and the movement flag keeps its previous state.
                if (int.TryParse(liveData.AdditionalStrings["pir_movement"], NumberStyles.Integer, CultureInfo.InvariantCulture, out int pirmovement))
                {
                    AddState_PirMovement = (pirmovement & 1) == 1;
                }
            }

            if (liveData.AdditionalStrings.Keys.Contains("pir_presence"))
            {
                if (int.TryParse(liveData.AdditionalStrings["pir_presence"], NumberStyles.Integer, CultureInfo.InvariantCulture, out int pirpresence))
                {
                    AddState_PirPresence = (pirpresence & 1) == 1;
                }
            }

            if (liveData.AdditionalStrings.Keys.Contains("auto_target"))
            {
                // Targets are stored as parsed integers, with no range check.
                if (int.TryParse(liveData.AdditionalStrings["auto_target"], NumberStyles.Integer, CultureInfo.InvariantCulture, out int autotarget))
                {
                    AddState_AutoTarget = autotarget;
                }
            }

            // Parsed after "auto_target" but independently of it, so a bad entry for one target
            // does not block the other.
            if (liveData.AdditionalStrings.Keys.Contains("manual_target"))
            {
                if (int.TryParse(liveData.AdditionalStrings["manual_target"], NumberStyles.Integer, CultureInfo.InvariantCulture, out int manualtarget))
                {
                    AddState_ManualTarget = manualtarget;
                }
            }
        }

        #endregion Info Parsing
    }
}

using System.Globalization;
using System.Linq;

namespace FENTATIA.IO.LiveSignals.LiveSignalInfoObject.LiveSignalInfoObject_PredefinedFunction
{
    /// <summary>
    /// Base for all predefined functions. It decodes the pulse, override, automation and PIR bits
    /// from SignalInfo, plus the automation-enable timer.
    /// </summary>
    public class LiveSignalInfo_PredefinedFunction : LiveSignalInfo_BaseFunction
    {
        #region Flags

        /// <summary>
        /// For additional signal info
        /// </summary>
        protected enum PredefinedDiagnosticMasks
        {
            /// <summary>
            /// Each member is a single bit, so several flags can be set in one SignalInfo value.
            /// For example, 513 means both BeginPulse and OverrideOn.
            /// </summary>
            NoFlag = 0,
            BeginPulse = 1,
            EndPulse = 2,
            ShortPulse = 4,
            LongPulse = 8,
            VeryLongPulse = 16,
            InvertedShortPulse = 32,
            InvertedLongPulse = 64,
            InvertedVeryLongPulse = 128,
            DisableAutomation = 256,
            OverrideOn = 512,
            OverrideLow = 1024,
            PirActive = 2048,
            /// <summary>
            /// These four high bits are also decoded by the temperature zone as literal values;
            /// changing them here does not change that decoding.
            /// </summary>
            OverrideLow_Heating = 4096,
            OverrideLow_Cooling = 8192,
            OverrideHigh_Heating = 16384,
            OverrideHigh_Cooling = 32768,
        }

        /// <summary>
        /// The flag to check whether another function is overriding this function.
        /// </summary>
        public bool IsAutomationDisabled { get; internal set; }
        /// <summary>
        /// The flag to check if a "turn on" input to the function is being overridden manually.
        /// </summary>
        public bool IsOverrideOn { get; internal set; }
        /// <summary>
        /// The flag to check if a "turn off" input to the function is being overridden manually.
        /// </summary>
        public bool IsOverrideOff { get; internal set; }
        /// <summary>
        /// The flag for an On trigger for a pulse.
        /// </summary>
        public bool IsBeginPulse { get; internal set; }
        /// <summary>
        /// The flag for an Off trigger for a pulse.
        /// </summary>
        public bool IsEndPulse { get; internal set; }
        /// <summary>
        /// The flag for the shortPulse.
        /// </summary>
        public bool IsShortPulse { get; internal set; }
        /// <summary>
        /// The flag for the longPulse.
        /// </summary>
        public bool IsLongPulse { get; internal set; }
        /// <summary>
        /// The flag for the veryLongPulse.
        /// </summary>
        public bool IsVeryLongPulse { get; internal set; }
        /// <summary>
        /// The flag for an inverted shortPulse.
        /// </summary>
        public bool IsShortPulseInverted { get; private set; }
        /// <summary>
        /// The flag for an inverted longPulse.
        /// </summary>
        public bool IsLongPulseInverted { get; private set; }
        /// <summary>
        /// The flag for an inverted veryLongPulse.
        /// </summary>
        public bool IsVeryLongPulseInverted { get; private set; }
        /// <summary>
        /// The flag for a triggered pir.
        /// </summary>
        public bool IsPirActive { get; internal set; }

        #endregion Flags

        #region EXTRA STATES

        /// <summary>
        /// Additional state for the remaining seconds on a disabled automation.
        /// </summary>
        public double? AddState_DisableAutomationTimer { get; internal set; }

        #endregion EXTRA STATES

        #region CTOR

        /// <summary>
        /// Constructor for the <see cref="LiveSignalInfo_PredefinedFunction"/>.
        /// </summary>
        /// <param name="predefinedFunctionData">The raw <see cref="LiveSignalData"/> from the SignalStream.</param>
        public LiveSignalInfo_PredefinedFunction(LiveSignalData predefinedFunctionData) : base(predefinedFunctionData) { }

        #endregion CTOR

        #region METHODS

        /// <summary>
        /// Subclasses call this method first, so the flags here are always set before their own
        /// values are read.
        /// </summary>
        protected override void ParseLiveInfo(LiveSignalData liveData)
        {
            base.ParseLiveInfo(liveData);

            // The OverrideLow bit is shown as IsOverrideOff.
            IsOverrideOff = (liveData.SignalInfo & (int)PredefinedDiagnosticMasks.OverrideLow) ==
                            (int)PredefinedDiagnosticMasks.OverrideLow;
            IsOverrideOn = (liveData.SignalInfo & (int)PredefinedDiagnosticMasks.OverrideOn) ==
                           (int)PredefinedDiagnosticMasks.OverrideOn;
            // Each flag is recomputed on every parse, so a bit that clears in SignalInfo resets
            // the property to false.
            IsAutomationDisabled = (liveData.SignalInfo & (int)PredefinedDiagnosticMasks.DisableAutomation) ==
                                   (int)PredefinedDiagnosticMasks.DisableAutomation;
            IsBeginPulse = (liveData.SignalInfo & (int)PredefinedDiagnosticMasks.BeginPulse) ==
                           (int)PredefinedDiagnosticMasks.BeginPulse;
            IsEndPulse = (liveData.SignalInfo & (int)PredefinedDiagnosticMasks.EndPulse) ==
                         (int)PredefinedDiagnosticMasks.EndPulse;
            IsShortPulse = (liveData.SignalInfo & (int)PredefinedDiagnosticMasks.ShortPulse) ==
                           (int)PredefinedDiagnosticMasks.ShortPulse;
            IsLongPulse = (liveData.SignalInfo & (int)PredefinedDiagnosticMasks.LongPulse) ==
                          (int)PredefinedDiagnosticMasks.LongPulse;
            IsVeryLongPulse = (liveData.SignalInfo & (int)PredefinedDiagnosticMasks.VeryLongPulse) ==
                              (int)PredefinedDiagnosticMasks.VeryLongPulse;
            IsShortPulseInverted = (liveData.SignalInfo & (int)PredefinedDiagnosticMasks.InvertedShortPulse) ==
                                   (int)PredefinedDiagnosticMasks.InvertedShortPulse;
            IsLongPulseInverted = (liveData.SignalInfo & (int)PredefinedDiagnosticMasks.InvertedLongPulse) ==
                                  (int)PredefinedDiagnosticMasks.InvertedLongPulse;
            IsVeryLongPulseInverted = (liveData.SignalInfo &
                                       (int)PredefinedDiagnosticMasks.InvertedVeryLongPulse) ==
                                      (int)PredefinedDiagnosticMasks.InvertedVeryLongPulse;
            IsPirActive = (liveData.SignalInfo & (int)PredefinedDiagnosticMasks.PirActive) ==
                          (int)PredefinedDiagnosticMasks.PirActive;


            #region Additional States

            // The timer is replaced only when the key is present and parses; otherwise the earlier
            // value is kept.
            if (liveData.AdditionalStrings.Keys.Contains("automation_enable_timer") &&
                double.TryParse(liveData.AdditionalStrings["automation_enable_timer"], NumberStyles.Float, CultureInfo.InvariantCulture, out double parseDoubleArmingTimer))
            { AddState_DisableAutomationTimer = parseDoubleArmingTimer; }

            #endregion
        }
        #endregion METHODS
    }
}

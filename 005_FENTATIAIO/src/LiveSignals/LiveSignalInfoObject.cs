/*
 * Turns a raw LiveSignalData record into typed views, with one class for each kind of live signal,
 * and every class overrides ParseLiveInfo to read fields off that record. Most values come from
 * the AdditionalStrings dictionary under fixed keys. They are parsed with TryParse, so a missing
 * or malformed entry leaves the property as it was and nothing is thrown. Module faults are
 * decoded bit by bit from the 64-bit ModuleInfo word, while signal and subnet state comes from
 * FunctionState. LiveSignalInfo_BaseFunction builds on LiveSignalInfo_Signal by calling its parse
 * first, but the module and subnet parsers call no base parse. The two name classes at the top
 * hold the same key strings that the parsers below spell out as literals.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FENTATIA.IO.LiveSignals.LiveSignalInfoObject.LiveSignalInfoObject_PredefinedFunction;
using System.Globalization;

namespace FENTATIA.IO.LiveSignals
{
    #region STATIC NAMES

    /// <summary>
    /// These are the dictionary keys read by the subnet parser below. That parser writes the
    /// strings as literals, so changing a value here does not change what it reads.
    /// </summary>
    public class LiveSignalSubnetName
    {
        public const String VOLTAGE = "voltage";
        public const String CURRENT = "current";
        public const String ERROR_COUNTER = "error_counter";
        public const String QUALITY_INDEX = "quality_index";
        public const String FW_REVISION = "fw_revision";
        public const string PULLDOWN_LEVEL = "pulldown_level";
    }

    /// <summary>
    /// QUALITY_INDEX and WIRELESS_MODULE_LQI share the string "quality_index", so they name one
    /// entry. The module parser reads that entry twice: once as an int for QualityIndex and once as
    /// a double for WirelessLQI.
    /// </summary>
    public class LiveSignalModuleName
    {
        public const String QUALITY_INDEX_ADVANCED = "lqistr";
        public const String QUALITY_INDEX = "quality_index";

        public const String IS_WIRELESS_MODULE = "is_wireless_module";
        public const String WIRELESS_MODULE_LQI = "quality_index";
        public const String WIRELESS_SUBMASTER_LQI = "quality_index_submaster";
        public const String WIRELESS_TX_ERROR_INDEX = "wireless_tx_error_index";
        /// <summary>
        /// The value stored under this key is a bit field rather than a flag. Bit 0 means battery
        /// low and bit 1 means load not present, as decoded at the end of the module parser.
        /// </summary>
        public const String WIRELESS_BATTERY_STATUS = "battery_low";
        public const String WIRELESS_BATTERY_LEVEL = "battery_level";
    }
    #endregion


}

namespace FENTATIA.IO.LiveSignals.LiveSignalInfoObject
{
    #region BASE FUNCTION
    /// <summary>
    /// Adds a map of numbered parameters and two optional states on top of the FunctionState value
    /// that the signal parse stores in MyValue.
    /// </summary>
    public class LiveSignalInfo_BaseFunction : LiveSignalInfo_Signal
    {
        /// <summary>
        /// Maps every AdditionalStrings key that reads as an integer to its string value. The map
        /// is rebuilt from scratch on each parse.
        /// </summary>
        public Dictionary<int, string> AvailableParametersUid { get; private set; }

        public LiveSignalInfo_BaseFunction(LiveSignalData baseFunctionData) : base(baseFunctionData) { }
        protected override void ParseLiveInfo(LiveSignalData liveData)
        {
            // Runs the signal parse first, so MyValue already holds FunctionState before the extra
            // entries are read.
            base.ParseLiveInfo(liveData);

            // A fresh dictionary means entries from an earlier parse do not linger. Only integer
            // keys are kept, so "12" becomes 12 and "function_state" is skipped. int.TryParse here
            // uses the current culture and allows whitespace and a sign, so " 12" and "12" both
            // give 12, and the second Add would throw ArgumentException.
            this.AvailableParametersUid = new Dictionary<int, string>();
            foreach (string key in liveData.AdditionalStrings.Keys)
            {
                int out_uidKey;
                if (int.TryParse(key, out out_uidKey))
                {
                    this.AvailableParametersUid.Add(out_uidKey, liveData.AdditionalStrings[key]);
                }
            }
            //read function state
            double funcState;
            // Parsing with the invariant culture reads "0.5" as 0.5 on any machine. A missing or
            // unreadable entry leaves AddState_FunctionState unchanged, which is null on a new
            // object.
            if (liveData.AdditionalStrings.Keys.Contains("function_state")
                && double.TryParse(liveData.AdditionalStrings["function_state"], NumberStyles.Float, CultureInfo.InvariantCulture, out funcState))
            {
                this.AddState_FunctionState = funcState;
            }

            //read diag flags
            int diagFlags;
            // NumberStyles.Integer takes only decimal digits with an optional sign and whitespace.
            // So "16" gives 16, while a hex form such as "0x10" fails and leaves the flags unset.
            if (liveData.AdditionalStrings.Keys.Contains("diagnostic_flags")
                && Int32.TryParse(liveData.AdditionalStrings["diagnostic_flags"], NumberStyles.Integer, CultureInfo.InvariantCulture, out diagFlags))
            {
                this.AddState_DiganosticFlags = diagFlags;
            }
        }

        /// <summary>
        /// Null here means the entry was absent or unreadable. MyValue differs: the signal parse
        /// always copies FunctionState into it.
        /// </summary>
        public Nullable<double> AddState_FunctionState { get; internal set; }
        public Nullable<int> AddState_DiganosticFlags { get; internal set; }
    }
    #endregion

    #region MODULE
    /// <summary>
    /// Decodes a module's fault word and, for wireless modules, its link-quality and battery
    /// entries.
    /// </summary>
    public class LiveSignalInfo_Module : LiveSignalInfo
    {
        /// <summary>
        /// Module supports all known errors
        /// </summary>
        private enum ModuleErrorMasks : UInt64
        {
            /// <summary>
            /// Each nonzero member is a single bit, tested with (ModuleInfo &amp; mask) == mask.
            /// NoError is compared by equality, so it matches only when the whole word is clear.
            /// </summary>
            NoError = 0,
            Unknown = 0x0000000000000001,
            NotPresent = 0x0000000000000002,
            EpromError = 0x0000000000000004,
            OverloadWarning = 0x0000000000000008,
            Overvoltage = 0x0000000000000010,
            OverTemperature = 0x0000000000000020,
            ShortCircuit = 0x0000000000000080,
            OverPeak = 0x0000000000000100,
            LoadNotPresent = 0x0000000000000200,
            HardwareError = 0x0000000000080000,
            OverloadProtection = 0x0000000000000400,
            WrongConnection = 0x0000000000000800,
            PeakOverSupply = 0x0000000000200000,

            // DALI
            DaliGenericError = 0x0000000000001000,
            DaliLampFailure = 0x0000000000002000,
            DaliNetworkShorted = 0x0000000000008000,
            DaliBallatNoAnswer = 0x0000000000010000,

            // Button error
            BatteryLow = 0x0000000000020000,
            BatteryNotPresent = 0x0000000000040000,
            SensorDirty = 0x0000000000100000,
            DisplayDisconnected = 0x0000000000400000,
            DisplayNotCorrect = 0x0000000000800000,
            ModuleStartUp = 0x0000000001000000,
            PowVoltageDrop = 0x0000000002000000,
            DVoltageDrop = 0x0000000004000000,
            BaseHolderFault = 0x0000000008000000,
            LocalButtonFault = 0x0000000010000000,
            CalibrationError = 0x0000000020000000,
            SensorError = 0x0000000040000000,
            CrossTalk = 0x0000000080000000,
        }

        public LiveSignalInfo_Module(LiveSignalData moduleData) : base(moduleData) { }
        protected override void ParseLiveInfo(LiveSignalData moduleData)
        {
            // Resetting first means that a missing or non-integer quality_index leaves 0 rather
            // than an earlier value. The wireless block may still replace it.
            this.QualityIndex = 0;
            // Only an all-zero word counts as fault free. Any set bit, even one that no mask
            // names, takes the else branch and makes HasErrors true.
            if (moduleData.ModuleInfo == (UInt64)ModuleErrorMasks.NoError) //ALL OK = No Errors (no faults)
            {
                // With no faults, the module is reported as present and configured, and every
                // fault flag is false.
                this.HasErrors = false;
                this.OthersUnknownErrors = false;
                this.IsModulePresent = true;
                this.IsConfigured = true;
                this.IsOverloadWarning = false;
                this.IsOvervoltage = false;
                this.IsOverTemperature = false;
                this.IsHardwareError = false;
                this.IsShortCircuit = false;
                this.IsOverPeak = false;
                this.IsLoadNotPresent = false;

                this.IsDaliLampFailure = false;
                this.IsDaliNetworkShorted = false;
                this.IsDaliNetworkShorted = false;
                this.StatusOfBallastDali = false;
                this.IsDaliBallastNoAnswer = false;

                this.IsPeakOverSupply = false;
                this.IsWrongConnection = false;

                this.IsSensorDirty = false;
                this.IsBatteryNotPresent = false;
                this.IsBatteryLow = false;
                this.IsOverloadProtection = false;

                this.DisplayDisconnected = false;
                this.DisplayNotCorrect = false;
                this.ModuleStartUp = false;
                this.PowVoltageDrop = false;
                this.DVoltageDrop = false;
                this.BaseHolderFault = false;
                this.LocalButtonFault = false;
                this.CalibrationError = false;
                this.SensorError = false;
                this.CrossTalk = false;

            }
            else
            {
                // IsBatteryLow and IsOverloadProtection are decoded here and cleared in the
                // no-fault branch above.
                this.HasErrors = true;
                // For example, ModuleInfo 0x206 sets NotPresent, EpromError and LoadNotPresent.
                // That gives IsModulePresent false, IsConfigured false, IsLoadNotPresent true and
                // every other flag false.
                this.OthersUnknownErrors = ((moduleData.ModuleInfo & (UInt64)(ModuleErrorMasks.Unknown)) == (UInt64)ModuleErrorMasks.Unknown);
                // NotPresent and EpromError are negated because these two properties report
                // presence and configuration, not the fault itself.
                this.IsModulePresent = !((moduleData.ModuleInfo & (UInt64)(ModuleErrorMasks.NotPresent)) == (UInt64)ModuleErrorMasks.NotPresent);
                this.IsConfigured = !((moduleData.ModuleInfo & (UInt64)(ModuleErrorMasks.EpromError)) == (UInt64)ModuleErrorMasks.EpromError);
                this.IsOverloadWarning = ((moduleData.ModuleInfo & (UInt64)(ModuleErrorMasks.OverloadWarning)) == (UInt64)ModuleErrorMasks.OverloadWarning);
                this.IsOvervoltage = ((moduleData.ModuleInfo & (UInt64)(ModuleErrorMasks.Overvoltage)) == (UInt64)ModuleErrorMasks.Overvoltage);
                this.IsOverTemperature = ((moduleData.ModuleInfo & (UInt64)(ModuleErrorMasks.OverTemperature)) == (UInt64)ModuleErrorMasks.OverTemperature);
                this.IsHardwareError = ((moduleData.ModuleInfo & (UInt64)(ModuleErrorMasks.HardwareError)) == (UInt64)ModuleErrorMasks.HardwareError);
                this.IsShortCircuit = ((moduleData.ModuleInfo & (UInt64)(ModuleErrorMasks.ShortCircuit)) == (UInt64)ModuleErrorMasks.ShortCircuit);
                this.IsOverPeak = ((moduleData.ModuleInfo & (UInt64)(ModuleErrorMasks.OverPeak)) == (UInt64)ModuleErrorMasks.OverPeak);
                this.IsLoadNotPresent = ((moduleData.ModuleInfo & (UInt64)(ModuleErrorMasks.LoadNotPresent)) == (UInt64)ModuleErrorMasks.LoadNotPresent);
                this.IsOverloadProtection = ((moduleData.ModuleInfo & (UInt64)(ModuleErrorMasks.OverloadProtection)) == (UInt64)ModuleErrorMasks.OverloadProtection);
                this.IsWrongConnection = ((moduleData.ModuleInfo & (UInt64)(ModuleErrorMasks.WrongConnection)) == (UInt64)ModuleErrorMasks.WrongConnection);
                this.IsPeakOverSupply = ((moduleData.ModuleInfo & (UInt64)(ModuleErrorMasks.PeakOverSupply)) == (UInt64)ModuleErrorMasks.PeakOverSupply);

                // Battery Low //
                this.IsBatteryLow = ((moduleData.ModuleInfo & (UInt64)(ModuleErrorMasks.BatteryLow)) == (UInt64)ModuleErrorMasks.BatteryLow);
                // Battery Not Present //
                this.IsBatteryNotPresent = ((moduleData.ModuleInfo & (UInt64)(ModuleErrorMasks.BatteryNotPresent)) == (UInt64)ModuleErrorMasks.BatteryNotPresent);
                // Sensor Dirty //
                this.IsSensorDirty = ((moduleData.ModuleInfo & (UInt64)(ModuleErrorMasks.SensorDirty)) == (UInt64)ModuleErrorMasks.SensorDirty);

                // DALI //
                this.IsDaliLampFailure = ((moduleData.ModuleInfo & (UInt64)(ModuleErrorMasks.DaliLampFailure)) == (UInt64)ModuleErrorMasks.DaliLampFailure);
                this.IsDaliNetworkShorted = ((moduleData.ModuleInfo & (UInt64)(ModuleErrorMasks.DaliNetworkShorted)) == (UInt64)ModuleErrorMasks.DaliNetworkShorted);
                // StatusOfBallastDali becomes true when the DaliGenericError bit is set.
                this.StatusOfBallastDali = ((moduleData.ModuleInfo & (UInt64)(ModuleErrorMasks.DaliGenericError)) == (UInt64)ModuleErrorMasks.DaliGenericError);
                this.IsDaliBallastNoAnswer = ((moduleData.ModuleInfo & (UInt64)(ModuleErrorMasks.DaliBallatNoAnswer)) == (UInt64)ModuleErrorMasks.DaliBallatNoAnswer);

                //caso di pulsante

                this.DisplayDisconnected = ((moduleData.ModuleInfo & (UInt64)(ModuleErrorMasks.DisplayDisconnected)) == (UInt64)ModuleErrorMasks.DisplayDisconnected);
                this.DisplayNotCorrect = ((moduleData.ModuleInfo & (UInt64)(ModuleErrorMasks.DisplayNotCorrect)) == (UInt64)ModuleErrorMasks.DisplayNotCorrect);
                // Start-up is counted as a fault: a word with only this bit set still gives
                // HasErrors true.
                this.ModuleStartUp = ((moduleData.ModuleInfo & (UInt64)(ModuleErrorMasks.ModuleStartUp)) == (UInt64)ModuleErrorMasks.ModuleStartUp);
                this.PowVoltageDrop = ((moduleData.ModuleInfo & (UInt64)(ModuleErrorMasks.PowVoltageDrop)) == (UInt64)ModuleErrorMasks.PowVoltageDrop);
                this.DVoltageDrop = ((moduleData.ModuleInfo & (UInt64)(ModuleErrorMasks.DVoltageDrop)) == (UInt64)ModuleErrorMasks.DVoltageDrop);
                this.BaseHolderFault = ((moduleData.ModuleInfo & (UInt64)(ModuleErrorMasks.BaseHolderFault)) == (UInt64)ModuleErrorMasks.BaseHolderFault);
                this.LocalButtonFault = ((moduleData.ModuleInfo & (UInt64)(ModuleErrorMasks.LocalButtonFault)) == (UInt64)ModuleErrorMasks.LocalButtonFault);
                this.CalibrationError = ((moduleData.ModuleInfo & (UInt64)(ModuleErrorMasks.CalibrationError)) == (UInt64)ModuleErrorMasks.CalibrationError);
                this.SensorError = ((moduleData.ModuleInfo & (UInt64)(ModuleErrorMasks.SensorError)) == (UInt64)ModuleErrorMasks.SensorError);
                this.CrossTalk = ((moduleData.ModuleInfo & (UInt64)(ModuleErrorMasks.CrossTalk)) == (UInt64)ModuleErrorMasks.CrossTalk);
            }

            int out_qualityIndex;
            // Because of NumberStyles.Float, Int32.TryParse reads "80.0" as 80. "80.5" fails, so
            // QualityIndex keeps the 0 set above.
            if (moduleData.AdditionalStrings.ContainsKey("quality_index")
                && Int32.TryParse(moduleData.AdditionalStrings["quality_index"], NumberStyles.Float, CultureInfo.InvariantCulture, out out_qualityIndex))
            {
                this.QualityIndex = out_qualityIndex;
            }

            bool out_isWireless;
            // Boolean.TryParse accepts "True" or "false" in any letter case but not "1". When the
            // entry is missing or unreadable, IsWireless keeps its previous value.
            if (moduleData.AdditionalStrings.ContainsKey("is_wireless_module")
                && Boolean.TryParse(moduleData.AdditionalStrings["is_wireless_module"], out out_isWireless))
            {
                this.IsWireless = out_isWireless;
            }

            // The wireless properties below are written only for wireless modules; for any other
            // module they keep whatever they held before.
            if (this.IsWireless)
            {
                double out_batteryLevel;
                if (moduleData.AdditionalStrings.Keys.Contains("battery_level")
                    && Double.TryParse(moduleData.AdditionalStrings["battery_level"], NumberStyles.Float, CultureInfo.InvariantCulture, out out_batteryLevel))
                {
                    this.WirelessBatteryLevel = out_batteryLevel;
                }

                double out_wirelessLqi;
                // The same quality_index entry is read again, this time as a double. So "80.5"
                // sets WirelessLQI to 80.5 even though QualityIndex stayed 0.
                if (moduleData.AdditionalStrings.ContainsKey("quality_index")
                    && Double.TryParse(moduleData.AdditionalStrings["quality_index"], NumberStyles.Float, CultureInfo.InvariantCulture, out out_wirelessLqi))
                {
                    this.WirelessLQI = out_wirelessLqi;
                }

                double out_submasterLqi;
                if (moduleData.AdditionalStrings.ContainsKey("quality_index_submaster")
                    && Double.TryParse(moduleData.AdditionalStrings["quality_index_submaster"], NumberStyles.Float, CultureInfo.InvariantCulture, out out_submasterLqi))
                {
                    this.WirelessSubmasterLQI = out_submasterLqi;
                    // A submaster value replaces QualityIndex. For example, quality_index "80"
                    // with quality_index_submaster "65" gives QualityIndex 65 and WirelessLQI 80.
                    this.QualityIndex = out_submasterLqi;
                }

                // This must run after the submaster parse so that the fallback text reflects the
                // final QualityIndex, such as "65". The ToString fallback uses the current
                // culture.
                if (moduleData.AdditionalStrings.ContainsKey("lqistr"))
                {
                    this.QualityIndexAdvanced = moduleData.AdditionalStrings["lqistr"];
                }
                else
                {
                    this.QualityIndexAdvanced = this.QualityIndex.ToString();
                }

                double out_txErrorIndex;
                // The battery parse below uses the current culture, unlike the other fields,
                // which parse with the invariant culture.
                if (moduleData.AdditionalStrings.ContainsKey("wireless_tx_error_index")
                    && Double.TryParse(moduleData.AdditionalStrings["wireless_tx_error_index"], NumberStyles.Float, CultureInfo.InvariantCulture, out out_txErrorIndex))
                {
                    this.WirelessTxErrorIndex = out_txErrorIndex;
                }

                int out_batteryStatus;
                if (moduleData.AdditionalStrings.ContainsKey("battery_low")
                    && Int32.TryParse(moduleData.AdditionalStrings["battery_low"], out out_batteryStatus))
                {
                    // For example, "3" sets both flags, "2" sets only WirelessLoadNotPresent and
                    // "0" clears both.
                    this.WirelessBatteryLow = (out_batteryStatus & 1) == 1;
                    this.WirelessLoadNotPresent = (out_batteryStatus & 2) == 2;
                }
            }
        }

        // QUALITY INDEX ADVANCED
        public String QualityIndexAdvanced { get; internal set; }
        // QUALITY INDEX
        public double QualityIndex { get; internal set; }
        // Module Present
        public bool IsModulePresent { get; internal set; }
        // Module in Peak/OverSupply
        public bool IsPeakOverSupply { get; internal set; }
        //Module Sensor Dirty
        public bool IsSensorDirty { get; internal set; }
        //Battery Not Present
        public bool IsBatteryNotPresent { get; internal set; }
        //Battery Low
        public bool IsBatteryLow { get; internal set; }
        #region [DALI] Module Status
        public bool IsDaliLampFailure { get; internal set; }
        public bool IsDaliNetworkShorted { get; internal set; }
        public bool StatusOfBallastDali { get; internal set; }
        public bool IsDaliBallastNoAnswer { get; internal set; }
        #endregion

        // Module Configured
        public bool IsConfigured { get; internal set; }

        #region UWP1086 Button

        #region [STATE] Button
        public bool DisplayDisconnected { get; internal set; }
        public bool DisplayNotCorrect { get; internal set; }
        public bool ModuleStartUp { get; internal set; }
        public bool PowVoltageDrop { get; internal set; }
        public bool DVoltageDrop { get; internal set; }
        public bool BaseHolderFault { get; internal set; }
        public bool LocalButtonFault { get; internal set; }
        public bool CalibrationError { get; internal set; }
        public bool SensorError { get; internal set; }
        public bool CrossTalk { get; internal set; }
        #endregion

        #region Warnings
        /// <summary>
        /// These setters are private, so only ParseLiveInfo in this class can change them. The
        /// properties above with internal setters can also be written from elsewhere in the
        /// assembly.
        /// </summary>
        public bool IsOverloadWarning { get; private set; }
        public bool IsOvervoltage { get; private set; }
        public bool IsOverTemperature { get; private set; }
        public bool IsHardwareError { get; private set; }
        public bool IsShortCircuit { get; private set; }
        public bool IsOverPeak { get; private set; }
        public bool IsLoadNotPresent { get; private set; }
        public bool OthersUnknownErrors { get; private set; }
        public bool HasErrors { get; private set; }

        public bool IsOverloadProtection { get; private set; }
        public bool IsWrongConnection { get; private set; }
        #endregion

        #region WIRELESS MODULES

        // Wireless module exluding submasters!
        bool _isWireless;
        /// <summary>
        /// The setter assigns only when the value changes, which ends in the same state as a plain
        /// assignment. It stays false until a parse reads a true is_wireless_module.
        /// </summary>
        public bool IsWireless { get { return _isWireless; } private set { if (_isWireless != value) { _isWireless = value; } } }
        public double WirelessBatteryLevel { get; private set; }
        public double WirelessLQI { get; set; }
        public double WirelessSubmasterLQI { get; internal set; }
        public double WirelessTxErrorIndex { get; internal set; }
        public int WirelessBatteryStatus { get; internal set; }
        public bool WirelessLoadNotPresent { get; internal set; }
        public bool WirelessBatteryLow { get; internal set; }
        #endregion

        #endregion
    }
    #endregion

    #region SIGNAL
    /// <summary>
    /// Carries only FunctionState, copied into MyValue. LiveSignalInfo_BaseFunction reuses this
    /// parse before reading its own entries.
    /// </summary>
    public class LiveSignalInfo_Signal : LiveSignalInfo
    {
        public LiveSignalInfo_Signal(LiveSignalData signalData) : base(signalData) { }
        protected override void ParseLiveInfo(LiveSignalData liveData)
        {
            this.MyValue = liveData.FunctionState;
        }
        public double MyValue { get; set; }
    }
    #endregion

    #region SUBNET
    /// <summary>
    /// Takes the subnet's diagnostic state from FunctionState and its measurements and firmware
    /// text from AdditionalStrings.
    /// </summary>
    public class LiveSignalInfo_Subnet : LiveSignalInfo
    {
        /// <summary>
        /// These integer codes are matched against FunctionState. A value outside 0 to 6 still
        /// casts without error but matches no member.
        /// </summary>
        public enum SubnetDiagnosticState : int
        {
            /// <summary>
            /// Dummy state - to avoid confusion with others
            /// </summary>
            Undefined = 0,
            /// <summary>
            /// KAL is starting
            /// </summary>
            Starting = 1,
            /// <summary>
            /// In independent mode (no Java)
            /// </summary>
            Independent = 2,
            /// <summary>
            /// All modules present with no errors
            /// </summary>
            All_Ok = 3,
            /// <summary>
            /// Java not responding normally, maybe no Java or no communication
            /// </summary>
            Communication_Error = 4,
            /// <summary>
            /// Subnet short circuit detected by balancing module
            /// </summary>
            DuplineShortCircuit = 5,
            /// <summary>
            /// Inverted wires in subnet detected
            /// </summary>
            DuplineInvertedModules = 6
        }

        public LiveSignalInfo_Subnet(LiveSignalData subnetData) : base(subnetData) { }
        protected override void ParseLiveInfo(LiveSignalData subnetData)
        {

            // QualityIndex is nullable, but it is reset to 0 here, so after a parse it is never
            // null. A missing or non-integer entry gives 0.
            this.QualityIndex = 0;
            int out_qualityIndex;
            if (subnetData.AdditionalStrings.ContainsKey("quality_index")
                && Int32.TryParse(subnetData.AdditionalStrings["quality_index"], NumberStyles.Float, CultureInfo.InvariantCulture, out out_qualityIndex))
            {
                this.QualityIndex = out_qualityIndex;
            }

            // Stored as the raw string. A missing entry leaves the previous text in place, which
            // is null on a new object.
            if (subnetData.AdditionalStrings.ContainsKey("fw_revision"))
            {
                this.FirmwareRevision = subnetData.AdditionalStrings["fw_revision"];
            }
            //subnet short circuit break adapter pulldown level
            this.PulldownLevel = null;
            double out_pulldownLevel;
            // PulldownLevel is cleared before parsing, unlike Current, Voltage and ErrorCounter,
            // so a missing entry reads as null rather than as an earlier value.
            if (subnetData.AdditionalStrings.ContainsKey("pulldown_level")
                && Double.TryParse(subnetData.AdditionalStrings["pulldown_level"], NumberStyles.Float, CultureInfo.InvariantCulture, out out_pulldownLevel))
            {
                this.PulldownLevel = out_pulldownLevel;
            }

            double out_current;
            // Current and Voltage are set only when parsing succeeds, so absent entries leave them
            // null on a new object.
            if (subnetData.AdditionalStrings.ContainsKey("current")
                && Double.TryParse(subnetData.AdditionalStrings["current"], NumberStyles.Float, CultureInfo.InvariantCulture, out out_current))
            {
                this.Current = out_current;
            }

            double out_voltage;
            if (subnetData.AdditionalStrings.ContainsKey("voltage")
                && Double.TryParse(subnetData.AdditionalStrings["voltage"], NumberStyles.Float, CultureInfo.InvariantCulture, out out_voltage))
            {
                this.Voltage = out_voltage;
            }

            int out_errorCounter = 0;
            // This uses the current culture and the default integer style, not the invariant
            // culture used by the other subnet fields.
            if (subnetData.AdditionalStrings.ContainsKey("error_counter")
                 && Int32.TryParse(subnetData.AdditionalStrings["error_counter"], out out_errorCounter))
            {
                this.ErrorCounter = out_errorCounter;
            }

            // Convert.ToInt32 turns FunctionState into the enum's integer code; for example, 3
            // maps to All_Ok.
            this.SubnetState = (SubnetDiagnosticState)Convert.ToInt32(subnetData.FunctionState);
            // Only Communication_Error counts as absent. Undefined, Starting, Independent and the
            // short-circuit and inverted-wire states all leave IsModulePresent true.
            this.IsModulePresent = (this.SubnetState != SubnetDiagnosticState.Communication_Error);
        }

        public SubnetDiagnosticState SubnetState { get; private set; }
        // Subnet Quality Index
        public Nullable<int> QualityIndex { get; internal set; }
        // Module Present
        public bool IsModulePresent { get; internal set; }

        public Nullable<double> Voltage { get; internal set; }
        public Nullable<double> Current { get; private set; }
        public Nullable<int> ErrorCounter { get; private set; }
        public Nullable<double> PulldownLevel { get; private set; }
        public string FirmwareRevision { get; internal set; }

    }
    #endregion
}

namespace FENTATIA.IO.LiveSignals.LiveSignalInfoObject.LiveSignalInfoObject_PredefinedFunction
{
    /// <summary>
    /// This class and the two after it only defer to the LiveSignalInfo_PredefinedFunction parse
    /// and add no fields, so they differ from each other only in type.
    /// </summary>
    public class LiveSignalInfo_ProgramFunction : LiveSignalInfo_PredefinedFunction
    {
        public LiveSignalInfo_ProgramFunction(LiveSignalData switchFunctionData) : base(switchFunctionData) { }
        protected override void ParseLiveInfo(LiveSignalData liveData)
        {
            base.ParseLiveInfo(liveData);
        }
    }

    public class LiveSignalInfo_SwitchFunction : LiveSignalInfo_PredefinedFunction
    {
        public LiveSignalInfo_SwitchFunction(LiveSignalData switchFunctionData) : base(switchFunctionData) { }
        protected override void ParseLiveInfo(LiveSignalData liveData)
        {
            base.ParseLiveInfo(liveData);
        }
    }

    public class LiveSignalInfo_AstronomicalClockFunction : LiveSignalInfo_PredefinedFunction
    {
        public LiveSignalInfo_AstronomicalClockFunction(LiveSignalData astronomicalClockFunctionData) : base(astronomicalClockFunctionData) { }
        protected override void ParseLiveInfo(LiveSignalData liveData)
        {
            base.ParseLiveInfo(liveData);
        }
    }
}

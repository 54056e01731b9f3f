/*
 * Models a wireless Dupline energy-meter module. Its init step registers eight read-only analogue
 * input signals and four diagnostic signals, each paired with an analogue option that sets its
 * read address, byte width, scaling multiplier, range and invalid marker. The index-based signal
 * properties fetch these by position in the ProvidedSignals lists, so the order of the Add calls
 * in OnInit decides which property returns which signal. One module option, stored in Properties,
 * is exposed both as the routing option and as the wireless property. ConfiguredAnalogueVariables
 * reads its enable flags to report how many variables and words the wireless link carries.
 */
using System;
using System.Linq;

using FENTATIA.Common;
using FENTATIA.Model.Templates;
using FENTATIA.Model.Common;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Options;
using FENTATIA.Model.Options.WirelessModule;
using System.Globalization;

namespace FENTATIA.Model.Core.Modules.Dupline.WiV2
{
    /// <summary>
    /// Dupline Module, measuring Energy and providing transponded datas on the Dupline bus, by usual Dupline shortcast commands
    /// For indirect wirelesss network (MyUWP 2.x)
    /// </summary>
    class PNSHJWEM16A115 : WiDuplineBaseV2
    {
        #region Construction

        /// <summary>
        /// Creates a module with a fresh id, passing the module code, element family and network
        /// family to the base.
        /// </summary>
        public PNSHJWEM16A115() : base("SHJWEM16A115", ElementFamilies.Module__Wireless, NetworkFamilies.WiDupline) { }
        /// <summary>
        /// Restores a module with a known id, using the same module code and families as the
        /// default constructor.
        /// </summary>
        public PNSHJWEM16A115(int idToRestore) : base("SHJWEM16A115", ElementFamilies.Module__Wireless, idToRestore, NetworkFamilies.WiDupline) { }

        #endregion

        #region Properties

        /// <summary>
        /// Looks up the option that OnInit stores under Module__SHJEM_option; the 'as' cast gives
        /// null if that entry is not a ModSHJEMOption.
        /// </summary>
        public ModSHJEMOption OptionRoutingWireless
        {
            get
            {
                return this.Properties[OptionFamilies.Module__SHJEM_option] as ModSHJEMOption;
            }
        }

        #endregion

        #region Create a new class instance

        /// <summary>
        /// Get the instance of a new module
        /// </summary>
        /// <param name="instParam"> Instance parameters</param>
        /// <returns></returns>
        public static PNSHJWEM16A115 GetNewInstance(InstanceParameter instParam)
        {
            // Starts as null and is always assigned by one of the two branches below.
            PNSHJWEM16A115 item = null;

            // A supplied Uid selects the restoring constructor so the existing id is kept; a null
            // Uid gets the default constructor.
            if (instParam.Uid != null)
            {
                item = new PNSHJWEM16A115((int)instParam.Uid);
            }
            else
            {
                item = new PNSHJWEM16A115();
            }

            // Location is copied after construction on both paths, so a restored module and a new
            // one are placed the same way.
            item.CurrentLocation = instParam.Location;

            return item;
        }

        #endregion

        #region Initialization

        /// <summary>
        /// Abstract factory--provided signals, options, revisions
        /// </summary>
        protected override void OnInit()
        {
            // Base initialization runs before this module's revision, signals and options are set.
            base.OnInit();
            //
            Revision.TypeFamily = 0x25;
            // TypeFamily and TypeSubFamily are given as raw hex identifiers, and Compatibility
            // lists revisions 0 through 4.
            Revision.TypeSubFamily = 0x60;
            // Current and MaxFwRevision are both 4 and MinFwRevision is 0, matching the 0 to 4
            // range in the compatibility string.
            Revision.Current = Revision.MaxFwRevision = 0x4;
            Revision.MinFwRevision = 0x00;
            //
            Revision.Compatibility.Add("0,1,2,3,4");
            // ---------fine customizzazione Revision

            this.BusLoad = new BusLoad(0.0, 0.0);
            // kWhac, E
            Signal signal1 = FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Analogue_KWh, 1, 1) as Signal;
            // Each signal in this method gets the same text for Relationship and SystemName.
            signal1.Relationship = "kWhac";
            signal1.SystemName = "kWhac";
            //
            OptionAnalogueSignal option1 = FactoryOption.GetOption(OptionFamilies.Module_Analogue_kWh, this) as OptionAnalogueSignal;
            // Max_Value 99999999.9 is 999999999 steps of the 0.1 multiplier set below.
            option1.Min_Value = 0.0;
            option1.Max_Value = 99999999.9;
            option1.Priority = SchedulerPriority.LOW_PRIORITY;
            // Read addresses step by one per 2-byte word. The 4-byte kWh value at address 0 covers
            // two words, which is why the next signal, voltage, starts at address 2.
            option1.ReadAddress = 0;
            // WriteAddress is -1 on every option in this file, while each option has a real
            // ReadAddress.
            option1.WriteAddress = -1;
            option1.Num_bytes = 4;
            // The uint literal 0xffffffff is formatted with the invariant culture, so InvalidValue
            // is the string "4294967295" on any machine locale.
            option1.InvalidValue = Convert.ToString(0xffffffff, CultureInfo.InvariantCulture);
            // With a 0.1 multiplier, a raw count of 12345 corresponds to 1234.5 kWh.
            option1.Multiplier = 0.1;
            option1.Unit_Exponent = 1;
            option1.MeasureUnit = MeasureUnits.Kwh;
            signal1.AnalogInfo = option1;
            this.ProvidedSignals[SignalDirections.Input].Add(signal1);
            //
            // Vlnsys, E
            Signal signal2 = FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Analogue_V, 0x2, 1) as Signal;
            signal2.Relationship = "Vlnsys";
            signal2.SystemName = "Vlnsys";
            //
            OptionAnalogueSignal option2 = FactoryOption.GetOption(OptionFamilies.Module_Analogue_V, this) as OptionAnalogueSignal;
            option2.Min_Value = 0.0;
            option2.Max_Value = 300.0;
            option2.Priority = SchedulerPriority.LOW_PRIORITY;
            option2.ReadAddress = 2;
            option2.WriteAddress = -1;
            option2.Num_bytes = 2;
            // 0x7fff is an int, so InvalidValue becomes "32767", the largest signed 16-bit value,
            // which fits the 2-byte width.
            option2.InvalidValue = Convert.ToString(0x7fff, CultureInfo.InvariantCulture);
            option2.Multiplier = 0.1;
            option2.Unit_Exponent = 1;
            option2.MeasureUnit = MeasureUnits.Volt;
            signal2.AnalogInfo = option2;
            this.ProvidedSignals[SignalDirections.Input].Add(signal2);
            //
            // Alsys, E
            Signal signal3 = FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Analogue_A, 0x3, 1) as Signal;
            signal3.Relationship = "Alsys";
            signal3.SystemName = "Alsys";
            //
            OptionAnalogueSignal option3 = FactoryOption.GetOption(OptionFamilies.Module_Analogue_A, this) as OptionAnalogueSignal;
            option3.Min_Value = 0.0;
            option3.Max_Value = 20.0;
            option3.Priority = SchedulerPriority.LOW_PRIORITY;
            option3.ReadAddress = 3;
            option3.WriteAddress = -1;
            option3.Num_bytes = 2;
            option3.InvalidValue = Convert.ToString(0x7fff, CultureInfo.InvariantCulture);
            // With multiplier 0.001, the 20.0 A maximum corresponds to a raw count of 20000, which
            // is below the 32767 invalid marker.
            option3.Multiplier = 0.001;
            option3.Unit_Exponent = 1;
            option3.MeasureUnit = MeasureUnits.Ampere;
            signal3.AnalogInfo = option3;
            this.ProvidedSignals[SignalDirections.Input].Add(signal3);
            //
            // kWsys, E
            Signal signal4 = FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Analogue_kW, 0x4, 1) as Signal;
            signal4.Relationship = "kWsys";
            signal4.SystemName = "kWsys";
            //
            OptionAnalogueSignal option4 = FactoryOption.GetOption(OptionFamilies.Module_Analogue_kW, this) as OptionAnalogueSignal;
            option4.Min_Value = 0.0;
            option4.Max_Value = 5000.0;
            option4.Priority = SchedulerPriority.LOW_PRIORITY;
            option4.ReadAddress = 4;
            option4.WriteAddress = -1;
            option4.Num_bytes = 2;
            option4.InvalidValue = Convert.ToString(0x7fff, CultureInfo.InvariantCulture);
            // The power options for signals 4 to 8 also use 0.001, so a 5000.0 limit is a raw
            // count of 5000000. That is above what 2 bytes hold, so Max_Value is not derived from
            // the byte width.
            option4.Multiplier = 0.001;
            option4.Unit_Exponent = 1;
            option4.MeasureUnit = MeasureUnits.KW;
            signal4.AnalogInfo = option4;
            this.ProvidedSignals[SignalDirections.Input].Add(signal4);
            //
            // DMDkWsys, E - Hidden to the user
            Signal signal5 = FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Analogue_kWdmd, 0x5, 1) as Signal;
            signal5.Relationship = "DMDkWsys";
            signal5.SystemName = "DMDkWsys";
            // Signals 5 to 8 are hidden from the user. They are exactly the four extra variables
            // that only the eight-variable wireless mode counts.
            signal5.Visibility = Visibilities.HiddenToTheUser;
            //
            OptionAnalogueSignal option5 = FactoryOption.GetOption(OptionFamilies.Module_Analogue_kWdmd, this) as OptionAnalogueSignal;
            option5.Min_Value = 0.0;
            option5.Max_Value = 5000.0;
            option5.Priority = SchedulerPriority.LOW_PRIORITY;
            option5.ReadAddress = 5;
            option5.WriteAddress = -1;
            option5.Num_bytes = 2;
            option5.InvalidValue = Convert.ToString(0x7fff, CultureInfo.InvariantCulture);
            option5.Multiplier = 0.001;
            option5.Unit_Exponent = 1;
            option5.MeasureUnit = MeasureUnits.KW;
            signal5.AnalogInfo = option5;
            this.ProvidedSignals[SignalDirections.Input].Add(signal5);
            //
            // PFsys, E - Hidden to the user
            Signal signal6 = FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Analogue_PF, 0x6, 1) as Signal;
            signal6.Relationship = "PFsys";
            signal6.SystemName = "PFsys";
            signal6.Visibility = Visibilities.HiddenToTheUser;
            //
            OptionAnalogueSignal option6 = FactoryOption.GetOption(OptionFamilies.Module_Analogue_PF, this) as OptionAnalogueSignal;
            // Power factor is signed. With multiplier 0.01, the -100.0 to 100.0 range corresponds
            // to raw counts from -10000 to 10000.
            option6.Min_Value = -100.0;
            option6.Max_Value = 100.0;
            option6.Priority = SchedulerPriority.LOW_PRIORITY;
            option6.ReadAddress = 6;
            option6.WriteAddress = -1;
            option6.Num_bytes = 2;
            option6.InvalidValue = Convert.ToString(0x7fff, CultureInfo.InvariantCulture);
            option6.Multiplier = 0.01;
            option6.Unit_Exponent = 1;
            option6.MeasureUnit = MeasureUnits.PF;
            signal6.AnalogInfo = option6;
            this.ProvidedSignals[SignalDirections.Input].Add(signal6);
            //
            // kVAsys, E - Hidden to the user
            Signal signal7 = FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Analogue_kVA, 0x7, 1) as Signal;
            signal7.Relationship = "kVAsys";
            signal7.SystemName = "kVAsys";
            signal7.Visibility = Visibilities.HiddenToTheUser;
            //
            OptionAnalogueSignal option7 = FactoryOption.GetOption(OptionFamilies.Module_Analogue_kVA, this) as OptionAnalogueSignal;
            option7.Min_Value = 0.0;
            option7.Max_Value = 5000.0;
            option7.Priority = SchedulerPriority.LOW_PRIORITY;
            option7.ReadAddress = 7;
            option7.WriteAddress = -1;
            option7.Num_bytes = 2;
            option7.InvalidValue = Convert.ToString(0x7fff, CultureInfo.InvariantCulture);
            option7.Multiplier = 0.001;
            option7.Unit_Exponent = 1;
            option7.MeasureUnit = MeasureUnits.KVA;
            signal7.AnalogInfo = option7;
            this.ProvidedSignals[SignalDirections.Input].Add(signal7);
            //
            // kvarsys, E - Hidden to the user
            Signal signal8 = FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Analogue_kVAr, 0x8, 1) as Signal;
            signal8.Relationship = "kvarsys";
            signal8.SystemName = "kvarsys";
            signal8.Visibility = Visibilities.HiddenToTheUser;
            //
            OptionAnalogueSignal option8 = FactoryOption.GetOption(OptionFamilies.Module_Analogue_kVAr, this) as OptionAnalogueSignal;
            // Reactive power is the other signed quantity here, allowing -5000.0 to 5000.0 where
            // kW and kVA start at 0.0.
            option8.Min_Value = -5000.0;
            option8.Max_Value = 5000.0;
            option8.Priority = SchedulerPriority.LOW_PRIORITY;
            option8.ReadAddress = 8;
            option8.WriteAddress = -1;
            option8.Num_bytes = 2;
            option8.InvalidValue = Convert.ToString(0x7fff, CultureInfo.InvariantCulture);
            option8.Multiplier = 0.001;
            option8.Unit_Exponent = 1;
            option8.MeasureUnit = MeasureUnits.kVAR;
            signal8.AnalogInfo = option8;
            this.ProvidedSignals[SignalDirections.Input].Add(signal8);
            //
            //diagnostic presence
            this.ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this,
                SignalDirections.Diagnostic,
                SignalModalities.In_Real_Digital_Diagnostic_Presence,
                SchedulerPriority.LOWEST_PRIORITY,
                9,
                1,
                true));
            // SignalDiagnostic1Presence reads index 0 of the diagnostic list, so it only resolves
            // after the Add above. Moving these lines earlier would dereference a missing entry.
            this.SignalDiagnostic1Presence.Relationship = "diagnostic_presence";
            this.SignalDiagnostic1Presence.SystemName = "diagnostic_presence";
            // config Ok
            this.ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this,
                SignalDirections.Diagnostic,
                SignalModalities.In_Real_Digital_Diagnostic_ConfigurationOk,
                SchedulerPriority.LOWEST_PRIORITY,
                10,
                1,
                true));
            // SignalDiagnostic2Configuration is index 1, which is the configuration signal just
            // added after the presence signal.
            this.SignalDiagnostic2Configuration.Relationship = "diagnostic_configuration_ok";
            this.SignalDiagnostic2Configuration.SystemName = "diagnostic_configuration_ok";
            //
            //diagnostic Q-index
            Signal signal11 = FactorySignal.GetDiagnosticSignal(this,
                SignalDirections.Diagnostic,
                SignalModalities.In_Real_Analogue_Diagnostic_QualityIndex,
                SchedulerPriority.LOWEST_PRIORITY,
                11,
                1,
                true) as Signal;
            // The diagnostic channels are numbered 9 to 12, but the two quality-index options read
            // from addresses 13 and 14, not from their channel numbers.
            OptionAnalogueSignal option11 = FactoryOption.GetOption(OptionFamilies.Module_Analogue_QualityIndex, this) as OptionAnalogueSignal;
            option11.Min_Value = 0.0;
            option11.Max_Value = 100.0;
            option11.Priority = SchedulerPriority.LOW_PRIORITY;
            option11.ReadAddress = 13; //0x0D
            option11.InvalidValue = Convert.ToString(0xffffffff, CultureInfo.InvariantCulture);
            option11.WriteAddress = -1;
            // The quality index is a single byte with multiplier 1.0, so a raw value maps directly
            // to a percentage in the 0 to 100 range.
            option11.Num_bytes = 1;
            option11.Multiplier = 1.0;
            option11.Unit_Exponent = 1;
            option11.MeasureUnit = MeasureUnits.Percentage;
            signal11.AnalogInfo = option11;
            this.ProvidedSignals[SignalDirections.Diagnostic].Add(signal11);
            // SignalDiagnostic3QualityIndex is index 2, meaning signal11, so it must be configured
            // after signal11 is added.
            this.SignalDiagnostic3QualityIndex.Relationship = "diagnostic_qi";
            this.SignalDiagnostic3QualityIndex.SystemName = "diagnostic_qi";
            //
            Signal signal12 = FactorySignal.GetDiagnosticSignal(this,
                SignalDirections.Diagnostic,
                SignalModalities.In_Real_Analogue_Diagnostic_SubMaster_WiDup_QualityIndex,
                SchedulerPriority.LOWEST_PRIORITY,
                12,
                1,
                true) as Signal;
            // The submaster quality index reuses the same option family as the module's own
            // quality index and differs only in read address.
            OptionAnalogueSignal option12 = FactoryOption.GetOption(OptionFamilies.Module_Analogue_QualityIndex, this) as OptionAnalogueSignal;
            option12.Min_Value = 0.0;
            option12.Max_Value = 100.0;
            option12.Priority = SchedulerPriority.LOW_PRIORITY;
            option12.ReadAddress = 14; //0x0E
            option12.InvalidValue = Convert.ToString(0xffffffff, CultureInfo.InvariantCulture);
            option12.WriteAddress = -1;
            option12.Num_bytes = 1;
            option12.Multiplier = 1.0;
            option12.Unit_Exponent = 1;
            option12.MeasureUnit = MeasureUnits.Percentage;
            signal12.AnalogInfo = option12;
            this.ProvidedSignals[SignalDirections.Diagnostic].Add(signal12);
            // SignalDiagnostic4QualityIndexSubMaster is index 3, meaning signal12, the last
            // diagnostic signal added.
            this.SignalDiagnostic4QualityIndexSubMaster.Relationship = "diagnostic_qi_submaster";
            this.SignalDiagnostic4QualityIndexSubMaster.SystemName = "diagnostic_qi_submaster";
            //

            // Module options
            Properties.Clear();
            ModSHJEMOption option20 = FactoryOption.GetOption(OptionFamilies.Module__SHJEM_option, this) as ModSHJEMOption;
            // This key is the one OptionRoutingWireless looks up, and that property backs both
            // WirelessProperty and ConfiguredAnalogueVariables.
            Properties.Add(OptionFamilies.Module__SHJEM_option, option20);

        }
        #endregion

        #region Signal override

        /// <summary>
        /// Index 0 is the first input added in OnInit, the kWhac signal; the 'as' cast gives null
        /// if the entry is not a ModuleSignal.
        /// </summary>
        public ModuleSignal SignalInputWh
        {
            get { return this.ProvidedSignals[SignalDirections.Input][0] as ModuleSignal; }
        }

        /// <summary>
        /// Index 1 is the Vlnsys voltage signal.
        /// </summary>
        public ModuleSignal SignalInputV
        {
            get { return this.ProvidedSignals[SignalDirections.Input][1] as ModuleSignal; }
        }
        /// <summary>
        /// Index 2 is the Alsys current signal.
        /// </summary>
        public ModuleSignal SignalInputA
        {
            get { return this.ProvidedSignals[SignalDirections.Input][2] as ModuleSignal; }
        }
        /// <summary>
        /// Index 3 is the kWsys power signal.
        /// </summary>
        public ModuleSignal SignalInputW
        {
            get { return this.ProvidedSignals[SignalDirections.Input][3] as ModuleSignal; }
        }
        /// <summary>
        /// Index 4 is the hidden DMDkWsys signal.
        /// </summary>
        public ModuleSignal SignalInputWdmd
        {
            get { return this.ProvidedSignals[SignalDirections.Input][4] as ModuleSignal; }
        }
        /// <summary>
        /// Index 5 is the hidden PFsys signal.
        /// </summary>
        public ModuleSignal SignalInputPF
        {
            get { return this.ProvidedSignals[SignalDirections.Input][5] as ModuleSignal; }
        }
        /// <summary>
        /// Index 6 is the hidden kVAsys signal.
        /// </summary>
        public ModuleSignal SignalInputVA
        {
            get { return this.ProvidedSignals[SignalDirections.Input][6] as ModuleSignal; }
        }
        /// <summary>
        /// Index 7 is the hidden kvarsys signal, the last input added in OnInit.
        /// </summary>
        public ModuleSignal SignalInputVar
        {
            get { return this.ProvidedSignals[SignalDirections.Input][7] as ModuleSignal; }
        }
        #endregion

        /// <summary>
        /// The module option is returned as an OptionSwitchWireless, which compiles only because
        /// ModSHJEMOption converts implicitly to that type.
        /// </summary>
        public override OptionSwitchWireless WirelessProperty
        {
            get { return OptionRoutingWireless; }
        }
        public override WiDuplineBase.WirelessVariableAnalogInfo ConfiguredAnalogueVariables
        {
            get
            {
                // A new info object is built on every read, so changing the option flags changes
                // the next result.
                WiDuplineBase.WirelessVariableAnalogInfo retValue = new WiDuplineBase.WirelessVariableAnalogInfo();
                retValue.NumOfVariables = 0;
                // The flags are tested in this order and the first one that is set wins. If none
                // is set, NumOfVariables stays 0 and ConsumedWord keeps whatever value the new
                // object starts with.
                if (this.OptionRoutingWireless.EnableKwhOnly)
                {
                    // One variable, kWh, uses 4 bytes, so it takes 2 words.
                    retValue.ConsumedWord = 2;
                    retValue.NumOfVariables = 1;
                }
                else if (this.OptionRoutingWireless.EnableKwhVAW)
                {
                    // kWh (2 words) plus V, A and W (1 word each) gives 5 words for 4 variables,
                    // matching read addresses 0 through 4.
                    retValue.ConsumedWord = 5;
                    retValue.NumOfVariables = 4;
                }
                else if (this.OptionRoutingWireless.EnableKwhVAWWdmdPFVAVar)
                {
                    // All eight inputs are counted: 2 words for kWh plus 7 single-word values
                    // gives 9 words, matching read addresses 0 through 8.
                    retValue.ConsumedWord = 9;
                    retValue.NumOfVariables = 8;
                }
                // Callers receive the variable count and word usage that match the read addresses
                // configured in OnInit.
                return retValue;
            }
        }

        #region Diagnostic Signals

        /// <summary>Presence, Diagnostic signal</summary>
        public ModuleSignalDiagnostic SignalDiagnostic1Presence { get { return this.ProvidedSignals[SignalDirections.Diagnostic][0] as ModuleSignalDiagnostic; } }
        /// <summary>Config Ok, Diagnostic signal</summary>
        public ModuleSignalDiagnostic SignalDiagnostic2Configuration { get { return this.ProvidedSignals[SignalDirections.Diagnostic][1] as ModuleSignalDiagnostic; } }
        /// <summary>Q-index, Diagnostic signal</summary>
        public ModuleSignalDiagnostic SignalDiagnostic3QualityIndex { get { return this.ProvidedSignals[SignalDirections.Diagnostic][2] as ModuleSignalDiagnostic; } }
        ///<summary>Q-index from submaster, Diagnostic signal</summary>
        public ModuleSignalDiagnostic SignalDiagnostic4QualityIndexSubMaster { get { return this.ProvidedSignals[SignalDirections.Diagnostic][3] as ModuleSignalDiagnostic; } }

        #endregion

    }
}

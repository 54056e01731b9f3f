/*
 * Describes one wireless energy meter for the model. The two constructors and the static
 * GetNewInstance factory create it, either with a stored id or as a new module. OnInit fills it
 * with eight analogue input signals, all hidden from the user, and pairs each with an
 * OptionAnalogueSignal that sets its range, read address, byte count, invalid-value marker,
 * multiplier and unit. The SignalInput1 to SignalInput8 accessors index the input list in the
 * order OnInit adds the signals, so they depend on that order. OnInit also registers one wireless
 * option under Module_SHDWEM16A230_Wireless, and OptionSwitchWireless, WirelessProperty and
 * ConfiguredAnalogueVariables all read it back by that key to report how many analogue variables
 * and words the chosen mode uses.
 */
namespace FENTATIA.Model.Core.Modules.Dupline.Wi
{
    using System;
    using System.Globalization;
    using FENTATIA.Common;
    using FENTATIA.Model.Common;
    using FENTATIA.Model.Diagnostics;
    using FENTATIA.Model.Factories;
    using FENTATIA.Model.Options;
    using FENTATIA.Model.Options.WirelessModule;
    using FENTATIA.Model.Templates;

    /// <summary>
    /// Wireless energy meter module providing eight analogue measures
    /// </summary>
    internal class PNSHDWEM16A230 : WiDuplineBaseV1
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="PNSHDWEM16A230"/> class.
        /// </summary>
        public PNSHDWEM16A230()
            : base("SHDWEM16A230", ElementFamilies.Module__Wireless, NetworkFamilies.WiDupline)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PNSHDWEM16A230"/> class.
        /// </summary>
        /// <param name="idToRestore">
        /// The id To Restore.
        /// </param>
        public PNSHDWEM16A230(int idToRestore)
            : base("SHDWEM16A230", ElementFamilies.Module__Wireless, idToRestore, NetworkFamilies.WiDupline)
        {
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Gets an input shortened
        /// </summary>
        public ModuleSignal SignalInput1 { get { return ProvidedSignals[SignalDirections.Input][0] as ModuleSignal; } }

        /// <summary>
        /// Gets an input shortened
        /// </summary>
        public ModuleSignal SignalInput2 { get { return ProvidedSignals[SignalDirections.Input][1] as ModuleSignal; } }

        /// <summary>
        /// Gets an input shortened
        /// </summary>
        public ModuleSignal SignalInput3 { get { return ProvidedSignals[SignalDirections.Input][2] as ModuleSignal; } }

        /// <summary>
        /// Gets an input shortened
        /// </summary>
        public ModuleSignal SignalInput4 { get { return ProvidedSignals[SignalDirections.Input][3] as ModuleSignal; } }

        /// <summary>
        /// Gets an input shortened
        /// </summary>
        public ModuleSignal SignalInput5 { get { return ProvidedSignals[SignalDirections.Input][4] as ModuleSignal; } }

        /// <summary>
        /// Gets an input shortened
        /// </summary>
        public ModuleSignal SignalInput6 { get { return ProvidedSignals[SignalDirections.Input][5] as ModuleSignal; } }

        /// <summary>
        /// Gets an input shortened
        /// </summary>
        public ModuleSignal SignalInput7 { get { return ProvidedSignals[SignalDirections.Input][6] as ModuleSignal; } }

        /// <summary>
        /// Gets an input shortened
        /// </summary>
        public ModuleSignal SignalInput8 { get { return ProvidedSignals[SignalDirections.Input][7] as ModuleSignal; } }

        /// <summary>
        /// Gets the properties of this module. The properties contain function of IO modes
        /// </summary>
        public ModSHDWEM16A230Option OptionSwitchWireless { get { return this.Properties[OptionFamilies.Module_SHDWEM16A230_Wireless] as ModSHDWEM16A230Option; } }

        /// <summary>
        /// Gets a reference to WirelessProperty configured by user
        /// </summary>
        public override OptionSwitchWireless WirelessProperty { get { return this.OptionSwitchWireless; } }

        /// <summary>
        /// Gets the configured analogue variables. These depend on
        /// the operational mode selected by the user
        /// </summary>
        public override WirelessVariableAnalogInfo ConfiguredAnalogueVariables
        {
            // A fresh WirelessVariableAnalogInfo is built on every read, so no result is cached or
            // shared between callers. The values come from the three mode flags of
            // OptionSwitchWireless, which must already be registered by OnInit; otherwise the `as`
            // cast yields null and the first flag read throws.
            get
            {
                // NumOfVariables starts at zero, so when no mode flag is set the result reports no
                // variables; ConsumedWord is not assigned on that path and keeps the default value
                // of the new object.
                var varInfo = new WirelessVariableAnalogInfo();
                varInfo.NumOfVariables = 0;

                // The flags are tested in this fixed order and the first true one wins, so if
                // several are set the smallest mode is reported; for example, EnableKwhOnly and
                // EnableKwhVAW both true gives 1 variable and 2 words.
                if (this.OptionSwitchWireless.EnableKwhOnly)
                {
                    // In every mode ConsumedWord is one more than NumOfVariables: 2 for 1, 5 for
                    // 4, and 9 for 8.
                    varInfo.ConsumedWord = 2;
                    varInfo.NumOfVariables = 1;
                }
                else if (this.OptionSwitchWireless.EnableKwhVAW)
                {
                    varInfo.ConsumedWord = 5;
                    varInfo.NumOfVariables = 4;
                }
                else if (this.OptionSwitchWireless.EnableKwhVAWWdmdPFVAVar)
                {
                    // Eight variables equals the number of input signals OnInit creates.
                    varInfo.ConsumedWord = 9;
                    varInfo.NumOfVariables = 8;
                }

                return varInfo;
            }
        }

        #endregion Properties

        #region Instance
        /// <summary>
        /// Gets a new instance of the module complete with all the standard signals
        /// </summary>
        /// <param name="instParam">
        /// The instance Parameter.
        /// </param>
        /// <returns>
        /// A new instance of the module complete with all the standard signals
        /// </returns>
        public static PNSHDWEM16A230 GetNewInstance(InstanceParameter instParam)
        {
            PNSHDWEM16A230 module = null;
            if (instParam.Uid.HasValue)
            {
                // Un identificativo è stato assegnato: Caricamento da database
                module = new PNSHDWEM16A230(instParam.Uid.Value);
            }
            else
            {
                // Non è stato assegnato un identificativo: Nuova periferica
                module = new PNSHDWEM16A230();
            }

            // The location is assigned after construction in both branches, so the returned module
            // carries the caller's location whichever constructor ran.
            module.CurrentLocation = instParam.Location;
            return module;
        }

        #endregion Instance
        /// <summary>
        /// Initializes a new instance of the ModuleSignal class.
        /// </summary>
        /// <remarks>
        ///   <para>
        ///  Initialize a new generic Input/Output (Digital and Analogues).
        ///  Create the list parameters and for each parameter create the property
        ///  </para>
        ///  TypeFamily = 33;
        ///  TypeSubFamily = 32;
        ///  FW version 0 --> 0.0
        ///  FW version 1 --> 1.0
        ///  FW version 2 --> 2.0
        ///  FW version 3 --> 3.0
        /// </remarks>
        protected override void OnInit()
        {
            // base.OnInit runs before any settings in this method, so the values written below
            // override anything the base sets for the same members.
            base.OnInit();

            // 33 and 32 are the type codes stored in Revision for this module; the sensor module
            // in this document uses 35 and 32.
            Revision.TypeFamily = 33;
            Revision.TypeSubFamily = 32;
            // The chained assignment sets both MaxFwRevision and Current to 3, so a new module
            // starts at the newest supported firmware, with 0 as the oldest; the compatibility
            // entry lists each revision in that range, 0 through 3, as one comma-separated string.
            Revision.MaxFwRevision = Revision.Current = 3;
            Revision.MinFwRevision = 0;
            Revision.Compatibility.Add("0,1,2,3");

            this.BusLoad = new BusLoad(0.0, 0.0);

            // ANALOGUE INPUTS 
            Signal signal_ip1 = FactorySignal.GetSignal(
                                                        this,
                                                        SignalDirections.Input,
                                                        SignalModalities.In_Real_Analogue_KWh,
                                                        1,
                                                        1,
                                                        null) as Signal;
            // Every measurement signal in this module is hidden from the user, and each one gets
            // the same string as both Relationship and SystemName.
            signal_ip1.Visibility = Visibilities.HiddenToTheUser;
            signal_ip1.Relationship = "kWh"; 
            signal_ip1.SystemName = "kWh";
            // The option is cast with `as`, so if the factory returned any other type this
            // variable would be null and the first property write below would throw.
            OptionAnalogueSignal opt_SIP_kwH = FactoryOption.GetOption(OptionFamilies.Module_Analogue_kWh, this) as OptionAnalogueSignal;
            opt_SIP_kwH.Min_Value = 0;
            opt_SIP_kwH.Max_Value = 99999999;
            opt_SIP_kwH.Priority = SchedulerPriority.LOW_PRIORITY;
            // The read addresses of the eight signals, in add order, are 0, 5, 4, 7, 8, 3, 2 and
            // 6, so list position and read address do not match; kWh at address 0 is the 4-byte
            // value, and the lowest address any other signal uses is 2.
            opt_SIP_kwH.ReadAddress = 0;
            // WriteAddress is -1 for all eight inputs here, and for every analogue diagnostic in
            // the sensor module.
            opt_SIP_kwH.WriteAddress = -1;
            // kWh is the only value in this module read with 4 bytes; the other seven signals use
            // 2.
            opt_SIP_kwH.Num_bytes = 4;
            // The invalid marker is stored as a decimal string: the literal 0xffffffff is a uint
            // and converts to 4294967295, while the 2-byte signals below use 0x7fff, which
            // converts to 32767.
            opt_SIP_kwH.InvalidValue = Convert.ToString(0xffffffff, CultureInfo.InvariantCulture);
            // kWh and voltage use a multiplier of 0.1, power factor uses 0.01, and the kW, kWdmd,
            // kVA, kVAr and current signals use 0.001; Unit_Exponent is 1 for all eight.
            opt_SIP_kwH.Multiplier = 0.1;
            opt_SIP_kwH.Unit_Exponent = 1;
            opt_SIP_kwH.MeasureUnit = MeasureUnits.Kwh;
            signal_ip1.AnalogInfo = opt_SIP_kwH;
            // Add order fixes the index each SignalInputN accessor reads, so this kWh signal is
            // SignalInput1; inserting, removing or reordering an Add shifts every accessor that
            // comes after it.
            this.ProvidedSignals[SignalDirections.Input].Add(signal_ip1);

            // The third factory argument counts from 1 to 8 across the signals, while the fourth
            // is 1 for every signal in this module.
            Signal signal_ip2 = FactorySignal.GetSignal(
                                                        this,
                                                        SignalDirections.Input,
                                                        SignalModalities.In_Real_Analogue_kWdmd,
                                                        2,
                                                        1,
                                                        null) as Signal;
            signal_ip2.Relationship = "DMDkWsys";
            signal_ip2.SystemName = "DMDkWsys";
            signal_ip2.Visibility = Visibilities.HiddenToTheUser;
            // Demand power has its own option family, Module_Analogue_kWdmd, but the same 0 to
            // 9600 range, 2-byte size and 0.001 multiplier as the kW signal below.
            OptionAnalogueSignal opt_SIP_kWd = FactoryOption.GetOption(OptionFamilies.Module_Analogue_kWdmd, this) as OptionAnalogueSignal;
            opt_SIP_kWd.Min_Value = 0;
            opt_SIP_kWd.Max_Value = 9600;
            opt_SIP_kWd.Priority = SchedulerPriority.LOW_PRIORITY;
            // Read address 5 comes after the kW address 4, even though this signal is added to the
            // list before the kW one.
            opt_SIP_kWd.ReadAddress = 5;
            opt_SIP_kWd.WriteAddress = -1;
            opt_SIP_kWd.Num_bytes = 2;
            opt_SIP_kWd.InvalidValue = Convert.ToString(0x7fff, CultureInfo.InvariantCulture);
            opt_SIP_kWd.Multiplier = 0.001;
            opt_SIP_kWd.Unit_Exponent = 1;
            opt_SIP_kWd.MeasureUnit = MeasureUnits.KW;
            signal_ip2.AnalogInfo = opt_SIP_kWd;
            this.ProvidedSignals[SignalDirections.Input].Add(signal_ip2);

            Signal signal_ip3 = FactorySignal.GetSignal(
                                                        this,
                                                        SignalDirections.Input,
                                                        SignalModalities.In_Real_Analogue_kW,
                                                        3,
                                                        1,
                                                        null) as Signal;
            signal_ip3.Relationship = "kWl1";
            signal_ip3.SystemName = "kWl1";
            signal_ip3.Visibility = Visibilities.HiddenToTheUser;
            OptionAnalogueSignal opt_SIP_kW = FactoryOption.GetOption(OptionFamilies.Module_Analogue_kW, this) as OptionAnalogueSignal;
            opt_SIP_kW.Min_Value = 0;
            opt_SIP_kW.Max_Value = 9600;
            opt_SIP_kW.Priority = SchedulerPriority.LOW_PRIORITY;
            opt_SIP_kW.ReadAddress = 4;
            opt_SIP_kW.WriteAddress = -1;
            opt_SIP_kW.Num_bytes = 2;
            opt_SIP_kW.InvalidValue = Convert.ToString(0x7fff, CultureInfo.InvariantCulture);
            opt_SIP_kW.Multiplier = 0.001;
            opt_SIP_kW.Unit_Exponent = 1;
            opt_SIP_kW.MeasureUnit = MeasureUnits.KW;
            signal_ip3.AnalogInfo = opt_SIP_kW;
            this.ProvidedSignals[SignalDirections.Input].Add(signal_ip3);

            Signal signal_ip4 = FactorySignal.GetSignal(
                                                        this,
                                                        SignalDirections.Input,
                                                        SignalModalities.In_Real_Analogue_kVA,
                                                        4,
                                                        1,
                                                        null) as Signal;
            signal_ip4.Relationship = "kVAl1";
            signal_ip4.SystemName = "kVAl1";
            signal_ip4.Visibility = Visibilities.HiddenToTheUser;
            OptionAnalogueSignal opt_SIP_kVA = FactoryOption.GetOption(OptionFamilies.Module_Analogue_kVA, this) as OptionAnalogueSignal;
            opt_SIP_kVA.Min_Value = 0;
            opt_SIP_kVA.Max_Value = 9600;
            opt_SIP_kVA.Priority = SchedulerPriority.LOW_PRIORITY;
            // kVA reads address 7 and kVAr, added next, reads address 8, the highest address in
            // the module.
            opt_SIP_kVA.ReadAddress = 7;
            opt_SIP_kVA.WriteAddress = -1;
            opt_SIP_kVA.Num_bytes = 2;
            opt_SIP_kVA.InvalidValue = Convert.ToString(0x7fff, CultureInfo.InvariantCulture);
            opt_SIP_kVA.Multiplier = 0.001;
            opt_SIP_kVA.Unit_Exponent = 1;
            opt_SIP_kVA.MeasureUnit = MeasureUnits.KVA;
            signal_ip4.AnalogInfo = opt_SIP_kVA;
            this.ProvidedSignals[SignalDirections.Input].Add(signal_ip4);

            Signal signal_ip5 = FactorySignal.GetSignal(
                                                        this,
                                                        SignalDirections.Input,
                                                        SignalModalities.In_Real_Analogue_kVAr,
                                                        5,
                                                        1,
                                                        null) as Signal;
            signal_ip5.Relationship = "kvarl1";
            signal_ip5.SystemName = "kvarl1";
            signal_ip5.Visibility = Visibilities.HiddenToTheUser;
            OptionAnalogueSignal opt_SIP_kVAr = FactoryOption.GetOption(OptionFamilies.Module_Analogue_kVAr, this) as OptionAnalogueSignal;
            // Among the power signals, only kVAr allows negative values; its range runs from -9600
            // to 9600, symmetric around zero.
            opt_SIP_kVAr.Min_Value = -9600;
            opt_SIP_kVAr.Max_Value = 9600;
            opt_SIP_kVAr.Priority = SchedulerPriority.LOW_PRIORITY;
            opt_SIP_kVAr.ReadAddress = 8;
            opt_SIP_kVAr.WriteAddress = -1;
            opt_SIP_kVAr.Num_bytes = 2;
            opt_SIP_kVAr.InvalidValue = Convert.ToString(0x7fff, CultureInfo.InvariantCulture);
            opt_SIP_kVAr.Multiplier = 0.001;
            opt_SIP_kVAr.Unit_Exponent = 1;
            opt_SIP_kVAr.MeasureUnit = MeasureUnits.kVAR;
            signal_ip5.AnalogInfo = opt_SIP_kVAr;
            this.ProvidedSignals[SignalDirections.Input].Add(signal_ip5);

            Signal signal_ip6 = FactorySignal.GetSignal(
                                                        this,
                                                        SignalDirections.Input,
                                                        SignalModalities.In_Real_Analogue_A,
                                                        6,
                                                        1,
                                                        null) as Signal;
            signal_ip6.Relationship = "A";
            signal_ip6.SystemName = "A";
            signal_ip6.Visibility = Visibilities.HiddenToTheUser;
            OptionAnalogueSignal opt_SIP_A = FactoryOption.GetOption(OptionFamilies.Module_Analogue_A, this) as OptionAnalogueSignal;
            opt_SIP_A.Min_Value = 0.0;
            opt_SIP_A.Max_Value = 32;
            opt_SIP_A.Priority = SchedulerPriority.LOW_PRIORITY;
            // Current reads address 3, between voltage at 2 and kW at 4, although it is the sixth
            // signal added.
            opt_SIP_A.ReadAddress = 3;
            opt_SIP_A.WriteAddress = -1;
            opt_SIP_A.Num_bytes = 2;
            opt_SIP_A.InvalidValue = Convert.ToString(0x7fff, CultureInfo.InvariantCulture);
            opt_SIP_A.Multiplier = 0.001;
            opt_SIP_A.Unit_Exponent = 1;
            opt_SIP_A.MeasureUnit = MeasureUnits.Ampere;
            signal_ip6.AnalogInfo = opt_SIP_A;
            this.ProvidedSignals[SignalDirections.Input].Add(signal_ip6);

            Signal signal_ip7 = FactorySignal.GetSignal(
                                                        this,
                                                        SignalDirections.Input,
                                                        SignalModalities.In_Real_Analogue_V,
                                                        7,
                                                        1,
                                                        null) as Signal;
            signal_ip7.Relationship = "V";
            signal_ip7.SystemName = "V";
            signal_ip7.Visibility = Visibilities.HiddenToTheUser;
            OptionAnalogueSignal opt_SIP_V = FactoryOption.GetOption(OptionFamilies.Module_Analogue_V, this) as OptionAnalogueSignal;
            opt_SIP_V.Min_Value = 0;
            // Voltage has a maximum of 300 and shares the 0.1 multiplier with kWh, not the 0.001
            // used by the other 2-byte power and current signals.
            opt_SIP_V.Max_Value = 300;
            opt_SIP_V.Priority = SchedulerPriority.LOW_PRIORITY;
            opt_SIP_V.ReadAddress = 2;
            opt_SIP_V.WriteAddress = -1;
            opt_SIP_V.Num_bytes = 2;
            opt_SIP_V.InvalidValue = Convert.ToString(0x7fff, CultureInfo.InvariantCulture);
            opt_SIP_V.Multiplier = 0.1;
            opt_SIP_V.Unit_Exponent = 1;
            opt_SIP_V.MeasureUnit = MeasureUnits.Volt;
            signal_ip7.AnalogInfo = opt_SIP_V;
            this.ProvidedSignals[SignalDirections.Input].Add(signal_ip7);

            Signal signal_ip8 = FactorySignal.GetSignal(
                                                        this,
                                                        SignalDirections.Input,
                                                        SignalModalities.In_Real_Analogue_PF,
                                                        8,
                                                        1,
                                                        null) as Signal;
            signal_ip8.Relationship = "PFl1";
            signal_ip8.SystemName = "PFl1";
            signal_ip8.Visibility = Visibilities.HiddenToTheUser;
            OptionAnalogueSignal opt_SIP_PF = FactoryOption.GetOption(OptionFamilies.Module_Analogue_PF, this) as OptionAnalogueSignal;
            // Power factor is the other signed range, from -100 to 100, and is the only signal
            // here with a 0.01 multiplier.
            opt_SIP_PF.Min_Value = -100;
            opt_SIP_PF.Max_Value = 100;
            opt_SIP_PF.Priority = SchedulerPriority.LOW_PRIORITY;
            opt_SIP_PF.ReadAddress = 6;
            opt_SIP_PF.WriteAddress = -1;
            opt_SIP_PF.Num_bytes = 2;
            opt_SIP_PF.InvalidValue = Convert.ToString(0x7fff, CultureInfo.InvariantCulture);
            opt_SIP_PF.Multiplier = 0.01;
            opt_SIP_PF.Unit_Exponent = 1;
            opt_SIP_PF.MeasureUnit = MeasureUnits.PF;
            signal_ip8.AnalogInfo = opt_SIP_PF;
            // This eighth and last Add puts the power factor at index 7, which SignalInput8 reads;
            // dropping any earlier Add would make that accessor point at a different signal or
            // past the end of the list.
            this.ProvidedSignals[SignalDirections.Input].Add(signal_ip8);

            // DEFINE PROPERTIES
            Properties.Clear();
            // Clear removes any properties already present, so this one wireless option is the
            // only property added here; OptionSwitchWireless, and through it WirelessProperty and
            // ConfiguredAnalogueVariables, read it back by this same key.
            Properties.Add(OptionFamilies.Module_SHDWEM16A230_Wireless, FactoryOption.GetOption(OptionFamilies.Module_SHDWEM16A230_Wireless, this));
        }
    }
}

/*
 * Models a wireless relay module with energy measures on Wireless Dupline. GetNewInstance picks
 * the restoring or the fresh constructor and sets the location. OnInit, after the base setup,
 * writes revision data, creates eight hidden analogue measure inputs and one relay output, then
 * replaces the property set with the single ModSHDWRE16AE230Option. The accessors read signals by
 * list position and the option by key, so they are valid only after OnInit.
 * ConfiguredAnalogueVariables reads the user's mode flags from that option and reports how many
 * measures are in use and how many words they take.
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
    /// Wireless relay module with the eight analogue measures of the energy meter PNSHDWEM16A230
    /// and one relay output
    /// </summary>
    internal class PNSHDWRE16AE230 : WiDuplineBaseV1
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="PNSHDWRE16AE230"/> class.
        /// </summary>
        public PNSHDWRE16AE230()
            : base("SHDWRE16AE230", ElementFamilies.Module__Wireless, NetworkFamilies.WiDupline)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PNSHDWRE16AE230"/> class.
        /// </summary>
        /// <param name="idToRestore">
        /// The id To Restore.
        /// </param>
        public PNSHDWRE16AE230(int idToRestore)
            : base("SHDWRE16AE230", ElementFamilies.Module__Wireless, idToRestore, NetworkFamilies.WiDupline)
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
        /// Gets the relay output
        /// </summary>
        public ModuleSignal SignalOutput1 { get { return ProvidedSignals[SignalDirections.Output][0] as ModuleSignal; } }

        /// <summary>
        /// Gets the properties of this module. The properties contain function of IO modes
        /// </summary>
        public ModSHDWRE16AE230Option OptionSwitchWireless { get { return this.Properties[OptionFamilies.Module__SHDWRE16AE230_option] as ModSHDWRE16AE230Option; } }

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
            // Builds a new result on every read from the current mode flags. The flags are tested
            // in order, so if more than one is set the first wins: kWh only, then kWh/V/A/W, then
            // the full set.
            get
            {
                var varInfo = new WirelessVariableAnalogInfo();
                // NumOfVariables starts at 0 so that with no mode flag set the result reports no
                // measures; ConsumedWord then keeps whatever a new WirelessVariableAnalogInfo
                // holds.
                varInfo.NumOfVariables = 0;

                if (this.OptionSwitchWireless.EnableKwhOnly)
                {
                    // In every mode ConsumedWord is one more than NumOfVariables: 1 variable takes
                    // 2 words, 4 take 5, and 8 take 9.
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
                    // Eight variables is the full count of analogue inputs that OnInit creates.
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
        public static PNSHDWRE16AE230 GetNewInstance(InstanceParameter instParam)
        {
            PNSHDWRE16AE230 module = null;
            // HasValue and Value on the nullable Uid ensure the restoring constructor only ever
            // receives a real id.
            if (instParam.Uid.HasValue)
            {
                module = new PNSHDWRE16AE230(instParam.Uid.Value);
            }
            else
            {
                module = new PNSHDWRE16AE230();
            }

            // Both branches get the location after construction, so new and restored modules are
            // placed the same way.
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
        ///  TypeSubFamily = 16;
        ///  FW version 0 --> 0.0
        ///  FW version 1 --> 1.0
        ///  FW version 2 --> 2.0 (the highest FactoryModule.GetModuleMaxFwRevision gives)
        /// </remarks>
        protected override void OnInit()
        {
            base.OnInit();

            Revision.TypeFamily = 33;
            Revision.TypeSubFamily = 16;
            // The chained assignment sets both MaxFwRevision and Current to 2, so a new module
            // starts at its highest revision. The single compatibility group 0,1,2 then puts all
            // three revisions together.
            Revision.MaxFwRevision = Revision.Current = 2;
            Revision.MinFwRevision = 0;
            Revision.Compatibility.Add("0,1,2");

            this.BusLoad = new BusLoad(0.0, 0.0);

            // The inputs are numbered 1 to 8 in creation order, all with second number 1 and a
            // null last argument. Their list positions 0..7 are what SignalInput1..8 read, so
            // SignalInput1 is kWh and SignalInput8 is power factor.
            Signal signal_ip1 = FactorySignal.GetSignal(
                                                        this,
                                                        SignalDirections.Input,
                                                        SignalModalities.In_Real_Analogue_KWh,
                                                        1,
                                                        1,
                                                        null) as Signal;
            // Every measure is HiddenToTheUser; the relay output below keeps whatever visibility
            // the factory gives it.
            signal_ip1.Visibility = Visibilities.HiddenToTheUser;
            signal_ip1.Relationship = "kWh"; 
            signal_ip1.SystemName = "kWh";
            // Each measure gets its own option object owned by this module. The object is filled
            // field by field and attached through AnalogInfo before its signal is added to the
            // list.
            OptionAnalogueSignal opt_SIP_kwH = FactoryOption.GetOption(OptionFamilies.Module_Analogue_kWh, this) as OptionAnalogueSignal;
            opt_SIP_kwH.Min_Value = 0;
            opt_SIP_kwH.Max_Value = 99999999;
            opt_SIP_kwH.Priority = SchedulerPriority.LOW_PRIORITY;
            // kWh is the only four-byte measure and is read from address 0. The two-byte measures
            // start at address 2, so no other measure here uses address 1.
            opt_SIP_kwH.ReadAddress = 0;
            opt_SIP_kwH.WriteAddress = -1;
            opt_SIP_kwH.Num_bytes = 4;
            // 0xffffffff, UInt32.MaxValue, has all four bytes set; the two-byte measures below use
            // 0x7fff instead, which is 32767, the largest signed 16-bit value.
            opt_SIP_kwH.InvalidValue = Convert.ToString(0xffffffff, CultureInfo.InvariantCulture);
            // A raw count of 12345 times the 0.1 multiplier is 1234.5 kWh.
            opt_SIP_kwH.Multiplier = 0.1;
            opt_SIP_kwH.Unit_Exponent = 1;
            opt_SIP_kwH.MeasureUnit = MeasureUnits.Kwh;
            signal_ip1.AnalogInfo = opt_SIP_kwH;
            this.ProvidedSignals[SignalDirections.Input].Add(signal_ip1);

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
            OptionAnalogueSignal opt_SIP_kWd = FactoryOption.GetOption(OptionFamilies.Module_Analogue_kWdmd, this) as OptionAnalogueSignal;
            opt_SIP_kWd.Min_Value = 0;
            opt_SIP_kWd.Max_Value = 9600;
            opt_SIP_kWd.Priority = SchedulerPriority.LOW_PRIORITY;
            // Demand power is read from address 5 although it is the second signal created. List
            // position and read address are independent, so reordering the adds changes which
            // accessor returns which measure, not the addresses.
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
            // Active power at address 4 and apparent power at address 7 share the 0 to 9600 range,
            // the two-byte width and the 0.001 multiplier of the demand measure.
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
            // Reactive power is the first measure here with a negative minimum; its range runs
            // symmetrically from -9600 to 9600, as the power factor's later runs from -100 to 100.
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
            // At the 0.001 multiplier, the 32 A maximum is a raw count of 32000, just below the
            // 32767 of the 0x7fff invalid marker.
            opt_SIP_A.Max_Value = 32;
            opt_SIP_A.Priority = SchedulerPriority.LOW_PRIORITY;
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
            opt_SIP_V.Max_Value = 300;
            opt_SIP_V.Priority = SchedulerPriority.LOW_PRIORITY;
            // Voltage comes from address 2 with multiplier 0.1, so the Max_Value of 300 matches a
            // raw count of 3000.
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
            opt_SIP_PF.Min_Value = -100;
            opt_SIP_PF.Max_Value = 100;
            opt_SIP_PF.Priority = SchedulerPriority.LOW_PRIORITY;
            // With power factor at address 6, the two-byte reads cover addresses 2 to 8 once each:
            // V 2, A 3, kW 4, demand 5, PF 6, kVA 7, kvar 8.
            opt_SIP_PF.ReadAddress = 6;
            opt_SIP_PF.WriteAddress = -1;
            opt_SIP_PF.Num_bytes = 2;
            opt_SIP_PF.InvalidValue = Convert.ToString(0x7fff, CultureInfo.InvariantCulture);
            opt_SIP_PF.Multiplier = 0.01;
            opt_SIP_PF.Unit_Exponent = 1;
            opt_SIP_PF.MeasureUnit = MeasureUnits.PF;
            signal_ip8.AnalogInfo = opt_SIP_PF;
            this.ProvidedSignals[SignalDirections.Input].Add(signal_ip8);

            // RELAY OUTPUT
            Signal signal_op1 = FactorySignal.GetSignal(
                                                        this,
                                                        SignalDirections.Output,
                                                        SignalModalities.Out_Real_Digital_Rele,
                                                        9,
                                                        1,
                                                        null) as Signal;
            // The relay takes number 9, right after the eight measures. It is the only Output
            // entry, which SignalOutput1 reads at position 0, and unlike the inputs it gets names
            // but no AnalogInfo.
            signal_op1.Relationship = "out_1";
            signal_op1.SystemName = "out_1";
            this.ProvidedSignals[SignalDirections.Output].Add(signal_op1);

            // DEFINE PROPERTIES
            Properties.Clear();
            // Clearing first leaves this option as the only property; OptionSwitchWireless,
            // WirelessProperty and ConfiguredAnalogueVariables all reach it through this key.
            Properties.Add(OptionFamilies.Module__SHDWRE16AE230_option, FactoryOption.GetOption(OptionFamilies.Module__SHDWRE16AE230_option, this));
        }
    }
}

/*
 * Models a wireless sensor with two digital switch inputs and six diagnostic signals.
 * GetNewInstance picks the restoring constructor or the new-module constructor depending on
 * whether the parameter carries a Uid, and then copies the location. OnInit sets the revision
 * data, adds the inputs and diagnostics, and registers one ModSHDWWISENXXOption under
 * Module_WindowsSensor_Wireless, which OptionSwitchWireless and WirelessProperty return. The input
 * and diagnostic accessors index their lists by add order, and OnInit uses each diagnostic
 * accessor right after the matching Add, so each diagnostic must be added before its accessor is
 * read. The module always reports zero analogue variables and zero words to the wireless layer.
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
    /// Wi sensor with 2 inputs and diagnostics
    /// </summary>
    internal class PNSHDWWISENIN1 : WiDuplineBaseV1
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="PNSHDWWISENIN1"/> class.
        /// </summary>
        public PNSHDWWISENIN1()
            : base("SHDWWISENIN1", ElementFamilies.Module__Wireless, NetworkFamilies.WiDupline)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PNSHDWWISENIN1"/> class.
        /// </summary>
        /// <param name="idToRestore">
        /// The id To Restore.
        /// </param>
        public PNSHDWWISENIN1(int idToRestore)
            : base("SHDWWISENIN1", ElementFamilies.Module__Wireless, idToRestore, NetworkFamilies.WiDupline)
        {
        }

        #endregion Constructors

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
        public static PNSHDWWISENIN1 GetNewInstance(InstanceParameter instParam)
        {
            PNSHDWWISENIN1 module = null;
            // The Uid decides the constructor, as in the meter module, and both paths then share
            // the location assignment below.
            if (instParam.Uid.HasValue)
            {
                // Un identificativo è stato assegnato: Caricamento da database
                module = new PNSHDWWISENIN1(instParam.Uid.Value);
            }
            else
            {
                // Non è stato assegnato un identificativo: Nuova periferica
                module = new PNSHDWWISENIN1();
            }

            // The location is set after construction in both branches, so the caller's location is
            // kept whichever constructor ran.
            module.CurrentLocation = instParam.Location;
            return module;
        }
        #endregion Instance

        #region Properties
        /// <summary>
        /// Gets an input shortened
        /// </summary>
        public ModuleSignal SignalInput1 { get { return this.ProvidedSignals[SignalDirections.Input][0] as ModuleSignal; } }

        /// <summary>
        /// Gets an input shortened
        /// </summary>
        public ModuleSignal SignalInput2 { get { return this.ProvidedSignals[SignalDirections.Input][1] as ModuleSignal; } }

        /// <summary>
        /// Index 0 of the diagnostic list is valid only after OnInit has added the presence signal;
        /// every diagnostic accessor relies on OnInit adding the six signals in the same order as
        /// these properties.
        /// </summary>
        public ModuleSignalDiagnostic SignalDiagnostic1Presence { get { return this.ProvidedSignals[SignalDirections.Diagnostic][0] as ModuleSignalDiagnostic; } }

        /// <summary>
        /// Index 1 holds the configuration-ok diagnostic, which is the second one OnInit adds.
        /// </summary>
        public ModuleSignalDiagnostic SignalDiagnostic2Configuration { get { return this.ProvidedSignals[SignalDirections.Diagnostic][1] as ModuleSignalDiagnostic; } }

        /// <summary>
        /// Index 2 holds the communication quality index, with a 0 to 100 percentage option read
        /// from address 13.
        /// </summary>
        public ModuleSignalDiagnostic SignalDiagnostic3QualityIndex { get { return this.ProvidedSignals[SignalDirections.Diagnostic][2] as ModuleSignalDiagnostic; } }

        /// <summary>
        /// Index 3 holds the submaster quality index, read from address 14, next to the main index
        /// at 13.
        /// </summary>
        public ModuleSignalDiagnostic SignalDiagnostic4QualityIndexSubMaster { get { return this.ProvidedSignals[SignalDirections.Diagnostic][3] as ModuleSignalDiagnostic; } }

        /// <summary>
        /// Index 4 holds the battery-low diagnostic, the only one built with a DiagnosticInfo
        /// descriptor rather than an analogue option.
        /// </summary>
        public ModuleSignalDiagnostic SignalDiagnostic5BatteryLow { get { return this.ProvidedSignals[SignalDirections.Diagnostic][4] as ModuleSignalDiagnostic; } }

        /// <summary>
        /// Index 5 holds the battery level, the last diagnostic OnInit adds.
        /// </summary>
        public ModuleSignalDiagnostic SignalDiagnostic6BatteryLevel { get { return this.ProvidedSignals[SignalDirections.Diagnostic][5] as ModuleSignalDiagnostic; } }

        /// <summary>
        /// Gets the properties of this module. The properties contain function of IO modes
        /// </summary>
        public ModSHDWWISENXXOption OptionSwitchWireless { get { return this.Properties[OptionFamilies.Module_WindowsSensor_Wireless] as ModSHDWWISENXXOption; } }

        /// <summary>
        /// Gets the configured analogue variables (none for this module)
        /// </summary>
        public override WirelessVariableAnalogInfo ConfiguredAnalogueVariables
        {
            // A new object with zero words and zero variables is returned on every read, so,
            // unlike the meter module, no user option can change what this module reports here.
            get 
            {                
                WirelessVariableAnalogInfo oper = new WirelessVariableAnalogInfo();
                oper.ConsumedWord = 0;
                oper.NumOfVariables = 0;
                return oper;
            }
        }
        /// <summary>
        /// Gets a reference to WirelessProperty configured by user
        /// </summary>
        public override OptionSwitchWireless WirelessProperty { get { return this.OptionSwitchWireless; } }
        #endregion Properties

        /// <summary>
        /// Initializes a new instance of the ModuleSignal class.
        /// </summary>
        /// <remarks>
        ///   <para>
        ///  Initialize a new generic Input/Output (Digital and Analogues).
        ///  Create the list parameters and for each parameter create the property
        ///  </para>
        ///  TypeFamily = 35;
        ///  TypeSubFamily = 32;
        ///  FW version 0 --> 0.0
        ///  FW version 1 --> 1.0
        ///  FW version 2 --> 2.0
        ///  FW version 3 --> 3.0
        /// </remarks>
        protected override void OnInit()
        {
            // base.OnInit runs before the settings below, so these values override any the base
            // sets for the same members.
            base.OnInit();

            // This module uses type family 35 and subfamily 32, with firmware revisions 0 to 3;
            // the chained assignment sets both Current and MaxFwRevision to 3.
            Revision.TypeFamily = 35;
            Revision.TypeSubFamily = 32;
            Revision.MaxFwRevision = Revision.Current = 3;
            Revision.MinFwRevision = 0;
            Revision.Compatibility.Add("0,1,2,3");

            this.BusLoad = new BusLoad(0.0, 0.0);

            // DIGITAL INPUTS 
            this.ProvidedSignals[SignalDirections.Input].Add(FactorySignal.GetSignal(
                                                                                this,
                                                                                SignalDirections.Input,
                                                                                SignalModalities.In_Real_Digital_Switch,
                                                                                1,
                                                                                1,
                                                                                null));
            // The signal is read back from index 0 right after the Add, so this cast picks up the
            // object the factory just produced; that works only if no earlier input is already in
            // the list.
            Signal signal_in1 = this.ProvidedSignals[SignalDirections.Input][0] as Signal;
            signal_in1.Relationship = "in_1";
            signal_in1.SystemName = "in_1";

            this.ProvidedSignals[SignalDirections.Input].Add(FactorySignal.GetSignal(
                                                                                this,
                                                                                SignalDirections.Input,
                                                                                SignalModalities.In_Real_Digital_Switch,
                                                                                2,
                                                                                2,
                                                                                null));
            // Index 1 holds the second input; its third and fourth factory arguments are both 2,
            // whereas every meter signal passes 1 as the fourth.
            Signal signal_in2 = this.ProvidedSignals[SignalDirections.Input][1] as Signal;
            signal_in2.Relationship = "in_2";
            signal_in2.SystemName = "in_2";

            //
            // DIAGNOSTICHE
            //
            // 1) Diagnostic presence
            this.ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(
                        this,
                        SignalDirections.Diagnostic,
                        SignalModalities.In_Real_Digital_Diagnostic_Presence,
                        SchedulerPriority.LOWEST_PRIORITY,
                        2));
            // The accessor is read right after the Add and works only because the presence signal
            // now sits at diagnostic index 0; moving these assignments above the Add would read a
            // missing or wrong entry.
            this.SignalDiagnostic1Presence.Relationship = "diagnostic_presence";
            this.SignalDiagnostic1Presence.SystemName = "diagnostic_presence";

            // 2) Diagnostic configuration
            this.ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(
                        this,
                        SignalDirections.Diagnostic,
                        SignalModalities.In_Real_Digital_Diagnostic_ConfigurationOk,
                        SchedulerPriority.LOWEST_PRIORITY,
                        3));
            this.SignalDiagnostic2Configuration.Relationship = "diagnostic_configuration_ok";
            this.SignalDiagnostic2Configuration.SystemName = "diagnostic_configuration_ok";

            // 3) Diagnostic communication quality
            Signal signal_diag3 = FactorySignal.GetDiagnosticSignal(
                                                        this,
                                                        SignalDirections.Diagnostic,
                                                        SignalModalities.In_Real_Analogue_Diagnostic_QualityIndex,
                                                        SchedulerPriority.LOWEST_PRIORITY,
                                                        4) as Signal;
            // The quality index option is configured and attached before the signal is added, and
            // the accessor then reads the signal back at index 2.
            OptionAnalogueSignal opt_diag3 = FactoryOption.GetOption(OptionFamilies.Module_Analogue_QualityIndex, this) as OptionAnalogueSignal;
            opt_diag3.Min_Value = 0;
            opt_diag3.Max_Value = 100;
            opt_diag3.Priority = SchedulerPriority.LOW_PRIORITY;
            // This is a one-byte value at address 13, a percentage from 0 to 100 with multiplier
            // 1; the submaster index below uses the same settings at address 14.
            opt_diag3.ReadAddress = 13;
            // 0xffffffff converts to the string 4294967295, which is the invalid marker for all
            // three analogue diagnostics in this module.
            opt_diag3.InvalidValue = Convert.ToString(0xffffffff, CultureInfo.InvariantCulture);
            opt_diag3.WriteAddress = -1;
            opt_diag3.Num_bytes = 1;
            opt_diag3.Multiplier = 1;
            opt_diag3.Unit_Exponent = 1;
            opt_diag3.MeasureUnit = MeasureUnits.Percentage;
            signal_diag3.AnalogInfo = opt_diag3;
            this.ProvidedSignals[SignalDirections.Diagnostic].Add(signal_diag3);
            this.SignalDiagnostic3QualityIndex.Relationship = "diagnostic_qi";
            this.SignalDiagnostic3QualityIndex.SystemName = "diagnostic_qi";

            // Diagnostic QI communication submaster wireless daisy
            Signal signal_diag4 = FactorySignal.GetDiagnosticSignal(
        this,
        SignalDirections.Diagnostic,
        SignalModalities.In_Real_Analogue_Diagnostic_SubMaster_WiDup_QualityIndex,
        SchedulerPriority.LOWEST_PRIORITY,
        5) as Signal;
            // The second quality index requests its own option from the same family instead of
            // reusing opt_diag3.
            OptionAnalogueSignal opt_diag4 = FactoryOption.GetOption(OptionFamilies.Module_Analogue_QualityIndex, this) as OptionAnalogueSignal;
            opt_diag4.Min_Value = 0;
            opt_diag4.Max_Value = 100;
            opt_diag4.Priority = SchedulerPriority.LOW_PRIORITY;
            opt_diag4.ReadAddress = 14;
            opt_diag4.InvalidValue = Convert.ToString(0xffffffff, CultureInfo.InvariantCulture);
            opt_diag4.WriteAddress = -1;
            opt_diag4.Num_bytes = 1;
            opt_diag4.Multiplier = 1;
            opt_diag4.Unit_Exponent = 1;
            opt_diag4.MeasureUnit = MeasureUnits.Percentage;
            signal_diag4.AnalogInfo = opt_diag4;
            this.ProvidedSignals[SignalDirections.Diagnostic].Add(signal_diag4);
            this.SignalDiagnostic4QualityIndexSubMaster.Relationship = "diagnostic_qi_submaster";
            this.SignalDiagnostic4QualityIndexSubMaster.SystemName = "diagnostic_qi_submaster";

            // Diagnostica battery low
            DiagnosticInfo digInfoLowBattery = new DiagnosticInfoDigitalModule(12, DiagnosticInfoDigitalModule.DataLength.Byte, 1, 0);
            // The battery-low diagnostic uses the factory overload that takes the DiagnosticInfo
            // built just above, so no analogue option is attached to it.
            this.ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(
                                                                                                        this,
                                                                                                        SignalDirections.Diagnostic,
                                                                                                        SignalModalities.In_Real_Digital_Diagnostic_BatteryLow,
                                                                                                        SchedulerPriority.LOWEST_PRIORITY,
                                                                                                        digInfoLowBattery,
                                                                                                        6));
            this.SignalDiagnostic5BatteryLow.Relationship = "diagnostic_battery_low";
            this.SignalDiagnostic5BatteryLow.SystemName = "diagnostic_battery_low";

            // Diagnostic Battery level
            Signal signal_diag6 = FactorySignal.GetDiagnosticSignal(
                                                        this,
                                                        SignalDirections.Diagnostic,
                                                        SignalModalities.In_Real_Analogue_Diagnostic_Battery_Level,
                                                        SchedulerPriority.LOWEST_PRIORITY,
                                                        7) as Signal;
            OptionAnalogueSignal opt_diag6 = FactoryOption.GetOption(OptionFamilies.Module_Analogue_BatteryLevel, this) as OptionAnalogueSignal;
            opt_diag6.Min_Value = 0;
            opt_diag6.Max_Value = 4;
            opt_diag6.Priority = SchedulerPriority.LOW_PRIORITY;
            // The battery level is read as 2 bytes from address 16, the highest read address in
            // this module.
            opt_diag6.ReadAddress = 16;
            opt_diag6.InvalidValue = Convert.ToString(0xffffffff, CultureInfo.InvariantCulture);
            opt_diag6.WriteAddress = -1;
            opt_diag6.Num_bytes = 2;
            // With a multiplier of 0.01, the volt unit and a maximum of 4, this has the narrowest
            // range of any analogue signal in the module.
            opt_diag6.Multiplier = 0.01;
            opt_diag6.Unit_Exponent = 1;
            opt_diag6.MeasureUnit = MeasureUnits.Volt;
            signal_diag6.AnalogInfo = opt_diag6;
            this.ProvidedSignals[SignalDirections.Diagnostic].Add(signal_diag6);
            // This sixth and last diagnostic sits at index 5, which SignalDiagnostic6BatteryLevel
            // reads here right after the Add.
            this.SignalDiagnostic6BatteryLevel.Relationship = "diagnostic_battery_level";
            this.SignalDiagnostic6BatteryLevel.SystemName = "diagnostic_battery_level";

            // DEFINE PROPERTIES
            Properties.Clear();
            // The option is cast with `as` and configured before it is added, so the instance
            // stored under Module_WindowsSensor_Wireless already has InputSleepTime set to 0 when
            // OptionSwitchWireless and WirelessProperty read it back by this key.
            var optWifi = FactoryOption.GetOption(OptionFamilies.Module_WindowsSensor_Wireless, this) as ModSHDWWISENXXOption;
            optWifi.InputSleepTime = 0;
            Properties.Add(OptionFamilies.Module_WindowsSensor_Wireless, optWifi);
        }
    }
}

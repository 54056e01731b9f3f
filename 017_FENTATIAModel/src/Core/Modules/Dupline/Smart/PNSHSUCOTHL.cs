/*
 * Models a Smart Dupline environmental-sensor module with CO2, temperature, humidity and
 * bus-voltage inputs, plus three diagnostic signals. GetNewInstance builds the module and sets its
 * location. OnInit first calls base.OnInit, then sets the revision data and bus load. For each
 * signal it gets the signal from FactorySignal, attaches an OptionAnalogueSignal from
 * FactoryOption that gives the read address, byte count, range and unit, and appends the signal to
 * ProvidedSignals. The shortcut properties at the end read those lists by position, so they depend
 * on the order in which OnInit adds signals. Finally the property set is reset so that it holds a
 * CO2 option with default thresholds.
 */
using System;
using System.Globalization;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;
using FENTATIA.Model.Templates;
using FENTATIA.Model.Factories;

namespace FENTATIA.Model.Core.Modules.Dupline.Smart
{
    /// <summary>
    /// ProvidedSignals, Properties, Revision, BusLoad and CurrentLocation are all inherited; only
    /// the code string and the two families are chosen here.
    /// </summary>
    internal class PNSHSUCOTHL: SmartDuplineBase
    {
        #region constructor
        public PNSHSUCOTHL() : base("SHSUCOTHL", ElementFamilies.Module__EnvironmentalSensor, NetworkFamilies.SmartDupline) { }
        /// <summary>
        /// Both constructors pass the same code string and families; the int overload also forwards
        /// idToRestore to the base constructor.
        /// </summary>
        public PNSHSUCOTHL(int idToRestore) : base("SHSUCOTHL", ElementFamilies.Module__EnvironmentalSensor, idToRestore, NetworkFamilies.SmartDupline) { }
        #endregion
        #region properties
        /// <summary>
        /// Looks up the Module_CO2 entry that OnInit stores in Properties; the as cast yields null
        /// if that entry is not an OptionCO2Module.
        /// </summary>
        public OptionCO2Module OptionCO2Module => Properties[OptionFamilies.Module_CO2] as OptionCO2Module;
        #endregion
        #region methods
        /// <summary>
        /// Uid is nullable: with a value, the restoring constructor receives it; with null, the
        /// parameterless constructor is used. Location is copied in both cases once the object
        /// exists.
        /// </summary>
        public static PNSHSUCOTHL GetNewInstance(InstanceParameter instParam)
        {
            PNSHSUCOTHL DPLModule = null;

            if (instParam.Uid != null)
            {
                DPLModule = new PNSHSUCOTHL((int)instParam.Uid);
            }
            else
                DPLModule = new PNSHSUCOTHL();

            DPLModule.CurrentLocation = instParam.Location;
            return DPLModule;
        }
        protected override void OnInit()
        {
            base.OnInit();

            // The chained assignment on the next line sets Current and MaxFwRevision both to 6,
            // and MinFwRevision 0 then gives a firmware range of 0 to 6.
            Revision.TypeFamily = 21;
            Revision.TypeSubFamily = 160;
            Revision.Current = Revision.MaxFwRevision = 6;
            Revision.MinFwRevision = 0;
            Revision.Compatibility.Add("0,1,2,3,4,5,6,7");

            BusLoad = new BusLoad(7, 5.5);

            Signal sig;
            // CO2 input
            sig = FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Analogue_Co2, 1, 1) as Signal;
            // Only the CO2 signal sets ProviderRelatedPropertyKey, which ties it to the
            // Module_Analogue_Co2 option family.
            sig.ProviderRelatedPropertyKey = OptionFamilies.Module_Analogue_Co2;
            sig.Relationship = "co2";
            sig.SystemName = "co2";

            // Two bytes are read from address 8, with a range of 0 to 2000 ppm and a multiplier of
            // 1. WriteAddress is -1 on every signal option in this method.
            var optAnalogicSignIn = FactoryOption.GetOption(OptionFamilies.Module_Analogue_Co2, this) as OptionAnalogueSignal;
            optAnalogicSignIn.Min_Value = 0;
            optAnalogicSignIn.Max_Value = 2000;
            optAnalogicSignIn.Priority = SchedulerPriority.LOW_PRIORITY;
            optAnalogicSignIn.ReadAddress = 8;
            optAnalogicSignIn.WriteAddress = -1;
            optAnalogicSignIn.Num_bytes = 2;
            // The invalid marker is stored as a decimal string formatted with the invariant
            // culture, so the text does not vary with the machine's locale.
            optAnalogicSignIn.InvalidValue = Convert.ToString(0x7fff, CultureInfo.InvariantCulture);
            optAnalogicSignIn.MeasureUnit = FENTATIA.Common.MeasureUnits.PartsPerMillion;
            optAnalogicSignIn.Multiplier = 1;
            optAnalogicSignIn.Unit_Exponent = 1;

            // The option is attached before Add, so the signal is complete when it enters the
            // list. It becomes input index 0, which SignalInput1Co2 reads.
            sig.AnalogInfo = optAnalogicSignIn;
            ProvidedSignals[SignalDirections.Input].Add(sig);

            // Temperature input
            sig = FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Analogue_Temp, 2, 2) as Signal;
            sig.Relationship = "temperature";
            sig.SystemName = "temperature";

            var optAnalogicSignIn2 = FactoryOption.GetOption(OptionFamilies.Module_Analogue_Temperature, this) as OptionAnalogueSignal;
            // The range is -40 to 80 with multiplier 0.1. If the two-byte raw reading is scaled by
            // Multiplier, a raw 235 gives 23.5 °C.
            optAnalogicSignIn2.Min_Value = -40;
            optAnalogicSignIn2.Max_Value = 80;
            optAnalogicSignIn2.Multiplier = 0.1;
            optAnalogicSignIn2.ReadAddress = 4;
            optAnalogicSignIn2.Priority = SchedulerPriority.LOW_PRIORITY;
            optAnalogicSignIn2.Unit_Exponent = 1;
            optAnalogicSignIn2.Num_bytes = 2;
            optAnalogicSignIn2.InvalidValue = Convert.ToString(0x7fff, CultureInfo.InvariantCulture);
            optAnalogicSignIn2.WriteAddress = -1;
            optAnalogicSignIn2.MeasureUnit = FENTATIA.Common.MeasureUnits.CelsiusDegrees;

            // This becomes input index 1, which SignalInput2Temp reads.
            sig.AnalogInfo = optAnalogicSignIn2;
            ProvidedSignals[SignalDirections.Input].Add(sig);

            // Humidity input
            sig = FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Analogue_Humidity, 3, 3) as Signal;
            sig.Relationship = "humidity";
            sig.SystemName = "humidity";

            var optAnalogicSignIn3 = FactoryOption.GetOption(OptionFamilies.Module_Analogue_Humidity, this) as OptionAnalogueSignal;
            // The range is 0 to 100 from read address 6, scaled in tenths like temperature.
            optAnalogicSignIn3.Min_Value = 0;
            optAnalogicSignIn3.Max_Value = 100;
            optAnalogicSignIn3.Multiplier = 0.1;
            optAnalogicSignIn3.ReadAddress = 6;
            optAnalogicSignIn3.Priority = SchedulerPriority.LOW_PRIORITY;
            optAnalogicSignIn3.Unit_Exponent = 1;
            optAnalogicSignIn3.Num_bytes = 2;
            optAnalogicSignIn3.InvalidValue = Convert.ToString(0x7fff, CultureInfo.InvariantCulture);
            optAnalogicSignIn3.WriteAddress = -1;
            optAnalogicSignIn3.MeasureUnit = FENTATIA.Common.MeasureUnits.Humidity;

            // Added third, so this is input index 2, which SignalInput2Hum reads.
            sig.AnalogInfo = optAnalogicSignIn3;
            ProvidedSignals[SignalDirections.Input].Add(sig);

            // VBus input
            sig = FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Analogue_Vbus, 6, 1) as Signal;

            // Bus voltage allows 0 to 65535 with multiplier 0.1. Its invalid marker is the decimal
            // string of UInt32.MaxValue, not the marker used by the three sensor inputs.
            var optAnalogicVBus = FactoryOption.GetOption(OptionFamilies.Module_Analogue_VBus, this) as OptionAnalogueSignal;
            optAnalogicVBus.Min_Value = 0;
            optAnalogicVBus.Max_Value = 65535;
            optAnalogicVBus.Priority = SchedulerPriority.LOW_PRIORITY;
            optAnalogicVBus.ReadAddress = 12;
            optAnalogicVBus.InvalidValue = Convert.ToString(UInt32.MaxValue, CultureInfo.InvariantCulture);
            optAnalogicVBus.WriteAddress = -1;
            optAnalogicVBus.Num_bytes = 2;
            optAnalogicVBus.Multiplier = 0.1;
            optAnalogicVBus.Unit_Exponent = 1;
            optAnalogicVBus.MeasureUnit = FENTATIA.Common.MeasureUnits.Volt;

            sig.AnalogInfo = optAnalogicVBus;
            // Relationship and SystemName are set after Add. This still works because the list
            // holds this same sig object, which sits at input index 3 for SignalInputVBus.
            ProvidedSignals[SignalDirections.Input].Add(sig);
            sig.Relationship = "vbus";
            sig.SystemName = "vbus";


            // Diagnostic presence
            ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic,
                                                                            SignalModalities.In_Real_Digital_Diagnostic_Presence,
                                                                            SchedulerPriority.LOWEST_PRIORITY, 3, 1));
            // The shortcut reads diagnostic index 0, so this relies on the presence signal just
            // added being the first diagnostic entry.
            SignalDiagnostic1Presence.Relationship = "diagnostic_presence";
            SignalDiagnostic1Presence.SystemName = "diagnostic_presence";

            // Diagnostic configuration
            ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic,
                                                                            SignalModalities.In_Real_Digital_Diagnostic_ConfigurationOk,
                                                                            SchedulerPriority.LOWEST_PRIORITY, 4, 1));
            // The shortcut reads diagnostic index 1, so this relies on the configuration signal
            // being the second entry.
            SignalDiagnostic2Configuration.Relationship = "diagnostic_configuration_ok";
            SignalDiagnostic2Configuration.SystemName = "diagnostic_configuration_ok";

            // QualityIndex
            sig = FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic,
                                                                SignalModalities.In_Real_Analogue_Diagnostic_QualityIndex,
                                                                SchedulerPriority.LOWEST_PRIORITY, 5, 1) as Signal;

            // The quality index is a single byte at read address 3, from 0 to 100 percent, with no
            // scaling.
            var optAnalogicSignDiag = FactoryOption.GetOption(OptionFamilies.Module_Analogue_QualityIndex, this) as OptionAnalogueSignal;
            optAnalogicSignDiag.Min_Value = 0;
            optAnalogicSignDiag.Max_Value = 100;
            optAnalogicSignDiag.Priority = SchedulerPriority.LOW_PRIORITY;
            optAnalogicSignDiag.ReadAddress = 3;
            optAnalogicSignDiag.InvalidValue = Convert.ToString(UInt32.MaxValue, CultureInfo.InvariantCulture);
            optAnalogicSignDiag.WriteAddress = -1;
            optAnalogicSignDiag.Num_bytes = 1;
            optAnalogicSignDiag.Multiplier = 1;
            optAnalogicSignDiag.Unit_Exponent = 1;
            optAnalogicSignDiag.MeasureUnit = FENTATIA.Common.MeasureUnits.Percentage;

            sig.AnalogInfo = optAnalogicSignDiag;
            // Added third, so SignalDiagnostic3QualityIndex at index 2 finds it when its names are
            // set just below.
            ProvidedSignals[SignalDirections.Diagnostic].Add(sig);
            SignalDiagnostic3QualityIndex.Relationship = "diagnostic_qi";
            SignalDiagnostic3QualityIndex.SystemName = "diagnostic_qi";

            // Clearing drops whatever the property set held up to this point.
            Properties.Clear();

            // Defaults are set next: green-to-yellow at 800, yellow-to-red at 1200, backlight
            // timeout 10, and the three Home flags off. Each line repeats the as cast, so a result
            // that is not an OptionCO2Module would throw NullReferenceException at the first
            // assignment.
            var option = FactoryOption.GetOption(OptionFamilies.Module_CO2, this);
            (option as OptionCO2Module).GreenToYellowThreshold = 800;
            (option as OptionCO2Module).YellowToRedThreshold = 1200;
            (option as OptionCO2Module).BackLightTimeout = 10;
            (option as OptionCO2Module).HomeTemperature = false;
            (option as OptionCO2Module).HomeHumidity = false;
            (option as OptionCO2Module).HomeCO2 = false;
            // The option is stored under Module_CO2, the key the OptionCO2Module property reads.
            Properties.Add(OptionFamilies.Module_CO2, option);
        }

        #endregion

        #region Shortcut   

        /// <summary>
        /// Returns the V-Bus signal of the module. 
        /// </summary>
        public ModuleSignal SignalInputVBus => ProvidedSignals[SignalDirections.Input][3] as ModuleSignal;

        /// <summary>
        /// Returns the presence diagnostic signal of the module. 
        /// </summary>
        public ModuleSignalDiagnostic SignalDiagnostic1Presence => ProvidedSignals[SignalDirections.Diagnostic][0] as ModuleSignalDiagnostic;

        /// <summary>
        /// Returns the configuration diagnostic signal of the module. 
        /// </summary>
        public ModuleSignalDiagnostic SignalDiagnostic2Configuration => ProvidedSignals[SignalDirections.Diagnostic][1] as ModuleSignalDiagnostic;

        /// <summary>
        /// Returns the QualityIndex diagnostic signal of the module. 
        /// </summary>
        public ModuleSignalDiagnostic SignalDiagnostic3QualityIndex => ProvidedSignals[SignalDirections.Diagnostic][2] as ModuleSignalDiagnostic;

        /// <summary>
        /// Returns the CO2 signal of the module. 
        /// </summary>
        public ModuleSignal SignalInput1Co2 => ProvidedSignals[SignalDirections.Input][0] as ModuleSignal;

        /// <summary>
        /// Returns the Temperature signal of the module. 
        /// </summary>
        public ModuleSignal SignalInput2Temp => ProvidedSignals[SignalDirections.Input][1] as ModuleSignal;
        /// <summary>
        /// Reads input index 2, which is the humidity signal added third in OnInit.
        /// </summary>
        public ModuleSignal SignalInput2Hum => ProvidedSignals[SignalDirections.Input][2] as ModuleSignal;
        #endregion Shortcut
    }
}

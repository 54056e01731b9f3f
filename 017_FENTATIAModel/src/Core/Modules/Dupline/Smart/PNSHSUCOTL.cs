/*
 * Models a Smart Dupline environmental-sensor module with CO2, temperature and bus-voltage inputs,
 * plus three diagnostic signals. GetNewInstance builds the module and sets its location. OnInit
 * calls base.OnInit, sets the revision data and bus load, then creates each signal through
 * FactorySignal. It attaches an OptionAnalogueSignal from FactoryOption describing how the value
 * is read and scaled, and appends the signal to ProvidedSignals. The shortcut properties index
 * those lists by position, so they depend on the order of the Add calls. Last, the property set is
 * reset so that it holds a CO2 option with default thresholds.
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
    /// ProvidedSignals, Properties, Revision, BusLoad and CurrentLocation are all inherited; this
    /// class chooses only the code string and the two families.
    /// </summary>
    internal class PNSHSUCOTL: SmartDuplineBase
    {
        #region constructor
        public PNSHSUCOTL() : base("SHSUCOTL", ElementFamilies.Module__EnvironmentalSensor, NetworkFamilies.SmartDupline) { }
        /// <summary>
        /// The int overload forwards idToRestore to the base constructor; both overloads pass the
        /// same code string and families.
        /// </summary>
        public PNSHSUCOTL(int idToRestore) : base("SHSUCOTL", ElementFamilies.Module__EnvironmentalSensor, idToRestore, NetworkFamilies.SmartDupline) { }
        #endregion
        #region properties
        /// <summary>
        /// Returns the Module_CO2 entry that OnInit adds to Properties, or null if that entry is
        /// not an OptionCO2Module.
        /// </summary>
        public OptionCO2Module OptionCO2Module => Properties[OptionFamilies.Module_CO2] as OptionCO2Module;
        #endregion
        #region methods
        /// <summary>
        /// A Uid with a value goes to the restoring constructor, and null selects the parameterless
        /// one. Location is copied afterwards in either case.
        /// </summary>
        public static PNSHSUCOTL GetNewInstance(InstanceParameter instParam)
        {
            PNSHSUCOTL DPLModule = null;

            if (instParam.Uid != null)
            {
                DPLModule = new PNSHSUCOTL((int)instParam.Uid);
            }
            else
                DPLModule = new PNSHSUCOTL();

            DPLModule.CurrentLocation = instParam.Location;
            return DPLModule;
        }
        protected override void OnInit()
        {
            base.OnInit();

            Revision.TypeFamily = 21;
            Revision.TypeSubFamily = 144;
            // The chained assignment sets Current and MaxFwRevision both to 6; with MinFwRevision
            // 0 the firmware range is 0 to 6.
            Revision.Current = Revision.MaxFwRevision = 6;
            Revision.MinFwRevision = 0;
            Revision.Compatibility.Add("0,1,2,3,4,5,6,7");

            BusLoad = new BusLoad(7, 5.5);

            Signal sig;
            // CO2 input
            sig = FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Analogue_Co2, 1, 1) as Signal;
            // The CO2 signal is the only one here that sets ProviderRelatedPropertyKey.
            sig.ProviderRelatedPropertyKey = OptionFamilies.Module_Analogue_Co2;
            sig.Relationship = "co2";
            sig.SystemName = "co2";

            // Two bytes are read from address 8, with a range of 0 to 2000 ppm and a multiplier of
            // 1. WriteAddress is -1 on every option in this method.
            var optAnalogicSignIn = FactoryOption.GetOption(OptionFamilies.Module_Analogue_Co2, this) as OptionAnalogueSignal;
            optAnalogicSignIn.Min_Value = 0;
            optAnalogicSignIn.Max_Value = 2000;
            optAnalogicSignIn.Priority = SchedulerPriority.LOW_PRIORITY;
            optAnalogicSignIn.ReadAddress = 8;
            optAnalogicSignIn.WriteAddress = -1;
            optAnalogicSignIn.Num_bytes = 2;
            // The marker is written as an invariant-culture decimal string, so it reads the same
            // under any locale.
            optAnalogicSignIn.InvalidValue = Convert.ToString(0x7fff, CultureInfo.InvariantCulture);
            optAnalogicSignIn.MeasureUnit = FENTATIA.Common.MeasureUnits.PartsPerMillion;
            optAnalogicSignIn.Multiplier = 1;
            optAnalogicSignIn.Unit_Exponent = 1;

            sig.AnalogInfo = optAnalogicSignIn;
            // This becomes input index 0, which SignalInput1Co2 reads.
            ProvidedSignals[SignalDirections.Input].Add(sig);

            // Temperature input
            sig = FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Analogue_Temp, 2, 2) as Signal;
            sig.Relationship = "temperature";
            sig.SystemName = "temperature";

            var optAnalogicSignIn2 = FactoryOption.GetOption(OptionFamilies.Module_Analogue_Temperature, this) as OptionAnalogueSignal;
            // The range is -40 to 80 with multiplier 0.1 at read address 4. If the raw value is
            // scaled by Multiplier, a raw 235 gives 23.5 °C.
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

            sig.AnalogInfo = optAnalogicSignIn2;
            // This becomes input index 1, which SignalInput2Temp reads.
            ProvidedSignals[SignalDirections.Input].Add(sig);

            // VBus input
            sig = FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Analogue_Vbus, 6, 1) as Signal;

            // Bus voltage allows 0 to 65535 with multiplier 0.1. Its invalid marker is the decimal
            // string of UInt32.MaxValue.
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
            // This module has no humidity input, so bus voltage lands at input index 2, the index
            // SignalInputVBus reads. The names set after Add still apply because the list holds
            // this same object.
            ProvidedSignals[SignalDirections.Input].Add(sig);
            sig.Relationship = "vbus";
            sig.SystemName = "vbus";


            // Diagnostic presence
            ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic,
                                                                            SignalModalities.In_Real_Digital_Diagnostic_Presence,
                                                                            SchedulerPriority.LOWEST_PRIORITY, 3, 1));
            // SignalDiagnostic1Presence reads diagnostic index 0, so this relies on the presence
            // signal being the first diagnostic entry.
            SignalDiagnostic1Presence.Relationship = "diagnostic_presence";
            SignalDiagnostic1Presence.SystemName = "diagnostic_presence";

            // Diagnostic configuration
            ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic,
                                                                            SignalModalities.In_Real_Digital_Diagnostic_ConfigurationOk,
                                                                            SchedulerPriority.LOWEST_PRIORITY, 4, 1));
            // This relies on the configuration signal sitting at diagnostic index 1.
            SignalDiagnostic2Configuration.Relationship = "diagnostic_configuration_ok";
            SignalDiagnostic2Configuration.SystemName = "diagnostic_configuration_ok";

            // QualityIndex
            sig = FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic,
                                                                SignalModalities.In_Real_Analogue_Diagnostic_QualityIndex,
                                                                SchedulerPriority.LOWEST_PRIORITY, 5, 1) as Signal;

            // A single byte at read address 3 gives the range 0 to 100 percent, with no scaling.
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
            // The third diagnostic entry sits at index 2, where SignalDiagnostic3QualityIndex
            // finds it for the naming just below.
            ProvidedSignals[SignalDirections.Diagnostic].Add(sig);
            SignalDiagnostic3QualityIndex.Relationship = "diagnostic_qi";
            SignalDiagnostic3QualityIndex.SystemName = "diagnostic_qi";

            // Clearing drops whatever the property set held up to this point.
            Properties.Clear();

            // Defaults are green-to-yellow 800, yellow-to-red 1200, backlight timeout 10, and all
            // Home flags false. The repeated as cast would throw NullReferenceException on the
            // first assignment if the factory returned another type.
            var option = FactoryOption.GetOption(OptionFamilies.Module_CO2, this);
            (option as OptionCO2Module).GreenToYellowThreshold = 800;
            (option as OptionCO2Module).YellowToRedThreshold = 1200;
            (option as OptionCO2Module).BackLightTimeout = 10;
            (option as OptionCO2Module).HomeTemperature = false;
            (option as OptionCO2Module).HomeHumidity = false;
            (option as OptionCO2Module).HomeCO2 = false;
            // The option is stored under Module_CO2, which the OptionCO2Module property reads.
            Properties.Add(OptionFamilies.Module_CO2, option);
        }

        #endregion

        #region Shortcut   

        /// <summary>
        /// Returns the V-Bus signal of the module. 
        /// </summary>
        public ModuleSignal SignalInputVBus => ProvidedSignals[SignalDirections.Input][2] as ModuleSignal;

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
        #endregion Shortcut
    }
}

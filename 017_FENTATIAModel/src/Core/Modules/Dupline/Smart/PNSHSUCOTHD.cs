/*
 * Describes a Smart Dupline environmental sensor module built like PNSHSUCOTH, but with
 * TypeSubFamily 0x60, a bus load of (6, 5.5) and one configurable CO2 option. GetNewInstance
 * creates the object, restoring an id when the parameter has one, and sets its location. OnInit
 * runs after base.OnInit and fills the Input list with CO2, temperature, humidity and VBus. It
 * fills the Diagnostic list with presence, configuration and quality index, each analogue signal
 * carrying an option for address, size, range, scaling and invalid marker. It then empties
 * Properties and stores a single OptionCO2Module, which the OptionCO2Module property reads back by
 * key.
 */
using System;
using System.Globalization;

using FENTATIA.Common;
using FENTATIA.Model.Common;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;
using FENTATIA.Model.Templates;

namespace FENTATIA.Model.Core.Modules.Dupline.Smart
{
    internal class PNSHSUCOTHD : SmartDuplineBase
    {
        #region Constructors
        /// <summary>
        /// Passes no id to the base; the restoring constructor below differs only by forwarding
        /// idToRestore.
        /// </summary>
        public PNSHSUCOTHD() : base("SHSUCOTHD", ElementFamilies.Module__EnvironmentalSensor, NetworkFamilies.SmartDupline)
        { }

		/// <summary>
		/// GetNewInstance calls this one whenever the instance parameter carries a Uid.
		/// </summary>
		public PNSHSUCOTHD(int idToRestore) : base("SHSUCOTHD", ElementFamilies.Module__EnvironmentalSensor, idToRestore, NetworkFamilies.SmartDupline)
        { }
        #endregion

        #region API

        /// <summary>
        /// Looks up the entry stored under the Module_CO2 key, the same key OnInit uses when adding
        /// it; after OnInit that is the only entry, since Properties is cleared just before. The as
        /// cast gives null for a value of another type.
        /// </summary>
        public OptionCO2Module OptionCO2Module { get { return Properties[OptionFamilies.Module_CO2] as OptionCO2Module; } }

        // Factory Method
        public static PNSHSUCOTHD GetNewInstance(InstanceParameter instParam)
        {
            PNSHSUCOTHD result;

            // A Uid such as 42 leads to new PNSHSUCOTHD(42); a null Uid uses the id-less
            // constructor.
            if(instParam.Uid != null)
            {
                result = new PNSHSUCOTHD(instParam.Uid.Value);
            }
            else
            {
                result = new PNSHSUCOTHD();
            }

            // Set after either branch, so every returned instance has its location.
            result.CurrentLocation = instParam.Location;
            return result;

        }
        #endregion

        #region Init & Dispose
        protected override void OnInit()
        {
            // Runs first so the assignments below are applied over anything the base set, and the
            // later Clear removes base properties.
            base.OnInit();

            Revision.TypeFamily = 21;
            Revision.TypeSubFamily = 0x60;
            // The inner assignment is an expression whose value is 6, so Current and MaxFwRevision
            // both become 6.
            Revision.Current = (Revision.MaxFwRevision = 6);
            Revision.MinFwRevision = 0;
            Revision.Compatibility.Add("0,1,2,3,4,5,6,7");
            // Differs from PNSHSUCOTH's BusLoad(5, 5.5) only in the first argument.
            BusLoad = new BusLoad(6, 5.5);

            // --- PROVIDED SIGNALS ---
            // ANALOG INPUT
            Signal in1_Co2 = FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Analogue_Co2, 1, 1) as Signal;
            // As in PNSHSUCOTH, only the CO2 signal gets a ProviderRelatedPropertyKey in this
            // method.
            in1_Co2.ProviderRelatedPropertyKey = OptionFamilies.Module_Analogue_Co2;
            in1_Co2.Relationship = "co2";
            in1_Co2.SystemName = "co2";
            // A null from any as cast in this method would make the next member assignment throw
            // NullReferenceException.
            OptionAnalogueSignal analOption_Co2 =  FactoryOption.GetOption(OptionFamilies.Module_Analogue_Co2, this) as OptionAnalogueSignal;
            analOption_Co2.Min_Value = 000;
            analOption_Co2.Max_Value = 2000;
            analOption_Co2.Priority = SchedulerPriority.LOW_PRIORITY;
            analOption_Co2.ReadAddress = 8;
            analOption_Co2.WriteAddress = -1;
            analOption_Co2.Num_bytes = 2;
            // InvariantCulture makes this the text "32767" regardless of the current culture.
            analOption_Co2.InvalidValue = Convert.ToString(0x7FFF, CultureInfo.InvariantCulture);
            analOption_Co2.MeasureUnit = MeasureUnits.PartsPerMillion;
            analOption_Co2.Multiplier = 1;
            analOption_Co2.Unit_Exponent = 1;
            in1_Co2.AnalogInfo = analOption_Co2;
            ProvidedSignals[SignalDirections.Input].Add(in1_Co2);
            

            // Inputs go in as CO2, temperature, humidity, VBus, so they occupy indexes 0 to 3,
            // matching the accessors at the end.
            Signal in2_Temp = FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Analogue_Temp, 2, 2) as Signal;
            in2_Temp.Relationship = "temperature";
            in2_Temp.SystemName = "temperature";
            OptionAnalogueSignal analOption_Temperature = FactoryOption.GetOption(OptionFamilies.Module_Analogue_Temperature, this) as OptionAnalogueSignal;
            analOption_Temperature.Min_Value = -40;
            analOption_Temperature.Max_Value = 80;
            analOption_Temperature.Multiplier = 0.1;
            analOption_Temperature.ReadAddress = 4;
            analOption_Temperature.Priority = SchedulerPriority.LOW_PRIORITY;
            analOption_Temperature.Unit_Exponent = 1;
            analOption_Temperature.Num_bytes = 2;
            analOption_Temperature.InvalidValue = Convert.ToString(0x7FFF, CultureInfo.InvariantCulture);
            analOption_Temperature.WriteAddress = -1;
            analOption_Temperature.MeasureUnit = MeasureUnits.CelsiusDegrees;
            in2_Temp.AnalogInfo = analOption_Temperature;
            ProvidedSignals[SignalDirections.Input].Add(in2_Temp);

            Signal in3_Hum = FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Analogue_Humidity, 3, 3) as Signal;
            in3_Hum.Relationship = "humidity";
            in3_Hum.SystemName = "humidity";
            OptionAnalogueSignal analOption_Humidity = FactoryOption.GetOption(OptionFamilies.Module_Analogue_Humidity, this) as OptionAnalogueSignal;
            analOption_Humidity.Min_Value = 0;
            analOption_Humidity.Max_Value = 100;
            analOption_Humidity.Multiplier = 0.1;
            analOption_Humidity.ReadAddress = 6;
            analOption_Humidity.Priority = SchedulerPriority.LOW_PRIORITY;
            analOption_Humidity.Unit_Exponent = 1;
            analOption_Humidity.Num_bytes = 2;
            analOption_Humidity.InvalidValue = Convert.ToString(0x7FFF, CultureInfo.InvariantCulture);
            analOption_Humidity.WriteAddress = -1;
            analOption_Humidity.MeasureUnit = MeasureUnits.Humidity;
            in3_Hum.AnalogInfo = analOption_Humidity;
            ProvidedSignals[SignalDirections.Input].Add(in3_Hum);

            // (sys) VBUS.
            Signal in6_Vbus = FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Analogue_Vbus, 6, 1) as Signal;
            OptionAnalogueSignal analOption_Vbus = FactoryOption.GetOption(OptionFamilies.Module_Analogue_VBus, this) as OptionAnalogueSignal;
            analOption_Vbus.Min_Value  =       0;
            analOption_Vbus.Max_Value  = 65535;
            analOption_Vbus.Priority = SchedulerPriority.LOW_PRIORITY;
            analOption_Vbus.ReadAddress = 12;
            // The VBus and quality-index markers are uint.MaxValue as text, "4294967295", while
            // the sensor inputs use "32767".
            analOption_Vbus.InvalidValue = Convert.ToString(uint.MaxValue, CultureInfo.InvariantCulture);
            analOption_Vbus.WriteAddress = -1;
            analOption_Vbus.Num_bytes = 2;
            analOption_Vbus.Multiplier = 0.1;
            analOption_Vbus.Unit_Exponent = 1;
            analOption_Vbus.MeasureUnit = MeasureUnits.Volt;
            in6_Vbus.AnalogInfo = analOption_Vbus;
            ProvidedSignals[SignalDirections.Input].Add(in6_Vbus);
            in6_Vbus.Relationship = "vbus";
            in6_Vbus.SystemName = "vbus";

            // DIAGNOSTIC SIGNALS
            // (sys) Diagnostic PRESENCE signal  
            ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_Presence, SchedulerPriority.LOWEST_PRIORITY, 3, 1));
            SignalDiagnostic1Presence.Relationship = "diagnostic_presence";
            SignalDiagnostic1Presence.SystemName = "diagnostic_presence";

            // (sys) Diagnostic CONFIGURATION signal   
            ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_ConfigurationOk, SchedulerPriority.LOWEST_PRIORITY, 4, 1));
            SignalDiagnostic2Configuration.Relationship = "diagnostic_configuration_ok";
            SignalDiagnostic2Configuration.SystemName = "diagnostic_configuration_ok";

            // (sys) Diagnostic QUALITY-INDEX signal   
            Signal diag3_QualityIndex = FactorySignal.GetDiagnosticSignal( this, SignalDirections.Diagnostic, SignalModalities.In_Real_Analogue_Diagnostic_QualityIndex, SchedulerPriority.LOWEST_PRIORITY, 5, 1) as Signal;
            OptionAnalogueSignal analOption_DiagQI = FactoryOption.GetOption(OptionFamilies.Module_Analogue_QualityIndex, this) as OptionAnalogueSignal;
            analOption_DiagQI.Min_Value =   0;
            analOption_DiagQI.Max_Value = 100;
            analOption_DiagQI.Priority = SchedulerPriority.LOW_PRIORITY;
            analOption_DiagQI.ReadAddress = 3;
            analOption_DiagQI.InvalidValue = Convert.ToString(uint.MaxValue, CultureInfo.InvariantCulture);
            analOption_DiagQI.WriteAddress = -1;
            analOption_DiagQI.Num_bytes = 1;
            analOption_DiagQI.Multiplier = 1;
            analOption_DiagQI.Unit_Exponent = 1;
            analOption_DiagQI.MeasureUnit = MeasureUnits.Percentage;
            diag3_QualityIndex.AnalogInfo = analOption_DiagQI;
            ProvidedSignals[SignalDirections.Diagnostic].Add(diag3_QualityIndex);
            SignalDiagnostic3QualityIndex.Relationship = "diagnostic_qi";
            SignalDiagnostic3QualityIndex.SystemName = "diagnostic_qi";

            // Resets the properties coming from BASE-CLASS implementation.
            Properties.Clear();
            // Created after Properties.Clear, so it is not wiped and ends up as the only property;
            // swapping the Clear and this Add would leave Properties without it.
            OptionCO2Module optionCO2 = FactoryOption.GetOption(OptionFamilies.Module_CO2, this) as OptionCO2Module;
            // With these defaults GreenToYellowThreshold 800 lies below YellowToRedThreshold 1200,
            // and both fall inside the 0 to 2000 range given to the CO2 input.
            optionCO2.GreenToYellowThreshold = 800;
            optionCO2.YellowToRedThreshold = 1200;
            optionCO2.BackLightTimeout = 10;
            optionCO2.HomeTemperature = false;
            optionCO2.HomeHumidity = false;
            optionCO2.HomeCO2 = true;
            // Stored under Module_CO2, the key the OptionCO2Module accessor reads.
            Properties.Add(OptionFamilies.Module_CO2, optionCO2);
        }
        #endregion

        #region Properties
        /// <summary>
        /// Every accessor here reads a fixed position and casts with as, so it returns the intended
        /// signal only after OnInit has filled the lists in the order above.
        /// </summary>
        public ModuleSignal SignalInputVBus      { get { return ProvidedSignals[SignalDirections.Input][3] as ModuleSignal; } }
        public ModuleSignalDiagnostic SignalDiagnostic1Presence        { get { return ProvidedSignals[SignalDirections.Diagnostic][0] as ModuleSignalDiagnostic; } } // (sys)
        public ModuleSignalDiagnostic SignalDiagnostic2Configuration   { get { return ProvidedSignals[SignalDirections.Diagnostic][1] as ModuleSignalDiagnostic; } } // (sys)
        public ModuleSignalDiagnostic SignalDiagnostic3QualityIndex    { get { return ProvidedSignals[SignalDirections.Diagnostic][2] as ModuleSignalDiagnostic; } } // (sys)
        public ModuleSignal SignalInput1Co2 { get { return ProvidedSignals[SignalDirections.Input][0] as ModuleSignal; } }
        public ModuleSignal SignalInput2Temp { get { return ProvidedSignals[SignalDirections.Input][1] as ModuleSignal; } }
        /// <summary>
        /// Index 2 is the humidity signal, the third Input Add in OnInit.
        /// </summary>
        public ModuleSignal SignalInput3Hum { get { return ProvidedSignals[SignalDirections.Input][2] as ModuleSignal; } }
        #endregion
    }
}

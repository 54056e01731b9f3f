/*
 * Models a Smart Dupline module in the environmental sensor family as a data description: revision
 * limits, a bus load and the signals the module provides. Each analogue signal is paired with an
 * option that sets its read address, byte width, value range, scaling, unit and invalid-value
 * marker. GetNewInstance builds the object, with or without a restored id, and sets its location.
 * OnInit runs after base.OnInit and fills the Input and Diagnostic signal lists in a fixed order.
 * The properties at the end read those lists by position, so that order is what ties each property
 * to its signal.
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
    /// <summary>
    /// Apart from its two constructors, the factory method, OnInit and the positional signal
    /// accessors, nothing is added over SmartDuplineBase, and no fields are declared.
    /// </summary>
    internal class PNSHSUCOTH : SmartDuplineBase
    {
        #region Constructors
        /// <summary>
        /// Both constructors pass the same type string, element family and network family to the
        /// base; this one passes no id.
        /// </summary>
        public PNSHSUCOTH() : base("SHSUCOTH", ElementFamilies.Module__EnvironmentalSensor, NetworkFamilies.SmartDupline)
        { }

		/// <summary>
		/// Hands idToRestore to the base constructor; GetNewInstance takes this path whenever the
		/// parameter carries a Uid.
		/// </summary>
		public PNSHSUCOTH(int idToRestore) : base("SHSUCOTH", ElementFamilies.Module__EnvironmentalSensor, idToRestore, NetworkFamilies.SmartDupline)
        { }
        #endregion

        #region API
        // Factory Method
        public static PNSHSUCOTH GetNewInstance(InstanceParameter instParam)
        {
            // The variable is assigned in both branches below, so it is never read unassigned.
            PNSHSUCOTH result;

            // Uid is nullable: with a value, for example 42, the result is new PNSHSUCOTH(42);
            // with null the id-less constructor is used.
            if(instParam.Uid != null)
            {
                result = new PNSHSUCOTH(instParam.Uid.Value);
            }
            else
            {
                result = new PNSHSUCOTH();
            }

            // Location is copied after either branch, so every instance from this factory has
            // CurrentLocation set before it is returned.
            result.CurrentLocation = instParam.Location;
            return result;
        }
        #endregion

        #region Init & Dispose
        protected override void OnInit()
        {
            // base.OnInit runs first, so the Revision, BusLoad and Properties changes below are
            // applied over whatever it set, and the Properties.Clear at the end removes what it
            // added.
            base.OnInit();

            Revision.TypeFamily = 21;
            Revision.TypeSubFamily = 0x20;
            // Current and MaxFwRevision are set to the same value in one expression.
            Revision.Current = (Revision.MaxFwRevision = 6);
            Revision.MinFwRevision = 0;
            Revision.Compatibility.Add("0,1,2,3,4,5,6,7");

            BusLoad = new BusLoad(5, 5.5);

            // --- PROVIDED SIGNALS ---
            // ANALOG INPUT
            Signal in1_Co2 = FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Analogue_Co2, 1, 1) as Signal;
            // ProviderRelatedPropertyKey is set only on the CO2 signal in this method, linking it
            // to the Module_Analogue_Co2 option family.
            in1_Co2.ProviderRelatedPropertyKey = OptionFamilies.Module_Analogue_Co2;
            in1_Co2.Relationship = "co2";
            in1_Co2.SystemName = "co2";
            // The as casts give null if a factory returns some other type, and the next member
            // assignment would then throw NullReferenceException; this holds for every signal and
            // option cast in this method.
            OptionAnalogueSignal analOption_Co2 =  FactoryOption.GetOption(OptionFamilies.Module_Analogue_Co2, this) as OptionAnalogueSignal;
            analOption_Co2.Min_Value = 000;
            analOption_Co2.Max_Value = 2000;
            analOption_Co2.Priority = SchedulerPriority.LOW_PRIORITY;
            analOption_Co2.ReadAddress = 8;
            analOption_Co2.WriteAddress = -1;
            analOption_Co2.Num_bytes = 2;
            // Convert.ToString with InvariantCulture turns 0x7FFF into the text "32767", so
            // InvalidValue holds decimal text, not a number.
            analOption_Co2.InvalidValue = Convert.ToString(0x7FFF, CultureInfo.InvariantCulture);
            analOption_Co2.MeasureUnit = MeasureUnits.PartsPerMillion;
            analOption_Co2.Multiplier = 1;
            analOption_Co2.Unit_Exponent = 1;
            in1_Co2.AnalogInfo = analOption_Co2;
            ProvidedSignals[SignalDirections.Input].Add(in1_Co2);
            

            // Inputs are added as CO2, temperature, humidity, then VBus, giving them indexes 0 to
            // 3 in the Input list, which the accessors below read.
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
            // Here the invalid marker is uint.MaxValue as text, "4294967295", unlike the "32767"
            // used by the three sensor inputs.
            analOption_Vbus.InvalidValue = Convert.ToString(uint.MaxValue, CultureInfo.InvariantCulture);
            analOption_Vbus.WriteAddress = -1;
            analOption_Vbus.Num_bytes = 2;
            analOption_Vbus.Multiplier = 0.1;
            analOption_Vbus.Unit_Exponent = 1;
            analOption_Vbus.MeasureUnit = MeasureUnits.Volt;
            in6_Vbus.AnalogInfo = analOption_Vbus;
            ProvidedSignals[SignalDirections.Input].Add(in6_Vbus);
            // Set after the Add, which still reaches the listed signal because the local and the
            // list hold the same object.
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
        }
        #endregion

        #region Properties
        /// <summary>
        /// Each accessor reads a fixed position and casts with as, so it depends on OnInit having
        /// filled the lists in the order above; an entry of another type yields null.
        /// </summary>
        public ModuleSignal SignalInputVBus      { get { return ProvidedSignals[SignalDirections.Input][3] as ModuleSignal; } }
        public ModuleSignalDiagnostic SignalDiagnostic1Presence        { get { return ProvidedSignals[SignalDirections.Diagnostic][0] as ModuleSignalDiagnostic; } } // (sys)
        public ModuleSignalDiagnostic SignalDiagnostic2Configuration   { get { return ProvidedSignals[SignalDirections.Diagnostic][1] as ModuleSignalDiagnostic; } } // (sys)
        public ModuleSignalDiagnostic SignalDiagnostic3QualityIndex    { get { return ProvidedSignals[SignalDirections.Diagnostic][2] as ModuleSignalDiagnostic; } } // (sys)
        /// <summary>
        /// Indexes 0, 1 and 2 match the CO2, temperature and humidity Adds in OnInit.
        /// </summary>
        public ModuleSignal SignalInput1Co2 { get { return ProvidedSignals[SignalDirections.Input][0] as ModuleSignal; } }
        public ModuleSignal SignalInput2Temp { get { return ProvidedSignals[SignalDirections.Input][1] as ModuleSignal; } }
        public ModuleSignal SignalInput2Hum { get { return ProvidedSignals[SignalDirections.Input][2] as ModuleSignal; } }
        #endregion
    }
}

/*
 * Describes a Smart Dupline environmental sensor module that reports temperature, humidity and bus
 * voltage, with three diagnostic signals and one CO2 display option. GetNewInstance creates the
 * module with a restored or fresh id and sets its location. OnInit sets revision and bus load
 * data, builds each signal with FactorySignal and its analogue option with FactoryOption, and
 * appends them to ProvidedSignals. It then empties Properties and adds a single CO2 option with
 * default thresholds and home-screen flags, which the OptionCO2Module property reads back. The
 * signal accessors look signals up by list position, so they depend on the Add order in OnInit.
 */
using System;
using FENTATIA.Model.Common;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;
using FENTATIA.Model.Templates;

namespace FENTATIA.Model.Core.Modules.Dupline.Smart
{
	internal class PNSHSUTHD : SmartDuplineBase
	{
		public PNSHSUTHD() : base("SHSUTHD", ElementFamilies.Module__EnvironmentalSensor, NetworkFamilies.SmartDupline)
		{
        }

		public PNSHSUTHD(int idToRestore) : base("SHSUTHD", ElementFamilies.Module__EnvironmentalSensor, idToRestore, NetworkFamilies.SmartDupline)
		{
        }

		/// <summary>
		/// Reads the Module_CO2 entry that OnInit adds after clearing Properties; the as cast
		/// returns null if that entry is not an OptionCO2Module.
		/// </summary>
		public OptionCO2Module OptionCO2Module
		{
			get { return Properties[OptionFamilies.Module_CO2] as OptionCO2Module; }
		}


		/// <summary>
		/// A non-null Uid restores that id through the second constructor; a null Uid creates a new
		/// module. The location is assigned either way.
		/// </summary>
		public static PNSHSUTHD GetNewInstance(InstanceParameter instParam)
		{
			PNSHSUTHD module = null;

			if (instParam.Uid != null)
			{
				module = new PNSHSUTHD((int) instParam.Uid);
			}
			else
			{
				module = new PNSHSUTHD();
			}

			module.CurrentLocation = instParam.Location;
			return module;
		}

		protected override void OnInit()
		{
			base.OnInit();

			// Revisions 0 to 6 are accepted: MinFwRevision 0, Current and MaxFwRevision 6, and the
			// Compatibility string lists each value in between.
			Revision.TypeFamily = 0x15;
			Revision.TypeSubFamily = 0x80;
			Revision.Current = Revision.MaxFwRevision = 0x06;
			Revision.MinFwRevision = 0x00;
			Revision.Compatibility.Add("0,1,2,3,4,5,6");
			BusLoad = new BusLoad(6, 5.5);

            #region Signal--- Input 1 - Temperature

            var signal1 = FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Analogue_Temp, 1, 1) as Signal;
			signal1.Relationship = "temperature";
			signal1.SystemName = "temperature";
            #region Option

            // Temperature spans -40 to 80 °C with Multiplier 0.1, so if raw values are scaled by
            // it, a raw 235 gives 23.5 °C.
            var option5011FTemp = FactoryOption.GetOption(OptionFamilies.Module_Analogue_Temperature, this) as OptionAnalogueSignal;
			option5011FTemp.Min_Value = -40;
			option5011FTemp.Max_Value = 80;
			option5011FTemp.Multiplier = 0.1;
			// Two-byte reads place temperature at 0x04–0x05, humidity at 0x06–0x07 and bus voltage
			// at 0x0C–0x0D.
			option5011FTemp.ReadAddress = 0x04;
			option5011FTemp.Priority = SchedulerPriority.LOW_PRIORITY;
			option5011FTemp.Unit_Exponent = 1;
			option5011FTemp.Num_bytes = 2;
			option5011FTemp.InvalidValue = Convert.ToString(0x7FFF, System.Globalization.CultureInfo.InvariantCulture);
			option5011FTemp.WriteAddress = -1;
			option5011FTemp.MeasureUnit = FENTATIA.Common.MeasureUnits.CelsiusDegrees;
			// The temperature and humidity options are set only as AnalogInfo. Unlike the three
			// channels of the input module above, they are not added to OptionsForCurrentWorkMode.
			signal1.AnalogInfo = option5011FTemp;

            #endregion
            ProvidedSignals[SignalDirections.Input].Add(signal1);
			#endregion

			#region Signal--- Input 2 - Humidity

			var signal2 = FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Analogue_Humidity, 0x02, 0x02) as Signal;
			signal2.Relationship = "humidity";
			signal2.SystemName = "humidity";

            #region Option

            var option5011FHum = FactoryOption.GetOption(OptionFamilies.Module_Analogue_Humidity, this) as OptionAnalogueSignal;
			option5011FHum.Min_Value = 0;
			option5011FHum.Max_Value = 100;
			// Humidity spans 0 to 100 with the same 0.1 factor, so a raw 455 would read as 45.5.
			option5011FHum.Multiplier = 0.1;
			option5011FHum.ReadAddress = 0x06;
			option5011FHum.Priority = SchedulerPriority.LOW_PRIORITY;
			option5011FHum.Unit_Exponent = 1;
			option5011FHum.Num_bytes = 2;
			option5011FHum.InvalidValue = Convert.ToString(0x7FFF, System.Globalization.CultureInfo.InvariantCulture);
			option5011FHum.WriteAddress = -1;
			option5011FHum.MeasureUnit = FENTATIA.Common.MeasureUnits.Humidity;
			signal2.AnalogInfo = option5011FHum;

			#endregion
			ProvidedSignals[SignalDirections.Input].Add(signal2);

            #endregion

            #region Signal--- Input 3 - vbus
            // Bus voltage is appended third, at Input index 2, where SignalInputVBus looks. Its
            // Relationship and SystemName are set after the Add, which works because the list
            // holds a reference to the same object.
            var signal3 = FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Analogue_Vbus, 0x06, 0x01) as Signal;
			#region Option

			var optionVbus = FactoryOption.GetOption(OptionFamilies.Module_Analogue_VBus, this) as OptionAnalogueSignal;
			optionVbus.Min_Value = 0;
			// 0xFFFF is 65535, the largest value a two-byte unsigned read can hold.
			optionVbus.Max_Value = 0xFFFF;

			optionVbus.Priority = SchedulerPriority.LOW_PRIORITY;
			optionVbus.ReadAddress = 0x0C;
			optionVbus.InvalidValue = Convert.ToString(UInt32.MaxValue, System.Globalization.CultureInfo.InvariantCulture);
			optionVbus.WriteAddress = -1;
			optionVbus.Num_bytes = 2;
			optionVbus.Multiplier = 0.1;
			optionVbus.Unit_Exponent = 1;
			optionVbus.MeasureUnit = FENTATIA.Common.MeasureUnits.Volt;
			signal3.AnalogInfo = optionVbus;
			#endregion
			ProvidedSignals[SignalDirections.Input].Add(signal3);
			signal3.Relationship = "vbus";
			signal3.SystemName = "vbus";
			#endregion

			#region Diagnostic - Presence

            // Presence becomes Diagnostic index 0, so SignalDiagnostic1Presence resolves only once
            // this Add has run.
            ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_Presence, FENTATIA.Model.Common.SchedulerPriority.LOWEST_PRIORITY, 0x03, 0x01, true));

            SignalDiagnostic1Presence.Relationship = "diagnostic_presence";
            SignalDiagnostic1Presence.SystemName = "diagnostic_presence";
			#endregion

			#region Diagnostic - Configuration

			ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_ConfigurationOk, FENTATIA.Model.Common.SchedulerPriority.LOWEST_PRIORITY, 0x04, 0x01, true));
			SignalDiagnostic2Configuration.Relationship = "diagnostic_configuration_ok";
			SignalDiagnostic2Configuration.SystemName = "diagnostic_configuration_ok";
			#endregion

			#region Diagnostic - Quality Index

            // Quality index is the third diagnostic, at index 2. Its option reads one byte at 0x03
            // with a 0 to 100 percent range.
            var signal5 = FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Analogue_Diagnostic_QualityIndex, FENTATIA.Model.Common.SchedulerPriority.LOWEST_PRIORITY, 0x05, 0x01, true) as Signal;

            var optionQualityIndex = FactoryOption.GetOption(OptionFamilies.Module_Analogue_QualityIndex, this) as OptionAnalogueSignal;
			optionQualityIndex.Min_Value = 0;
			optionQualityIndex.Max_Value = 100;
			optionQualityIndex.Priority = SchedulerPriority.LOW_PRIORITY;
			optionQualityIndex.ReadAddress = 0x03;
			optionQualityIndex.InvalidValue = Convert.ToString(UInt32.MaxValue, System.Globalization.CultureInfo.InvariantCulture);
			optionQualityIndex.WriteAddress = -1;
			optionQualityIndex.Num_bytes = 1;
			optionQualityIndex.Multiplier = 1;
			optionQualityIndex.Unit_Exponent = 1;
			optionQualityIndex.MeasureUnit = FENTATIA.Common.MeasureUnits.Percentage;  
			signal5.AnalogInfo = optionQualityIndex;
			ProvidedSignals[SignalDirections.Diagnostic].Add(signal5);
			SignalDiagnostic3QualityIndex.Relationship = "diagnostic_qi";
			SignalDiagnostic3QualityIndex.SystemName = "diagnostic_qi";
			#endregion
			// Clearing before the Add below leaves Module_CO2 as the only entry in Properties
			// after OnInit.
			Properties.Clear();

			// Each as cast below is dereferenced directly, so a different option type from the
			// factory would throw NullReferenceException. The defaults are green-to-yellow at 800,
			// yellow-to-red at 1200 and a backlight timeout of 10. Of the three home flags, only
			// temperature is on.
			var optCO2 = FactoryOption.GetOption(OptionFamilies.Module_CO2, this);

			(optCO2 as OptionCO2Module).GreenToYellowThreshold = 800;
			(optCO2 as OptionCO2Module).YellowToRedThreshold = 1200;
			(optCO2 as OptionCO2Module).BackLightTimeout = 10;
			(optCO2 as OptionCO2Module).HomeTemperature = true;
			(optCO2 as OptionCO2Module).HomeHumidity = false;
			(optCO2 as OptionCO2Module).HomeCO2 = false;

			Properties.Add(OptionFamilies.Module_CO2, optCO2);
		}

		/// <summary>
		/// Index 2 is bus voltage because it is the third Input Add in OnInit.
		/// </summary>
		public ModuleSignal SignalInputVBus
		{
			get { return ProvidedSignals[SignalDirections.Input][2] as ModuleSignal; }
		}

		/// <summary>
		/// Index 0 is presence, 1 configuration and 2 quality index, following the Diagnostic Add
		/// order in OnInit.
		/// </summary>
		public ModuleSignalDiagnostic SignalDiagnostic1Presence
		{
			get { return (ProvidedSignals[SignalDirections.Diagnostic])[0] as ModuleSignalDiagnostic; }
		}

		public ModuleSignalDiagnostic SignalDiagnostic2Configuration
		{
			get { return (ProvidedSignals[SignalDirections.Diagnostic])[1] as ModuleSignalDiagnostic; }
		}

		public ModuleSignalDiagnostic SignalDiagnostic3QualityIndex
		{
			get { return (ProvidedSignals[SignalDirections.Diagnostic])[2] as ModuleSignalDiagnostic; }
		}

		/// <summary>
		/// Temperature is Input index 0 and humidity index 1, as added in OnInit.
		/// </summary>
		public ModuleSignal SignalInput1Temp
		{
			get { return ProvidedSignals[SignalDirections.Input][0] as ModuleSignal; }
		}

		public ModuleSignal SignalInput2Hum
		{
			get { return ProvidedSignals[SignalDirections.Input][1] as ModuleSignal; }
		}
	}
}

/*
 * Describes the SHSUTD environmental-sensor module on the Smart Dupline network. It has the same
 * temperature and bus-voltage inputs and the same three diagnostics as its siblings. It also holds
 * one CO2 display option, which is its only property once OnInit finishes. GetNewInstance picks
 * the restoring or the fresh constructor. OnInit runs the base setup, then revision and bus load,
 * then the signals in a fixed order. The positional accessors at the end, and OptionCO2Module,
 * read back exactly what OnInit stored.
 */
using System;
using System.Globalization;
using FENTATIA.Model.Common;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;
using FENTATIA.Model.Templates;

namespace FENTATIA.Model.Core.Modules.Dupline.Smart
{
	internal class PNSHSUTD : SmartDuplineBase
	{
		public PNSHSUTD() : base("SHSUTD", ElementFamilies.Module__EnvironmentalSensor, NetworkFamilies.SmartDupline)
		{
		}

		public PNSHSUTD(int idToRestore) : base("SHSUTD", ElementFamilies.Module__EnvironmentalSensor, idToRestore, NetworkFamilies.SmartDupline)
		{
		}

		public static PNSHSUTD GetNewInstance(InstanceParameter instParam)
		{
			PNSHSUTD newInstance = null;

			// A supplied Uid restores the module under that id; without one, a new module is made.
			if (instParam.Uid.HasValue)
				newInstance = new PNSHSUTD(instParam.Uid.Value);
			else
				newInstance = new PNSHSUTD();

			newInstance.CurrentLocation = instParam.Location;

			return newInstance;
		}

		/// <summary>
		/// Looks the option up under the same key that OnInit uses when adding it. The as cast
		/// gives null if that entry holds another option type.
		/// </summary>
		public OptionCO2Module OptionCO2Module { get { return this.Properties[OptionFamilies.Module_CO2] as OptionCO2Module; } }

		protected override void OnInit()
		{
			base.OnInit();

			Revision.TypeFamily = 0x15;
			// Sub-family 0x070 distinguishes this variant within family 0x15.
			Revision.TypeSubFamily = 0x070;
			// Both the current and the maximum revision become 6, and the compatibility list runs
			// from 0 up to that value.
			Revision.MaxFwRevision = Revision.Current = 6;
			Revision.MinFwRevision = 0;    // 0 means NO check
			//FW compatibility
			Revision.Compatibility.Add("0,1,2,3,4,5,6");

			//BusLoad
			this.BusLoad = new BusLoad(6, 5.5);


			Signal signal1_Temp = FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Analogue_Temp, 1, 1) as Signal;
			signal1_Temp.Relationship = "temperature";
			signal1_Temp.SystemName = "temperature";
			var ai1 = FactoryOption.GetOption(OptionFamilies.Module_Analogue_Temperature, this) as OptionAnalogueSignal;
			ai1.Min_Value = -40;
			ai1.Max_Value = 80;
			ai1.Multiplier = 0.1;
			// Temperature is read as two bytes at address 4. The invalid marker is 32767, the top
			// signed 16-bit value, stored as invariant-culture text.
			ai1.ReadAddress = 4;
			ai1.Priority = SchedulerPriority.LOW_PRIORITY;
			ai1.Unit_Exponent = 1;
			ai1.Num_bytes = 2;
			ai1.InvalidValue = Convert.ToString(32767, CultureInfo.InvariantCulture);
			ai1.WriteAddress = -1;
			ai1.MeasureUnit = FENTATIA.Common.MeasureUnits.CelsiusDegrees;
			signal1_Temp.AnalogInfo = ai1;
			this.ProvidedSignals[SignalDirections.Input].Add(signal1_Temp);

			// This is the second input, so SignalInputVBus finds it at index 1. Its relationship
			// and system name are set after the Add, which still reaches the listed object,
			// because Signal is a reference type.
			Signal signal2_VBus = FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Analogue_Vbus, 5, 1) as Signal;
			var ai2 = FactoryOption.GetOption(OptionFamilies.Module_Analogue_VBus, this) as OptionAnalogueSignal;
			ai2.Min_Value = 0;
			ai2.Max_Value = 65535;
			ai2.Priority = SchedulerPriority.LOW_PRIORITY;
			// The address evaluates to 0x06 * 2 = 12.
			ai2.ReadAddress = 0x06 * 2;
			ai2.InvalidValue = Convert.ToString(uint.MaxValue, CultureInfo.InvariantCulture);
			ai2.WriteAddress = -1;
			ai2.Num_bytes = 2;
			ai2.Multiplier = 0.1;
			ai2.Unit_Exponent = 1;
			ai2.MeasureUnit = FENTATIA.Common.MeasureUnits.Volt;
			signal2_VBus.AnalogInfo = ai2;
			this.ProvidedSignals[SignalDirections.Input].Add(signal2_VBus);
			signal2_VBus.Relationship = "vbus";
			signal2_VBus.SystemName = "vbus";

			//DIAGNOSTIC SIGNALS
			this.ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(
				this,
				SignalDirections.Diagnostic,
				SignalModalities.In_Real_Digital_Diagnostic_Presence,
				SchedulerPriority.LOWEST_PRIORITY,
				prog: 3,
				progByType: 1,
				isVisible: true));
			// This depends on the new presence signal sitting at diagnostic index 0, which is true
			// only when the list was empty before this Add.
			this.SignalDiagnostic1Presence.Relationship = "diagnostic_presence";
			this.SignalDiagnostic1Presence.SystemName = "diagnostic_presence";

			this.ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(
				this,
				SignalDirections.Diagnostic,
				SignalModalities.In_Real_Digital_Diagnostic_ConfigurationOk,
				SchedulerPriority.LOWEST_PRIORITY,
				prog: 4,
				progByType: 1,
				isVisible: true));
			this.SignalDiagnostic2Configuration.Relationship = "diagnostic_configuration_ok";
			this.SignalDiagnostic2Configuration.SystemName = "diagnostic_configuration_ok";

			// The diagnostic factory indexes here are 3, 4 and 6, where SHSUT uses 2, 3 and 4. The
			// list positions stay 0, 1 and 2 either way.
			Signal signaD_QualityIndex = FactorySignal.GetDiagnosticSignal(
				this,
				SignalDirections.Diagnostic,
				SignalModalities.In_Real_Analogue_Diagnostic_QualityIndex,
				SchedulerPriority.LOWEST_PRIORITY,
				prog: 6,
				progByType: 1,
				isVisible: true) as Signal;
			var ai3_QualityIndex = FactoryOption.GetOption(OptionFamilies.Module_Analogue_QualityIndex, this) as OptionAnalogueSignal;
			ai3_QualityIndex.Min_Value = 0;
			ai3_QualityIndex.Max_Value = 100;
			ai3_QualityIndex.Priority = SchedulerPriority.LOW_PRIORITY;
			// The quality index is a single byte at address 3 with multiplier 1, limited to 0 to
			// 100 percent.
			ai3_QualityIndex.ReadAddress = 0x003;
			ai3_QualityIndex.InvalidValue = Convert.ToString(uint.MaxValue, CultureInfo.InvariantCulture);
			ai3_QualityIndex.WriteAddress = -1;
			ai3_QualityIndex.Num_bytes = 1;
			ai3_QualityIndex.Multiplier = 1;
			ai3_QualityIndex.Unit_Exponent = 1;
			ai3_QualityIndex.MeasureUnit = FENTATIA.Common.MeasureUnits.Percentage;
			signaD_QualityIndex.AnalogInfo = ai3_QualityIndex;
			this.ProvidedSignals[SignalDirections.Diagnostic].Add(signaD_QualityIndex);
			this.SignalDiagnostic3QualityIndex.Relationship = "diagnostic_qi";
			this.SignalDiagnostic3QualityIndex.SystemName = "diagnostic_qi";

			// The clear must stay before the CO2 option is added. Otherwise the option would be
			// wiped, and OptionCO2Module would no longer find it.
			this.Properties.Clear();


			// The colour thresholds rise from green to yellow at 800 and from yellow to red at
			// 1200. The backlight timeout is 10. Of the three home flags, only temperature is set.
			Option option_CO2 = FactoryOption.GetOption(OptionFamilies.Module_CO2, this);
			(option_CO2 as OptionCO2Module).GreenToYellowThreshold = 800;
			(option_CO2 as OptionCO2Module).YellowToRedThreshold = 1200;
			(option_CO2 as OptionCO2Module).BackLightTimeout = 10;
			(option_CO2 as OptionCO2Module).HomeTemperature = true;
			(option_CO2 as OptionCO2Module).HomeHumidity = false;
			(option_CO2 as OptionCO2Module).HomeCO2 = false;
			this.Properties.Add(OptionFamilies.Module_CO2, option_CO2);

		}

		/// <summary>
		/// Each accessor casts by list position; a position holding another type yields null.
		/// </summary>
		public ModuleSignal SignalInputVBus { get { return this.ProvidedSignals[SignalDirections.Input][1] as ModuleSignal; } }
		public ModuleSignalDiagnostic SignalDiagnostic1Presence { get { return this.ProvidedSignals[SignalDirections.Diagnostic][0] as ModuleSignalDiagnostic; } }
		public ModuleSignalDiagnostic SignalDiagnostic2Configuration { get { return this.ProvidedSignals[SignalDirections.Diagnostic][1] as ModuleSignalDiagnostic; } }
		public ModuleSignalDiagnostic SignalDiagnostic3QualityIndex { get { return this.ProvidedSignals[SignalDirections.Diagnostic][2] as ModuleSignalDiagnostic; } }
		public ModuleSignal SignalInput1Temp { get { return this.ProvidedSignals[SignalDirections.Input][0] as ModuleSignal; } }
	}
}

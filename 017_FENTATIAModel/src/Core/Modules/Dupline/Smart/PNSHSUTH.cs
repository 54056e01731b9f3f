/*
 * Describes the SHSUTH environmental-sensor module on the Smart Dupline network. It reads
 * temperature, humidity and bus voltage, and carries the three diagnostics shared with its
 * siblings. GetNewInstance picks the restoring or the fresh constructor. OnInit runs the base
 * setup, sets the firmware revision range and bus load, and then builds each signal together with
 * its analogue option. Because humidity sits between temperature and voltage, the voltage is the
 * third input here, and the positional accessors at the end reflect that order.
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
	internal class PNSHSUTH : SmartDuplineBase
	{
		public PNSHSUTH() : base("SHSUTH", ElementFamilies.Module__EnvironmentalSensor, NetworkFamilies.SmartDupline)
		{
		}

		public PNSHSUTH(int idToRestore) : base("SHSUTH", ElementFamilies.Module__EnvironmentalSensor, idToRestore, NetworkFamilies.SmartDupline)
		{
		}

		public static PNSHSUTH GetNewInstance(InstanceParameter instParam)
		{
			PNSHSUTH newInstance = null;

			// An existing Uid is passed on so a stored module keeps its id; otherwise a fresh one
			// is created.
			if (instParam.Uid.HasValue)
				newInstance = new PNSHSUTH(instParam.Uid.Value);
			else
				newInstance = new PNSHSUTH();

			newInstance.CurrentLocation = instParam.Location;

			return newInstance;
		}

		protected override void OnInit()
		{
			base.OnInit();

			Revision.TypeFamily = 0x15;
			// Sub-family 0x040 separates this variant from the others in family 0x15.
			Revision.TypeSubFamily = 0x040;
			// The chained assignment makes 6 both the current and the maximum firmware revision,
			// matching the top entry of the compatibility list.
			Revision.MaxFwRevision = Revision.Current = 6;
			Revision.MinFwRevision = 0;    // 0 means NO check
			//FW compatibility
			Revision.Compatibility.Add("0,1,2,3,4,5,6");

			//BusLoad
			this.BusLoad = new BusLoad(5, 5.5);


			// Temperature is input index 0: two bytes at address 4, and 32767, the top signed
			// 16-bit value, as its invalid marker.
			Signal signal1_Temp = FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Analogue_Temp, 1, 1) as Signal;
			signal1_Temp.Relationship = "temperature";
			signal1_Temp.SystemName = "temperature";
			var ai1 = FactoryOption.GetOption(OptionFamilies.Module_Analogue_Temperature, this) as OptionAnalogueSignal;
			ai1.Min_Value = -40;
			ai1.Max_Value = 80;
			ai1.Multiplier = 0.1;
			ai1.ReadAddress = 4;
			ai1.Priority = SchedulerPriority.LOW_PRIORITY;
			ai1.Unit_Exponent = 1;
			ai1.Num_bytes = 2;
			ai1.InvalidValue = Convert.ToString(32767, CultureInfo.InvariantCulture);
			ai1.WriteAddress = -1;
			ai1.MeasureUnit = FENTATIA.Common.MeasureUnits.CelsiusDegrees;
			signal1_Temp.AnalogInfo = ai1;
			this.ProvidedSignals[SignalDirections.Input].Add(signal1_Temp);

			// Humidity uses factory index 2 and per-type index 2, unlike temperature, which uses 1
			// and 1. It is read as two bytes at address 6 and limited to 0 to 100.
			Signal signal2_Hum = FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Analogue_Humidity, 2, 2) as Signal;
			signal2_Hum.Relationship = "humidity";
			signal2_Hum.SystemName = "humidity";
			var ai2 = FactoryOption.GetOption(OptionFamilies.Module_Analogue_Humidity, this) as OptionAnalogueSignal;
			ai2.Min_Value = 0;
			ai2.Max_Value = 100.0;
			ai2.Multiplier = 0.1;
			ai2.ReadAddress = 6;
			ai2.Priority = SchedulerPriority.LOW_PRIORITY;
			ai2.Unit_Exponent = 1;
			ai2.Num_bytes = 2;
			ai2.InvalidValue = Convert.ToString(32767, CultureInfo.InvariantCulture);
			ai2.WriteAddress = -1;
			ai2.MeasureUnit = FENTATIA.Common.MeasureUnits.Humidity;
			signal2_Hum.AnalogInfo = ai2;
			this.ProvidedSignals[SignalDirections.Input].Add(signal2_Hum);

			// Added third, so SignalInputVBus reads index 2 here, not index 1 as in the other two
			// sensors. Its factory index is 6 rather than 5.
			Signal signal3_VBus = FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Analogue_Vbus, 6, 1) as Signal;
			var ai3 = FactoryOption.GetOption(OptionFamilies.Module_Analogue_VBus, this) as OptionAnalogueSignal;
			ai3.Min_Value = 0;
			ai3.Max_Value = 65535;
			ai3.Priority = SchedulerPriority.LOW_PRIORITY;
			// The address evaluates to 0x06 * 2 = 12. The invalid marker is uint.MaxValue, written
			// as invariant-culture text.
			ai3.ReadAddress = 0x06 * 2;
			ai3.InvalidValue = Convert.ToString(uint.MaxValue, CultureInfo.InvariantCulture);
			ai3.WriteAddress = -1;
			ai3.Num_bytes = 2;
			ai3.Multiplier = 0.1;
			ai3.Unit_Exponent = 1;
			ai3.MeasureUnit = FENTATIA.Common.MeasureUnits.Volt;
			signal3_VBus.AnalogInfo = ai3;
			this.ProvidedSignals[SignalDirections.Input].Add(signal3_VBus);
			signal3_VBus.Relationship = "vbus";
			signal3_VBus.SystemName = "vbus";

			//DIAGNOSTIC SIGNALS
			this.ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(
				this,
				SignalDirections.Diagnostic,
				SignalModalities.In_Real_Digital_Diagnostic_Presence,
				SchedulerPriority.LOWEST_PRIORITY,
				prog: 3,
				progByType: 1,
				isVisible: true));
			// Naming goes through the positional accessor, so this reaches the presence signal
			// only if it landed at diagnostic index 0. That requires the diagnostic list to be
			// empty before this Add.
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

			// The quality index is created and configured before being added, as diagnostic
			// position 2. It is one byte at address 3 with multiplier 1, limited to 0 to 100
			// percent.
			Signal signaD_QualityIndex = FactorySignal.GetDiagnosticSignal(
				this,
				SignalDirections.Diagnostic,
				SignalModalities.In_Real_Analogue_Diagnostic_QualityIndex,
				SchedulerPriority.LOWEST_PRIORITY,
				prog: 5,
				progByType: 1,
				isVisible: true) as Signal;
			var ai4_QualityIndex = FactoryOption.GetOption(OptionFamilies.Module_Analogue_QualityIndex, this) as OptionAnalogueSignal;
			ai4_QualityIndex.Min_Value = 0;
			ai4_QualityIndex.Max_Value = 100;
			ai4_QualityIndex.Priority = SchedulerPriority.LOW_PRIORITY;
			ai4_QualityIndex.ReadAddress = 0x003;
			ai4_QualityIndex.InvalidValue = Convert.ToString(uint.MaxValue, CultureInfo.InvariantCulture);
			ai4_QualityIndex.WriteAddress = -1;
			ai4_QualityIndex.Num_bytes = 1;
			ai4_QualityIndex.Multiplier = 1;
			ai4_QualityIndex.Unit_Exponent = 1;
			ai4_QualityIndex.MeasureUnit = FENTATIA.Common.MeasureUnits.Percentage;
			signaD_QualityIndex.AnalogInfo = ai4_QualityIndex;
			this.ProvidedSignals[SignalDirections.Diagnostic].Add(signaD_QualityIndex);
			this.SignalDiagnostic3QualityIndex.Relationship = "diagnostic_qi";
			this.SignalDiagnostic3QualityIndex.SystemName = "diagnostic_qi";

			// Clearing the properties as the last step leaves this module with no properties.
			this.Properties.Clear();
		}

		/// <summary>
		/// All accessors read by list position and cast with as, so a position holding another type
		/// yields null. Reordering the Add calls above changes what each one returns.
		/// </summary>
		public ModuleSignal SignalInputVBus { get { return this.ProvidedSignals[SignalDirections.Input][2] as ModuleSignal; } }
		public ModuleSignalDiagnostic SignalDiagnostic1Presence { get { return this.ProvidedSignals[SignalDirections.Diagnostic][0] as ModuleSignalDiagnostic; } }
		public ModuleSignalDiagnostic SignalDiagnostic2Configuration { get { return this.ProvidedSignals[SignalDirections.Diagnostic][1] as ModuleSignalDiagnostic; } }
		public ModuleSignalDiagnostic SignalDiagnostic3QualityIndex { get { return this.ProvidedSignals[SignalDirections.Diagnostic][2] as ModuleSignalDiagnostic; } }
		public ModuleSignal SignalInput1Temp { get { return this.ProvidedSignals[SignalDirections.Input][0] as ModuleSignal; } }
		public ModuleSignal SignalInput2Hum { get { return this.ProvidedSignals[SignalDirections.Input][1] as ModuleSignal; } }
	}
}

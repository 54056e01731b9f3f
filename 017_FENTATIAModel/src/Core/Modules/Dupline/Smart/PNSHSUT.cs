/*
 * Describes the SHSUT environmental-sensor module on the Smart Dupline network. GetNewInstance
 * picks the restoring or the fresh constructor. OnInit runs the base setup, then sets the firmware
 * revision range and the bus load. It then builds two analogue inputs, temperature and bus
 * voltage, and three diagnostic signals, and pairs each analogue one with an option describing how
 * to read it. Signals are appended to ProvidedSignals in a fixed order, and the typed accessors at
 * the end read them back by list position, so they depend on the order of the Add calls.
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
	internal class PNSHSUT : SmartDuplineBase
	{
		public PNSHSUT() : base("SHSUT", ElementFamilies.Module__EnvironmentalSensor, NetworkFamilies.SmartDupline)
		{
		}

		public PNSHSUT(int idToRestore) : base("SHSUT", ElementFamilies.Module__EnvironmentalSensor, idToRestore, NetworkFamilies.SmartDupline)
		{
		}

		public static PNSHSUT GetNewInstance(InstanceParameter instParam)
		{
			PNSHSUT newInstance = null;

			// A Uid in the parameter means an existing module is being rebuilt, so its id is kept;
			// otherwise the base is left to create a new one.
			if (instParam.Uid.HasValue)
				newInstance = new PNSHSUT(instParam.Uid.Value);
			else
				newInstance = new PNSHSUT();

			newInstance.CurrentLocation = instParam.Location;

			return newInstance;
		}

		protected override void OnInit()
		{
			// Base initialisation runs first, and everything below adds to or overwrites what it
			// leaves.
			base.OnInit();

			// Family 0x15 is shared with the sibling sensor classes; sub-family 0x030 is what sets
			// this variant apart from them.
			Revision.TypeFamily = 0x15;
			Revision.TypeSubFamily = 0x030;
			// The chained assignment sets both the current and the maximum firmware revision to 6,
			// the last entry of the compatibility list.
			Revision.MaxFwRevision = Revision.Current = 6;
			Revision.MinFwRevision = 0;    // 0 means NO check
			//FW compatibility
			Revision.Compatibility.Add("0,1,2,3,4,5,6");

			//BusLoad
			this.BusLoad = new BusLoad(5, 5.5);


			Signal signal1_Temp = FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Analogue_Temp, 1, 1) as Signal;
			signal1_Temp.Relationship = "temperature";
			signal1_Temp.SystemName = "temperature";
			var ai1 = FactoryOption.GetOption(OptionFamilies.Module_Analogue_Temperature, this) as OptionAnalogueSignal;
			ai1.Min_Value = -40;
			ai1.Max_Value = 80;
			ai1.Multiplier = 0.1;
			// The value is read as two bytes at address 4. The invalid marker 32767 is the largest
			// signed 16-bit value. It is written with the invariant culture, so no locale
			// formatting enters the string.
			ai1.ReadAddress = 4;
			ai1.Priority = SchedulerPriority.LOW_PRIORITY;
			ai1.Unit_Exponent = 1;
			ai1.Num_bytes = 2;
			ai1.InvalidValue = Convert.ToString(32767, CultureInfo.InvariantCulture);
			ai1.WriteAddress = -1;
			ai1.MeasureUnit = FENTATIA.Common.MeasureUnits.CelsiusDegrees;
			signal1_Temp.AnalogInfo = ai1;
			this.ProvidedSignals[SignalDirections.Input].Add(signal1_Temp);

			// Bus voltage is the second input, which SignalInputVBus reads at index 1, even though
			// its factory index is 5.
			Signal signal2_VBus = FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Analogue_Vbus, 5, 1) as Signal;
			var ai2 = FactoryOption.GetOption(OptionFamilies.Module_Analogue_VBus, this) as OptionAnalogueSignal;
			ai2.Min_Value = 0;
			ai2.Max_Value = 65535;
			ai2.Priority = SchedulerPriority.LOW_PRIORITY;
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
				prog: 2,
				progByType: 1,
				isVisible: true));
			// The accessor reads diagnostic index 0, so it names the signal just added only if the
			// diagnostic list was empty beforehand; the same holds for indexes 1 and 2 below.
			this.SignalDiagnostic1Presence.Relationship = "diagnostic_presence";
			this.SignalDiagnostic1Presence.SystemName = "diagnostic_presence";

			this.ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(
				this,
				SignalDirections.Diagnostic,
				SignalModalities.In_Real_Digital_Diagnostic_ConfigurationOk,
				SchedulerPriority.LOWEST_PRIORITY,
				prog: 3,
				progByType: 1,
				isVisible: true));
			this.SignalDiagnostic2Configuration.Relationship = "diagnostic_configuration_ok";
			this.SignalDiagnostic2Configuration.SystemName = "diagnostic_configuration_ok";

			Signal signaD_QualityIndex = FactorySignal.GetDiagnosticSignal(
				this,
				SignalDirections.Diagnostic,
				SignalModalities.In_Real_Analogue_Diagnostic_QualityIndex,
				SchedulerPriority.LOWEST_PRIORITY,
				prog: 4,
				progByType: 1,
				isVisible: true) as Signal;
			// The quality index is one byte at address 3 with multiplier 1, in the range 0 to 100
			// percent. The option priority is LOW, while the signal itself was created with
			// LOWEST.
			var ai3_QualityIndex = FactoryOption.GetOption(OptionFamilies.Module_Analogue_QualityIndex, this) as OptionAnalogueSignal;
			ai3_QualityIndex.Min_Value = 0;
			ai3_QualityIndex.Max_Value = 100;
			ai3_QualityIndex.Priority = SchedulerPriority.LOW_PRIORITY;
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

			// Clearing the properties last leaves this module with none, whatever the base or
			// earlier steps put there.
			this.Properties.Clear();
		}

		public ModuleSignal SignalInputVBus { get { return this.ProvidedSignals[SignalDirections.Input][1] as ModuleSignal; } }
		public ModuleSignalDiagnostic SignalDiagnostic1Presence { get { return this.ProvidedSignals[SignalDirections.Diagnostic][0] as ModuleSignalDiagnostic; } }
		public ModuleSignalDiagnostic SignalDiagnostic2Configuration { get { return this.ProvidedSignals[SignalDirections.Diagnostic][1] as ModuleSignalDiagnostic; } }
		public ModuleSignalDiagnostic SignalDiagnostic3QualityIndex { get { return this.ProvidedSignals[SignalDirections.Diagnostic][2] as ModuleSignalDiagnostic; } }
		public ModuleSignal SignalInput1temp { get { return this.ProvidedSignals[SignalDirections.Input][0] as ModuleSignal; } }
	}
}

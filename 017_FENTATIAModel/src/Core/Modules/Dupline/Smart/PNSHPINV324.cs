/*
 * Describes a Smart Dupline input module with three 0–10 V analogue inputs and three diagnostic
 * signals. GetNewInstance builds the module, either restoring a saved id or taking a fresh one,
 * and sets its location. OnInit then sets firmware revision data and bus load. For each signal it
 * creates the signal through FactorySignal, attaches an analogue option from FactoryOption and
 * appends the signal to ProvidedSignals. The read-only properties at the end find signals only by
 * their position in those lists, so the order of the Add calls in OnInit decides which signal each
 * property returns.
 */
using System;
using FENTATIA.Common;
using FENTATIA.Model.Common;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;
using FENTATIA.Model.Templates;

namespace FENTATIA.Model.Core.Modules.Dupline.Smart
{
	internal class PNSHPINV324 : SmartDuplineBase
	{
        /// <summary>
        /// Passes no id to restore and leaves identity to the base class; the overload below passes
        /// idToRestore so a saved module keeps its id.
        /// </summary>
        public PNSHPINV324() : base("SHPINV324", ElementFamilies.Module__InputModule, NetworkFamilies.SmartDupline)
		{
        }

		public PNSHPINV324(int idToRestore) : base("SHPINV324", ElementFamilies.Module__InputModule, idToRestore, NetworkFamilies.SmartDupline)
		{
        }

		/// <summary>
		/// A non-null Uid, cast from its nullable form, selects the restoring constructor; a null
		/// Uid takes the parameterless one. Location is set on both paths before the module is
		/// returned.
		/// </summary>
		public static PNSHPINV324 GetNewInstance(InstanceParameter instParam)
		{
			PNSHPINV324 module = null;

			if (instParam.Uid != null)
			{
				module = new PNSHPINV324((int) instParam.Uid);
			}
			else
			{
				module = new PNSHPINV324();
			}

			module.CurrentLocation = instParam.Location;
			return module;
		}

        /// <summary>
        /// Calls base.OnInit first, then overwrites revision values and appends signals. The
        /// accessors below read fixed positions 0 to 2, so they match these signals only if nothing
        /// precedes them in the Input and Diagnostic lists.
        /// </summary>
        protected override void OnInit()
		{
			base.OnInit();

            Revision.TypeFamily = 0x04;
            Revision.TypeSubFamily = 0x20;
            // Current and MaxFwRevision both become 1 and MinFwRevision is 0. The Compatibility
            // string lists the same revisions, 0 and 1, so the two are kept in step.
            Revision.Current = Revision.MaxFwRevision = 0x01;
            Revision.MinFwRevision = 0x00;
            Revision.Compatibility.Add("0,1");
            BusLoad = new BusLoad(2, 4.5);

			#region Signal--- Input 1 - Analogue 0...10 Volt

			// The as cast yields null if the factory returns another type, and the next assignment
			// would then throw NullReferenceException; the same holds for each as-cast signal and
			// option below.
			var signal1 = FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Analogue_Volt_010, 0x01, 0x01) as Signal;
			signal1.Relationship = "in_scalable_1";
			signal1.SystemName = "in_scalable_1";

			var optionVolt = FactoryOption.GetOption(OptionFamilies.Module_Analogue_Volt, this) as OptionAnalogueSignal;
			optionVolt.Min_Value = 0;
			optionVolt.Max_Value = 10;
			optionVolt.MinInputRange = 0;
			optionVolt.MaxInputRange = 10;
			optionVolt.Min_value_by_User = 0;
			optionVolt.Max_value_by_User = 10;
			optionVolt.Priority = SchedulerPriority.LOW_PRIORITY;
			// Each input reads two bytes from its own address, so inputs 1 to 3 occupy 0x04–0x05,
			// 0x06–0x07 and 0x08–0x09 without overlap.
			optionVolt.ReadAddress = 0x04;
			optionVolt.WriteAddress = -1;
			optionVolt.Num_bytes = 2;
			// The invalid marker is stored as text. 0x7FFF formats with the invariant culture as
			// "32767", so no locale-specific formatting enters it.
			optionVolt.InvalidValue = Convert.ToString(0x7FFF, System.Globalization.CultureInfo.InvariantCulture);
			optionVolt.MeasureUnit = FENTATIA.Common.MeasureUnits.Volt;
			// If the raw reading is scaled by this factor, a raw 5000 gives 5 V and the 10 V upper
			// limit corresponds to a raw 10000.
			optionVolt.Multiplier = 0.001;
			optionVolt.Unit_Exponent = 1;
            signal1.AnalogInfo = optionVolt;
			// The option is both the signal's AnalogInfo and an entry in its current work-mode
			// options; the quality index option below is set only as AnalogInfo.
			signal1.OptionsForCurrentWorkMode.Add(optionVolt);

			ProvidedSignals[SignalDirections.Input].Add(signal1);

            #endregion

            #region Signal--- Input 2 - Analogue 0...10 Volt

			var signal2 = FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Analogue_Volt_010, 0x02, 0x02) as Signal;
			signal2.Relationship = "in_scalable_2";
			signal2.SystemName = "in_scalable_2";

			// Each input asks the factory for its own option family (Volt, Volt2, Volt3), so the
			// three channels get three separate option objects.
			var optionVolt2 = FactoryOption.GetOption(OptionFamilies.Module_Analogue_Volt2, this) as OptionAnalogueSignal;
			optionVolt2.Min_Value = 0;
			optionVolt2.Max_Value = 10;
			optionVolt2.MinInputRange = 0;
			optionVolt2.MaxInputRange = 10;
			optionVolt2.Min_value_by_User = 0;
			optionVolt2.Max_value_by_User = 10;
			optionVolt2.Priority = SchedulerPriority.LOW_PRIORITY;
			optionVolt2.ReadAddress = 0x06;
			optionVolt2.WriteAddress = -1;
			optionVolt2.Num_bytes = 2;
			optionVolt2.InvalidValue = Convert.ToString(0x7FFF, System.Globalization.CultureInfo.InvariantCulture);
			optionVolt2.MeasureUnit = FENTATIA.Common.MeasureUnits.Volt;
			optionVolt2.Multiplier = 0.001;
			optionVolt2.Unit_Exponent = 1;
            signal2.AnalogInfo = optionVolt2;
			signal2.OptionsForCurrentWorkMode.Add(optionVolt2);

			ProvidedSignals[SignalDirections.Input].Add(signal2);

			#endregion

			#region Signal--- Input 3 - Analogue 0...10 Volt

			var signal3 = FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Analogue_Volt_010, 0x03, 0x03) as Signal;
			signal3.Relationship = "in_scalable_3";
			signal3.SystemName = "in_scalable_3";

			var optionVolt3 = FactoryOption.GetOption(OptionFamilies.Module_Analogue_Volt3, this) as OptionAnalogueSignal;
			optionVolt3.Min_Value = 0;
			optionVolt3.Max_Value = 10;
			optionVolt3.MinInputRange = 0;
			optionVolt3.MaxInputRange = 10;
			optionVolt3.Min_value_by_User = 0;
			optionVolt3.Max_value_by_User = 10;
			optionVolt3.Priority = SchedulerPriority.LOW_PRIORITY;
			optionVolt3.ReadAddress = 0x08;
			optionVolt3.WriteAddress = -1;
			optionVolt3.Num_bytes = 2;
			optionVolt3.InvalidValue = Convert.ToString(0x7FFF, System.Globalization.CultureInfo.InvariantCulture);
			optionVolt3.MeasureUnit = FENTATIA.Common.MeasureUnits.Volt;
			optionVolt3.Multiplier = 0.001;
			optionVolt3.Unit_Exponent = 1;
            signal3.AnalogInfo = optionVolt3;
			signal3.OptionsForCurrentWorkMode.Add(optionVolt3);

			ProvidedSignals[SignalDirections.Input].Add(signal3);
            #endregion

            #region Diagnostic - Presence

			// Presence is appended as the first diagnostic, so SignalDiagnostic1Presence, which
			// reads Diagnostic index 0, can be named on the next lines only after this Add.
			ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_Presence, FENTATIA.Model.Common.SchedulerPriority.LOWEST_PRIORITY, 0x04, 0x01, true));

			SignalDiagnostic1Presence.Relationship = "diagnostic_presence";
			SignalDiagnostic1Presence.SystemName = "diagnostic_presence";

			#endregion

			#region Diagnostic - Configuration

			// Appended second, so SignalDiagnostic2Configuration at index 1 resolves to this
			// signal.
			ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_ConfigurationOk, FENTATIA.Model.Common.SchedulerPriority.LOWEST_PRIORITY, 0x05, 0x01, true));
			SignalDiagnostic2Configuration.Relationship = "diagnostic_configuration_ok"; 
			SignalDiagnostic2Configuration.SystemName = "diagnostic_configuration_ok";
			#endregion

			#region Diagnostic - Quality Index

			// Quality index is the third diagnostic, matching SignalDiagnostic3QualityIndex at
			// index 2. Its option reads one byte at 0x03, just below the first input's address,
			// with a 0 to 100 percent range.
			var signal4QualityIndex = FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Analogue_Diagnostic_QualityIndex, FENTATIA.Model.Common.SchedulerPriority.LOWEST_PRIORITY, 0x06, 0x01, true) as Signal;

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
			signal4QualityIndex.AnalogInfo = optionQualityIndex;
			ProvidedSignals[SignalDirections.Diagnostic].Add(signal4QualityIndex);
			SignalDiagnostic3QualityIndex.Relationship = "diagnostic_qi";
			SignalDiagnostic3QualityIndex.SystemName = "diagnostic_qi";


			#endregion
			// Runs last, so whatever Properties holds at this point is discarded and this module
			// ends OnInit with no properties.
			Properties.Clear();
		}
        #region Input

		/// <summary>
		/// Inputs are returned by position 0, 1 and 2 in the order OnInit adds them. The as cast
		/// gives null if the stored entry is not a ModuleSignal.
		/// </summary>
		public ModuleSignal SignalInput1
		{
			get { return ProvidedSignals[SignalDirections.Input][0] as ModuleSignal; }
		}

		public ModuleSignal SignalInput2
		{
			get { return ProvidedSignals[SignalDirections.Input][1] as ModuleSignal; }
		}

		public ModuleSignal SignalInput3
		{
			get { return ProvidedSignals[SignalDirections.Input][2] as ModuleSignal; }
		}
        #endregion

        #region Diagnostics

        /// <summary>
        /// Index 0 is presence, 1 configuration and 2 quality index, matching the Add order in
        /// OnInit. Reading these before OnInit has filled the list would index an incomplete list.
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

        #endregion
	}
}

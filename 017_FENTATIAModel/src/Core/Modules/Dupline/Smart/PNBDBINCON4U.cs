/*
 * Defines a Smart Dupline decentral-unit element that exposes four digital inputs and three
 * diagnostic signals. The constructors give the base a fixed type key, the element family and the
 * network family, and GetNewInstance picks one of them and then sets the location. OnInit runs the
 * base setup and stamps the revision identity and bus load. It then builds the four inputs from
 * one shared setup, appends the presence, configuration and quality-index diagnostics, and clears
 * Properties. The read-only properties fetch signals by list position, so they depend on the order
 * in which OnInit adds them.
 */
using System;
using System.Globalization;
using FENTATIA.Model.Common;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Options;
using FENTATIA.Model.Templates;

namespace FENTATIA.Model.Core.Modules.Dupline.Smart
{
    /// <summary>
    /// Dupline input module with 4 digital input signal
    /// </summary>
	internal class PNBDBINCON4U : SmartDuplineBase
	{
		#region Constructors
		/// <summary>
		/// This constructor passes no id to the base. The overload below forwards idToRestore to
		/// the base in its place, with the same type key and families.
		/// </summary>
		public PNBDBINCON4U() : base("BDB_INCON4_U", ElementFamilies.Module__DecentralUnits, NetworkFamilies.SmartDupline) { }
		public PNBDBINCON4U(int idToRestore) : base("BDB_INCON4_U", ElementFamilies.Module__DecentralUnits, idToRestore, NetworkFamilies.SmartDupline) { }
		/// <summary>
		/// Uses the restoring constructor only when instParam.Uid holds a value and the
		/// parameterless one otherwise. In both cases the location from instParam is applied after
		/// construction.
		/// </summary>
		public static PNBDBINCON4U GetNewInstance(InstanceParameter instParam)
		{
			PNBDBINCON4U toReturn = null;
			if (instParam.Uid != null)
			{
				toReturn = new PNBDBINCON4U(instParam.Uid.Value);
			}
			else
			{
				toReturn = new PNBDBINCON4U();
			}

			toReturn.CurrentLocation = instParam.Location;
			return toReturn;
		}

		/// <summary>
		/// Define every template instance of element
		/// </summary>
		protected override void OnInit()
		{
			base.OnInit();

			// Revision management
			Revision.TypeFamily = 0x2;
			// Together with TypeFamily 0x2 this identifies the module type. The eight-input
			// variant uses subfamily 0x30.
			Revision.TypeSubFamily = 0x40;
			// The chained assignment gives both Current and MaxFwRevision the value 0x02, so the
			// supported range runs from 0x00 to 0x02. The compatibility list below names exactly
			// 0, 1 and 2.
			Revision.Current = Revision.MaxFwRevision = 0x02;
			Revision.MinFwRevision = 0x00;
			Revision.Compatibility.Add("0,1,2");

			// Constant Bus load
			BusLoad = new BusLoad(1.1, 4.5);

			// Input 1..4
			FactorySignal.SignalSetupInfo signalInput = new FactorySignal.SignalSetupInfo();
			// All four inputs share this one setup object. It has two entries, push-button and
			// switch, and both default to normally open. The push-button entry carries the
			// long/two-click activation option and the switch entry the Signal_Filter_0_15 option.
			signalInput.Infos.Add(new FactorySignal.SignalSetupInfo.SignalSetupInfoItem(SignalModalities.In_Real_Digital_PushButton, OptionFamilies.Signal_Normally_DefaultOpen, OptionFamilies.Signal_LongTwoClickActivation));
			signalInput.Infos.Add(new FactorySignal.SignalSetupInfo.SignalSetupInfoItem(SignalModalities.In_Real_Digital_Switch, OptionFamilies.Signal_Normally_DefaultOpen, OptionFamilies.Signal_Filter_0_15));
			// The order of these Add calls fixes list indexes 0 to 3. The Relationship and
			// SystemName assignments below and SignalInput1 to SignalInput4 rely on those indexes.
			ProvidedSignals[SignalDirections.Input].Add(FactorySignal.GetSignal(this, SignalDirections.Input, signalInput, 1, 1, null, true, null, false));
			ProvidedSignals[SignalDirections.Input].Add(FactorySignal.GetSignal(this, SignalDirections.Input, signalInput, 2, 2, null, true, null, false));
			ProvidedSignals[SignalDirections.Input].Add(FactorySignal.GetSignal(this, SignalDirections.Input, signalInput, 3, 3, null, true, null, false));
			ProvidedSignals[SignalDirections.Input].Add(FactorySignal.GetSignal(this, SignalDirections.Input, signalInput, 4, 4, null, true, null, false));
			(ProvidedSignals[SignalDirections.Input][0] as Signal).Relationship = "in_1";
			(ProvidedSignals[SignalDirections.Input][0] as Signal).SystemName = "in_1";
			(ProvidedSignals[SignalDirections.Input][1] as Signal).Relationship = "in_2";
			(ProvidedSignals[SignalDirections.Input][1] as Signal).SystemName = "in_2";
			(ProvidedSignals[SignalDirections.Input][2] as Signal).Relationship = "in_3";
			(ProvidedSignals[SignalDirections.Input][2] as Signal).SystemName = "in_3";
			(ProvidedSignals[SignalDirections.Input][3] as Signal).Relationship = "in_4";
			(ProvidedSignals[SignalDirections.Input][3] as Signal).SystemName = "in_4";

			// Diagnostic 1 (Presenza) - Diagnostic 2 (Stato Configurazione) - Diagnostic 3 (Qi)
			ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic,
				SignalModalities.In_Real_Digital_Diagnostic_Presence, SchedulerPriority.LOWEST_PRIORITY, 5, 1, true));
			// SignalDiagnostic1Presence reads diagnostic index 0, so these assignments only work
			// after the Add above.
			this.SignalDiagnostic1Presence.Relationship = "diagnostic_presence";
			this.SignalDiagnostic1Presence.SystemName = "diagnostic_presence";

			// This signal lands at diagnostic index 1. The diagnostic numbers 5, 6 and 7 follow on
			// from the inputs' 1 to 4.
			ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic,
				SignalModalities.In_Real_Digital_Diagnostic_ConfigurationOk, SchedulerPriority.LOWEST_PRIORITY, 6, 1, true));
			this.SignalDiagnostic2Configuration.Relationship = "diagnostic_configuration_ok";
			this.SignalDiagnostic2Configuration.SystemName = "diagnostic_configuration_ok";

			Signal tmpSig;

			// The signal is held in a local so its analogue settings can be attached before it
			// joins the list at index 2.
			tmpSig = FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic,
				SignalModalities.In_Real_Analogue_Diagnostic_QualityIndex, SchedulerPriority.LOWEST_PRIORITY, 7, 1, true) as Signal;

			// The quality index spans 0 to 100 percent. It is read as one byte from address 0x03
			// with multiplier 1.0, and WriteAddress is set to -1.
			OptionAnalogueSignal analogInfo = FactoryOption.GetOption(OptionFamilies.Module_Analogue_QualityIndex, this) as OptionAnalogueSignal;
			analogInfo.Min_Value = 0.0;
			analogInfo.Max_Value = 100.0;
			analogInfo.Priority = SchedulerPriority.LOW_PRIORITY;
			analogInfo.ReadAddress = 0x03;
			analogInfo.InvalidValue = System.Convert.ToString(UInt32.MaxValue, CultureInfo.InvariantCulture);
			analogInfo.WriteAddress = -1;
			analogInfo.Num_bytes = 1;
			analogInfo.Multiplier = 1.0;
			analogInfo.Unit_Exponent = 1;
			analogInfo.MeasureUnit = FENTATIA.Common.MeasureUnits.Percentage;

			tmpSig.AnalogInfo = analogInfo;

			// SignalDiagnostic3QualityIndex reads index 2, so the assignments after this Add must
			// stay below it.
			ProvidedSignals[SignalDirections.Diagnostic].Add(tmpSig);

			this.SignalDiagnostic3QualityIndex.Relationship = "diagnostic_qi";
			this.SignalDiagnostic3QualityIndex.SystemName = "diagnostic_qi";

			// Runs last and empties Properties, including anything the base OnInit call put there.
			Properties.Clear();
		}
		#endregion

		#region public property
		/// <summary>
		/// Get Signal 1
		/// </summary>
		public ModuleSignal SignalInput1 { get { return ProvidedSignals[SignalDirections.Input][0] as ModuleSignal; } }

		/// <summary>
		/// Get Signal 2
		/// </summary>
		public ModuleSignal SignalInput2 { get { return ProvidedSignals[SignalDirections.Input][1] as ModuleSignal; } }

		/// <summary>
		/// Get Signal 3
		/// </summary>
		public ModuleSignal SignalInput3 { get { return ProvidedSignals[SignalDirections.Input][2] as ModuleSignal; } }

		/// <summary>
		/// Get Signal 4
		/// </summary>
		public ModuleSignal SignalInput4 { get { return ProvidedSignals[SignalDirections.Input][3] as ModuleSignal; } }

		/// <summary>
		/// Get Diagnostic 1 (Presenza)
		/// </summary>
		public ModuleSignalDiagnostic SignalDiagnostic1Presence { get { return ProvidedSignals[SignalDirections.Diagnostic][0] as ModuleSignalDiagnostic; } }

		/// <summary>
		/// Get Diagnostic 2 (Stato Configurazione)
		/// </summary>
		public ModuleSignalDiagnostic SignalDiagnostic2Configuration { get { return ProvidedSignals[SignalDirections.Diagnostic][1] as ModuleSignalDiagnostic; } }

		/// <summary>
		/// Get Diagnostic 3 (Qi)
		/// </summary>
		public ModuleSignalDiagnostic SignalDiagnostic3QualityIndex { get { return ProvidedSignals[SignalDirections.Diagnostic][2] as ModuleSignalDiagnostic; } }
		#endregion
	}
}

/*
 * Builds the model of a Smart Dupline light-switch module with four push-button inputs, one
 * temperature input, four LED outputs and three diagnostic signals, plus one option object.
 * GetNewInstance creates the module, either new or with a restored id, and gives it its location.
 * OnInit fills the ProvidedSignals lists and Properties in a fixed order, and the typed properties
 * read those lists back by position, so the order of the Add calls ties each name to its signal.
 * SwitchToRevision then sets the backlight flag of the one option that OnInit leaves in
 * Properties, according to the revision number.
 */
using System;
using System.Globalization;
using FENTATIA.Common;
using FENTATIA.DataAccess;
using FENTATIA.Localization;
using FENTATIA.Model.Common;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Options;
using FENTATIA.Model.Templates;

namespace FENTATIA.Model.Core.Modules.Dupline.Smart
{
	/// <summary>
	/// Revision sub-family 64, set in OnInit, is what separates this model from PNSHG060WLS4; the
	/// signal layout and options are the same in both.
	/// </summary>
	internal class PNSHG060BLS4 : SmartDuplineBase
	{
		/// <summary>
		/// Used when there is no stored id; the base receives the model code, the light-switch
		/// element family and the Smart Dupline network family.
		/// </summary>
		public PNSHG060BLS4()
			: base("SHG060BLS4", ElementFamilies.Module__LightSwitch, NetworkFamilies.SmartDupline)
		{
		}

		/// <summary>
		/// Passes idToRestore to the base so the module keeps an existing id instead of getting a
		/// new one.
		/// </summary>
		public PNSHG060BLS4(Int32 idToRestore)
			: base("SHG060BLS4", ElementFamilies.Module__LightSwitch, idToRestore, NetworkFamilies.SmartDupline)
		{
		}

		/// <summary>
		/// Chooses the constructor by whether instParam.Uid has a value: a Uid of 42 goes to the
		/// restoring constructor with 42, and a null Uid goes to the parameterless one. In both
		/// cases the location from instParam is copied onto the module before it is returned.
		/// </summary>
		public static PNSHG060BLS4 GetNewInstance(InstanceParameter instParam)
		{
			PNSHG060BLS4 mod = null;
			if (instParam.Uid.HasValue == true)
			{
				mod = new PNSHG060BLS4(instParam.Uid.Value);
			}
			else
			{
				mod = new PNSHG060BLS4();
			}

			mod.CurrentLocation = instParam.Location;

			return mod;
		}

		#region Properties

		/// <summary>
		/// Reads by position: index 0 of the input list is the first push button only because
		/// OnInit adds it first, so reordering the Add calls would rebind these properties without
		/// any error. The as cast gives null if the entry is not a ModuleSignal.
		/// </summary>
		public ModuleSignal SignalInput1
		{
			get
			{
				return this.ProvidedSignals[SignalDirections.Input][0] as ModuleSignal;
			}
		}

		public ModuleSignal SignalInput2
		{
			get
			{
				return this.ProvidedSignals[SignalDirections.Input][1] as ModuleSignal;
			}
		}

		public ModuleSignal SignalInput3
		{
			get
			{
				return this.ProvidedSignals[SignalDirections.Input][2] as ModuleSignal;
			}
		}

		public ModuleSignal SignalInput4
		{
			get
			{
				return this.ProvidedSignals[SignalDirections.Input][3] as ModuleSignal;
			}
		}


		/// <summary>
		/// Index 4 holds the temperature signal, which is added after the four push buttons; this
		/// property points at it only after OnInit's fifth input Add.
		/// </summary>
		public ModuleSignal SignalInput5Temperature
		{
			get
			{
				return this.ProvidedSignals[SignalDirections.Input][4] as ModuleSignal;
			}
		}


		/// <summary>
		/// Output positions 0 to 3 follow the order of the four LED Add calls in OnInit.
		/// </summary>
		public ModuleSignal SignalOutput1
		{
			get
			{
				return this.ProvidedSignals[SignalDirections.Output][0] as ModuleSignal;
			}
		}

		public ModuleSignal SignalOutput2
		{
			get
			{
				return this.ProvidedSignals[SignalDirections.Output][1] as ModuleSignal;
			}
		}

		public ModuleSignal SignalOutput3
		{
			get
			{
				return this.ProvidedSignals[SignalDirections.Output][2] as ModuleSignal;
			}
		}

		public ModuleSignal SignalOutput4
		{
			get
			{
				return this.ProvidedSignals[SignalDirections.Output][3] as ModuleSignal;
			}
		}

		/// <summary>
		/// Diagnostic positions 0, 1 and 2 are presence, configuration and quality index, in the
		/// order they are added; the cast returns null for an entry of any other type.
		/// </summary>
		public ModuleSignalDiagnostic SignalDiagnostic1Presence
		{
			get
			{
				return this.ProvidedSignals[SignalDirections.Diagnostic][0] as ModuleSignalDiagnostic;
			}
		}

		public ModuleSignalDiagnostic SignalDiagnostic2Configuration
		{
			get
			{
				return this.ProvidedSignals[SignalDirections.Diagnostic][1] as ModuleSignalDiagnostic;
			}
		}

		public ModuleSignalDiagnostic SignalDiagnostic3QualityIndex
		{
			get
			{
				return this.ProvidedSignals[SignalDirections.Diagnostic][2] as ModuleSignalDiagnostic;
			}
		}

		/// <summary>
		/// Looks up the option under the IglassPush key. OnInit clears Properties and then adds
		/// only this entry, so after initialisation it is the only option the module holds.
		/// </summary>
		public OptionIglassPush OptionBuzzerOptions
		{
			get
			{
				return this.Properties[OptionFamilies.Module__IglassPush_Options] as OptionIglassPush;
			}
		}

		#endregion 

		#region Methods

		/// <summary>
		/// Base initialisation runs first and Properties is cleared near the end, so any option the
		/// base added is dropped before the IglassPush option goes in.
		/// </summary>
		protected override void OnInit()
		{
			base.OnInit();
			this.Revision.TypeFamily = 23;
			this.Revision.TypeSubFamily = 64;
			// Chained assignment: Current and MaxFwRevision both become 2, so a new module starts
			// at the highest revision that SwitchToRevision handles.
			this.Revision.MaxFwRevision = this.Revision.Current = 2;
			this.Revision.MinFwRevision = 0;
			// The two entries group revisions 0 and 1 together and put 2 on its own, which matches
			// the two branches of SwitchToRevision.
			this.Revision.Compatibility.Add("0,1");
			this.Revision.Compatibility.Add("2");


			this.BusLoad = new BusLoad(1.0, // AverageNumberOfCommandPerSecond
										4.5);

			// Ingressi fisici
			this.ProvidedSignals[SignalDirections.Input].Add(
				FactorySignal.GetSignal(this,
					SignalDirections.Input,
					SignalModalities.In_Real_Digital_PushButton,
					OptionFamilies.Signal_LongTwoClickActivation, 1, 1));
			this.ProvidedSignals[SignalDirections.Input].Add(
				FactorySignal.GetSignal(this,
					SignalDirections.Input,
					SignalModalities.In_Real_Digital_PushButton,
					OptionFamilies.Signal_LongTwoClickActivation, 2, 2));
			this.ProvidedSignals[SignalDirections.Input].Add(
				FactorySignal.GetSignal(this,
					SignalDirections.Input,
					SignalModalities.In_Real_Digital_PushButton,
					OptionFamilies.Signal_LongTwoClickActivation, 3, 3));
			this.ProvidedSignals[SignalDirections.Input].Add(
				FactorySignal.GetSignal(this,
					SignalDirections.Input,
					SignalModalities.In_Real_Digital_PushButton,
					OptionFamilies.Signal_LongTwoClickActivation, 4, 4));
			// These setters go through the positional properties, so they must come after all four
			// Add calls; if moved earlier, they would reach entries that are not in the list yet.
			this.SignalInput1.Relationship = "in_1";
			this.SignalInput1.SystemName = "in_1"; // Da far comparire in ampio  
			this.SignalInput2.Relationship = "in_2";
			this.SignalInput2.SystemName = "in_2"; // Da far comparire in ampio  
			this.SignalInput3.Relationship = "in_3";
			this.SignalInput3.SystemName = "in_3"; // Da far comparire in ampio  
			this.SignalInput4.Relationship = "in_4";
			this.SignalInput4.SystemName = "in_4"; // Da far comparire in ampio  

			// Ingresso Temperatura
			Signal oSignalTemperature = FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Analogue_Temp, 9, 1) as Signal;
			oSignalTemperature.Relationship = "temperature";
			oSignalTemperature.SystemName = "temperature"; // Da far comparire in ampio  
			OptionAnalogueSignal oOptionAnalogueSignalTemperature = FactoryOption.GetOption(OptionFamilies.Module_Analogue_Temperature, this) as OptionAnalogueSignal;
			oOptionAnalogueSignalTemperature.Min_Value = -9;
			oOptionAnalogueSignalTemperature.Max_Value = 50;
			// With a multiplier of 0.1 and a range of -9 to 50, a raw reading of 215, if scaled by
			// the multiplier, becomes 21.5 °C, which is inside the range.
			oOptionAnalogueSignalTemperature.Multiplier = 0.1;
			oOptionAnalogueSignalTemperature.ReadAddress = 6;
			oOptionAnalogueSignalTemperature.Priority = SchedulerPriority.LOW_PRIORITY;
			oOptionAnalogueSignalTemperature.Unit_Exponent = 1;
			// Two bytes matches the Int16 range of the invalid marker that is set next.
			oOptionAnalogueSignalTemperature.Num_bytes = 2;
			// Sul dispositivo ritorna l'intero come stringa, porto come invalido il
			// valore massimo relativo ad un intero signed
			oOptionAnalogueSignalTemperature.InvalidValue = Convert.ToString(Int16.MaxValue, CultureInfo.InvariantCulture);
			// Only the read address gets a non-negative value; the write address is -1 here and
			// also for the quality index.
			oOptionAnalogueSignalTemperature.WriteAddress = -1;
			oOptionAnalogueSignalTemperature.MeasureUnit = MeasureUnits.CelsiusDegrees;
			oSignalTemperature.AnalogInfo = oOptionAnalogueSignalTemperature;
			this.ProvidedSignals[SignalDirections.Input].Add(oSignalTemperature);

			// Uscite
			this.ProvidedSignals[SignalDirections.Output].Add(
				FactorySignal.GetSignal(this,
					SignalDirections.Output,
					SignalModalities.Out_Real_Digital_Led, 5, 1));
			this.ProvidedSignals[SignalDirections.Output].Add(
				FactorySignal.GetSignal(this,
					SignalDirections.Output,
					SignalModalities.Out_Real_Digital_Led, 6, 2));
			this.ProvidedSignals[SignalDirections.Output].Add(
				FactorySignal.GetSignal(this,
					SignalDirections.Output,
					SignalModalities.Out_Real_Digital_Led, 7, 3));
			this.ProvidedSignals[SignalDirections.Output].Add(
				FactorySignal.GetSignal(this,
					SignalDirections.Output,
					SignalModalities.Out_Real_Digital_Led, 8, 4));
			this.SignalOutput1.Relationship = "out_1";
			this.SignalOutput1.SystemName = "out_1"; // Da far comparire in ampio  
			this.SignalOutput2.Relationship = "out_2";
			this.SignalOutput2.SystemName = "out_2"; // Da far comparire in ampio  
			this.SignalOutput3.Relationship = "out_3";
			this.SignalOutput3.SystemName = "out_3"; // Da far comparire in ampio  
			this.SignalOutput4.Relationship = "out_4";
			this.SignalOutput4.SystemName = "out_4"; // Da far comparire in ampio  


			//////////////////////////
			// Diagnostiche
			//////////////////////////
			this.ProvidedSignals[SignalDirections.Diagnostic].Add(
				FactorySignal.GetDiagnosticSignal(this,
					SignalDirections.Diagnostic,
					SignalModalities.In_Real_Digital_Diagnostic_Presence,
					SchedulerPriority.LOWEST_PRIORITY, 10, 1, true));
			// Set directly after the first diagnostic Add, so SignalDiagnostic1Presence resolves
			// to index 0.
			this.SignalDiagnostic1Presence.Relationship = "diagnostic_presence";
			this.SignalDiagnostic1Presence.SystemName = "diagnostic_presence"; // Da far comparire in ampio  

			this.ProvidedSignals[SignalDirections.Diagnostic].Add(
				FactorySignal.GetDiagnosticSignal(this,
					SignalDirections.Diagnostic,
					SignalModalities.In_Real_Digital_Diagnostic_ConfigurationOk,
					SchedulerPriority.LOWEST_PRIORITY, 11, 1, true));
			this.SignalDiagnostic2Configuration.Relationship = "diagnostic_configuration_ok";
			this.SignalDiagnostic2Configuration.SystemName = "diagnostic_configuration_ok"; // Da far comparire in ampio  

			Signal oSignalDiagnostic3QualityIndex = FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Analogue_Diagnostic_QualityIndex, SchedulerPriority.LOWEST_PRIORITY, 12, 1, true) as Signal;
			OptionAnalogueSignal oOptionAnalogueSignalDiagnostic3QualityIndex = FactoryOption.GetOption(OptionFamilies.Module_Analogue_QualityIndex, this) as OptionAnalogueSignal;
			oOptionAnalogueSignalDiagnostic3QualityIndex.Min_Value = 0;
			oOptionAnalogueSignalDiagnostic3QualityIndex.Max_Value = 100;
			oOptionAnalogueSignalDiagnostic3QualityIndex.Priority = SchedulerPriority.LOW_PRIORITY;
			oOptionAnalogueSignalDiagnostic3QualityIndex.ReadAddress = 3;
			// The marker is UInt32.MaxValue written under invariant culture, giving 4294967295.
			oOptionAnalogueSignalDiagnostic3QualityIndex.InvalidValue = Convert.ToString(UInt32.MaxValue, CultureInfo.InvariantCulture);
			oOptionAnalogueSignalDiagnostic3QualityIndex.WriteAddress = -1;
			oOptionAnalogueSignalDiagnostic3QualityIndex.Num_bytes = 1;
			oOptionAnalogueSignalDiagnostic3QualityIndex.Multiplier = 1;
			oOptionAnalogueSignalDiagnostic3QualityIndex.Unit_Exponent = 1;
			oOptionAnalogueSignalDiagnostic3QualityIndex.MeasureUnit = MeasureUnits.Percentage;
			oSignalDiagnostic3QualityIndex.AnalogInfo = oOptionAnalogueSignalDiagnostic3QualityIndex;
			this.ProvidedSignals[SignalDirections.Diagnostic].Add(oSignalDiagnostic3QualityIndex);
			// Named through the positional property after the Add, whereas the temperature signal
			// was named before it was added; both ways reach the same object.
			this.SignalDiagnostic3QualityIndex.Relationship = "diagnostic_qi";
			this.SignalDiagnostic3QualityIndex.SystemName = "diagnostic_qi"; // Da far comparire in ampio  

			//////////////////////////
			// Opzioni
			//////////////////////////

			// Remove obsolete Colorified options
			this.Properties.Clear();

			// IGlass Push Options
			this.Properties.Add(OptionFamilies.Module__IglassPush_Options,
				FactoryOption.GetOption(OptionFamilies.Module__IglassPush_Options, this));
		}


		/// <summary>
		/// Only revisions 0, 1 and 2 have a branch. Any other Current value leaves the backlight
		/// flag unchanged, and the base implementation is not called.
		/// </summary>
		public override void SwitchToRevision(ElementRevision rev)
		{
			switch (rev.Current)
			{
				case 0:
				case 1:
				{
					// Revisions 0 and 1 always turn backlight sensitivity off.
					this.OptionBuzzerOptions.IsBackLightSensitivityEnabled = false;
				}
				break;

				case 2:
				{
					// For revision 2 the flag copies the installation singleton's debug mode, so
					// it is on only when that mode is on.
					this.OptionBuzzerOptions.IsBackLightSensitivityEnabled =
						Installation.Installation.GetInstance().IsDebugMode;
				}
				break;
			}
		}

		#endregion
	}
}

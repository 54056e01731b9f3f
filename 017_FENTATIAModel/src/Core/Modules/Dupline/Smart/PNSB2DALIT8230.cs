/*
 * Models a dimmer module on the Smart Dupline network. Initialisation builds a fixed layout: one
 * analogue input, 145 outputs (64 per-ballast dimmers, 64 Iglass outputs, 16 group dimmers and one
 * master), 68 diagnostic signals, and 65 option entries (64 per-ballast options plus one mapping
 * option). Every alias property reaches these objects only by their position in ProvidedSignals or
 * by their OptionFamilies key. The order of the Add calls in OnInit is therefore a contract shared
 * with all the aliases and with the lookup methods, and the aliases resolve only after OnInit has
 * filled the lists. The four lookup methods compare a signal against the aliases one by one. They
 * map a per-ballast dimmer signal to its option, its Iglass signal or its diagnostic signal, and
 * map a per-ballast diagnostic signal back to its dimmer. GetNewInstance creates an instance with
 * either a restored or a fresh id and then sets its location.
 */
using System;
using FENTATIA.Common;
using FENTATIA.Model.Common;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Options;
using FENTATIA.Model.Templates;

namespace FENTATIA.Model.Core.Modules.Dupline.Smart
{
    /// <summary>
    /// The class has no access modifier, so it is internal to its assembly. ProvidedSignals,
    /// Properties, Revision, BusLoad, CurrentLocation and the OnInit and SwitchToRevision hooks
    /// used below come from SmartDuplineBase or its ancestors. This class only fills them and adds
    /// typed accessors over the filled content.
    /// </summary>
    class PNSB2DALIT8230 : SmartDuplineBase
    {

        #region Constructors

		/// <summary>
		/// Constructor for a new element. It passes the type code string, the Module__Dimmer
		/// element family and the SmartDupline network family to the base class. No signals or
		/// options exist after construction alone; they appear only when OnInit runs.
		/// </summary>
		public PNSB2DALIT8230() : base("SB2DALIT8230", ElementFamilies.Module__Dimmer, NetworkFamilies.SmartDupline) { }
		/// <summary>
		/// Constructor used when an existing id must be kept. The id sits between the element
		/// family and the network family in the base call, unlike the three-argument form above.
		/// The type code and families must stay the same in both constructors, so that a restored
		/// instance and a new one describe the same device.
		/// </summary>
		public PNSB2DALIT8230(int idToRestore) : base("SB2DALIT8230", ElementFamilies.Module__Dimmer, idToRestore, NetworkFamilies.SmartDupline) { }

		#endregion

		#region NewInstance

		/// <summary>
		/// Factory entry point. It chooses the restore constructor when the parameter carries a Uid
		/// and the plain constructor otherwise, then copies the location onto the new element. For
		/// example, with Uid set to 42 it builds the element through the restore constructor with
		/// id 42; with Uid null it lets the base class assign a new identity.
		/// </summary>
		public static PNSB2DALIT8230 GetNewInstance(InstanceParameter instParam)
		{
			PNSB2DALIT8230 newElem;
			// Uid is tested against null before the (int) cast, so the cast only ever runs on a
			// present value. Removing the test would make the cast fail for a null Uid.
			if (instParam.Uid != null) 
			{
				newElem = new PNSB2DALIT8230((int)instParam.Uid);
			}
			else
			{
				newElem = new PNSB2DALIT8230();
			}
			// The location is set after either branch has run, so the constructors never see it.
			// Both creation paths end with the same CurrentLocation as the incoming parameter.
			newElem.CurrentLocation = instParam.Location;
			return newElem;
		}

		#endregion

		#region Init

		protected override void OnInit()
		{
			// The base initialisation runs first, and everything after it appends to the signal
			// lists and to Properties. The hard-coded positions used by the alias properties
			// assume that these appends start at position 0 in the Input, Output and Diagnostic
			// lists. base.OnInit must therefore leave those lists empty for the aliases to line
			// up.
			base.OnInit();
			Revision.TypeFamily = 26;
			Revision.TypeSubFamily = 32;
			// The chained assignment stores 5 in both Current and MaxFwRevision, and MinFwRevision
			// is 0. The single compatibility entry spells out every revision from 0 to 5 as a
			// comma-separated string. These three values describe the same range, and any change
			// to one of them has to be matched in the others.
			Revision.Current = Revision.MaxFwRevision = 5;
			Revision.MinFwRevision = 0;
			Revision.Compatibility.Add("0,1,2,3,4,5");



			#region BusLoad

			// The two numbers given to BusLoad are fixed for this device type. Nothing in this
			// class reads BusLoad back after setting it.
			BusLoad = new BusLoad(1.0, 4.5);

			#endregion

			#region In Signal

			#region vBus


			// Creates the only input signal, with modality In_Real_Analogue_VDali and numeric
			// arguments 150 and 1. The `as Signal` cast yields null if the factory returns some
			// other type, and the property assignments that follow rely on a non-null result. The
			// factory must therefore hand back a Signal for this modality.
			Signal signalVbus = FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Analogue_VDali, 150, 1) as Signal;

			// Fetches the analogue option for the Module_Analogue_VBus family, bound to this
			// module. The fields set on the next lines tell the signal how to read and scale its
			// raw value. The option only takes effect once it is stored as the signal's AnalogInfo
			// a few steps later.
			var spVbus = FactoryOption.GetOption(OptionFamilies.Module_Analogue_VBus, this) as OptionAnalogueSignal;
			spVbus.Min_Value = 0;
			// The maximum of 25.5 matches the largest one-byte raw value scaled by the multiplier
			// set below: 255 × 0.1 = 25.5. The minimum of 0 matches a raw 0. Changing Num_bytes or
			// Multiplier without recomputing Max_Value would make the declared range disagree with
			// the scaled raw range.
			spVbus.Max_Value = 25.5;
			spVbus.Priority = SchedulerPriority.LOW_PRIORITY;
			// This option reads from address 6, the quality-index option further down reads from
			// 3, and both per-ballast diagnostic option set-ups use -1. Every one of the four
			// set-ups in this method sets WriteAddress to -1.
			spVbus.ReadAddress = 6;
			// Converting UInt32.MaxValue with the invariant culture always produces the digits
			// "4294967295" with no group separators, whatever the machine's regional settings. The
			// same expression is repeated for every analogue option in this method.
			spVbus.InvalidValue = Convert.ToString(UInt32.MaxValue, System.Globalization.CultureInfo.InvariantCulture);
			spVbus.WriteAddress = -1;
			spVbus.Num_bytes = 1;
			spVbus.Multiplier = 0.1;
			spVbus.Unit_Exponent = 1;
			spVbus.MeasureUnit = MeasureUnits.Volt;
			// Aggiungo informazioni di conversione del segnale

			signalVbus.AnalogInfo = spVbus;

			// This is the first and only addition to the Input list, so the vbus signal lands at
			// position 0. SignalDiagnosticVBus reads that position. Adding another input before
			// this line would shift the vbus signal and break that alias.
			ProvidedSignals[SignalDirections.Input].Add(signalVbus);


			// Relationship and SystemName are set after the signal has been added to the list.
			// This works because Signal is a reference type: the list holds the same object that
			// is being modified here.
			signalVbus.Relationship = "vbus";
			signalVbus.SystemName = "vbus";






			#endregion

			#endregion


			#region Out Signal

			#region Dimmer virtali

			// Builds the 64 per-ballast dimmer outputs at Output positions 0 to 63, one per pass,
			// in ascending order. SignalOutputNVirtual reads position N−1. SignalHiddenFeedbackN
			// also starts from that position, and the Iglass, group and master positions all
			// follow on from these 64 entries. The loop bound and this block's place as the first
			// output block are therefore fixed by the aliases.
			for (int i = 1; i <= 64; i++)
			{

				// Both numeric arguments receive the loop counter, so the dimmer at position 0 is
				// created with 1 and 1, and the last one with 64 and 64. Every dimmer gets the
				// same Relationship and SystemName text "dimmer" and a percentage unit.
				Signal signalCmd = FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_DimmerDaliType8, i, i) as Signal;
				signalCmd.Relationship = "dimmer";
				signalCmd.SystemName = "dimmer";
				signalCmd.MeasureUnit = MeasureUnits.Percentage;
				ProvidedSignals[SignalDirections.Output].Add(signalCmd);
			}

			#endregion

			#region Iglass virtuali

			for (int i = 1; i <= 64; i++)
			{
				// Appends the 64 Iglass outputs at Output positions 64 to 127. The first numeric
				// argument is i + 128 and the second is i. For example, i = 1 passes 129 and 1 and
				// lands at position 64, and i = 64 passes 192 and 64 and lands at position 127.
				// The extra arguments null and false are passed through as given. No Relationship,
				// SystemName or unit is set on these signals here.
				ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Digital_Dimmer_Iglass, i + 128, i, null, false));
			}

			#endregion

			#region Dimmer di gruppo

			// The group loop runs i from 65 to 80, which gives 16 passes at Output positions 128
			// to 143. The second argument, i − 64, turns the counter into the 1-based group number
			// 1 to 16. For example, i = 65 creates group 1 at position 128, and i = 80 creates
			// group 16 at position 143, which SignalOutputGroup16 reads.
			for (int i = 65; i <= 80; i++)
			{
				var signalCmd = FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_DimmerDaliGroup, i, i - 64) as ModuleSignal;
				// Each group signal gets a PNSB2DALIT8230SignalGroupName built from the signal
				// itself and the same 1-based group number passed to the factory. The name details
				// and the factory argument therefore always carry the same group number.
				signalCmd.NameDetails = new PNSB2DALIT8230SignalGroupName(signalCmd, i - 64);
				signalCmd.MeasureUnit = MeasureUnits.Percentage;
				ProvidedSignals[SignalDirections.Output].Add(signalCmd);
			}

			#endregion

			#region Dimmer di master

			{
				// The single master output is created with numeric arguments 81 and 1 and is the
				// 145th output, at position 144, where SignalOutputMaster reads it. The
				// surrounding braces open a separate scope, so the variable name signalCmd can be
				// reused without clashing with the loop variables above.
				var signalCmd = FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_DimmerDaliMaster, 81, 1) as ModuleSignal;
				signalCmd.MeasureUnit = MeasureUnits.Percentage;

				ProvidedSignals[SignalDirections.Output].Add(signalCmd);
			}

			#endregion

			#endregion

			#region Segnali Diagnostici 

			#region Segnali diagnostici fissi dispositivo

			// The presence diagnostic is the first addition to the Diagnostic list and takes
			// position 0, with numeric arguments 82 and 1 and the lowest scheduler priority. The
			// four fixed diagnostics use 82, 83, 84 and 85, and the per-ballast diagnostics
			// continue from 87.
			ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_Presence, SchedulerPriority.LOWEST_PRIORITY, 82, 1));
			// SignalDiagnostic1Presence reads Diagnostic position 0 through an `as
			// ModuleSignalDiagnostic` cast. It only finds this signal because the Add has just
			// run. If the factory returned a signal of another type, the alias would be null here
			// and this assignment would fail.
			SignalDiagnostic1Presence.Relationship = "diagnostic_presence";
			SignalDiagnostic1Presence.SystemName = "diagnostic_presence";
			// The configuration diagnostic goes to position 1 with arguments 83 and 1.
			// SignalDiagnostic2Configuration is then read straight back, which relies on the same
			// ordering and type assumptions as the presence alias above.
			ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_ConfigurationOk, SchedulerPriority.LOWEST_PRIORITY, 83, 1));
			SignalDiagnostic2Configuration.Relationship = "diagnostic_configuration_ok";
			SignalDiagnostic2Configuration.SystemName = "diagnostic_configuration_ok";

			// The quality-index diagnostic uses arguments 84 and 1. It is fully configured with
			// its analogue option before it is added, and then lands at position 2. Its option
			// declares a range of 0 to 100 in percent with a multiplier of 1, one byte, and read
			// address 3. The option priority is LOW_PRIORITY, while the signal itself was created
			// with LOWEST_PRIORITY.
			var signalQualityIndexDiagnostic = FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Analogue_Diagnostic_QualityIndex, SchedulerPriority.LOWEST_PRIORITY, 84, 1) as Signal;
			var spQI = FactoryOption.GetOption(OptionFamilies.Module_Analogue_QualityIndex, this) as OptionAnalogueSignal;
			spQI.Min_Value = 0;
			spQI.Max_Value = 100;
			spQI.Priority = SchedulerPriority.LOW_PRIORITY;
			spQI.ReadAddress = 3;
			spQI.InvalidValue = Convert.ToString(UInt32.MaxValue, System.Globalization.CultureInfo.InvariantCulture);
			spQI.WriteAddress = -1;
			spQI.Num_bytes = 1;
			spQI.Multiplier = 1;
			spQI.Unit_Exponent = 1;
			spQI.MeasureUnit = MeasureUnits.Percentage;
			// Aggiungo informazioni di conversione del segnale

			signalQualityIndexDiagnostic.AnalogInfo = spQI;

			ProvidedSignals[SignalDirections.Diagnostic].Add(signalQualityIndexDiagnostic);
			// The name fields are set through the position-2 alias rather than through the local
			// variable. Both refer to the same object only while the quality-index signal really
			// is the third diagnostic added.
			SignalDiagnostic3QualityIndex.Relationship = "diagnostic_qi";
			SignalDiagnostic3QualityIndex.SystemName = "diagnostic_qi";

			// The master diagnostic uses arguments 85 and 1 and becomes the fourth diagnostic, at
			// position 3, read by SignalDiagnosticMaster. Unlike the first three fixed
			// diagnostics, its names are set through the local variable before it is added, so
			// this block does not depend on list positions during initialisation.
			var signalDiagnosticMaster = FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Analogue_Diagnostic_Dali8MasterDiagnostic, SchedulerPriority.LOWEST_PRIORITY, 85, 1) as Signal;
			signalDiagnosticMaster.Relationship = "diagnostic_dali8_master";
			signalDiagnosticMaster.SystemName = "diagnostic_dali8_master";

			// The master diagnostic and every per-ballast diagnostic take their options from the
			// same Module_Analogue_Dali8Diagnostic family. All of them get the range 0 to 15, one
			// byte, multiplier 1, a plain number unit, and read and write addresses of -1.
			var spDiagMaster = FactoryOption.GetOption(OptionFamilies.Module_Analogue_Dali8Diagnostic, this) as OptionAnalogueSignal;
			spDiagMaster.Min_Value = 0;
			spDiagMaster.Max_Value = 15;
			spDiagMaster.Priority = SchedulerPriority.LOW_PRIORITY;
			spDiagMaster.ReadAddress = (-1);
			spDiagMaster.InvalidValue = Convert.ToString(UInt32.MaxValue, System.Globalization.CultureInfo.InvariantCulture);
			spDiagMaster.WriteAddress = -1;
			spDiagMaster.Num_bytes = 1;
			spDiagMaster.Multiplier = 1;
			spDiagMaster.Unit_Exponent = 1;
			spDiagMaster.MeasureUnit = MeasureUnits.Number;
			// Aggiungo informazioni di conversione del segnale

			signalDiagnosticMaster.AnalogInfo = spDiagMaster;

			// Added after its AnalogInfo is set, at position 3. The per-ballast diagnostics
			// appended next therefore start at position 4.
			ProvidedSignals[SignalDirections.Diagnostic].Add(signalDiagnosticMaster);

			#endregion

			#region Segnali diagnostici dali

			// Adds 64 per-ballast diagnostics at Diagnostic positions 4 to 67, so ballast i sits
			// at position i + 3. The first numeric argument is 86 + i, which runs from 87 for i =
			// 1 to 150 for i = 64. The second argument is i, and the trailing false is passed
			// through. SignalDiagnosticN and both diagnostic lookup methods rely on this i + 3
			// offset.
			for (int i = 1; i <= 64; i++)
			{
				// The cast to Signal is needed so that AnalogInfo can be assigned below. Each
				// signal carries the same Relationship and SystemName text
				// "diagnostic_dali8_module", so these 64 signals are told apart by their numeric
				// arguments and list positions, not by name.
				var signalDiagDali8Module = FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Analogue_Diagnostic_Dali8Diagnostic, SchedulerPriority.LOWEST_PRIORITY, 86 + i, i, false) as Signal;
				signalDiagDali8Module.Relationship = "diagnostic_dali8_module";
				signalDiagDali8Module.SystemName = "diagnostic_dali8_module";

				// The factory is called once per pass, so each ballast diagnostic gets the option
				// object returned by its own call. The fields set on that object are identical to
				// those of the master diagnostic option.
				var spDiagDali8Module = FactoryOption.GetOption(OptionFamilies.Module_Analogue_Dali8Diagnostic, this) as OptionAnalogueSignal;
				spDiagDali8Module.Min_Value = 0;
				spDiagDali8Module.Max_Value = 15;
				spDiagDali8Module.Priority = SchedulerPriority.LOW_PRIORITY;
				spDiagDali8Module.ReadAddress = (-1);
				spDiagDali8Module.InvalidValue = Convert.ToString(UInt32.MaxValue, System.Globalization.CultureInfo.InvariantCulture);
				spDiagDali8Module.WriteAddress = -1;
				spDiagDali8Module.Num_bytes = 1;
				spDiagDali8Module.Multiplier = 1;
				spDiagDali8Module.Unit_Exponent = 1;
				spDiagDali8Module.MeasureUnit = MeasureUnits.Number;
				// Aggiungo informazioni di conversione del segnale

				signalDiagDali8Module.AnalogInfo = spDiagDali8Module;

				// With four fixed diagnostics ahead of it, ballast i ends up at position i + 3.
				// For example, ballast 1 is at position 4 and ballast 64 is at position 67,
				// matching SignalDiagnostic1 and SignalDiagnostic64.
				ProvidedSignals[SignalDirections.Diagnostic].Add(signalDiagDali8Module);
			}

			#endregion


			#endregion

			#region OptionList

			// Creo i blocchi di assegnazione e INIZIALIZZO le option
			Properties.Clear();
			// Properties is cleared just before this, so each of the 65 keys below is inserted
			// once per OnInit run, even if OnInit runs again. Option family EightN receives the
			// zero-based ballast index N − 1: Eight1 gets 0 and Eight64 gets 63. This is one less
			// than the 1-based number in the alias names OptionDimmerN and SignalOutputNVirtual.
			Properties.Add(OptionFamilies.Module_DimmerDaliTypeEight1, SetupDaliProperties(OptionFamilies.Module_DimmerDaliTypeEight1, this, 0));
			Properties.Add(OptionFamilies.Module_DimmerDaliTypeEight2, SetupDaliProperties(OptionFamilies.Module_DimmerDaliTypeEight2, this, 1));
			Properties.Add(OptionFamilies.Module_DimmerDaliTypeEight3, SetupDaliProperties(OptionFamilies.Module_DimmerDaliTypeEight3, this, 2));
			Properties.Add(OptionFamilies.Module_DimmerDaliTypeEight4, SetupDaliProperties(OptionFamilies.Module_DimmerDaliTypeEight4, this, 3));
			Properties.Add(OptionFamilies.Module_DimmerDaliTypeEight5, SetupDaliProperties(OptionFamilies.Module_DimmerDaliTypeEight5, this, 4));
			Properties.Add(OptionFamilies.Module_DimmerDaliTypeEight6, SetupDaliProperties(OptionFamilies.Module_DimmerDaliTypeEight6, this, 5));
			Properties.Add(OptionFamilies.Module_DimmerDaliTypeEight7, SetupDaliProperties(OptionFamilies.Module_DimmerDaliTypeEight7, this, 6));
			Properties.Add(OptionFamilies.Module_DimmerDaliTypeEight8, SetupDaliProperties(OptionFamilies.Module_DimmerDaliTypeEight8, this, 7));
			Properties.Add(OptionFamilies.Module_DimmerDaliTypeEight9, SetupDaliProperties(OptionFamilies.Module_DimmerDaliTypeEight9, this, 8));
			Properties.Add(OptionFamilies.Module_DimmerDaliTypeEight10, SetupDaliProperties(OptionFamilies.Module_DimmerDaliTypeEight10, this, 9));
			Properties.Add(OptionFamilies.Module_DimmerDaliTypeEight11, SetupDaliProperties(OptionFamilies.Module_DimmerDaliTypeEight11, this, 10));
			Properties.Add(OptionFamilies.Module_DimmerDaliTypeEight12, SetupDaliProperties(OptionFamilies.Module_DimmerDaliTypeEight12, this, 11));
			Properties.Add(OptionFamilies.Module_DimmerDaliTypeEight13, SetupDaliProperties(OptionFamilies.Module_DimmerDaliTypeEight13, this, 12));
			Properties.Add(OptionFamilies.Module_DimmerDaliTypeEight14, SetupDaliProperties(OptionFamilies.Module_DimmerDaliTypeEight14, this, 13));
			Properties.Add(OptionFamilies.Module_DimmerDaliTypeEight15, SetupDaliProperties(OptionFamilies.Module_DimmerDaliTypeEight15, this, 14));
			Properties.Add(OptionFamilies.Module_DimmerDaliTypeEight16, SetupDaliProperties(OptionFamilies.Module_DimmerDaliTypeEight16, this, 15));
			Properties.Add(OptionFamilies.Module_DimmerDaliTypeEight17, SetupDaliProperties(OptionFamilies.Module_DimmerDaliTypeEight17, this, 16));
			Properties.Add(OptionFamilies.Module_DimmerDaliTypeEight18, SetupDaliProperties(OptionFamilies.Module_DimmerDaliTypeEight18, this, 17));
			Properties.Add(OptionFamilies.Module_DimmerDaliTypeEight19, SetupDaliProperties(OptionFamilies.Module_DimmerDaliTypeEight19, this, 18));
			Properties.Add(OptionFamilies.Module_DimmerDaliTypeEight20, SetupDaliProperties(OptionFamilies.Module_DimmerDaliTypeEight20, this, 19));
			Properties.Add(OptionFamilies.Module_DimmerDaliTypeEight21, SetupDaliProperties(OptionFamilies.Module_DimmerDaliTypeEight21, this, 20));
			Properties.Add(OptionFamilies.Module_DimmerDaliTypeEight22, SetupDaliProperties(OptionFamilies.Module_DimmerDaliTypeEight22, this, 21));
			Properties.Add(OptionFamilies.Module_DimmerDaliTypeEight23, SetupDaliProperties(OptionFamilies.Module_DimmerDaliTypeEight23, this, 22));
			Properties.Add(OptionFamilies.Module_DimmerDaliTypeEight24, SetupDaliProperties(OptionFamilies.Module_DimmerDaliTypeEight24, this, 23));
			Properties.Add(OptionFamilies.Module_DimmerDaliTypeEight25, SetupDaliProperties(OptionFamilies.Module_DimmerDaliTypeEight25, this, 24));
			Properties.Add(OptionFamilies.Module_DimmerDaliTypeEight26, SetupDaliProperties(OptionFamilies.Module_DimmerDaliTypeEight26, this, 25));
			Properties.Add(OptionFamilies.Module_DimmerDaliTypeEight27, SetupDaliProperties(OptionFamilies.Module_DimmerDaliTypeEight27, this, 26));
			Properties.Add(OptionFamilies.Module_DimmerDaliTypeEight28, SetupDaliProperties(OptionFamilies.Module_DimmerDaliTypeEight28, this, 27));
			Properties.Add(OptionFamilies.Module_DimmerDaliTypeEight29, SetupDaliProperties(OptionFamilies.Module_DimmerDaliTypeEight29, this, 28));
			Properties.Add(OptionFamilies.Module_DimmerDaliTypeEight30, SetupDaliProperties(OptionFamilies.Module_DimmerDaliTypeEight30, this, 29));
			Properties.Add(OptionFamilies.Module_DimmerDaliTypeEight31, SetupDaliProperties(OptionFamilies.Module_DimmerDaliTypeEight31, this, 30));
			Properties.Add(OptionFamilies.Module_DimmerDaliTypeEight32, SetupDaliProperties(OptionFamilies.Module_DimmerDaliTypeEight32, this, 31));
			Properties.Add(OptionFamilies.Module_DimmerDaliTypeEight33, SetupDaliProperties(OptionFamilies.Module_DimmerDaliTypeEight33, this, 32));
			Properties.Add(OptionFamilies.Module_DimmerDaliTypeEight34, SetupDaliProperties(OptionFamilies.Module_DimmerDaliTypeEight34, this, 33));
			Properties.Add(OptionFamilies.Module_DimmerDaliTypeEight35, SetupDaliProperties(OptionFamilies.Module_DimmerDaliTypeEight35, this, 34));
			Properties.Add(OptionFamilies.Module_DimmerDaliTypeEight36, SetupDaliProperties(OptionFamilies.Module_DimmerDaliTypeEight36, this, 35));
			Properties.Add(OptionFamilies.Module_DimmerDaliTypeEight37, SetupDaliProperties(OptionFamilies.Module_DimmerDaliTypeEight37, this, 36));
			Properties.Add(OptionFamilies.Module_DimmerDaliTypeEight38, SetupDaliProperties(OptionFamilies.Module_DimmerDaliTypeEight38, this, 37));
			Properties.Add(OptionFamilies.Module_DimmerDaliTypeEight39, SetupDaliProperties(OptionFamilies.Module_DimmerDaliTypeEight39, this, 38));
			Properties.Add(OptionFamilies.Module_DimmerDaliTypeEight40, SetupDaliProperties(OptionFamilies.Module_DimmerDaliTypeEight40, this, 39));
			Properties.Add(OptionFamilies.Module_DimmerDaliTypeEight41, SetupDaliProperties(OptionFamilies.Module_DimmerDaliTypeEight41, this, 40));
			Properties.Add(OptionFamilies.Module_DimmerDaliTypeEight42, SetupDaliProperties(OptionFamilies.Module_DimmerDaliTypeEight42, this, 41));
			Properties.Add(OptionFamilies.Module_DimmerDaliTypeEight43, SetupDaliProperties(OptionFamilies.Module_DimmerDaliTypeEight43, this, 42));
			Properties.Add(OptionFamilies.Module_DimmerDaliTypeEight44, SetupDaliProperties(OptionFamilies.Module_DimmerDaliTypeEight44, this, 43));
			Properties.Add(OptionFamilies.Module_DimmerDaliTypeEight45, SetupDaliProperties(OptionFamilies.Module_DimmerDaliTypeEight45, this, 44));
			Properties.Add(OptionFamilies.Module_DimmerDaliTypeEight46, SetupDaliProperties(OptionFamilies.Module_DimmerDaliTypeEight46, this, 45));
			Properties.Add(OptionFamilies.Module_DimmerDaliTypeEight47, SetupDaliProperties(OptionFamilies.Module_DimmerDaliTypeEight47, this, 46));
			Properties.Add(OptionFamilies.Module_DimmerDaliTypeEight48, SetupDaliProperties(OptionFamilies.Module_DimmerDaliTypeEight48, this, 47));
			Properties.Add(OptionFamilies.Module_DimmerDaliTypeEight49, SetupDaliProperties(OptionFamilies.Module_DimmerDaliTypeEight49, this, 48));
			Properties.Add(OptionFamilies.Module_DimmerDaliTypeEight50, SetupDaliProperties(OptionFamilies.Module_DimmerDaliTypeEight50, this, 49));
			Properties.Add(OptionFamilies.Module_DimmerDaliTypeEight51, SetupDaliProperties(OptionFamilies.Module_DimmerDaliTypeEight51, this, 50));
			Properties.Add(OptionFamilies.Module_DimmerDaliTypeEight52, SetupDaliProperties(OptionFamilies.Module_DimmerDaliTypeEight52, this, 51));
			Properties.Add(OptionFamilies.Module_DimmerDaliTypeEight53, SetupDaliProperties(OptionFamilies.Module_DimmerDaliTypeEight53, this, 52));
			Properties.Add(OptionFamilies.Module_DimmerDaliTypeEight54, SetupDaliProperties(OptionFamilies.Module_DimmerDaliTypeEight54, this, 53));
			Properties.Add(OptionFamilies.Module_DimmerDaliTypeEight55, SetupDaliProperties(OptionFamilies.Module_DimmerDaliTypeEight55, this, 54));
			Properties.Add(OptionFamilies.Module_DimmerDaliTypeEight56, SetupDaliProperties(OptionFamilies.Module_DimmerDaliTypeEight56, this, 55));
			Properties.Add(OptionFamilies.Module_DimmerDaliTypeEight57, SetupDaliProperties(OptionFamilies.Module_DimmerDaliTypeEight57, this, 56));
			Properties.Add(OptionFamilies.Module_DimmerDaliTypeEight58, SetupDaliProperties(OptionFamilies.Module_DimmerDaliTypeEight58, this, 57));
			Properties.Add(OptionFamilies.Module_DimmerDaliTypeEight59, SetupDaliProperties(OptionFamilies.Module_DimmerDaliTypeEight59, this, 58));
			Properties.Add(OptionFamilies.Module_DimmerDaliTypeEight60, SetupDaliProperties(OptionFamilies.Module_DimmerDaliTypeEight60, this, 59));
			Properties.Add(OptionFamilies.Module_DimmerDaliTypeEight61, SetupDaliProperties(OptionFamilies.Module_DimmerDaliTypeEight61, this, 60));
			Properties.Add(OptionFamilies.Module_DimmerDaliTypeEight62, SetupDaliProperties(OptionFamilies.Module_DimmerDaliTypeEight62, this, 61));
			Properties.Add(OptionFamilies.Module_DimmerDaliTypeEight63, SetupDaliProperties(OptionFamilies.Module_DimmerDaliTypeEight63, this, 62));
			// The last per-ballast entry receives index 63. Properties now holds 64 ballast
			// options, one for each of the 64 dimmer outputs created above, keyed by family rather
			// than by position.
			Properties.Add(OptionFamilies.Module_DimmerDaliTypeEight64, SetupDaliProperties(OptionFamilies.Module_DimmerDaliTypeEight64, this, 63));

			// The mapping option is taken straight from the factory and does not pass through
			// SetupDaliProperties. It keeps whatever defaults the factory gives it and is not
			// exposed through any alias property in this class.
			Properties.Add(OptionFamilies.Module_DimmerDaliType8Mapping, FactoryOption.GetOption(OptionFamilies.Module_DimmerDaliType8Mapping, this));

			#endregion

		}

		/// <summary>
		/// Fetches the option for one per-ballast family and, when it is an
		/// OptionDimmerDaliTypeEightModule, resets it to a fixed default state and records its
		/// zero-based ballast index. Every call from OnInit passes this module as the second
		/// argument and a family paired with an index from 0 to 63. The returned Option is stored
		/// unchanged in Properties by the caller, so the OptionDimmerN aliases later see exactly
		/// these defaults until something else changes them.
		/// </summary>
		private Option SetupDaliProperties(OptionFamilies module_DimmerDaliTypeEightX, PNSB2DALIT8230 pNSB2DALIT8230, int index)
		{
			// The factory receives the module passed as a parameter rather than `this`. The two
			// are the same object for every call made in OnInit.
			var optn = FactoryOption.GetOption(module_DimmerDaliTypeEightX, pNSB2DALIT8230);
			// Defaults are applied only when the factory returns the expected type; any other
			// option object is returned as is. The defaults set BallastIndex, put 255 into the
			// address, status and Rdn fields, zero ErrorCounter, clear all sixteen group flags,
			// and set TypeByte0 to 0x00 and TypeByte1 to TypeByte3 to 0xff. The level fields keep
			// PhysicalMinLevel 1 ≤ MinLevel 50 ≤ MaxLevel 254, and the Tc fields keep
			// TcPhysicalMin 1 ≤ TcMin 150 ≤ TcMax 350 ≤ TcPhysicalMax 65534.
			if (optn is OptionDimmerDaliTypeEightModule)
			{
				(optn as OptionDimmerDaliTypeEightModule).BallastIndex = index;
				(optn as OptionDimmerDaliTypeEightModule).OldSA = (optn as OptionDimmerDaliTypeEightModule).NewSA = 255;
				(optn as OptionDimmerDaliTypeEightModule).DiscoveryItemStatus = 255;
				(optn as OptionDimmerDaliTypeEightModule).Rdn0 = 255;
				(optn as OptionDimmerDaliTypeEightModule).Rdn1 = 255;
				(optn as OptionDimmerDaliTypeEightModule).Rdn2 = 255;
				(optn as OptionDimmerDaliTypeEightModule).NewSA = 255;
				(optn as OptionDimmerDaliTypeEightModule).OldSA = 255;
				(optn as OptionDimmerDaliTypeEightModule).ErrorCounter = 0;
				(optn as OptionDimmerDaliTypeEightModule).Group1 = false;
				(optn as OptionDimmerDaliTypeEightModule).Group2 = false;
				(optn as OptionDimmerDaliTypeEightModule).Group3 = false;
				(optn as OptionDimmerDaliTypeEightModule).Group4 = false;
				(optn as OptionDimmerDaliTypeEightModule).Group5 = false;
				(optn as OptionDimmerDaliTypeEightModule).Group6 = false;
				(optn as OptionDimmerDaliTypeEightModule).Group7 = false;
				(optn as OptionDimmerDaliTypeEightModule).Group8 = false;
				(optn as OptionDimmerDaliTypeEightModule).Group9 = false;
				(optn as OptionDimmerDaliTypeEightModule).Group10 = false;
				(optn as OptionDimmerDaliTypeEightModule).Group11 = false;
				(optn as OptionDimmerDaliTypeEightModule).Group12 = false;
				(optn as OptionDimmerDaliTypeEightModule).Group13 = false;
				(optn as OptionDimmerDaliTypeEightModule).Group14 = false;
				(optn as OptionDimmerDaliTypeEightModule).Group15 = false;
				(optn as OptionDimmerDaliTypeEightModule).Group16 = false;
				(optn as OptionDimmerDaliTypeEightModule).TypeByte0 = 0x00;
				(optn as OptionDimmerDaliTypeEightModule).TypeByte1 = 0xff;
				(optn as OptionDimmerDaliTypeEightModule).TypeByte2 = 0xff;
				(optn as OptionDimmerDaliTypeEightModule).TypeByte3 = 0xff;
				(optn as OptionDimmerDaliTypeEightModule).PhysicalMinLevel = 1;
				(optn as OptionDimmerDaliTypeEightModule).MinLevel = 50;
				(optn as OptionDimmerDaliTypeEightModule).MaxLevel = 254;
				(optn as OptionDimmerDaliTypeEightModule).PowerOnLevel = 255;
				(optn as OptionDimmerDaliTypeEightModule).SystemFailureLevel = 255;
				(optn as OptionDimmerDaliTypeEightModule).FadeTime = 0x00;
				(optn as OptionDimmerDaliTypeEightModule).FadeRate = 0x00;
				(optn as OptionDimmerDaliTypeEightModule).TcPhysicalMin = 1;
				(optn as OptionDimmerDaliTypeEightModule).TcPhysicalMax = 65534;
				(optn as OptionDimmerDaliTypeEightModule).TcMin = 150;
				(optn as OptionDimmerDaliTypeEightModule).TcMax = 350;
				(optn as OptionDimmerDaliTypeEightModule).TcPowerOnLevel = 65535;
				(optn as OptionDimmerDaliTypeEightModule).TcSystemFailureLevel = 65535;
			}
			// The same object the factory produced is returned, whether or not its fields were set
			// above.
			return optn;
		}

		#endregion

		#region SignalAlias

        #region Hidden Feedback

		/// <summary>
		/// SignalHiddenFeedbackN takes the dimmer output at position N − 1 and returns the entry at
		/// index 4 of its RelatedSignals. The getter assumes that every dimmer output carries at
		/// least five related signals; nothing in this class creates them. The `as` cast yields
		/// null if that entry is not a ModuleSignal.
		/// </summary>
		public ModuleSignal SignalHiddenFeedback1 { get { return ProvidedSignals[SignalDirections.Output][0].RelatedSignals[4] as ModuleSignal; } }
		public ModuleSignal SignalHiddenFeedback2 { get { return ProvidedSignals[SignalDirections.Output][1].RelatedSignals[4] as ModuleSignal; } }
		public ModuleSignal SignalHiddenFeedback3 { get { return ProvidedSignals[SignalDirections.Output][2].RelatedSignals[4] as ModuleSignal; } }
		public ModuleSignal SignalHiddenFeedback4 { get { return ProvidedSignals[SignalDirections.Output][3].RelatedSignals[4] as ModuleSignal; } }
		public ModuleSignal SignalHiddenFeedback5 { get { return ProvidedSignals[SignalDirections.Output][4].RelatedSignals[4] as ModuleSignal; } }
		public ModuleSignal SignalHiddenFeedback6 { get { return ProvidedSignals[SignalDirections.Output][5].RelatedSignals[4] as ModuleSignal; } }
		public ModuleSignal SignalHiddenFeedback7 { get { return ProvidedSignals[SignalDirections.Output][6].RelatedSignals[4] as ModuleSignal; } }
		public ModuleSignal SignalHiddenFeedback8 { get { return ProvidedSignals[SignalDirections.Output][7].RelatedSignals[4] as ModuleSignal; } }
		public ModuleSignal SignalHiddenFeedback9 { get { return ProvidedSignals[SignalDirections.Output][8].RelatedSignals[4] as ModuleSignal; } }
		public ModuleSignal SignalHiddenFeedback10 { get { return ProvidedSignals[SignalDirections.Output][9].RelatedSignals[4] as ModuleSignal; } }
		public ModuleSignal SignalHiddenFeedback11 { get { return ProvidedSignals[SignalDirections.Output][10].RelatedSignals[4] as ModuleSignal; } }
		public ModuleSignal SignalHiddenFeedback12 { get { return ProvidedSignals[SignalDirections.Output][11].RelatedSignals[4] as ModuleSignal; } }
		public ModuleSignal SignalHiddenFeedback13 { get { return ProvidedSignals[SignalDirections.Output][12].RelatedSignals[4] as ModuleSignal; } }
		public ModuleSignal SignalHiddenFeedback14 { get { return ProvidedSignals[SignalDirections.Output][13].RelatedSignals[4] as ModuleSignal; } }
		public ModuleSignal SignalHiddenFeedback15 { get { return ProvidedSignals[SignalDirections.Output][14].RelatedSignals[4] as ModuleSignal; } }
		public ModuleSignal SignalHiddenFeedback16 { get { return ProvidedSignals[SignalDirections.Output][15].RelatedSignals[4] as ModuleSignal; } }
		public ModuleSignal SignalHiddenFeedback17 { get { return ProvidedSignals[SignalDirections.Output][16].RelatedSignals[4] as ModuleSignal; } }
		public ModuleSignal SignalHiddenFeedback18 { get { return ProvidedSignals[SignalDirections.Output][17].RelatedSignals[4] as ModuleSignal; } }
		public ModuleSignal SignalHiddenFeedback19 { get { return ProvidedSignals[SignalDirections.Output][18].RelatedSignals[4] as ModuleSignal; } }
		public ModuleSignal SignalHiddenFeedback20 { get { return ProvidedSignals[SignalDirections.Output][19].RelatedSignals[4] as ModuleSignal; } }
		public ModuleSignal SignalHiddenFeedback21 { get { return ProvidedSignals[SignalDirections.Output][20].RelatedSignals[4] as ModuleSignal; } }
		public ModuleSignal SignalHiddenFeedback22 { get { return ProvidedSignals[SignalDirections.Output][21].RelatedSignals[4] as ModuleSignal; } }
		public ModuleSignal SignalHiddenFeedback23 { get { return ProvidedSignals[SignalDirections.Output][22].RelatedSignals[4] as ModuleSignal; } }
		public ModuleSignal SignalHiddenFeedback24 { get { return ProvidedSignals[SignalDirections.Output][23].RelatedSignals[4] as ModuleSignal; } }
		public ModuleSignal SignalHiddenFeedback25 { get { return ProvidedSignals[SignalDirections.Output][24].RelatedSignals[4] as ModuleSignal; } }
		public ModuleSignal SignalHiddenFeedback26 { get { return ProvidedSignals[SignalDirections.Output][25].RelatedSignals[4] as ModuleSignal; } }
		public ModuleSignal SignalHiddenFeedback27 { get { return ProvidedSignals[SignalDirections.Output][26].RelatedSignals[4] as ModuleSignal; } }
		public ModuleSignal SignalHiddenFeedback28 { get { return ProvidedSignals[SignalDirections.Output][27].RelatedSignals[4] as ModuleSignal; } }
		public ModuleSignal SignalHiddenFeedback29 { get { return ProvidedSignals[SignalDirections.Output][28].RelatedSignals[4] as ModuleSignal; } }
		public ModuleSignal SignalHiddenFeedback30 { get { return ProvidedSignals[SignalDirections.Output][29].RelatedSignals[4] as ModuleSignal; } }
		public ModuleSignal SignalHiddenFeedback31 { get { return ProvidedSignals[SignalDirections.Output][30].RelatedSignals[4] as ModuleSignal; } }
		public ModuleSignal SignalHiddenFeedback32 { get { return ProvidedSignals[SignalDirections.Output][31].RelatedSignals[4] as ModuleSignal; } }
		public ModuleSignal SignalHiddenFeedback33 { get { return ProvidedSignals[SignalDirections.Output][32].RelatedSignals[4] as ModuleSignal; } }
		public ModuleSignal SignalHiddenFeedback34 { get { return ProvidedSignals[SignalDirections.Output][33].RelatedSignals[4] as ModuleSignal; } }
		public ModuleSignal SignalHiddenFeedback35 { get { return ProvidedSignals[SignalDirections.Output][34].RelatedSignals[4] as ModuleSignal; } }
		public ModuleSignal SignalHiddenFeedback36 { get { return ProvidedSignals[SignalDirections.Output][35].RelatedSignals[4] as ModuleSignal; } }
		public ModuleSignal SignalHiddenFeedback37 { get { return ProvidedSignals[SignalDirections.Output][36].RelatedSignals[4] as ModuleSignal; } }
		public ModuleSignal SignalHiddenFeedback38 { get { return ProvidedSignals[SignalDirections.Output][37].RelatedSignals[4] as ModuleSignal; } }
		public ModuleSignal SignalHiddenFeedback39 { get { return ProvidedSignals[SignalDirections.Output][38].RelatedSignals[4] as ModuleSignal; } }
		public ModuleSignal SignalHiddenFeedback40 { get { return ProvidedSignals[SignalDirections.Output][39].RelatedSignals[4] as ModuleSignal; } }
		public ModuleSignal SignalHiddenFeedback41 { get { return ProvidedSignals[SignalDirections.Output][40].RelatedSignals[4] as ModuleSignal; } }
		public ModuleSignal SignalHiddenFeedback42 { get { return ProvidedSignals[SignalDirections.Output][41].RelatedSignals[4] as ModuleSignal; } }
		public ModuleSignal SignalHiddenFeedback43 { get { return ProvidedSignals[SignalDirections.Output][42].RelatedSignals[4] as ModuleSignal; } }
		public ModuleSignal SignalHiddenFeedback44 { get { return ProvidedSignals[SignalDirections.Output][43].RelatedSignals[4] as ModuleSignal; } }
		public ModuleSignal SignalHiddenFeedback45 { get { return ProvidedSignals[SignalDirections.Output][44].RelatedSignals[4] as ModuleSignal; } }
		public ModuleSignal SignalHiddenFeedback46 { get { return ProvidedSignals[SignalDirections.Output][45].RelatedSignals[4] as ModuleSignal; } }
		public ModuleSignal SignalHiddenFeedback47 { get { return ProvidedSignals[SignalDirections.Output][46].RelatedSignals[4] as ModuleSignal; } }
		public ModuleSignal SignalHiddenFeedback48 { get { return ProvidedSignals[SignalDirections.Output][47].RelatedSignals[4] as ModuleSignal; } }
		public ModuleSignal SignalHiddenFeedback49 { get { return ProvidedSignals[SignalDirections.Output][48].RelatedSignals[4] as ModuleSignal; } }
		public ModuleSignal SignalHiddenFeedback50 { get { return ProvidedSignals[SignalDirections.Output][49].RelatedSignals[4] as ModuleSignal; } }
		public ModuleSignal SignalHiddenFeedback51 { get { return ProvidedSignals[SignalDirections.Output][50].RelatedSignals[4] as ModuleSignal; } }
		public ModuleSignal SignalHiddenFeedback52 { get { return ProvidedSignals[SignalDirections.Output][51].RelatedSignals[4] as ModuleSignal; } }
		public ModuleSignal SignalHiddenFeedback53 { get { return ProvidedSignals[SignalDirections.Output][52].RelatedSignals[4] as ModuleSignal; } }
		public ModuleSignal SignalHiddenFeedback54 { get { return ProvidedSignals[SignalDirections.Output][53].RelatedSignals[4] as ModuleSignal; } }
		public ModuleSignal SignalHiddenFeedback55 { get { return ProvidedSignals[SignalDirections.Output][54].RelatedSignals[4] as ModuleSignal; } }
		public ModuleSignal SignalHiddenFeedback56 { get { return ProvidedSignals[SignalDirections.Output][55].RelatedSignals[4] as ModuleSignal; } }
		public ModuleSignal SignalHiddenFeedback57 { get { return ProvidedSignals[SignalDirections.Output][56].RelatedSignals[4] as ModuleSignal; } }
		public ModuleSignal SignalHiddenFeedback58 { get { return ProvidedSignals[SignalDirections.Output][57].RelatedSignals[4] as ModuleSignal; } }
		public ModuleSignal SignalHiddenFeedback59 { get { return ProvidedSignals[SignalDirections.Output][58].RelatedSignals[4] as ModuleSignal; } }
		public ModuleSignal SignalHiddenFeedback60 { get { return ProvidedSignals[SignalDirections.Output][59].RelatedSignals[4] as ModuleSignal; } }
		public ModuleSignal SignalHiddenFeedback61 { get { return ProvidedSignals[SignalDirections.Output][60].RelatedSignals[4] as ModuleSignal; } }
		public ModuleSignal SignalHiddenFeedback62 { get { return ProvidedSignals[SignalDirections.Output][61].RelatedSignals[4] as ModuleSignal; } }
		public ModuleSignal SignalHiddenFeedback63 { get { return ProvidedSignals[SignalDirections.Output][62].RelatedSignals[4] as ModuleSignal; } }
		/// <summary>
		/// The last hidden feedback alias reads position 63, the 64th dimmer output. The range of
		/// these aliases matches the 64 dimmer signals exactly, so it never reaches into the Iglass
		/// block.
		/// </summary>
		public ModuleSignal SignalHiddenFeedback64 { get { return ProvidedSignals[SignalDirections.Output][63].RelatedSignals[4] as ModuleSignal; } }

        #endregion

		/// <summary>
		/// SignalOutputNVirtual returns Output position N − 1 as a ModuleSignal. Each getter
		/// indexes the list on every call and caches nothing, so it reflects whatever object
		/// currently sits at that position. It returns null if that object is not a ModuleSignal,
		/// and the list indexer rejects a position beyond the end of the list, as happens before
		/// OnInit has run.
		/// </summary>
		public ModuleSignal SignalOutput1Virtual { get { return ProvidedSignals[SignalDirections.Output][0] as ModuleSignal; } }
		public ModuleSignal SignalOutput2Virtual { get { return ProvidedSignals[SignalDirections.Output][1] as ModuleSignal; } }
		public ModuleSignal SignalOutput3Virtual { get { return ProvidedSignals[SignalDirections.Output][2] as ModuleSignal; } }
		public ModuleSignal SignalOutput4Virtual { get { return ProvidedSignals[SignalDirections.Output][3] as ModuleSignal; } }
		public ModuleSignal SignalOutput5Virtual { get { return ProvidedSignals[SignalDirections.Output][4] as ModuleSignal; } }
		public ModuleSignal SignalOutput6Virtual { get { return ProvidedSignals[SignalDirections.Output][5] as ModuleSignal; } }
		public ModuleSignal SignalOutput7Virtual { get { return ProvidedSignals[SignalDirections.Output][6] as ModuleSignal; } }
		public ModuleSignal SignalOutput8Virtual { get { return ProvidedSignals[SignalDirections.Output][7] as ModuleSignal; } }
		public ModuleSignal SignalOutput9Virtual { get { return ProvidedSignals[SignalDirections.Output][8] as ModuleSignal; } }
		public ModuleSignal SignalOutput10Virtual { get { return ProvidedSignals[SignalDirections.Output][9] as ModuleSignal; } }
		public ModuleSignal SignalOutput11Virtual { get { return ProvidedSignals[SignalDirections.Output][10] as ModuleSignal; } }
		public ModuleSignal SignalOutput12Virtual { get { return ProvidedSignals[SignalDirections.Output][11] as ModuleSignal; } }
		public ModuleSignal SignalOutput13Virtual { get { return ProvidedSignals[SignalDirections.Output][12] as ModuleSignal; } }
		public ModuleSignal SignalOutput14Virtual { get { return ProvidedSignals[SignalDirections.Output][13] as ModuleSignal; } }
		public ModuleSignal SignalOutput15Virtual { get { return ProvidedSignals[SignalDirections.Output][14] as ModuleSignal; } }
		public ModuleSignal SignalOutput16Virtual { get { return ProvidedSignals[SignalDirections.Output][15] as ModuleSignal; } }
		public ModuleSignal SignalOutput17Virtual { get { return ProvidedSignals[SignalDirections.Output][16] as ModuleSignal; } }
		public ModuleSignal SignalOutput18Virtual { get { return ProvidedSignals[SignalDirections.Output][17] as ModuleSignal; } }
		public ModuleSignal SignalOutput19Virtual { get { return ProvidedSignals[SignalDirections.Output][18] as ModuleSignal; } }
		public ModuleSignal SignalOutput20Virtual { get { return ProvidedSignals[SignalDirections.Output][19] as ModuleSignal; } }
		public ModuleSignal SignalOutput21Virtual { get { return ProvidedSignals[SignalDirections.Output][20] as ModuleSignal; } }
		public ModuleSignal SignalOutput22Virtual { get { return ProvidedSignals[SignalDirections.Output][21] as ModuleSignal; } }
		public ModuleSignal SignalOutput23Virtual { get { return ProvidedSignals[SignalDirections.Output][22] as ModuleSignal; } }
		public ModuleSignal SignalOutput24Virtual { get { return ProvidedSignals[SignalDirections.Output][23] as ModuleSignal; } }
		public ModuleSignal SignalOutput25Virtual { get { return ProvidedSignals[SignalDirections.Output][24] as ModuleSignal; } }
		public ModuleSignal SignalOutput26Virtual { get { return ProvidedSignals[SignalDirections.Output][25] as ModuleSignal; } }
		public ModuleSignal SignalOutput27Virtual { get { return ProvidedSignals[SignalDirections.Output][26] as ModuleSignal; } }
		public ModuleSignal SignalOutput28Virtual { get { return ProvidedSignals[SignalDirections.Output][27] as ModuleSignal; } }
		public ModuleSignal SignalOutput29Virtual { get { return ProvidedSignals[SignalDirections.Output][28] as ModuleSignal; } }
		public ModuleSignal SignalOutput30Virtual { get { return ProvidedSignals[SignalDirections.Output][29] as ModuleSignal; } }
		public ModuleSignal SignalOutput31Virtual { get { return ProvidedSignals[SignalDirections.Output][30] as ModuleSignal; } }
		public ModuleSignal SignalOutput32Virtual { get { return ProvidedSignals[SignalDirections.Output][31] as ModuleSignal; } }
		public ModuleSignal SignalOutput33Virtual { get { return ProvidedSignals[SignalDirections.Output][32] as ModuleSignal; } }
		public ModuleSignal SignalOutput34Virtual { get { return ProvidedSignals[SignalDirections.Output][33] as ModuleSignal; } }
		public ModuleSignal SignalOutput35Virtual { get { return ProvidedSignals[SignalDirections.Output][34] as ModuleSignal; } }
		public ModuleSignal SignalOutput36Virtual { get { return ProvidedSignals[SignalDirections.Output][35] as ModuleSignal; } }
		public ModuleSignal SignalOutput37Virtual { get { return ProvidedSignals[SignalDirections.Output][36] as ModuleSignal; } }
		public ModuleSignal SignalOutput38Virtual { get { return ProvidedSignals[SignalDirections.Output][37] as ModuleSignal; } }
		public ModuleSignal SignalOutput39Virtual { get { return ProvidedSignals[SignalDirections.Output][38] as ModuleSignal; } }
		public ModuleSignal SignalOutput40Virtual { get { return ProvidedSignals[SignalDirections.Output][39] as ModuleSignal; } }
		public ModuleSignal SignalOutput41Virtual { get { return ProvidedSignals[SignalDirections.Output][40] as ModuleSignal; } }
		public ModuleSignal SignalOutput42Virtual { get { return ProvidedSignals[SignalDirections.Output][41] as ModuleSignal; } }
		public ModuleSignal SignalOutput43Virtual { get { return ProvidedSignals[SignalDirections.Output][42] as ModuleSignal; } }
		public ModuleSignal SignalOutput44Virtual { get { return ProvidedSignals[SignalDirections.Output][43] as ModuleSignal; } }
		public ModuleSignal SignalOutput45Virtual { get { return ProvidedSignals[SignalDirections.Output][44] as ModuleSignal; } }
		public ModuleSignal SignalOutput46Virtual { get { return ProvidedSignals[SignalDirections.Output][45] as ModuleSignal; } }
		public ModuleSignal SignalOutput47Virtual { get { return ProvidedSignals[SignalDirections.Output][46] as ModuleSignal; } }
		public ModuleSignal SignalOutput48Virtual { get { return ProvidedSignals[SignalDirections.Output][47] as ModuleSignal; } }
		public ModuleSignal SignalOutput49Virtual { get { return ProvidedSignals[SignalDirections.Output][48] as ModuleSignal; } }
		public ModuleSignal SignalOutput50Virtual { get { return ProvidedSignals[SignalDirections.Output][49] as ModuleSignal; } }
		public ModuleSignal SignalOutput51Virtual { get { return ProvidedSignals[SignalDirections.Output][50] as ModuleSignal; } }
		public ModuleSignal SignalOutput52Virtual { get { return ProvidedSignals[SignalDirections.Output][51] as ModuleSignal; } }
		public ModuleSignal SignalOutput53Virtual { get { return ProvidedSignals[SignalDirections.Output][52] as ModuleSignal; } }
		public ModuleSignal SignalOutput54Virtual { get { return ProvidedSignals[SignalDirections.Output][53] as ModuleSignal; } }
		public ModuleSignal SignalOutput55Virtual { get { return ProvidedSignals[SignalDirections.Output][54] as ModuleSignal; } }
		public ModuleSignal SignalOutput56Virtual { get { return ProvidedSignals[SignalDirections.Output][55] as ModuleSignal; } }
		public ModuleSignal SignalOutput57Virtual { get { return ProvidedSignals[SignalDirections.Output][56] as ModuleSignal; } }
		public ModuleSignal SignalOutput58Virtual { get { return ProvidedSignals[SignalDirections.Output][57] as ModuleSignal; } }
		public ModuleSignal SignalOutput59Virtual { get { return ProvidedSignals[SignalDirections.Output][58] as ModuleSignal; } }
		public ModuleSignal SignalOutput60Virtual { get { return ProvidedSignals[SignalDirections.Output][59] as ModuleSignal; } }
		public ModuleSignal SignalOutput61Virtual { get { return ProvidedSignals[SignalDirections.Output][60] as ModuleSignal; } }
		public ModuleSignal SignalOutput62Virtual { get { return ProvidedSignals[SignalDirections.Output][61] as ModuleSignal; } }
		public ModuleSignal SignalOutput63Virtual { get { return ProvidedSignals[SignalDirections.Output][62] as ModuleSignal; } }
		/// <summary>
		/// The 64th virtual dimmer reads position 63, the last position the dimmer loop fills.
		/// </summary>
		public ModuleSignal SignalOutput64Virtual { get { return ProvidedSignals[SignalDirections.Output][63] as ModuleSignal; } }

		/// <summary>
		/// SignalOutputIglassN reads Output position N + 63. For example, SignalOutputIglass1 reads
		/// position 64, the first signal the Iglass loop appended.
		/// </summary>
		public ModuleSignal SignalOutputIglass1 { get { return ProvidedSignals[SignalDirections.Output][64] as ModuleSignal; } }
		public ModuleSignal SignalOutputIglass2 { get { return ProvidedSignals[SignalDirections.Output][65] as ModuleSignal; } }
		public ModuleSignal SignalOutputIglass3 { get { return ProvidedSignals[SignalDirections.Output][66] as ModuleSignal; } }
		public ModuleSignal SignalOutputIglass4 { get { return ProvidedSignals[SignalDirections.Output][67] as ModuleSignal; } }
		public ModuleSignal SignalOutputIglass5 { get { return ProvidedSignals[SignalDirections.Output][68] as ModuleSignal; } }
		public ModuleSignal SignalOutputIglass6 { get { return ProvidedSignals[SignalDirections.Output][69] as ModuleSignal; } }
		public ModuleSignal SignalOutputIglass7 { get { return ProvidedSignals[SignalDirections.Output][70] as ModuleSignal; } }
		public ModuleSignal SignalOutputIglass8 { get { return ProvidedSignals[SignalDirections.Output][71] as ModuleSignal; } }
		public ModuleSignal SignalOutputIglass9 { get { return ProvidedSignals[SignalDirections.Output][72] as ModuleSignal; } }
		public ModuleSignal SignalOutputIglass10 { get { return ProvidedSignals[SignalDirections.Output][73] as ModuleSignal; } }
		public ModuleSignal SignalOutputIglass11 { get { return ProvidedSignals[SignalDirections.Output][74] as ModuleSignal; } }
		public ModuleSignal SignalOutputIglass12 { get { return ProvidedSignals[SignalDirections.Output][75] as ModuleSignal; } }
		public ModuleSignal SignalOutputIglass13 { get { return ProvidedSignals[SignalDirections.Output][76] as ModuleSignal; } }
		public ModuleSignal SignalOutputIglass14 { get { return ProvidedSignals[SignalDirections.Output][77] as ModuleSignal; } }
		public ModuleSignal SignalOutputIglass15 { get { return ProvidedSignals[SignalDirections.Output][78] as ModuleSignal; } }
		public ModuleSignal SignalOutputIglass16 { get { return ProvidedSignals[SignalDirections.Output][79] as ModuleSignal; } }
		public ModuleSignal SignalOutputIglass17 { get { return ProvidedSignals[SignalDirections.Output][80] as ModuleSignal; } }
		public ModuleSignal SignalOutputIglass18 { get { return ProvidedSignals[SignalDirections.Output][81] as ModuleSignal; } }
		public ModuleSignal SignalOutputIglass19 { get { return ProvidedSignals[SignalDirections.Output][82] as ModuleSignal; } }
		public ModuleSignal SignalOutputIglass20 { get { return ProvidedSignals[SignalDirections.Output][83] as ModuleSignal; } }
		public ModuleSignal SignalOutputIglass21 { get { return ProvidedSignals[SignalDirections.Output][84] as ModuleSignal; } }
		public ModuleSignal SignalOutputIglass22 { get { return ProvidedSignals[SignalDirections.Output][85] as ModuleSignal; } }
		public ModuleSignal SignalOutputIglass23 { get { return ProvidedSignals[SignalDirections.Output][86] as ModuleSignal; } }
		public ModuleSignal SignalOutputIglass24 { get { return ProvidedSignals[SignalDirections.Output][87] as ModuleSignal; } }
		public ModuleSignal SignalOutputIglass25 { get { return ProvidedSignals[SignalDirections.Output][88] as ModuleSignal; } }
		public ModuleSignal SignalOutputIglass26 { get { return ProvidedSignals[SignalDirections.Output][89] as ModuleSignal; } }
		public ModuleSignal SignalOutputIglass27 { get { return ProvidedSignals[SignalDirections.Output][90] as ModuleSignal; } }
		public ModuleSignal SignalOutputIglass28 { get { return ProvidedSignals[SignalDirections.Output][91] as ModuleSignal; } }
		public ModuleSignal SignalOutputIglass29 { get { return ProvidedSignals[SignalDirections.Output][92] as ModuleSignal; } }
		public ModuleSignal SignalOutputIglass30 { get { return ProvidedSignals[SignalDirections.Output][93] as ModuleSignal; } }
		public ModuleSignal SignalOutputIglass31 { get { return ProvidedSignals[SignalDirections.Output][94] as ModuleSignal; } }
		public ModuleSignal SignalOutputIglass32 { get { return ProvidedSignals[SignalDirections.Output][95] as ModuleSignal; } }
		public ModuleSignal SignalOutputIglass33 { get { return ProvidedSignals[SignalDirections.Output][96] as ModuleSignal; } }
		public ModuleSignal SignalOutputIglass34 { get { return ProvidedSignals[SignalDirections.Output][97] as ModuleSignal; } }
		public ModuleSignal SignalOutputIglass35 { get { return ProvidedSignals[SignalDirections.Output][98] as ModuleSignal; } }
		public ModuleSignal SignalOutputIglass36 { get { return ProvidedSignals[SignalDirections.Output][99] as ModuleSignal; } }
		public ModuleSignal SignalOutputIglass37 { get { return ProvidedSignals[SignalDirections.Output][100] as ModuleSignal; } }
		public ModuleSignal SignalOutputIglass38 { get { return ProvidedSignals[SignalDirections.Output][101] as ModuleSignal; } }
		public ModuleSignal SignalOutputIglass39 { get { return ProvidedSignals[SignalDirections.Output][102] as ModuleSignal; } }
		public ModuleSignal SignalOutputIglass40 { get { return ProvidedSignals[SignalDirections.Output][103] as ModuleSignal; } }
		public ModuleSignal SignalOutputIglass41 { get { return ProvidedSignals[SignalDirections.Output][104] as ModuleSignal; } }
		public ModuleSignal SignalOutputIglass42 { get { return ProvidedSignals[SignalDirections.Output][105] as ModuleSignal; } }
		public ModuleSignal SignalOutputIglass43 { get { return ProvidedSignals[SignalDirections.Output][106] as ModuleSignal; } }
		public ModuleSignal SignalOutputIglass44 { get { return ProvidedSignals[SignalDirections.Output][107] as ModuleSignal; } }
		public ModuleSignal SignalOutputIglass45 { get { return ProvidedSignals[SignalDirections.Output][108] as ModuleSignal; } }
		public ModuleSignal SignalOutputIglass46 { get { return ProvidedSignals[SignalDirections.Output][109] as ModuleSignal; } }
		public ModuleSignal SignalOutputIglass47 { get { return ProvidedSignals[SignalDirections.Output][110] as ModuleSignal; } }
		public ModuleSignal SignalOutputIglass48 { get { return ProvidedSignals[SignalDirections.Output][111] as ModuleSignal; } }
		public ModuleSignal SignalOutputIglass49 { get { return ProvidedSignals[SignalDirections.Output][112] as ModuleSignal; } }
		public ModuleSignal SignalOutputIglass50 { get { return ProvidedSignals[SignalDirections.Output][113] as ModuleSignal; } }
		public ModuleSignal SignalOutputIglass51 { get { return ProvidedSignals[SignalDirections.Output][114] as ModuleSignal; } }
		public ModuleSignal SignalOutputIglass52 { get { return ProvidedSignals[SignalDirections.Output][115] as ModuleSignal; } }
		public ModuleSignal SignalOutputIglass53 { get { return ProvidedSignals[SignalDirections.Output][116] as ModuleSignal; } }
		public ModuleSignal SignalOutputIglass54 { get { return ProvidedSignals[SignalDirections.Output][117] as ModuleSignal; } }
		public ModuleSignal SignalOutputIglass55 { get { return ProvidedSignals[SignalDirections.Output][118] as ModuleSignal; } }
		public ModuleSignal SignalOutputIglass56 { get { return ProvidedSignals[SignalDirections.Output][119] as ModuleSignal; } }
		public ModuleSignal SignalOutputIglass57 { get { return ProvidedSignals[SignalDirections.Output][120] as ModuleSignal; } }
		public ModuleSignal SignalOutputIglass58 { get { return ProvidedSignals[SignalDirections.Output][121] as ModuleSignal; } }
		public ModuleSignal SignalOutputIglass59 { get { return ProvidedSignals[SignalDirections.Output][122] as ModuleSignal; } }
		public ModuleSignal SignalOutputIglass60 { get { return ProvidedSignals[SignalDirections.Output][123] as ModuleSignal; } }
		public ModuleSignal SignalOutputIglass61 { get { return ProvidedSignals[SignalDirections.Output][124] as ModuleSignal; } }
		public ModuleSignal SignalOutputIglass62 { get { return ProvidedSignals[SignalDirections.Output][125] as ModuleSignal; } }
		public ModuleSignal SignalOutputIglass63 { get { return ProvidedSignals[SignalDirections.Output][126] as ModuleSignal; } }
		/// <summary>
		/// SignalOutputIglass64 reads position 127, the last entry of the Iglass block.
		/// </summary>
		public ModuleSignal SignalOutputIglass64 { get { return ProvidedSignals[SignalDirections.Output][127] as ModuleSignal; } }

		/// <summary>
		/// SignalOutputGroupN reads position N + 127. For example, SignalOutputGroup1 reads
		/// position 128, which is the group created with i = 65 and group number 1.
		/// </summary>
		public ModuleSignal SignalOutputGroup1 { get { return ProvidedSignals[SignalDirections.Output][128] as ModuleSignal; } }
		public ModuleSignal SignalOutputGroup2 { get { return ProvidedSignals[SignalDirections.Output][129] as ModuleSignal; } }
		public ModuleSignal SignalOutputGroup3 { get { return ProvidedSignals[SignalDirections.Output][130] as ModuleSignal; } }
		public ModuleSignal SignalOutputGroup4 { get { return ProvidedSignals[SignalDirections.Output][131] as ModuleSignal; } }
		public ModuleSignal SignalOutputGroup5 { get { return ProvidedSignals[SignalDirections.Output][132] as ModuleSignal; } }
		public ModuleSignal SignalOutputGroup6 { get { return ProvidedSignals[SignalDirections.Output][133] as ModuleSignal; } }
		public ModuleSignal SignalOutputGroup7 { get { return ProvidedSignals[SignalDirections.Output][134] as ModuleSignal; } }
		public ModuleSignal SignalOutputGroup8 { get { return ProvidedSignals[SignalDirections.Output][135] as ModuleSignal; } }
		public ModuleSignal SignalOutputGroup9 { get { return ProvidedSignals[SignalDirections.Output][136] as ModuleSignal; } }
		public ModuleSignal SignalOutputGroup10 { get { return ProvidedSignals[SignalDirections.Output][137] as ModuleSignal; } }
		public ModuleSignal SignalOutputGroup11 { get { return ProvidedSignals[SignalDirections.Output][138] as ModuleSignal; } }
		public ModuleSignal SignalOutputGroup12 { get { return ProvidedSignals[SignalDirections.Output][139] as ModuleSignal; } }
		public ModuleSignal SignalOutputGroup13 { get { return ProvidedSignals[SignalDirections.Output][140] as ModuleSignal; } }
		public ModuleSignal SignalOutputGroup14 { get { return ProvidedSignals[SignalDirections.Output][141] as ModuleSignal; } }
		public ModuleSignal SignalOutputGroup15 { get { return ProvidedSignals[SignalDirections.Output][142] as ModuleSignal; } }
		/// <summary>
		/// Group 16 reads position 143, created with i = 80.
		/// </summary>
		public ModuleSignal SignalOutputGroup16 { get { return ProvidedSignals[SignalDirections.Output][143] as ModuleSignal; } }

		/// <summary>
		/// The master output is read from position 144, the single entry added after the group
		/// loop. It is the last of the 145 outputs.
		/// </summary>
		public ModuleSignal SignalOutputMaster { get { return ProvidedSignals[SignalDirections.Output][144] as ModuleSignal; } }

		/// <summary>
		/// SignalDiagnosticN reads Diagnostic position N + 3, which skips the four fixed
		/// diagnostics at positions 0 to 3. For example, SignalDiagnostic1 reads position 4,
		/// created with first argument 87.
		/// </summary>
		public ModuleSignal SignalDiagnostic1 { get { return ProvidedSignals[SignalDirections.Diagnostic][4] as ModuleSignal; } }
		public ModuleSignal SignalDiagnostic2 { get { return ProvidedSignals[SignalDirections.Diagnostic][5] as ModuleSignal; } }
		public ModuleSignal SignalDiagnostic3 { get { return ProvidedSignals[SignalDirections.Diagnostic][6] as ModuleSignal; } }
		public ModuleSignal SignalDiagnostic4 { get { return ProvidedSignals[SignalDirections.Diagnostic][7] as ModuleSignal; } }
		public ModuleSignal SignalDiagnostic5 { get { return ProvidedSignals[SignalDirections.Diagnostic][8] as ModuleSignal; } }
		public ModuleSignal SignalDiagnostic6 { get { return ProvidedSignals[SignalDirections.Diagnostic][9] as ModuleSignal; } }
		public ModuleSignal SignalDiagnostic7 { get { return ProvidedSignals[SignalDirections.Diagnostic][10] as ModuleSignal; } }
		public ModuleSignal SignalDiagnostic8 { get { return ProvidedSignals[SignalDirections.Diagnostic][11] as ModuleSignal; } }
		public ModuleSignal SignalDiagnostic9 { get { return ProvidedSignals[SignalDirections.Diagnostic][12] as ModuleSignal; } }
		public ModuleSignal SignalDiagnostic10 { get { return ProvidedSignals[SignalDirections.Diagnostic][13] as ModuleSignal; } }
		public ModuleSignal SignalDiagnostic11 { get { return ProvidedSignals[SignalDirections.Diagnostic][14] as ModuleSignal; } }
		public ModuleSignal SignalDiagnostic12 { get { return ProvidedSignals[SignalDirections.Diagnostic][15] as ModuleSignal; } }
		public ModuleSignal SignalDiagnostic13 { get { return ProvidedSignals[SignalDirections.Diagnostic][16] as ModuleSignal; } }
		public ModuleSignal SignalDiagnostic14 { get { return ProvidedSignals[SignalDirections.Diagnostic][17] as ModuleSignal; } }
		public ModuleSignal SignalDiagnostic15 { get { return ProvidedSignals[SignalDirections.Diagnostic][18] as ModuleSignal; } }
		public ModuleSignal SignalDiagnostic16 { get { return ProvidedSignals[SignalDirections.Diagnostic][19] as ModuleSignal; } }
		public ModuleSignal SignalDiagnostic17 { get { return ProvidedSignals[SignalDirections.Diagnostic][20] as ModuleSignal; } }
		public ModuleSignal SignalDiagnostic18 { get { return ProvidedSignals[SignalDirections.Diagnostic][21] as ModuleSignal; } }
		public ModuleSignal SignalDiagnostic19 { get { return ProvidedSignals[SignalDirections.Diagnostic][22] as ModuleSignal; } }
		public ModuleSignal SignalDiagnostic20 { get { return ProvidedSignals[SignalDirections.Diagnostic][23] as ModuleSignal; } }
		public ModuleSignal SignalDiagnostic21 { get { return ProvidedSignals[SignalDirections.Diagnostic][24] as ModuleSignal; } }
		public ModuleSignal SignalDiagnostic22 { get { return ProvidedSignals[SignalDirections.Diagnostic][25] as ModuleSignal; } }
		public ModuleSignal SignalDiagnostic23 { get { return ProvidedSignals[SignalDirections.Diagnostic][26] as ModuleSignal; } }
		public ModuleSignal SignalDiagnostic24 { get { return ProvidedSignals[SignalDirections.Diagnostic][27] as ModuleSignal; } }
		public ModuleSignal SignalDiagnostic25 { get { return ProvidedSignals[SignalDirections.Diagnostic][28] as ModuleSignal; } }
		public ModuleSignal SignalDiagnostic26 { get { return ProvidedSignals[SignalDirections.Diagnostic][29] as ModuleSignal; } }
		public ModuleSignal SignalDiagnostic27 { get { return ProvidedSignals[SignalDirections.Diagnostic][30] as ModuleSignal; } }
		public ModuleSignal SignalDiagnostic28 { get { return ProvidedSignals[SignalDirections.Diagnostic][31] as ModuleSignal; } }
		public ModuleSignal SignalDiagnostic29 { get { return ProvidedSignals[SignalDirections.Diagnostic][32] as ModuleSignal; } }
		public ModuleSignal SignalDiagnostic30 { get { return ProvidedSignals[SignalDirections.Diagnostic][33] as ModuleSignal; } }
		public ModuleSignal SignalDiagnostic31 { get { return ProvidedSignals[SignalDirections.Diagnostic][34] as ModuleSignal; } }
		public ModuleSignal SignalDiagnostic32 { get { return ProvidedSignals[SignalDirections.Diagnostic][35] as ModuleSignal; } }
		public ModuleSignal SignalDiagnostic33 { get { return ProvidedSignals[SignalDirections.Diagnostic][36] as ModuleSignal; } }
		public ModuleSignal SignalDiagnostic34 { get { return ProvidedSignals[SignalDirections.Diagnostic][37] as ModuleSignal; } }
		public ModuleSignal SignalDiagnostic35 { get { return ProvidedSignals[SignalDirections.Diagnostic][38] as ModuleSignal; } }
		public ModuleSignal SignalDiagnostic36 { get { return ProvidedSignals[SignalDirections.Diagnostic][39] as ModuleSignal; } }
		public ModuleSignal SignalDiagnostic37 { get { return ProvidedSignals[SignalDirections.Diagnostic][40] as ModuleSignal; } }
		public ModuleSignal SignalDiagnostic38 { get { return ProvidedSignals[SignalDirections.Diagnostic][41] as ModuleSignal; } }
		public ModuleSignal SignalDiagnostic39 { get { return ProvidedSignals[SignalDirections.Diagnostic][42] as ModuleSignal; } }
		public ModuleSignal SignalDiagnostic40 { get { return ProvidedSignals[SignalDirections.Diagnostic][43] as ModuleSignal; } }
		public ModuleSignal SignalDiagnostic41 { get { return ProvidedSignals[SignalDirections.Diagnostic][44] as ModuleSignal; } }
		public ModuleSignal SignalDiagnostic42 { get { return ProvidedSignals[SignalDirections.Diagnostic][45] as ModuleSignal; } }
		public ModuleSignal SignalDiagnostic43 { get { return ProvidedSignals[SignalDirections.Diagnostic][46] as ModuleSignal; } }
		public ModuleSignal SignalDiagnostic44 { get { return ProvidedSignals[SignalDirections.Diagnostic][47] as ModuleSignal; } }
		public ModuleSignal SignalDiagnostic45 { get { return ProvidedSignals[SignalDirections.Diagnostic][48] as ModuleSignal; } }
		public ModuleSignal SignalDiagnostic46 { get { return ProvidedSignals[SignalDirections.Diagnostic][49] as ModuleSignal; } }
		public ModuleSignal SignalDiagnostic47 { get { return ProvidedSignals[SignalDirections.Diagnostic][50] as ModuleSignal; } }
		public ModuleSignal SignalDiagnostic48 { get { return ProvidedSignals[SignalDirections.Diagnostic][51] as ModuleSignal; } }
		public ModuleSignal SignalDiagnostic49 { get { return ProvidedSignals[SignalDirections.Diagnostic][52] as ModuleSignal; } }
		public ModuleSignal SignalDiagnostic50 { get { return ProvidedSignals[SignalDirections.Diagnostic][53] as ModuleSignal; } }
		public ModuleSignal SignalDiagnostic51 { get { return ProvidedSignals[SignalDirections.Diagnostic][54] as ModuleSignal; } }
		public ModuleSignal SignalDiagnostic52 { get { return ProvidedSignals[SignalDirections.Diagnostic][55] as ModuleSignal; } }
		public ModuleSignal SignalDiagnostic53 { get { return ProvidedSignals[SignalDirections.Diagnostic][56] as ModuleSignal; } }
		public ModuleSignal SignalDiagnostic54 { get { return ProvidedSignals[SignalDirections.Diagnostic][57] as ModuleSignal; } }
		public ModuleSignal SignalDiagnostic55 { get { return ProvidedSignals[SignalDirections.Diagnostic][58] as ModuleSignal; } }
		public ModuleSignal SignalDiagnostic56 { get { return ProvidedSignals[SignalDirections.Diagnostic][59] as ModuleSignal; } }
		public ModuleSignal SignalDiagnostic57 { get { return ProvidedSignals[SignalDirections.Diagnostic][60] as ModuleSignal; } }
		public ModuleSignal SignalDiagnostic58 { get { return ProvidedSignals[SignalDirections.Diagnostic][61] as ModuleSignal; } }
		public ModuleSignal SignalDiagnostic59 { get { return ProvidedSignals[SignalDirections.Diagnostic][62] as ModuleSignal; } }
		public ModuleSignal SignalDiagnostic60 { get { return ProvidedSignals[SignalDirections.Diagnostic][63] as ModuleSignal; } }
		public ModuleSignal SignalDiagnostic61 { get { return ProvidedSignals[SignalDirections.Diagnostic][64] as ModuleSignal; } }
		public ModuleSignal SignalDiagnostic62 { get { return ProvidedSignals[SignalDirections.Diagnostic][65] as ModuleSignal; } }
		public ModuleSignal SignalDiagnostic63 { get { return ProvidedSignals[SignalDirections.Diagnostic][66] as ModuleSignal; } }
		/// <summary>
		/// SignalDiagnostic64 reads position 67, the last per-ballast diagnostic, created with
		/// first argument 150.
		/// </summary>
		public ModuleSignal SignalDiagnostic64 { get { return ProvidedSignals[SignalDirections.Diagnostic][67] as ModuleSignal; } }

        #region Diagnostica fissa dispositivo

		/// <summary>
		/// The three fixed diagnostic aliases are typed as ModuleSignalDiagnostic, unlike the
		/// per-ballast ones. OnInit reads them immediately after each Add to set their names, so
		/// their positions 0, 1 and 2 must match the order of those Add calls.
		/// </summary>
		public ModuleSignalDiagnostic SignalDiagnostic1Presence { get { return ProvidedSignals[SignalDirections.Diagnostic][0] as ModuleSignalDiagnostic; } }
		public ModuleSignalDiagnostic SignalDiagnostic2Configuration { get { return ProvidedSignals[SignalDirections.Diagnostic][1] as ModuleSignalDiagnostic; } }
		public ModuleSignalDiagnostic SignalDiagnostic3QualityIndex { get { return ProvidedSignals[SignalDirections.Diagnostic][2] as ModuleSignalDiagnostic; } }
        /// <summary>
        /// The master diagnostic alias is a plain ModuleSignal at position 3. OnInit never reads
        /// it, because it names that signal through a local variable before adding it.
        /// </summary>
        public ModuleSignal SignalDiagnosticMaster { get { return ProvidedSignals[SignalDirections.Diagnostic][3] as ModuleSignal; } }

        #endregion

		/// <summary>
		/// The vbus alias is the only accessor over the Input list and reads position 0. This
		/// depends on the vbus signal being the first and only input added.
		/// </summary>
		public ModuleSignal SignalDiagnosticVBus { get { return ProvidedSignals[SignalDirections.Input][0] as ModuleSignal; } }
        
        #region Options

        /// <summary>
        /// OptionDimmerN looks up Properties by the EightN family key, not by position, so its
        /// result does not depend on the order of the Add calls. The `as` cast yields null when
        /// SetupDaliProperties returned an option of another type for that family.
        /// </summary>
        public OptionDimmerDaliTypeEightModule OptionDimmer1 { get { return Properties[OptionFamilies.Module_DimmerDaliTypeEight1] as OptionDimmerDaliTypeEightModule; } }
		public OptionDimmerDaliTypeEightModule OptionDimmer2 { get { return Properties[OptionFamilies.Module_DimmerDaliTypeEight2] as OptionDimmerDaliTypeEightModule; } }
		public OptionDimmerDaliTypeEightModule OptionDimmer3 { get { return Properties[OptionFamilies.Module_DimmerDaliTypeEight3] as OptionDimmerDaliTypeEightModule; } }
		public OptionDimmerDaliTypeEightModule OptionDimmer4 { get { return Properties[OptionFamilies.Module_DimmerDaliTypeEight4] as OptionDimmerDaliTypeEightModule; } }
		public OptionDimmerDaliTypeEightModule OptionDimmer5 { get { return Properties[OptionFamilies.Module_DimmerDaliTypeEight5] as OptionDimmerDaliTypeEightModule; } }
		public OptionDimmerDaliTypeEightModule OptionDimmer6 { get { return Properties[OptionFamilies.Module_DimmerDaliTypeEight6] as OptionDimmerDaliTypeEightModule; } }
		public OptionDimmerDaliTypeEightModule OptionDimmer7 { get { return Properties[OptionFamilies.Module_DimmerDaliTypeEight7] as OptionDimmerDaliTypeEightModule; } }
		public OptionDimmerDaliTypeEightModule OptionDimmer8 { get { return Properties[OptionFamilies.Module_DimmerDaliTypeEight8] as OptionDimmerDaliTypeEightModule; } }
		public OptionDimmerDaliTypeEightModule OptionDimmer9 { get { return Properties[OptionFamilies.Module_DimmerDaliTypeEight9] as OptionDimmerDaliTypeEightModule; } }
		public OptionDimmerDaliTypeEightModule OptionDimmer10 { get { return Properties[OptionFamilies.Module_DimmerDaliTypeEight10] as OptionDimmerDaliTypeEightModule; } }
		public OptionDimmerDaliTypeEightModule OptionDimmer11 { get { return Properties[OptionFamilies.Module_DimmerDaliTypeEight11] as OptionDimmerDaliTypeEightModule; } }
		public OptionDimmerDaliTypeEightModule OptionDimmer12 { get { return Properties[OptionFamilies.Module_DimmerDaliTypeEight12] as OptionDimmerDaliTypeEightModule; } }
		public OptionDimmerDaliTypeEightModule OptionDimmer13 { get { return Properties[OptionFamilies.Module_DimmerDaliTypeEight13] as OptionDimmerDaliTypeEightModule; } }
		public OptionDimmerDaliTypeEightModule OptionDimmer14 { get { return Properties[OptionFamilies.Module_DimmerDaliTypeEight14] as OptionDimmerDaliTypeEightModule; } }
		public OptionDimmerDaliTypeEightModule OptionDimmer15 { get { return Properties[OptionFamilies.Module_DimmerDaliTypeEight15] as OptionDimmerDaliTypeEightModule; } }
		public OptionDimmerDaliTypeEightModule OptionDimmer16 { get { return Properties[OptionFamilies.Module_DimmerDaliTypeEight16] as OptionDimmerDaliTypeEightModule; } }
		public OptionDimmerDaliTypeEightModule OptionDimmer17 { get { return Properties[OptionFamilies.Module_DimmerDaliTypeEight17] as OptionDimmerDaliTypeEightModule; } }
		public OptionDimmerDaliTypeEightModule OptionDimmer18 { get { return Properties[OptionFamilies.Module_DimmerDaliTypeEight18] as OptionDimmerDaliTypeEightModule; } }
		public OptionDimmerDaliTypeEightModule OptionDimmer19 { get { return Properties[OptionFamilies.Module_DimmerDaliTypeEight19] as OptionDimmerDaliTypeEightModule; } }
		public OptionDimmerDaliTypeEightModule OptionDimmer20 { get { return Properties[OptionFamilies.Module_DimmerDaliTypeEight20] as OptionDimmerDaliTypeEightModule; } }
		public OptionDimmerDaliTypeEightModule OptionDimmer21 { get { return Properties[OptionFamilies.Module_DimmerDaliTypeEight21] as OptionDimmerDaliTypeEightModule; } }
		public OptionDimmerDaliTypeEightModule OptionDimmer22 { get { return Properties[OptionFamilies.Module_DimmerDaliTypeEight22] as OptionDimmerDaliTypeEightModule; } }
		public OptionDimmerDaliTypeEightModule OptionDimmer23 { get { return Properties[OptionFamilies.Module_DimmerDaliTypeEight23] as OptionDimmerDaliTypeEightModule; } }
		public OptionDimmerDaliTypeEightModule OptionDimmer24 { get { return Properties[OptionFamilies.Module_DimmerDaliTypeEight24] as OptionDimmerDaliTypeEightModule; } }
		public OptionDimmerDaliTypeEightModule OptionDimmer25 { get { return Properties[OptionFamilies.Module_DimmerDaliTypeEight25] as OptionDimmerDaliTypeEightModule; } }
		public OptionDimmerDaliTypeEightModule OptionDimmer26 { get { return Properties[OptionFamilies.Module_DimmerDaliTypeEight26] as OptionDimmerDaliTypeEightModule; } }
		public OptionDimmerDaliTypeEightModule OptionDimmer27 { get { return Properties[OptionFamilies.Module_DimmerDaliTypeEight27] as OptionDimmerDaliTypeEightModule; } }
		public OptionDimmerDaliTypeEightModule OptionDimmer28 { get { return Properties[OptionFamilies.Module_DimmerDaliTypeEight28] as OptionDimmerDaliTypeEightModule; } }
		public OptionDimmerDaliTypeEightModule OptionDimmer29 { get { return Properties[OptionFamilies.Module_DimmerDaliTypeEight29] as OptionDimmerDaliTypeEightModule; } }
		public OptionDimmerDaliTypeEightModule OptionDimmer30 { get { return Properties[OptionFamilies.Module_DimmerDaliTypeEight30] as OptionDimmerDaliTypeEightModule; } }
		public OptionDimmerDaliTypeEightModule OptionDimmer31 { get { return Properties[OptionFamilies.Module_DimmerDaliTypeEight31] as OptionDimmerDaliTypeEightModule; } }
		public OptionDimmerDaliTypeEightModule OptionDimmer32 { get { return Properties[OptionFamilies.Module_DimmerDaliTypeEight32] as OptionDimmerDaliTypeEightModule; } }
		public OptionDimmerDaliTypeEightModule OptionDimmer33 { get { return Properties[OptionFamilies.Module_DimmerDaliTypeEight33] as OptionDimmerDaliTypeEightModule; } }
		public OptionDimmerDaliTypeEightModule OptionDimmer34 { get { return Properties[OptionFamilies.Module_DimmerDaliTypeEight34] as OptionDimmerDaliTypeEightModule; } }
		public OptionDimmerDaliTypeEightModule OptionDimmer35 { get { return Properties[OptionFamilies.Module_DimmerDaliTypeEight35] as OptionDimmerDaliTypeEightModule; } }
		public OptionDimmerDaliTypeEightModule OptionDimmer36 { get { return Properties[OptionFamilies.Module_DimmerDaliTypeEight36] as OptionDimmerDaliTypeEightModule; } }
		public OptionDimmerDaliTypeEightModule OptionDimmer37 { get { return Properties[OptionFamilies.Module_DimmerDaliTypeEight37] as OptionDimmerDaliTypeEightModule; } }
		public OptionDimmerDaliTypeEightModule OptionDimmer38 { get { return Properties[OptionFamilies.Module_DimmerDaliTypeEight38] as OptionDimmerDaliTypeEightModule; } }
		public OptionDimmerDaliTypeEightModule OptionDimmer39 { get { return Properties[OptionFamilies.Module_DimmerDaliTypeEight39] as OptionDimmerDaliTypeEightModule; } }
		public OptionDimmerDaliTypeEightModule OptionDimmer40 { get { return Properties[OptionFamilies.Module_DimmerDaliTypeEight40] as OptionDimmerDaliTypeEightModule; } }
		public OptionDimmerDaliTypeEightModule OptionDimmer41 { get { return Properties[OptionFamilies.Module_DimmerDaliTypeEight41] as OptionDimmerDaliTypeEightModule; } }
		public OptionDimmerDaliTypeEightModule OptionDimmer42 { get { return Properties[OptionFamilies.Module_DimmerDaliTypeEight42] as OptionDimmerDaliTypeEightModule; } }
		public OptionDimmerDaliTypeEightModule OptionDimmer43 { get { return Properties[OptionFamilies.Module_DimmerDaliTypeEight43] as OptionDimmerDaliTypeEightModule; } }
		public OptionDimmerDaliTypeEightModule OptionDimmer44 { get { return Properties[OptionFamilies.Module_DimmerDaliTypeEight44] as OptionDimmerDaliTypeEightModule; } }
		public OptionDimmerDaliTypeEightModule OptionDimmer45 { get { return Properties[OptionFamilies.Module_DimmerDaliTypeEight45] as OptionDimmerDaliTypeEightModule; } }
		public OptionDimmerDaliTypeEightModule OptionDimmer46 { get { return Properties[OptionFamilies.Module_DimmerDaliTypeEight46] as OptionDimmerDaliTypeEightModule; } }
		public OptionDimmerDaliTypeEightModule OptionDimmer47 { get { return Properties[OptionFamilies.Module_DimmerDaliTypeEight47] as OptionDimmerDaliTypeEightModule; } }
		public OptionDimmerDaliTypeEightModule OptionDimmer48 { get { return Properties[OptionFamilies.Module_DimmerDaliTypeEight48] as OptionDimmerDaliTypeEightModule; } }
		public OptionDimmerDaliTypeEightModule OptionDimmer49 { get { return Properties[OptionFamilies.Module_DimmerDaliTypeEight49] as OptionDimmerDaliTypeEightModule; } }
		public OptionDimmerDaliTypeEightModule OptionDimmer50 { get { return Properties[OptionFamilies.Module_DimmerDaliTypeEight50] as OptionDimmerDaliTypeEightModule; } }
		public OptionDimmerDaliTypeEightModule OptionDimmer51 { get { return Properties[OptionFamilies.Module_DimmerDaliTypeEight51] as OptionDimmerDaliTypeEightModule; } }
		public OptionDimmerDaliTypeEightModule OptionDimmer52 { get { return Properties[OptionFamilies.Module_DimmerDaliTypeEight52] as OptionDimmerDaliTypeEightModule; } }
		public OptionDimmerDaliTypeEightModule OptionDimmer53 { get { return Properties[OptionFamilies.Module_DimmerDaliTypeEight53] as OptionDimmerDaliTypeEightModule; } }
		public OptionDimmerDaliTypeEightModule OptionDimmer54 { get { return Properties[OptionFamilies.Module_DimmerDaliTypeEight54] as OptionDimmerDaliTypeEightModule; } }
		public OptionDimmerDaliTypeEightModule OptionDimmer55 { get { return Properties[OptionFamilies.Module_DimmerDaliTypeEight55] as OptionDimmerDaliTypeEightModule; } }
		public OptionDimmerDaliTypeEightModule OptionDimmer56 { get { return Properties[OptionFamilies.Module_DimmerDaliTypeEight56] as OptionDimmerDaliTypeEightModule; } }
		public OptionDimmerDaliTypeEightModule OptionDimmer57 { get { return Properties[OptionFamilies.Module_DimmerDaliTypeEight57] as OptionDimmerDaliTypeEightModule; } }
		public OptionDimmerDaliTypeEightModule OptionDimmer58 { get { return Properties[OptionFamilies.Module_DimmerDaliTypeEight58] as OptionDimmerDaliTypeEightModule; } }
		public OptionDimmerDaliTypeEightModule OptionDimmer59 { get { return Properties[OptionFamilies.Module_DimmerDaliTypeEight59] as OptionDimmerDaliTypeEightModule; } }
		public OptionDimmerDaliTypeEightModule OptionDimmer60 { get { return Properties[OptionFamilies.Module_DimmerDaliTypeEight60] as OptionDimmerDaliTypeEightModule; } }
		public OptionDimmerDaliTypeEightModule OptionDimmer61 { get { return Properties[OptionFamilies.Module_DimmerDaliTypeEight61] as OptionDimmerDaliTypeEightModule; } }
		public OptionDimmerDaliTypeEightModule OptionDimmer62 { get { return Properties[OptionFamilies.Module_DimmerDaliTypeEight62] as OptionDimmerDaliTypeEightModule; } }
		public OptionDimmerDaliTypeEightModule OptionDimmer63 { get { return Properties[OptionFamilies.Module_DimmerDaliTypeEight63] as OptionDimmerDaliTypeEightModule; } }
		/// <summary>
		/// OptionDimmer64 corresponds to the option built with ballast index 63.
		/// </summary>
		public OptionDimmerDaliTypeEightModule OptionDimmer64 { get { return Properties[OptionFamilies.Module_DimmerDaliTypeEight64] as OptionDimmerDaliTypeEightModule; } }

       #endregion

        #region Find Option

		/// <summary>
		/// Dato il dimmerSignal fornisce la relativa option
		/// </summary>
		public OptionDimmerDaliTypeEightModule GetDimmerProperty(ModuleSignal dimmerSignal)
		{

			// GetDimmerProperty returns the per-ballast option that belongs to a dimmer output
			// signal. A null argument returns null before any alias is read.
			if (dimmerSignal == null)
				return null;

			// The argument is compared with == against the 64 virtual dimmer aliases in ascending
			// order, and the first match returns the option with the same 1-based number. For
			// example, the dimmer at Output position 9 matches SignalOutput10Virtual and returns
			// OptionDimmer10, whose BallastIndex is 9. Each comparison re-reads the list, so a
			// miss costs all 64 lookups.
			if (dimmerSignal == SignalOutput1Virtual)
				return OptionDimmer1;
			else if (dimmerSignal == SignalOutput2Virtual)
				return OptionDimmer2;
			else if (dimmerSignal == SignalOutput3Virtual)
				return OptionDimmer3;
			else if (dimmerSignal == SignalOutput4Virtual)
				return OptionDimmer4;
			else if (dimmerSignal == SignalOutput5Virtual)
				return OptionDimmer5;
			else if (dimmerSignal == SignalOutput6Virtual)
				return OptionDimmer6;
			else if (dimmerSignal == SignalOutput7Virtual)
				return OptionDimmer7;
			else if (dimmerSignal == SignalOutput8Virtual)
				return OptionDimmer8;
			else if (dimmerSignal == SignalOutput9Virtual)
				return OptionDimmer9;
			else if (dimmerSignal == SignalOutput10Virtual)
				return OptionDimmer10;
			else if (dimmerSignal == SignalOutput11Virtual)
				return OptionDimmer11;
			else if (dimmerSignal == SignalOutput12Virtual)
				return OptionDimmer12;
			else if (dimmerSignal == SignalOutput13Virtual)
				return OptionDimmer13;
			else if (dimmerSignal == SignalOutput14Virtual)
				return OptionDimmer14;
			else if (dimmerSignal == SignalOutput15Virtual)
				return OptionDimmer15;
			else if (dimmerSignal == SignalOutput16Virtual)
				return OptionDimmer16;
			else if (dimmerSignal == SignalOutput17Virtual)
				return OptionDimmer17;
			else if (dimmerSignal == SignalOutput18Virtual)
				return OptionDimmer18;
			else if (dimmerSignal == SignalOutput19Virtual)
				return OptionDimmer19;
			else if (dimmerSignal == SignalOutput20Virtual)
				return OptionDimmer20;
			else if (dimmerSignal == SignalOutput21Virtual)
				return OptionDimmer21;
			else if (dimmerSignal == SignalOutput22Virtual)
				return OptionDimmer22;
			else if (dimmerSignal == SignalOutput23Virtual)
				return OptionDimmer23;
			else if (dimmerSignal == SignalOutput24Virtual)
				return OptionDimmer24;
			else if (dimmerSignal == SignalOutput25Virtual)
				return OptionDimmer25;
			else if (dimmerSignal == SignalOutput26Virtual)
				return OptionDimmer26;
			else if (dimmerSignal == SignalOutput27Virtual)
				return OptionDimmer27;
			else if (dimmerSignal == SignalOutput28Virtual)
				return OptionDimmer28;
			else if (dimmerSignal == SignalOutput29Virtual)
				return OptionDimmer29;
			else if (dimmerSignal == SignalOutput30Virtual)
				return OptionDimmer30;
			else if (dimmerSignal == SignalOutput31Virtual)
				return OptionDimmer31;
			else if (dimmerSignal == SignalOutput32Virtual)
				return OptionDimmer32;
			else if (dimmerSignal == SignalOutput33Virtual)
				return OptionDimmer33;
			else if (dimmerSignal == SignalOutput34Virtual)
				return OptionDimmer34;
			else if (dimmerSignal == SignalOutput35Virtual)
				return OptionDimmer35;
			else if (dimmerSignal == SignalOutput36Virtual)
				return OptionDimmer36;
			else if (dimmerSignal == SignalOutput37Virtual)
				return OptionDimmer37;
			else if (dimmerSignal == SignalOutput38Virtual)
				return OptionDimmer38;
			else if (dimmerSignal == SignalOutput39Virtual)
				return OptionDimmer39;
			else if (dimmerSignal == SignalOutput40Virtual)
				return OptionDimmer40;
			else if (dimmerSignal == SignalOutput41Virtual)
				return OptionDimmer41;
			else if (dimmerSignal == SignalOutput42Virtual)
				return OptionDimmer42;
			else if (dimmerSignal == SignalOutput43Virtual)
				return OptionDimmer43;
			else if (dimmerSignal == SignalOutput44Virtual)
				return OptionDimmer44;
			else if (dimmerSignal == SignalOutput45Virtual)
				return OptionDimmer45;
			else if (dimmerSignal == SignalOutput46Virtual)
				return OptionDimmer46;
			else if (dimmerSignal == SignalOutput47Virtual)
				return OptionDimmer47;
			else if (dimmerSignal == SignalOutput48Virtual)
				return OptionDimmer48;
			else if (dimmerSignal == SignalOutput49Virtual)
				return OptionDimmer49;
			else if (dimmerSignal == SignalOutput50Virtual)
				return OptionDimmer50;
			else if (dimmerSignal == SignalOutput51Virtual)
				return OptionDimmer51;
			else if (dimmerSignal == SignalOutput52Virtual)
				return OptionDimmer52;
			else if (dimmerSignal == SignalOutput53Virtual)
				return OptionDimmer53;
			else if (dimmerSignal == SignalOutput54Virtual)
				return OptionDimmer54;
			else if (dimmerSignal == SignalOutput55Virtual)
				return OptionDimmer55;
			else if (dimmerSignal == SignalOutput56Virtual)
				return OptionDimmer56;
			else if (dimmerSignal == SignalOutput57Virtual)
				return OptionDimmer57;
			else if (dimmerSignal == SignalOutput58Virtual)
				return OptionDimmer58;
			else if (dimmerSignal == SignalOutput59Virtual)
				return OptionDimmer59;
			else if (dimmerSignal == SignalOutput60Virtual)
				return OptionDimmer60;
			else if (dimmerSignal == SignalOutput61Virtual)
				return OptionDimmer61;
			else if (dimmerSignal == SignalOutput62Virtual)
				return OptionDimmer62;
			else if (dimmerSignal == SignalOutput63Virtual)
				return OptionDimmer63;
			else if (dimmerSignal == SignalOutput64Virtual)
				return OptionDimmer64;

			// Reached for any signal that is not one of the 64 per-ballast dimmers. Iglass, group
			// and master outputs, diagnostics, and signals belonging to another module all end up
			// here and produce null.
			return null;
		}

		/// <summary>
		/// Dato il dimmerSignal fornisce il relativo iGlass greyscale signal
		/// </summary>
		public ModuleSignal GetIglassSignal(ModuleSignal dimmerSignal)
		{

			// GetIglassSignal pairs each per-ballast dimmer with its Iglass output. A null
			// argument returns null straight away.
			if (dimmerSignal == null)
				return null;

			// The comparison chain maps SignalOutputNVirtual to SignalOutputIglassN, which moves
			// from Output position N − 1 to position N + 63. For example, the dimmer at position 0
			// returns the Iglass signal at position 64. The same pairing follows from the two
			// loops in OnInit, which create dimmer i and Iglass i in the same order.
			if (dimmerSignal == SignalOutput1Virtual)
				return SignalOutputIglass1;
			else if (dimmerSignal == SignalOutput2Virtual)
				return SignalOutputIglass2;
			else if (dimmerSignal == SignalOutput3Virtual)
				return SignalOutputIglass3;
			else if (dimmerSignal == SignalOutput4Virtual)
				return SignalOutputIglass4;
			else if (dimmerSignal == SignalOutput5Virtual)
				return SignalOutputIglass5;
			else if (dimmerSignal == SignalOutput6Virtual)
				return SignalOutputIglass6;
			else if (dimmerSignal == SignalOutput7Virtual)
				return SignalOutputIglass7;
			else if (dimmerSignal == SignalOutput8Virtual)
				return SignalOutputIglass8;
			else if (dimmerSignal == SignalOutput9Virtual)
				return SignalOutputIglass9;
			else if (dimmerSignal == SignalOutput10Virtual)
				return SignalOutputIglass10;
			else if (dimmerSignal == SignalOutput11Virtual)
				return SignalOutputIglass11;
			else if (dimmerSignal == SignalOutput12Virtual)
				return SignalOutputIglass12;
			else if (dimmerSignal == SignalOutput13Virtual)
				return SignalOutputIglass13;
			else if (dimmerSignal == SignalOutput14Virtual)
				return SignalOutputIglass14;
			else if (dimmerSignal == SignalOutput15Virtual)
				return SignalOutputIglass15;
			else if (dimmerSignal == SignalOutput16Virtual)
				return SignalOutputIglass16;
			else if (dimmerSignal == SignalOutput17Virtual)
				return SignalOutputIglass17;
			else if (dimmerSignal == SignalOutput18Virtual)
				return SignalOutputIglass18;
			else if (dimmerSignal == SignalOutput19Virtual)
				return SignalOutputIglass19;
			else if (dimmerSignal == SignalOutput20Virtual)
				return SignalOutputIglass20;
			else if (dimmerSignal == SignalOutput21Virtual)
				return SignalOutputIglass21;
			else if (dimmerSignal == SignalOutput22Virtual)
				return SignalOutputIglass22;
			else if (dimmerSignal == SignalOutput23Virtual)
				return SignalOutputIglass23;
			else if (dimmerSignal == SignalOutput24Virtual)
				return SignalOutputIglass24;
			else if (dimmerSignal == SignalOutput25Virtual)
				return SignalOutputIglass25;
			else if (dimmerSignal == SignalOutput26Virtual)
				return SignalOutputIglass26;
			else if (dimmerSignal == SignalOutput27Virtual)
				return SignalOutputIglass27;
			else if (dimmerSignal == SignalOutput28Virtual)
				return SignalOutputIglass28;
			else if (dimmerSignal == SignalOutput29Virtual)
				return SignalOutputIglass29;
			else if (dimmerSignal == SignalOutput30Virtual)
				return SignalOutputIglass30;
			else if (dimmerSignal == SignalOutput31Virtual)
				return SignalOutputIglass31;
			else if (dimmerSignal == SignalOutput32Virtual)
				return SignalOutputIglass32;
			else if (dimmerSignal == SignalOutput33Virtual)
				return SignalOutputIglass33;
			else if (dimmerSignal == SignalOutput34Virtual)
				return SignalOutputIglass34;
			else if (dimmerSignal == SignalOutput35Virtual)
				return SignalOutputIglass35;
			else if (dimmerSignal == SignalOutput36Virtual)
				return SignalOutputIglass36;
			else if (dimmerSignal == SignalOutput37Virtual)
				return SignalOutputIglass37;
			else if (dimmerSignal == SignalOutput38Virtual)
				return SignalOutputIglass38;
			else if (dimmerSignal == SignalOutput39Virtual)
				return SignalOutputIglass39;
			else if (dimmerSignal == SignalOutput40Virtual)
				return SignalOutputIglass40;
			else if (dimmerSignal == SignalOutput41Virtual)
				return SignalOutputIglass41;
			else if (dimmerSignal == SignalOutput42Virtual)
				return SignalOutputIglass42;
			else if (dimmerSignal == SignalOutput43Virtual)
				return SignalOutputIglass43;
			else if (dimmerSignal == SignalOutput44Virtual)
				return SignalOutputIglass44;
			else if (dimmerSignal == SignalOutput45Virtual)
				return SignalOutputIglass45;
			else if (dimmerSignal == SignalOutput46Virtual)
				return SignalOutputIglass46;
			else if (dimmerSignal == SignalOutput47Virtual)
				return SignalOutputIglass47;
			else if (dimmerSignal == SignalOutput48Virtual)
				return SignalOutputIglass48;
			else if (dimmerSignal == SignalOutput49Virtual)
				return SignalOutputIglass49;
			else if (dimmerSignal == SignalOutput50Virtual)
				return SignalOutputIglass50;
			else if (dimmerSignal == SignalOutput51Virtual)
				return SignalOutputIglass51;
			else if (dimmerSignal == SignalOutput52Virtual)
				return SignalOutputIglass52;
			else if (dimmerSignal == SignalOutput53Virtual)
				return SignalOutputIglass53;
			else if (dimmerSignal == SignalOutput54Virtual)
				return SignalOutputIglass54;
			else if (dimmerSignal == SignalOutput55Virtual)
				return SignalOutputIglass55;
			else if (dimmerSignal == SignalOutput56Virtual)
				return SignalOutputIglass56;
			else if (dimmerSignal == SignalOutput57Virtual)
				return SignalOutputIglass57;
			else if (dimmerSignal == SignalOutput58Virtual)
				return SignalOutputIglass58;
			else if (dimmerSignal == SignalOutput59Virtual)
				return SignalOutputIglass59;
			else if (dimmerSignal == SignalOutput60Virtual)
				return SignalOutputIglass60;
			else if (dimmerSignal == SignalOutput61Virtual)
				return SignalOutputIglass61;
			else if (dimmerSignal == SignalOutput62Virtual)
				return SignalOutputIglass62;
			else if (dimmerSignal == SignalOutput63Virtual)
				return SignalOutputIglass63;
			else if (dimmerSignal == SignalOutput64Virtual)
				return SignalOutputIglass64;

			// Returns null when the argument is not a per-ballast dimmer. This includes an Iglass
			// signal passed in by mistake, since the method maps in one direction only.
			return null;
		}

		/// <summary>
		/// Dato il dimmerSignal fornisce il relativo diagnosticSignal
		/// </summary>
		public ModuleSignal GetFromBallastToDiagnosticSignal(ModuleSignal dimmerSignal)
		{
			// GetFromBallastToDiagnosticSignal returns the per-ballast diagnostic signal for a
			// dimmer output. A null argument returns null at once.
			if (dimmerSignal == null)
				return null;

			// SignalOutputNVirtual maps to SignalDiagnosticN, which means Output position N − 1
			// maps to Diagnostic position N + 3. For example, the first dimmer at Output position
			// 0 returns the diagnostic at position 4. The fixed presence, configuration, quality
			// and master diagnostics are never returned here.
			if (dimmerSignal == SignalOutput1Virtual)
				return SignalDiagnostic1;
			else if (dimmerSignal == SignalOutput2Virtual)
				return SignalDiagnostic2;
			else if (dimmerSignal == SignalOutput3Virtual)
				return SignalDiagnostic3;
			else if (dimmerSignal == SignalOutput4Virtual)
				return SignalDiagnostic4;
			else if (dimmerSignal == SignalOutput5Virtual)
				return SignalDiagnostic5;
			else if (dimmerSignal == SignalOutput6Virtual)
				return SignalDiagnostic6;
			else if (dimmerSignal == SignalOutput7Virtual)
				return SignalDiagnostic7;
			else if (dimmerSignal == SignalOutput8Virtual)
				return SignalDiagnostic8;
			else if (dimmerSignal == SignalOutput9Virtual)
				return SignalDiagnostic9;
			else if (dimmerSignal == SignalOutput10Virtual)
				return SignalDiagnostic10;
			else if (dimmerSignal == SignalOutput11Virtual)
				return SignalDiagnostic11;
			else if (dimmerSignal == SignalOutput12Virtual)
				return SignalDiagnostic12;
			else if (dimmerSignal == SignalOutput13Virtual)
				return SignalDiagnostic13;
			else if (dimmerSignal == SignalOutput14Virtual)
				return SignalDiagnostic14;
			else if (dimmerSignal == SignalOutput15Virtual)
				return SignalDiagnostic15;
			else if (dimmerSignal == SignalOutput16Virtual)
				return SignalDiagnostic16;
			else if (dimmerSignal == SignalOutput17Virtual)
				return SignalDiagnostic17;
			else if (dimmerSignal == SignalOutput18Virtual)
				return SignalDiagnostic18;
			else if (dimmerSignal == SignalOutput19Virtual)
				return SignalDiagnostic19;
			else if (dimmerSignal == SignalOutput20Virtual)
				return SignalDiagnostic20;
			else if (dimmerSignal == SignalOutput21Virtual)
				return SignalDiagnostic21;
			else if (dimmerSignal == SignalOutput22Virtual)
				return SignalDiagnostic22;
			else if (dimmerSignal == SignalOutput23Virtual)
				return SignalDiagnostic23;
			else if (dimmerSignal == SignalOutput24Virtual)
				return SignalDiagnostic24;
			else if (dimmerSignal == SignalOutput25Virtual)
				return SignalDiagnostic25;
			else if (dimmerSignal == SignalOutput26Virtual)
				return SignalDiagnostic26;
			else if (dimmerSignal == SignalOutput27Virtual)
				return SignalDiagnostic27;
			else if (dimmerSignal == SignalOutput28Virtual)
				return SignalDiagnostic28;
			else if (dimmerSignal == SignalOutput29Virtual)
				return SignalDiagnostic29;
			else if (dimmerSignal == SignalOutput30Virtual)
				return SignalDiagnostic30;
			else if (dimmerSignal == SignalOutput31Virtual)
				return SignalDiagnostic31;
			else if (dimmerSignal == SignalOutput32Virtual)
				return SignalDiagnostic32;
			else if (dimmerSignal == SignalOutput33Virtual)
				return SignalDiagnostic33;
			else if (dimmerSignal == SignalOutput34Virtual)
				return SignalDiagnostic34;
			else if (dimmerSignal == SignalOutput35Virtual)
				return SignalDiagnostic35;
			else if (dimmerSignal == SignalOutput36Virtual)
				return SignalDiagnostic36;
			else if (dimmerSignal == SignalOutput37Virtual)
				return SignalDiagnostic37;
			else if (dimmerSignal == SignalOutput38Virtual)
				return SignalDiagnostic38;
			else if (dimmerSignal == SignalOutput39Virtual)
				return SignalDiagnostic39;
			else if (dimmerSignal == SignalOutput40Virtual)
				return SignalDiagnostic40;
			else if (dimmerSignal == SignalOutput41Virtual)
				return SignalDiagnostic41;
			else if (dimmerSignal == SignalOutput42Virtual)
				return SignalDiagnostic42;
			else if (dimmerSignal == SignalOutput43Virtual)
				return SignalDiagnostic43;
			else if (dimmerSignal == SignalOutput44Virtual)
				return SignalDiagnostic44;
			else if (dimmerSignal == SignalOutput45Virtual)
				return SignalDiagnostic45;
			else if (dimmerSignal == SignalOutput46Virtual)
				return SignalDiagnostic46;
			else if (dimmerSignal == SignalOutput47Virtual)
				return SignalDiagnostic47;
			else if (dimmerSignal == SignalOutput48Virtual)
				return SignalDiagnostic48;
			else if (dimmerSignal == SignalOutput49Virtual)
				return SignalDiagnostic49;
			else if (dimmerSignal == SignalOutput50Virtual)
				return SignalDiagnostic50;
			else if (dimmerSignal == SignalOutput51Virtual)
				return SignalDiagnostic51;
			else if (dimmerSignal == SignalOutput52Virtual)
				return SignalDiagnostic52;
			else if (dimmerSignal == SignalOutput53Virtual)
				return SignalDiagnostic53;
			else if (dimmerSignal == SignalOutput54Virtual)
				return SignalDiagnostic54;
			else if (dimmerSignal == SignalOutput55Virtual)
				return SignalDiagnostic55;
			else if (dimmerSignal == SignalOutput56Virtual)
				return SignalDiagnostic56;
			else if (dimmerSignal == SignalOutput57Virtual)
				return SignalDiagnostic57;
			else if (dimmerSignal == SignalOutput58Virtual)
				return SignalDiagnostic58;
			else if (dimmerSignal == SignalOutput59Virtual)
				return SignalDiagnostic59;
			else if (dimmerSignal == SignalOutput60Virtual)
				return SignalDiagnostic60;
			else if (dimmerSignal == SignalOutput61Virtual)
				return SignalDiagnostic61;
			else if (dimmerSignal == SignalOutput62Virtual)
				return SignalDiagnostic62;
			else if (dimmerSignal == SignalOutput63Virtual)
				return SignalDiagnostic63;
			else if (dimmerSignal == SignalOutput64Virtual)
				return SignalDiagnostic64;

			// Returns null when the argument matches none of the 64 dimmer aliases.
			return null;
		}

		/// <summary>
		/// Dato il diagnosticSignal fornisce il relativo dimmer
		/// </summary>
		public ModuleSignal GetFromDiagnosticToBallastSignal(ModuleSignal dimmerSignal)
		{

			// GetFromDiagnosticToBallastSignal is the inverse of the previous method. Despite its
			// parameter name, it expects a per-ballast diagnostic signal and returns the dimmer
			// output with the same number. A null argument returns null.
			if (dimmerSignal == null)
				return null;

			// SignalDiagnosticN maps back to SignalOutputNVirtual, from Diagnostic position N + 3
			// to Output position N − 1. For example, the diagnostic at position 67 returns the
			// dimmer at position 63. For any N, passing the result of
			// GetFromBallastToDiagnosticSignal back in returns the original dimmer.
			if (dimmerSignal == SignalDiagnostic1)
				return SignalOutput1Virtual;
			else if (dimmerSignal == SignalDiagnostic2)
				return SignalOutput2Virtual;
			else if (dimmerSignal == SignalDiagnostic3)
				return SignalOutput3Virtual;
			else if (dimmerSignal == SignalDiagnostic4)
				return SignalOutput4Virtual;
			else if (dimmerSignal == SignalDiagnostic5)
				return SignalOutput5Virtual;
			else if (dimmerSignal == SignalDiagnostic6)
				return SignalOutput6Virtual;
			else if (dimmerSignal == SignalDiagnostic7)
				return SignalOutput7Virtual;
			else if (dimmerSignal == SignalDiagnostic8)
				return SignalOutput8Virtual;
			else if (dimmerSignal == SignalDiagnostic9)
				return SignalOutput9Virtual;
			else if (dimmerSignal == SignalDiagnostic10)
				return SignalOutput10Virtual;
			else if (dimmerSignal == SignalDiagnostic11)
				return SignalOutput11Virtual;
			else if (dimmerSignal == SignalDiagnostic12)
				return SignalOutput12Virtual;
			else if (dimmerSignal == SignalDiagnostic13)
				return SignalOutput13Virtual;
			else if (dimmerSignal == SignalDiagnostic14)
				return SignalOutput14Virtual;
			else if (dimmerSignal == SignalDiagnostic15)
				return SignalOutput15Virtual;
			else if (dimmerSignal == SignalDiagnostic16)
				return SignalOutput16Virtual;
			else if (dimmerSignal == SignalDiagnostic17)
				return SignalOutput17Virtual;
			else if (dimmerSignal == SignalDiagnostic18)
				return SignalOutput18Virtual;
			else if (dimmerSignal == SignalDiagnostic19)
				return SignalOutput19Virtual;
			else if (dimmerSignal == SignalDiagnostic20)
				return SignalOutput20Virtual;
			else if (dimmerSignal == SignalDiagnostic21)
				return SignalOutput21Virtual;
			else if (dimmerSignal == SignalDiagnostic22)
				return SignalOutput22Virtual;
			else if (dimmerSignal == SignalDiagnostic23)
				return SignalOutput23Virtual;
			else if (dimmerSignal == SignalDiagnostic24)
				return SignalOutput24Virtual;
			else if (dimmerSignal == SignalDiagnostic25)
				return SignalOutput25Virtual;
			else if (dimmerSignal == SignalDiagnostic26)
				return SignalOutput26Virtual;
			else if (dimmerSignal == SignalDiagnostic27)
				return SignalOutput27Virtual;
			else if (dimmerSignal == SignalDiagnostic28)
				return SignalOutput28Virtual;
			else if (dimmerSignal == SignalDiagnostic29)
				return SignalOutput29Virtual;
			else if (dimmerSignal == SignalDiagnostic30)
				return SignalOutput30Virtual;
			else if (dimmerSignal == SignalDiagnostic31)
				return SignalOutput31Virtual;
			else if (dimmerSignal == SignalDiagnostic32)
				return SignalOutput32Virtual;
			else if (dimmerSignal == SignalDiagnostic33)
				return SignalOutput33Virtual;
			else if (dimmerSignal == SignalDiagnostic34)
				return SignalOutput34Virtual;
			else if (dimmerSignal == SignalDiagnostic35)
				return SignalOutput35Virtual;
			else if (dimmerSignal == SignalDiagnostic36)
				return SignalOutput36Virtual;
			else if (dimmerSignal == SignalDiagnostic37)
				return SignalOutput37Virtual;
			else if (dimmerSignal == SignalDiagnostic38)
				return SignalOutput38Virtual;
			else if (dimmerSignal == SignalDiagnostic39)
				return SignalOutput39Virtual;
			else if (dimmerSignal == SignalDiagnostic40)
				return SignalOutput40Virtual;
			else if (dimmerSignal == SignalDiagnostic41)
				return SignalOutput41Virtual;
			else if (dimmerSignal == SignalDiagnostic42)
				return SignalOutput42Virtual;
			else if (dimmerSignal == SignalDiagnostic43)
				return SignalOutput43Virtual;
			else if (dimmerSignal == SignalDiagnostic44)
				return SignalOutput44Virtual;
			else if (dimmerSignal == SignalDiagnostic45)
				return SignalOutput45Virtual;
			else if (dimmerSignal == SignalDiagnostic46)
				return SignalOutput46Virtual;
			else if (dimmerSignal == SignalDiagnostic47)
				return SignalOutput47Virtual;
			else if (dimmerSignal == SignalDiagnostic48)
				return SignalOutput48Virtual;
			else if (dimmerSignal == SignalDiagnostic49)
				return SignalOutput49Virtual;
			else if (dimmerSignal == SignalDiagnostic50)
				return SignalOutput50Virtual;
			else if (dimmerSignal == SignalDiagnostic51)
				return SignalOutput51Virtual;
			else if (dimmerSignal == SignalDiagnostic52)
				return SignalOutput52Virtual;
			else if (dimmerSignal == SignalDiagnostic53)
				return SignalOutput53Virtual;
			else if (dimmerSignal == SignalDiagnostic54)
				return SignalOutput54Virtual;
			else if (dimmerSignal == SignalDiagnostic55)
				return SignalOutput55Virtual;
			else if (dimmerSignal == SignalDiagnostic56)
				return SignalOutput56Virtual;
			else if (dimmerSignal == SignalDiagnostic57)
				return SignalOutput57Virtual;
			else if (dimmerSignal == SignalDiagnostic58)
				return SignalOutput58Virtual;
			else if (dimmerSignal == SignalDiagnostic59)
				return SignalOutput59Virtual;
			else if (dimmerSignal == SignalDiagnostic60)
				return SignalOutput60Virtual;
			else if (dimmerSignal == SignalDiagnostic61)
				return SignalOutput61Virtual;
			else if (dimmerSignal == SignalDiagnostic62)
				return SignalOutput62Virtual;
			else if (dimmerSignal == SignalDiagnostic63)
				return SignalOutput63Virtual;
			else if (dimmerSignal == SignalDiagnostic64)
				return SignalOutput64Virtual;

			// Returns null for diagnostics with no ballast, namely the presence, configuration,
			// quality and master signals at positions 0 to 3, and for any signal that is not one
			// of the 64 per-ballast diagnostics. The SwitchToRevision override that follows only
			// calls the base method, so switching revision adds no behaviour specific to this
			// module.
			return null;
		}

        #endregion
        
        #endregion

        #region Switch To Revision

		/// <summary>
		/// Metodo di inizializzazione dell'oggetto Device per la specifica revisione
		/// </summary>
		/// <param name="rev">La revisione corrente</param>
		public override void SwitchToRevision(ElementRevision rev)
		{
			// Richiamo il metodo base
			base.SwitchToRevision(rev);
		}

		#endregion

	}
}

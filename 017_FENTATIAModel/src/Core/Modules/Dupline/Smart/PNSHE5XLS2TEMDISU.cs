/*
 * Defines the model of a Smart Dupline temperature display module. GetNewInstance picks one of the
 * two constructors, and OnInit then fills ProvidedSignals and Properties. OnInit adds, in this
 * order: the revision data, a room and a system temperature input each bound to its own analogue
 * option, two push buttons, four LEDs, three diagnostics and one module option. Every accessor
 * property reads a list slot by position, so it works only once OnInit has added that slot.
 * Reordering the Add calls changes what each accessor returns.
 */
namespace FENTATIA.Model.Core.Modules.Dupline.Smart {
  using System;
  using System.Globalization;

  using FENTATIA.Common;
  using FENTATIA.Model.Common;
  using FENTATIA.Model.Core;
  using FENTATIA.Model.Factories;
  using FENTATIA.Model.Interfaces;
  using FENTATIA.Model.Options;
  using FENTATIA.Model.Templates;

  /// <summary>
  /// Smart Dupline temperature display module SHE5XLS2TEMDISU, the E5X sibling of SHA4XLS2TEMDISU.
  /// It exposes two temperature inputs, two push buttons, four LEDs, three diagnostics and one
  /// module option.
  /// </summary>
  internal class PNSHE5XLS2TEMDISU : SmartDuplineBase {
    /// <summary>
    /// Creates a new module with no id to restore; the type name, element family and network family
    /// match the restoring constructor below.
    /// </summary>
    public PNSHE5XLS2TEMDISU() : base("SHE5XLS2TEMDISU", ElementFamilies.Module__TempDisplay, NetworkFamilies.SmartDupline) {
    }

    /// <summary>
    /// Rebuilds a module that already has an id by passing idToRestore on to the base constructor.
    /// </summary>
    public PNSHE5XLS2TEMDISU(int idToRestore) : base("SHE5XLS2TEMDISU", ElementFamilies.Module__TempDisplay,idToRestore, NetworkFamilies.SmartDupline) {
    }

    #region --- Properties ---

    /// <summary>
    /// Room temperature is the first input OnInit adds, so it sits at slot 0 and system temperature
    /// at slot 1; the as cast yields null if a slot holds something other than a ModuleSignal.
    /// </summary>
    public ModuleSignal SignalInput1TRoom => this.ProvidedSignals[SignalDirections.Input][0] as ModuleSignal;
    public ModuleSignal SignalInput1TSystem => this.ProvidedSignals[SignalDirections.Input][1] as ModuleSignal;
    /// <summary>
    /// Reaches the hidden feedback through the room temperature signal: it is the first entry of
    /// that signal's RelatedSignals, added in OnInit right after the signal is created.
    /// </summary>
    public ModuleSignal SignalHiddenFeedback => this.ProvidedSignals[SignalDirections.Input][0].RelatedSignals[0] as ModuleSignal;

    /// <summary>
    /// The buttons follow the two temperature inputs, so they take input slots 2 and 3.
    /// </summary>
    public ModuleSignal SignalButton1 => this.ProvidedSignals[SignalDirections.Input][2] as ModuleSignal;
    public ModuleSignal SignalButton2 => this.ProvidedSignals[SignalDirections.Input][3] as ModuleSignal;

    /// <summary>
    /// The LEDs are the only outputs, at slots 0 to 3 in the order OUT-5 to OUT-8 are added.
    /// </summary>
    public ModuleSignal SignalLed1 => this.ProvidedSignals[SignalDirections.Output][0] as ModuleSignal;
    public ModuleSignal SignalLed2 => this.ProvidedSignals[SignalDirections.Output][1] as ModuleSignal;
    public ModuleSignal SignalLed3 => this.ProvidedSignals[SignalDirections.Output][2] as ModuleSignal;
    public ModuleSignal SignalLed4 => this.ProvidedSignals[SignalDirections.Output][3] as ModuleSignal;

    /// <summary>
    /// Reads the only entry OnInit leaves in Properties, which is keyed by Module_Temdis_ls2.
    /// </summary>
    public OptionLs2TemdisModule OptionTemdis => this.Properties[OptionFamilies.Module_Temdis_ls2] as OptionLs2TemdisModule;


    /// <summary>
    /// The diagnostic slots follow the order of OnInit's Add calls: presence, configuration,
    /// quality index.
    /// </summary>
    public ModuleSignalDiagnostic SignalDiagnostic1Presence => this.ProvidedSignals[SignalDirections.Diagnostic][0] as ModuleSignalDiagnostic;
    public ModuleSignalDiagnostic SignalDiagnostic2Configuration => this.ProvidedSignals[SignalDirections.Diagnostic][1] as ModuleSignalDiagnostic;
    public ModuleSignalDiagnostic SignalDiagnostic3QualityIndex => this.ProvidedSignals[SignalDirections.Diagnostic][2] as ModuleSignalDiagnostic;

    #endregion

    #region --- Methods ---

    /// <summary>
    /// With a Uid the module keeps that id; without one the parameterless constructor is used. In
    /// both cases the location is copied from instParam after construction.
    /// </summary>
    public static PNSHE5XLS2TEMDISU GetNewInstance(InstanceParameter instParam) {
      PNSHE5XLS2TEMDISU retVal = null;

      if (instParam.Uid.HasValue) {
        retVal = new PNSHE5XLS2TEMDISU(instParam.Uid.Value);
      } else {
        retVal = new PNSHE5XLS2TEMDISU();
      }

      retVal.CurrentLocation = instParam.Location;

      return retVal;
    }

    /// <summary>
    /// Inizializzazione del modulo a fronte di parametri di ingresso
    /// </summary>    
    protected override void OnInit() {
      // The base initialisation runs before anything else, so everything below adds to or
      // overwrites what it set, including Properties, which is cleared near the end.
      base.OnInit();

      Revision.TypeFamily = 47; //0x2F   
      Revision.TypeSubFamily = 64;//0x40
      // Current, minimum and maximum firmware revision are all 1, and the compatibility list holds
      // only "1".
      this.Revision.Current = this.Revision.MinFwRevision = this.Revision.MaxFwRevision = 1;
      this.Revision.Compatibility.Add("1");

      // ------- BusLoad disabilitato in caso di mancata comunicazione
      BusLoad = new BusLoad(2d, 4.5);

      // Sensore Temperatura Ambiente
      var signalRoomTemperature = FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Analogue_Temp_Room, 1, 1, isVisible: true) as Signal;
      // Each signal in this module gets the same string for Relationship and SystemName.
      signalRoomTemperature.Relationship = "temperature";
      signalRoomTemperature.SystemName = "temperature";
      // The room reading is two bytes at read address 0x0A and is never written (-1). It is scaled
      // by 0.1, so a raw 215 becomes 21.5 °C, within -50 to 100. The raw value 0x7FFF, stored as
      // the decimal string "32767", marks a reading as invalid.
      var optionAnalogueSignalTRoom = FactoryOption.GetOption(OptionFamilies.Module_Temdis_Room, this) as FENTATIA.Model.Options.OptionAnalogueSignal;
      optionAnalogueSignalTRoom.Min_Value = -50;
      optionAnalogueSignalTRoom.Max_Value = 100;
      optionAnalogueSignalTRoom.Priority = SchedulerPriority.LOW_PRIORITY;
      optionAnalogueSignalTRoom.ReadAddress = 0x0A;
      optionAnalogueSignalTRoom.WriteAddress = -1;
      optionAnalogueSignalTRoom.Num_bytes = 2;
      optionAnalogueSignalTRoom.InvalidValue = Convert.ToString(0x7FFF, CultureInfo.InvariantCulture);
      optionAnalogueSignalTRoom.MeasureUnit = MeasureUnits.CelsiusDegrees;
      optionAnalogueSignalTRoom.Multiplier = 0.1;
      optionAnalogueSignalTRoom.Unit_Exponent = 1;
      signalRoomTemperature.AnalogInfo = optionAnalogueSignalTRoom;

      // The feedback signal is never added to the input list itself, only to the room signal's
      // RelatedSignals, which is where SignalHiddenFeedback looks for it.
      var optionInvertedFeedback = FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Feedback, OptionFamilies.Signal_Inverted, 2, 1, signalRoomTemperature, isVisible: false);
      signalRoomTemperature.RelatedSignals.Add(optionInvertedFeedback);
      // Adding the room signal first gives it input slot 0, which SignalInput1TRoom and
      // SignalHiddenFeedback both rely on.
      ProvidedSignals[SignalDirections.Input].Add(signalRoomTemperature);


      // IN-2 -  temperatura di sistema
      var signalSystemTemperature = FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Analogue_Temp_System, 2, 1, isVisible: true) as Signal;
      signalSystemTemperature.Relationship = "tsystem";
      signalSystemTemperature.SystemName = "tsystem";
      // The settings match the room reading except for the read address, 0x0C. That is two bytes
      // past 0x0A, matching the two-byte size of each reading.
      var optionAnalogueSignalTSystem = FactoryOption.GetOption(OptionFamilies.Module_Temdis_System, this) as FENTATIA.Model.Options.OptionAnalogueSignal;
      optionAnalogueSignalTSystem.Min_Value = -50;
      optionAnalogueSignalTSystem.Max_Value = 100;
      optionAnalogueSignalTSystem.Priority = SchedulerPriority.LOW_PRIORITY;
      optionAnalogueSignalTSystem.ReadAddress = 0x0C;
      optionAnalogueSignalTSystem.WriteAddress = -1;
      optionAnalogueSignalTSystem.Num_bytes = 2;
      optionAnalogueSignalTSystem.InvalidValue = Convert.ToString(0x7FFF, CultureInfo.InvariantCulture);
      optionAnalogueSignalTSystem.MeasureUnit = MeasureUnits.CelsiusDegrees;
      optionAnalogueSignalTSystem.Multiplier = 0.1;
      optionAnalogueSignalTSystem.Unit_Exponent = 1;
      signalSystemTemperature.AnalogInfo = optionAnalogueSignalTSystem;
      signalSystemTemperature.RelatedSignals.Add(optionInvertedFeedback);
      ProvidedSignals[SignalDirections.Input].Add(signalSystemTemperature);


      // A single preset describes both buttons: a push-button entry with
      // Signal_LongTwoClickActivation and an option entry with Signal_Temdis_Button_Options. The
      // same instance is passed to both GetSignal calls below.
      var presetInput = new FactorySignal.SignalSetupInfo();
      presetInput.Infos.Add(new FactorySignal.SignalSetupInfo.SignalSetupInfoItem(SignalModalities.In_Real_Digital_PushButton, OptionFamilies.Signal_LongTwoClickActivation));
      presetInput.Infos.Add(new FactorySignal.SignalSetupInfo.SignalSetupInfoItem(SignalModalities.In_Real_Option, OptionFamilies.Signal_Temdis_Button_Options));

      // IN-3 -  pulsante 1
      ProvidedSignals[SignalDirections.Input].Add(FactorySignal.GetSignal(this, SignalDirections.Input, presetInput, 3, 1));

      // IN-4 -  pulsante 2
      ProvidedSignals[SignalDirections.Input].Add(FactorySignal.GetSignal(this, SignalDirections.Input, presetInput, 4, 2));

      // These lookups work only because both buttons were just added at input slots 2 and 3; the
      // first GetSignal number runs on from the temperatures (3, 4), while the second counts the
      // buttons (1, 2).
      SignalButton1.Relationship = "in_1";
      SignalButton2.Relationship = "in_2";
      SignalButton1.SystemName = "in_1";
      SignalButton2.SystemName = "in_2";



      // All four LEDs share this preset: an LED entry and an option entry, each with the LED
      // colour and guide light option families.
      var presetOutput = new FactorySignal.SignalSetupInfo();
      presetOutput.Infos.Add(new FactorySignal.SignalSetupInfo.SignalSetupInfoItem(SignalModalities.Out_Real_Digital_Led, OptionFamilies.Signal_Led_Color_Options, OptionFamilies.Signal_Guide_Light_lsTemdis));
      presetOutput.Infos.Add(new FactorySignal.SignalSetupInfo.SignalSetupInfoItem(SignalModalities.Out_Real_Option, OptionFamilies.Signal_Led_Color_Options, OptionFamilies.Signal_Guide_Light_lsTemdis));


      // OUT-5 -  led 1
      ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignal(this, SignalDirections.Output, presetOutput, 5, 1));
      // OUT-6 -  led 2
      ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignal(this, SignalDirections.Output, presetOutput, 6, 2));
      // OUT-7 -  led 3
      ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignal(this, SignalDirections.Output, presetOutput, 7, 3));
      // OUT-8 -  led 4
      ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignal(this, SignalDirections.Output, presetOutput, 8, 4));

      // The LED accessors are valid here because OUT-5 to OUT-8 were just added at output slots 0
      // to 3.
      SignalLed1.Relationship = "out_1";
      SignalLed2.Relationship = "out_2";
      SignalLed3.Relationship = "out_3";
      SignalLed4.Relationship = "out_4";

      SignalLed1.SystemName = "out_1";
      SignalLed2.SystemName = "out_2";
      SignalLed3.SystemName = "out_3";
      SignalLed4.SystemName = "out_4";

      // Diagnostica 1:presenza
      ProvidedSignals[SignalDirections.Diagnostic]
                    .Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_Presence, SchedulerPriority.LOWEST_PRIORITY, 9));
      // Each diagnostic's number continues the running count after the LEDs' 5 to 8 (9, 10, 11),
      // and the accessor on this line is valid only after the Add above it.
      SignalDiagnostic1Presence.Relationship = "diagnostic_presence";
      SignalDiagnostic1Presence.SystemName = "diagnostic_presence";

      // Diagnostica 2:configurazione OK
      ProvidedSignals[SignalDirections.Diagnostic]
                    .Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_ConfigurationOk, SchedulerPriority.LOWEST_PRIORITY, 10));
      SignalDiagnostic2Configuration.Relationship = "diagnostic_configuration_ok";
      SignalDiagnostic2Configuration.SystemName = "diagnostic_configuration_ok";

      // Diagnostica 3:QI
      var signalDiag3 = FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Analogue_Diagnostic_QualityIndex, SchedulerPriority.LOWEST_PRIORITY, 11) as Signal;
      // The quality index is one byte at read address 0x3, 0 to 100 percent with multiplier 1, so
      // a raw 87 reads as 87 %. Its invalid value is the decimal string of 0xFFFFFFFF rather than
      // 0x7FFF.
      var option = FactoryOption.GetOption(OptionFamilies.Module_Analogue_QualityIndex, this) as FENTATIA.Model.Options.OptionAnalogueSignal;
      option.Min_Value = 0;
      option.Max_Value = 100;
      option.Priority = SchedulerPriority.LOW_PRIORITY; ;
      option.ReadAddress = 0x3;
      option.InvalidValue = Convert.ToString(0xFFFFFFFF, CultureInfo.InvariantCulture);
      option.WriteAddress = -1;
      option.Num_bytes = 1;
      option.Multiplier = 1;
      option.Unit_Exponent = 1;
      option.MeasureUnit = MeasureUnits.Percentage;
      signalDiag3.AnalogInfo = option;
      // signalDiag3 is added only after its AnalogInfo is set and takes diagnostic slot 2, which
      // SignalDiagnostic3QualityIndex reads.
      ProvidedSignals[SignalDirections.Diagnostic]
                    .Add(signalDiag3);
      SignalDiagnostic3QualityIndex.Relationship = "diagnostic_qi";
      SignalDiagnostic3QualityIndex.SystemName = "diagnostic_qi";

      // Clear drops any entries already in Properties, so the Module_Temdis_ls2 option added next
      // is the only one OptionTemdis can find.
      Properties.Clear();
      var optionLS2Temdis = FactoryOption.GetOption(OptionFamilies.Module_Temdis_ls2, this) as OptionLs2TemdisModule;
      Properties.Add(OptionFamilies.Module_Temdis_ls2, optionLS2Temdis);
    }

    #endregion
  }
}

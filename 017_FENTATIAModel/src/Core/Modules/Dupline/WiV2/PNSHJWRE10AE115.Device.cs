/*
 * Models one wireless Dupline module type. It fixes the module's model code and families, and
 * builds its firmware revision data, signals, diagnostics and options when OnInit runs. OnInit
 * appends eight hidden analogue measurement inputs, one relay output and six diagnostic signals.
 * Each analogue signal carries an OptionAnalogueSignal giving its range, read address, byte size,
 * invalid marker and scale. The typed accessors fetch signals by list position, so the append
 * order in OnInit is a contract they all depend on. ConfiguredAnalogueVariables reports how many
 * measurements the routing option enables and how many words they use. Execute answers only the
 * counter-reset raw packet request, by adding a write command addressed to this module.
 */
namespace FENTATIA.Model.Core.Modules.Dupline.WiV2
{
  using System;
  using System.Globalization;
  using FENTATIA.Model.Factories;

  /// <summary>
  /// Binds the model code SHJWRE10AE115 to the wireless element family and the WiDupline network
  /// family for both constructors.
  /// </summary>
  internal class PNSHJWRE10AE115 : WiDuplineBaseV2
  {
    /// <summary>
    /// Creates a fresh module. The base receives the model code, the wireless module element family
    /// and the WiDupline network family.
    /// </summary>
    public PNSHJWRE10AE115()
      : base(
        "SHJWRE10AE115",
        Common.ElementFamilies.Module__Wireless,
        Common.NetworkFamilies.WiDupline)
    {
    }

    /// <summary>
    /// Same as the parameterless constructor, but passes idToRestore to the base. GetNewInstance
    /// uses it when the template carries a Uid.
    /// </summary>
    public PNSHJWRE10AE115(int idToRestore)
      : base(
        "SHJWRE10AE115",
        Common.ElementFamilies.Module__Wireless,
        idToRestore,
        Common.NetworkFamilies.WiDupline)
    {
    }

    #region Public Properties

    /// <summary>
    /// Looks up the routing option that OnInit stores under Module__SHJRE_option. The as cast
    /// yields null if the stored value is of another type. WirelessProperty and
    /// ConfiguredAnalogueVariables both read through this property.
    /// </summary>
    public FENTATIA.Model.Options.WirelessModule.ModSHJREOption OptionRoutingWireless => this.Properties[FENTATIA.Model.Common.OptionFamilies.Module__SHJRE_option] as FENTATIA.Model.Options.WirelessModule.ModSHJREOption;

    /// <summary>
    /// Looks up the relay option that OnInit stores under Module_Rele, with the same as-cast
    /// behaviour as OptionRoutingWireless.
    /// </summary>
    public FENTATIA.Model.Options.OptionReleModule OptionReleModule => this.Properties[FENTATIA.Model.Common.OptionFamilies.Module_Rele] as FENTATIA.Model.Options.OptionReleModule;

    #endregion

    #region Public Methods

    /// <summary>
    /// Builds a module from template parameters. A Uid with a value selects the restoring
    /// constructor, otherwise a new id is used. Either way, CurrentLocation is copied from
    /// instParam before the module is returned.
    /// </summary>
    public static PNSHJWRE10AE115 GetNewInstance(FENTATIA.Model.Templates.InstanceParameter instParam)
    {
      PNSHJWRE10AE115 mod = null;
      if (instParam.Uid.HasValue)
      {
        mod = new PNSHJWRE10AE115(instParam.Uid.Value);
      }
      else
      {
        mod = new PNSHJWRE10AE115();
      }

      mod.CurrentLocation = instParam.Location;

      return mod;
    }
    #endregion

    #region Protected Methods

    protected override void OnInit()
    {
      // Base initialisation runs first, and everything below adds to or overrides it. Properties
      // is cleared further down, so properties set by the base don't survive this method.
      base.OnInit();

      // Eredita le info rivelate dalla classe di base
      this.Revision.TypeFamily = 37;
      this.Revision.TypeSubFamily = 32;
      // Current and MaxFwRevision both become 4 and the minimum becomes 0, matching the
      // compatibility list of 0 through 4.
      this.Revision.Current = this.Revision.MaxFwRevision = 4;
      this.Revision.MinFwRevision = 0;
      this.Revision.Compatibility.Add("0,1,2,3,4");

      // Both bus load figures are zero for this module.
      this.BusLoad = new Common.BusLoad(0, 0);

      // Informazioni sulle misure in ingresso ed uscita dal modulo
      // ingresso misure Wh
      Signal SignalInputWh = FactorySignal.GetSignal(this, Common.SignalDirections.Input, Common.SignalModalities.In_Real_Analogue_KWh, 1) as Signal;
      // Each analogue input follows the same pattern. The signal is created, hidden from the user
      // and given matching Relationship and SystemName values. An OptionAnalogueSignal is built
      // with LOW_PRIORITY, range, read address, size, invalid marker and scale, attached as
      // AnalogInfo, and the signal is appended to the input list. Append order fixes the index
      // that SignalInputWh through SignalInputVar read.
      SignalInputWh.Visibility = Common.Visibilities.HiddenToTheUser;

      SignalInputWh.Relationship = "kWhac";
      SignalInputWh.SystemName = "kWhac";
      FENTATIA.Model.Options.OptionAnalogueSignal OptionWh = FactoryOption.GetOption(FENTATIA.Model.Common.OptionFamilies.Module_Analogue_kWh, this) as Model.Options.OptionAnalogueSignal;
      OptionWh.Min_Value = 0;
      // Max_Value works out to 999999999 × 10^-1 = 99999999.9, using the same 0.1 factor as
      // Multiplier.
      OptionWh.Max_Value = 999999999 * Math.Pow(10, -1);
      OptionWh.Priority = Common.SchedulerPriority.LOW_PRIORITY;
      OptionWh.ReadAddress = 0;
      OptionWh.WriteAddress = -1;
      // kWh is the only 4-byte input, and the next read address is 2 rather than 1.
      // ConfiguredAnalogueVariables counts it as two words for the same reason.
      OptionWh.Num_bytes = 4;
      // The invalid marker is UInt32.MaxValue, 4294967295, written with invariant culture so the
      // string doesn't vary with locale. The 2-byte inputs below use 0x7FFF (32767) instead.
      OptionWh.InvalidValue = Convert.ToString(UInt32.MaxValue, CultureInfo.InvariantCulture);
      OptionWh.Multiplier = Math.Pow(10, -1);
      OptionWh.Unit_Exponent = 1;
      OptionWh.MeasureUnit = FENTATIA.Common.MeasureUnits.Kwh;

      SignalInputWh.AnalogInfo = OptionWh;


      this.ProvidedSignals[Common.SignalDirections.Input].Add(SignalInputWh);

      // ingresso misure Vlnsys V
      Signal SignalInputV = FactorySignal.GetSignal(
      this, Common.SignalDirections.Input, Common.SignalModalities.In_Real_Analogue_V, 2) as Signal;

      SignalInputV.Relationship = "Vlnsys";
      SignalInputV.SystemName = "Vlnsys";
      SignalInputV.Visibility = Common.Visibilities.HiddenToTheUser;

      FENTATIA.Model.Options.OptionAnalogueSignal OptionV = FactoryOption.GetOption(FENTATIA.Model.Common.OptionFamilies.Module_Analogue_V, this) as Model.Options.OptionAnalogueSignal;
      OptionV.Min_Value = 0;
      // Max_Value works out to 30000 × 10^-2 = 300.
      OptionV.Max_Value = 30000 * Math.Pow(10, -2);
      OptionV.Priority = Common.SchedulerPriority.LOW_PRIORITY;
      OptionV.ReadAddress = 2;
      OptionV.WriteAddress = -1;
      OptionV.Num_bytes = 2;
      OptionV.InvalidValue = Convert.ToString((UInt16)0x7FFF, CultureInfo.InvariantCulture);
      OptionV.Multiplier = Math.Pow(10, -1);
      OptionV.Unit_Exponent = 1;
      OptionV.MeasureUnit = FENTATIA.Common.MeasureUnits.Volt;

      SignalInputV.AnalogInfo = OptionV;

      this.ProvidedSignals[Common.SignalDirections.Input].Add(SignalInputV);

      // ingresso misure Alsys
      Signal SignalInputA = FactorySignal.GetSignal(
          this, Common.SignalDirections.Input, Common.SignalModalities.In_Real_Analogue_A, 3) as Signal;

      SignalInputA.Relationship = "Alsys";
      SignalInputA.SystemName = "Alsys";
      SignalInputA.Visibility = Common.Visibilities.HiddenToTheUser;

      FENTATIA.Model.Options.OptionAnalogueSignal OptionA = FactoryOption.GetOption(FENTATIA.Model.Common.OptionFamilies.Module_Analogue_A, this) as Model.Options.OptionAnalogueSignal;
      OptionA.Min_Value = 0;
      // Current range is 0 to 20, with Multiplier 10^-3 = 0.001.
      OptionA.Max_Value = 20 * Math.Pow(10, 0);
      OptionA.Priority = Common.SchedulerPriority.LOW_PRIORITY;
      OptionA.ReadAddress = 3;
      OptionA.WriteAddress = -1;
      OptionA.Num_bytes = 2;
      OptionA.InvalidValue = Convert.ToString((UInt16)0x7FFF, CultureInfo.InvariantCulture);
      OptionA.Multiplier = Math.Pow(10, -3);
      OptionA.Unit_Exponent = 1;
      OptionA.MeasureUnit = FENTATIA.Common.MeasureUnits.Ampere;

      SignalInputA.AnalogInfo = OptionA;

      this.ProvidedSignals[Common.SignalDirections.Input].Add(SignalInputA);


      // ingresso misure kWsys
      Signal SignalInputW = FactorySignal.GetSignal(this, Common.SignalDirections.Input, Common.SignalModalities.In_Real_Analogue_kW, 4) as Signal;

      SignalInputW.Relationship = "kWsys";
      SignalInputW.SystemName = "kWsys";
      SignalInputW.Visibility = Common.Visibilities.HiddenToTheUser;

      FENTATIA.Model.Options.OptionAnalogueSignal OptionW = FactoryOption.GetOption(FENTATIA.Model.Common.OptionFamilies.Module_Analogue_kW, this) as Model.Options.OptionAnalogueSignal;
      OptionW.Min_Value = 0;
      // Active power range is 0 to 5000 with Multiplier 0.001. kW demand and kVA below use the
      // same range and multiplier.
      OptionW.Max_Value = 5000 * Math.Pow(10, 0);
      OptionW.Priority = Common.SchedulerPriority.LOW_PRIORITY;
      OptionW.ReadAddress = 4;
      OptionW.WriteAddress = -1;
      OptionW.Num_bytes = 2;
      OptionW.InvalidValue = Convert.ToString((UInt16)0x7FFF, CultureInfo.InvariantCulture);
      OptionW.Multiplier = Math.Pow(10, -3);
      OptionW.Unit_Exponent = 1;
      OptionW.MeasureUnit = FENTATIA.Common.MeasureUnits.KW;

      SignalInputW.AnalogInfo = OptionW;


      this.ProvidedSignals[Common.SignalDirections.Input].Add(SignalInputW);

      // ingresso misure kWdmdsys
      Signal SignalInputWdmd = FactorySignal.GetSignal(
          this, Common.SignalDirections.Input, Common.SignalModalities.In_Real_Analogue_kWdmd, 5) as Signal;

      SignalInputWdmd.Relationship = "DMDkWsys";
      SignalInputWdmd.SystemName = "DMDkWsys";
      SignalInputWdmd.Visibility = Common.Visibilities.HiddenToTheUser;

      FENTATIA.Model.Options.OptionAnalogueSignal OptionWdmd = FactoryOption.GetOption(FENTATIA.Model.Common.OptionFamilies.Module_Analogue_kWdmd, this) as Model.Options.OptionAnalogueSignal;
      OptionWdmd.Min_Value = 0;
      OptionWdmd.Max_Value = 5000 * Math.Pow(10, 0);
      OptionWdmd.Priority = Common.SchedulerPriority.LOW_PRIORITY;
      OptionWdmd.ReadAddress = 5;
      OptionWdmd.WriteAddress = -1;
      OptionWdmd.Num_bytes = 2;
      OptionWdmd.InvalidValue = Convert.ToString((UInt16)0x7FFF, CultureInfo.InvariantCulture);
      OptionWdmd.Multiplier = Math.Pow(10, -3);
      OptionWdmd.Unit_Exponent = 1;
      OptionWdmd.MeasureUnit = FENTATIA.Common.MeasureUnits.KW;

      SignalInputWdmd.AnalogInfo = OptionWdmd;


      this.ProvidedSignals[Common.SignalDirections.Input].Add(SignalInputWdmd);

      // ingresso misure PFsys
      Signal SignalInputPowerFactor = FactorySignal.GetSignal(
          this, Common.SignalDirections.Input, Common.SignalModalities.In_Real_Analogue_PF, 6) as Signal;

      SignalInputPowerFactor.Relationship = "PFsys";
      SignalInputPowerFactor.SystemName = "PFsys";
      SignalInputPowerFactor.Visibility = Common.Visibilities.HiddenToTheUser;

      FENTATIA.Model.Options.OptionAnalogueSignal OptionPF = FactoryOption.GetOption(FENTATIA.Model.Common.OptionFamilies.Module_Analogue_PF, this) as Model.Options.OptionAnalogueSignal;
      // Power factor is the first signed range, -100 to 100, with Multiplier 0.01 and unit
      // Percentage.
      OptionPF.Min_Value = -100 * Math.Pow(10, 0);
      OptionPF.Max_Value = 100 * Math.Pow(10, 0);
      OptionPF.Priority = Common.SchedulerPriority.LOW_PRIORITY;
      OptionPF.ReadAddress = 6;
      OptionPF.WriteAddress = -1;
      OptionPF.Num_bytes = 2;
      OptionPF.InvalidValue = Convert.ToString((UInt16)0x7FFF, CultureInfo.InvariantCulture);
      OptionPF.Multiplier = Math.Pow(10, -2);
      OptionPF.Unit_Exponent = 1;
      OptionPF.MeasureUnit = FENTATIA.Common.MeasureUnits.Percentage;

      SignalInputPowerFactor.AnalogInfo = OptionPF;


      this.ProvidedSignals[Common.SignalDirections.Input].Add(SignalInputPowerFactor);
      // ingresso misure kVAsys
      Signal SignalInputVA = FactorySignal.GetSignal(
          this, Common.SignalDirections.Input, Common.SignalModalities.In_Real_Analogue_kVA, 7) as Signal;

      SignalInputVA.Relationship = "kVAsys";
      SignalInputVA.SystemName = "kVAsys";
      SignalInputVA.Visibility = Common.Visibilities.HiddenToTheUser;

      FENTATIA.Model.Options.OptionAnalogueSignal OptionVA = FactoryOption.GetOption(FENTATIA.Model.Common.OptionFamilies.Module_Analogue_kVA, this) as Model.Options.OptionAnalogueSignal;
      OptionVA.Min_Value = 0;
      OptionVA.Max_Value = 5000 * Math.Pow(10, 0);
      OptionVA.Priority = Common.SchedulerPriority.LOW_PRIORITY;
      OptionVA.ReadAddress = 7;
      OptionVA.WriteAddress = -1;
      OptionVA.Num_bytes = 2;
      OptionVA.InvalidValue = Convert.ToString((UInt16)0x7FFF, CultureInfo.InvariantCulture);
      OptionVA.Multiplier = Math.Pow(10, -3);
      OptionVA.Unit_Exponent = 1;
      OptionVA.MeasureUnit = FENTATIA.Common.MeasureUnits.KVA;


      SignalInputVA.AnalogInfo = OptionVA;


      this.ProvidedSignals[Common.SignalDirections.Input].Add(SignalInputVA);

      // ingresso misure kVArsys
      Signal SignalInputVar = FactorySignal.GetSignal(
            this, Common.SignalDirections.Input, Common.SignalModalities.In_Real_Analogue_kVAr, 8) as Signal;

      SignalInputVar.Relationship = "kvarsys";
      SignalInputVar.SystemName = "kvarsys";
      SignalInputVar.Visibility = Common.Visibilities.HiddenToTheUser;

      FENTATIA.Model.Options.OptionAnalogueSignal OptionVar = FactoryOption.GetOption(FENTATIA.Model.Common.OptionFamilies.Module_Analogue_kVAr, this) as Model.Options.OptionAnalogueSignal;
      // Reactive power is signed, -5000 to 5000, like the power factor range.
      OptionVar.Min_Value = -5000 * Math.Pow(10, 0);
      OptionVar.Max_Value = 5000 * Math.Pow(10, 0);
      OptionVar.Priority = Common.SchedulerPriority.LOW_PRIORITY;
      OptionVar.ReadAddress = 8;
      OptionVar.WriteAddress = -1;
      OptionVar.Num_bytes = 2;
      OptionVar.InvalidValue = Convert.ToString((UInt16)0x7FFF, CultureInfo.InvariantCulture);
      OptionVar.Multiplier = Math.Pow(10, -3);
      OptionVar.Unit_Exponent = 1;
      OptionVar.MeasureUnit = FENTATIA.Common.MeasureUnits.kVAR;

      SignalInputVar.AnalogInfo = OptionVar;

      this.ProvidedSignals[Common.SignalDirections.Input].Add(SignalInputVar);

      // info lato uscita modulo
      Signal SignalOut = FactorySignal.GetSignal(
          this, Common.SignalDirections.Output, Common.SignalModalities.Out_Real_Digital_Rele, 9) as Signal;

      // The relay output has no analogue option. Unlike the measurement inputs, its visibility is
      // not set here.
      SignalOut.Relationship = "out_1";
      SignalOut.SystemName = "out_1";

      this.ProvidedSignals[Common.SignalDirections.Output].Add(SignalOut);

      // Informazioni sui segnali diagnostici 
      // Diagnostica  di Network Presence (1 byte)
      this.ProvidedSignals[Common.SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(
      this, Common.SignalDirections.Diagnostic, Common.SignalModalities.In_Real_Digital_Diagnostic_Presence, Common.SchedulerPriority.LOWEST_PRIORITY, 10, 1));

      // SignalDiagnostic1Presence reads index 0 of the diagnostic list, so this naming relies on
      // the presence signal having just been appended at that position. Each diagnostic accessor
      // used below depends on the same ordering.
      this.SignalDiagnostic1Presence.Relationship = "diagnostic_presence";
      this.SignalDiagnostic1Presence.SystemName = "diagnostic_presence";

      // Diagnostica Configurazione (1 byte)
      this.ProvidedSignals[Common.SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(
            this, Common.SignalDirections.Diagnostic, Common.SignalModalities.In_Real_Digital_Diagnostic_ConfigurationOk, Common.SchedulerPriority.LOWEST_PRIORITY, 11, 1));

      this.SignalDiagnostic2Configuration.Relationship = "diagnostic_configuration_ok";
      this.SignalDiagnostic2Configuration.SystemName = "diagnostic_configuration_ok";

      // Diagnostica di Network Quality Index Master(1 byte)
      FENTATIA.Model.Options.OptionAnalogueSignal OptionQualityIndex;

      Signal SignalDiagnostic3 = FactorySignal.GetDiagnosticSignal(
            this, Common.SignalDirections.Diagnostic, Common.SignalModalities.In_Real_Analogue_Diagnostic_QualityIndex, Common.SchedulerPriority.LOWEST_PRIORITY, 12, 1) as Signal;

      // The master quality index option is one byte at ReadAddress 13, with range 0 to 100 percent
      // and Multiplier 1.
      OptionQualityIndex = FactoryOption.GetOption(FENTATIA.Model.Common.OptionFamilies.Module_Analogue_QualityIndex, this) as Model.Options.OptionAnalogueSignal;
      OptionQualityIndex.Min_Value = 0;
      OptionQualityIndex.Max_Value = 100 * Math.Pow(10, 0);
      OptionQualityIndex.Priority = Common.SchedulerPriority.LOW_PRIORITY;
      OptionQualityIndex.ReadAddress = 13;
      OptionQualityIndex.InvalidValue = Convert.ToString(UInt32.MaxValue, CultureInfo.InvariantCulture);
      OptionQualityIndex.WriteAddress = -1;
      OptionQualityIndex.Num_bytes = 1;
      OptionQualityIndex.Multiplier = 1;
      OptionQualityIndex.Unit_Exponent = 1;
      OptionQualityIndex.MeasureUnit = FENTATIA.Common.MeasureUnits.Percentage;


      // AnalogInfo is attached here, before the local OptionQualityIndex is reassigned for the
      // sub-master signal below.
      SignalDiagnostic3.AnalogInfo = OptionQualityIndex;
      this.ProvidedSignals[Common.SignalDirections.Diagnostic].Add(SignalDiagnostic3);

      this.SignalDiagnostic3QualityIndex.Relationship = "diagnostic_qi";
      this.SignalDiagnostic3QualityIndex.SystemName = "diagnostic_qi";

      // Diagnostica di Network Quality SubMaster(1 byte)
      var SignalDiagnostic4 = FactorySignal.GetDiagnosticSignal(
      this, Common.SignalDirections.Diagnostic, Common.SignalModalities.In_Real_Analogue_Diagnostic_SubMaster_WiDup_QualityIndex, Common.SchedulerPriority.LOWEST_PRIORITY, 13, 1) as Signal;

      // Reuses the local for the sub-master option. Its settings differ from the master one only
      // in ReadAddress 14.
      OptionQualityIndex = FactoryOption.GetOption(FENTATIA.Model.Common.OptionFamilies.Module_Analogue_QualityIndex, this) as Model.Options.OptionAnalogueSignal;
      OptionQualityIndex.Min_Value = 0;
      OptionQualityIndex.Max_Value = 100 * Math.Pow(10, 0);
      OptionQualityIndex.Priority = Common.SchedulerPriority.LOW_PRIORITY;
      OptionQualityIndex.ReadAddress = 14;
      OptionQualityIndex.InvalidValue = Convert.ToString(UInt32.MaxValue, CultureInfo.InvariantCulture);
      OptionQualityIndex.WriteAddress = -1;
      OptionQualityIndex.Num_bytes = 1;
      OptionQualityIndex.Multiplier = 1;
      OptionQualityIndex.Unit_Exponent = 1;
      OptionQualityIndex.MeasureUnit = FENTATIA.Common.MeasureUnits.Percentage;


      SignalDiagnostic4.AnalogInfo = OptionQualityIndex;
      this.ProvidedSignals[Common.SignalDirections.Diagnostic].Add(SignalDiagnostic4);

      this.SignalDiagnostic4QualityIndexSubMaster.Relationship = "diagnostic_qi_submaster";
      this.SignalDiagnostic4QualityIndexSubMaster.SystemName = "diagnostic_qi_submaster";

      // Diagnostica di OverLoad Warning
      FENTATIA.Model.Diagnostics.DiagnosticInfo digitalInfoOverLoadWarning = new FENTATIA.Model.Diagnostics.DiagnosticInfoDigitalModule(memoryStartAddress: 22, length: FENTATIA.Model.Diagnostics.DiagnosticInfoDigitalModule.DataLength.Byte, errorValue: 1, bitValue: 0);

      // The overload and load-not-present diagnostics both read the one byte at memory address 22,
      // each with errorValue 1. Overload uses bitValue 0 and load-not-present uses bitValue 5.
      // This GetDiagnosticSignal overload takes the DiagnosticInfo before the trailing numbers.
      this.ProvidedSignals[Common.SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(
      this, Common.SignalDirections.Diagnostic, Common.SignalModalities.In_Real_Digital_Diagnostic_OverLoadWarning, Common.SchedulerPriority.LOWEST_PRIORITY, digitalInfoOverLoadWarning, 14, 1));

      this.SignalDiagnostic5OverLoad.Relationship = "diagnostic_overload_warning";
      this.SignalDiagnostic5OverLoad.SystemName = "diagnostic_overload_warning";

      // Diagnostica di Load Not Present (trasformatori amperometrici staccati)
      FENTATIA.Model.Diagnostics.DiagnosticInfo digitalInfoLoadNotPresent = new FENTATIA.Model.Diagnostics.DiagnosticInfoDigitalModule(memoryStartAddress: 22, length: FENTATIA.Model.Diagnostics.DiagnosticInfoDigitalModule.DataLength.Byte, errorValue: 1, bitValue: 5);

      // Same status byte 22 as the overload flag, but bitValue 5.
      this.ProvidedSignals[Common.SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(
      this, Common.SignalDirections.Diagnostic, Common.SignalModalities.In_Real_Digital_Diagnostic_LoadNotPresent, Common.SchedulerPriority.LOWEST_PRIORITY, digitalInfoLoadNotPresent, 15, 1));

      this.SignalDiagnostic6LoadNotPresent.Relationship = "diagnostic_load_not_present";
      this.SignalDiagnostic6LoadNotPresent.SystemName = "diagnostic_load_not_present";

      // Drops whatever Properties held, including anything base.OnInit added, so only the two
      // options below remain. OptionRoutingWireless and OptionReleModule depend on these exact
      // keys.
      this.Properties.Clear();

      // The routing option created here is the one ConfiguredAnalogueVariables later queries for
      // the enabled set of measurements.
      FENTATIA.Model.Options.WirelessModule.ModSHJREOption OptionRoutingWireless = FactoryOption.GetOption(FENTATIA.Model.Common.OptionFamilies.Module__SHJRE_option, this) as FENTATIA.Model.Options.WirelessModule.ModSHJREOption;
      Properties.Add(FENTATIA.Model.Common.OptionFamilies.Module__SHJRE_option, OptionRoutingWireless);

      FENTATIA.Model.Options.OptionReleModule OptionReleWirelessModule = FactoryOption.GetOption(FENTATIA.Model.Common.OptionFamilies.Module_Rele, this) as FENTATIA.Model.Options.OptionReleModule;
      OptionReleWirelessModule.FailStateOn = true;         // ritorno a riposo se non viene eseguito un sufficiente numero di atterraggi remoti
      OptionReleWirelessModule.WirelessFailStateTOut = 15;
      OptionReleWirelessModule.CyclingOn = 10;        // cycling ON  = 10 s
      OptionReleWirelessModule.CyclingOff = 10;       // cycling Off = 10 s
      this.Properties.Add(FENTATIA.Model.Common.OptionFamilies.Module_Rele, OptionReleWirelessModule);
    }
    /// <summary>
    /// The input accessors index the input list by position: 0 kWh, 1 V, 2 A, 3 kW, 4 kW demand, 5
    /// PF, 6 kVA, 7 kvar, matching the OnInit append order. Adding or reordering inputs there
    /// shifts every accessor. The as cast gives null if the element isn't a ModuleSignal.
    /// </summary>
    public ModuleSignal SignalInputWh
    {
      get
      {
        return this.ProvidedSignals[Common.SignalDirections.Input][0] as ModuleSignal;
      }
    }

    public ModuleSignal SignalInputV
    {
      get
      {
        return this.ProvidedSignals[Common.SignalDirections.Input][1] as ModuleSignal;
      }
    }

    public ModuleSignal SignalInputA
    {
      get
      {
        return this.ProvidedSignals[Common.SignalDirections.Input][2] as ModuleSignal;
      }
    }

    public ModuleSignal SignalInputW
    {
      get
      {
        return this.ProvidedSignals[Common.SignalDirections.Input][3] as ModuleSignal;
      }
    }

    public ModuleSignal SignalInputWdmd
    {
      get
      {
        return this.ProvidedSignals[Common.SignalDirections.Input][4] as ModuleSignal;
      }
    }

    public ModuleSignal SignalInputPF
    {
      get
      {
        return this.ProvidedSignals[Common.SignalDirections.Input][5] as ModuleSignal;
      }
    }

    public ModuleSignal SignalInputVA
    {
      get
      {
        return this.ProvidedSignals[Common.SignalDirections.Input][6] as ModuleSignal;
      }
    }

    public ModuleSignal SignalInputVar
    {
      get
      {
        return this.ProvidedSignals[Common.SignalDirections.Input][7] as ModuleSignal;
      }
    }


    /// <summary>
    /// The single output is the relay signal appended in OnInit.
    /// </summary>
    public ModuleSignal SignalOutput
    {
      get
      {
        return this.ProvidedSignals[Common.SignalDirections.Output][0] as ModuleSignal;
      }
    }

    /// <summary>
    /// Exposes the routing option as the wireless property the base type requests.
    /// </summary>
    public override Options.OptionSwitchWireless WirelessProperty => this.OptionRoutingWireless;

    /// <summary>
    /// Picks the enabled set by testing the routing flags in a fixed order, so the first true flag
    /// wins if several are set. Each count takes inputs from the start of the list: 1 is kWh alone,
    /// 4 adds V, A and kW, and 8 is every input. ConsumedWord is one more than NumOfVariables
    /// because kWh takes two words and each other input one, so four variables give 2+1+1+1 = 5.
    /// </summary>
    public override WiDuplineBase.WirelessVariableAnalogInfo ConfiguredAnalogueVariables
    {
      get
      {
        WiDuplineBase.WirelessVariableAnalogInfo varInfo = new WiDuplineBase.WirelessVariableAnalogInfo();
        // With no flag set, NumOfVariables stays 0 and ConsumedWord is never assigned.
        varInfo.NumOfVariables = 0;
        if (OptionRoutingWireless.EnableKwhOnly)
        {
          varInfo.ConsumedWord = 2;
          varInfo.NumOfVariables = 1;
        }
        else if (OptionRoutingWireless.EnableKwhVAW)
        {
          varInfo.ConsumedWord = 5;
          varInfo.NumOfVariables = 4;
        }
        else if (OptionRoutingWireless.EnableKwhVAWWdmdPFVAVar)
        {
          varInfo.ConsumedWord = 9;
          varInfo.NumOfVariables = 8;
        }
        return varInfo;
      }
    }

    #region Diagnostic Signals

    /// <summary>
    /// The diagnostic accessors map positions 0 to 5 to presence, configuration, quality index,
    /// sub-master quality index, overload and load-not-present, in OnInit order. OnInit calls them
    /// right after each append, so their indices must stay in step with it.
    /// </summary>
    public ModuleSignalDiagnostic SignalDiagnostic1Presence
    {
      get
      {
        return this.ProvidedSignals[Common.SignalDirections.Diagnostic][0] as ModuleSignalDiagnostic;
      }
    }

    public ModuleSignalDiagnostic SignalDiagnostic2Configuration
    {
      get
      {
        return this.ProvidedSignals[Common.SignalDirections.Diagnostic][1] as ModuleSignalDiagnostic;
      }
    }

    public ModuleSignalDiagnostic SignalDiagnostic3QualityIndex
    {
      get
      {
        return this.ProvidedSignals[Common.SignalDirections.Diagnostic][2] as ModuleSignalDiagnostic;
      }
    }

    public ModuleSignalDiagnostic SignalDiagnostic4QualityIndexSubMaster
    {
      get
      {
        return this.ProvidedSignals[Common.SignalDirections.Diagnostic][3] as ModuleSignalDiagnostic;
      }
    }

    public ModuleSignalDiagnostic SignalDiagnostic5OverLoad
    {
      get
      {
        return this.ProvidedSignals[Common.SignalDirections.Diagnostic][4] as ModuleSignalDiagnostic;
      }
    }

    public ModuleSignalDiagnostic SignalDiagnostic6LoadNotPresent
    {
      get
      {
        return this.ProvidedSignals[Common.SignalDirections.Diagnostic][5] as ModuleSignalDiagnostic;
      }
    }

    #endregion


    /// <summary>
    /// Only the counter-reset raw packet request is handled. Any other request type, and null,
    /// falls through and returns null.
    /// </summary>
    public override Interfaces.IResponse Execute(Interfaces.IRequest requestToExecute)
    {
      FENTATIA.Model.Interfaces.IResponse response = null;

      if (requestToExecute is Requests.WiDupResetCounterSmartRawPacketRequest)
      {
        response = this.GetResponse(requestToExecute as Requests.WiDupResetCounterSmartRawPacketRequest);
      }
      return response;
    }

    private Requests.WiDupResetCounterSmartRawPacketResponse GetResponse(Requests.WiDupResetCounterSmartRawPacketRequest duplineResetCounterRawPacketsRequest)
    {
      // The response factory builds the reply for the request. If the reply isn't a
      // WiDupResetCounterSmartRawPacketResponse, the as cast yields null, null is returned and no
      // command is added.
      var response = Requests.ReponseFactory.GetResponse(duplineResetCounterRawPacketsRequest) as Requests.WiDupResetCounterSmartRawPacketResponse;

      if (response == null)
      {
        return null;
      }

      // Adds one write command on SubMaster 0 with command code 120. Its only parameter is this
      // module's address, converted to a byte.
      response.AddWiDupWriteCommand(SubMaster: 0, commandCode: 120, parameters: Convert.ToByte(Extensions.ModuleExtensions.AddressAsByte(this)));

      return response;
    }

    #endregion
  }
}

/*
 * Models a Smart Dupline light switch. OnInit fills three lists in order: four push-button inputs,
 * four LED outputs and three diagnostics, the last an analogue quality index carrying its own
 * option. The typed properties read those lists by position, so each Relationship and SystemName
 * is set only after the matching Adds. OnInit ends by replacing the property table with the single
 * signal-number option. GetNewInstance picks the restoring constructor when the parameter carries
 * a Uid and the plain one otherwise.
 */
using System;

using FENTATIA.Common;
using FENTATIA.Model.Common;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;

namespace FENTATIA.Model.Core.Modules.Dupline.Smart
{
  /// <summary>
  /// Light switch SH_8158 with the layout of BEW_LS4_U: four push-button inputs, four LEDs and
  /// three diagnostics; signal numbers run 1 to 11 across all three groups.
  /// </summary>
  internal class PNSH8158 : SmartDuplineBase
  {
    public PNSH8158() : base("SH_8158", ElementFamilies.Module__LightSwitch, Common.NetworkFamilies.SmartDupline)
    {
    }

    public PNSH8158(int idToRestore) : base("SH_8158", ElementFamilies.Module__LightSwitch, idToRestore, Common.NetworkFamilies.SmartDupline)

    {
    }

    #region property
    public ModuleSignal SignalInput1
    { get { return ProvidedSignals[SignalDirections.Input][0] as ModuleSignal; } }
    public ModuleSignal SignalInput2
    { get { return ProvidedSignals[SignalDirections.Input][1] as ModuleSignal; } }
    public ModuleSignal SignalInput3
    { get { return ProvidedSignals[SignalDirections.Input][2] as ModuleSignal; } }
    public ModuleSignal SignalInput4
    { get { return ProvidedSignals[SignalDirections.Input][3] as ModuleSignal; } }

    public ModuleSignal SignalOutput1
    { get { return ProvidedSignals[SignalDirections.Output][0] as ModuleSignal; } }
    public ModuleSignal SignalOutput2
    { get { return ProvidedSignals[SignalDirections.Output][1] as ModuleSignal; } }
    public ModuleSignal SignalOutput3
    { get { return ProvidedSignals[SignalDirections.Output][2] as ModuleSignal; } }
    public ModuleSignal SignalOutput4
    { get { return ProvidedSignals[SignalDirections.Output][3] as ModuleSignal; } }
    #endregion

    /// <summary>
    /// A Uid value goes to the restoring constructor and a null Uid to the new one; the location is
    /// copied either way.
    /// </summary>
    public static PNSH8158 GetNewInstance(Templates.InstanceParameter instParam)
    {
      PNSH8158 result = null;

      //0. Creo il modulo
      if (instParam.Uid != null)
        result = new PNSH8158(instParam.Uid.Value);
      else
        result = new PNSH8158();

      //Aggiorno la location
      result.CurrentLocation = instParam.Location;

      return result;
    }

    protected override void OnInit()
    {
      base.OnInit();

      //Setto la versione del firmware corrente
      //Setto la famiglia del tipo di modulo
      Revision.TypeFamily = 1;
      Revision.TypeSubFamily = 80;

      //Setto la versione corrente corrente
      Revision.Current = Revision.MaxFwRevision = 2;

      //Setto la versione minima compatibile
      Revision.MinFwRevision = 0;

      //Compatibile con le versioni dalla 0 alla 2 comprese
      Revision.Compatibility.Add("0,1,2");

      BusLoad = new BusLoad(3.7, 4.5);

      //
      // Provided Signals
      //
        ProvidedSignals[SignalDirections.Input].Add(FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Digital_PushButton, OptionFamilies.Signal_LongTwoClickActivation, 1, 1, null, true, null));
        // This is the same call as the first input with both numbers raised by one, up to 4. Every
        // input uses the push-button modality and the long/two-click activation option.
        ProvidedSignals[SignalDirections.Input].Add(FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Digital_PushButton, OptionFamilies.Signal_LongTwoClickActivation, 2, 2, null, true, null));
        ProvidedSignals[SignalDirections.Input].Add(FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Digital_PushButton, OptionFamilies.Signal_LongTwoClickActivation, 3, 3, null, true, null));
        ProvidedSignals[SignalDirections.Input].Add(FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Digital_PushButton, OptionFamilies.Signal_LongTwoClickActivation, 4, 4, null, true, null));

        // Names are set only after all four Adds, because SignalInputN reads position N-1; set
        // before its Add, the getter would index past the end of the list.
        SignalInput1.Relationship = "in_1";
        SignalInput2.Relationship = "in_2";
        SignalInput3.Relationship = "in_3";
        SignalInput4.Relationship = "in_4";

        SignalInput1.SystemName = "in_1";
        SignalInput2.SystemName = "in_2";
        SignalInput3.SystemName = "in_3";
        SignalInput4.SystemName = "in_4";

        //
        // Provided Output
        //
        ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Digital_Led, 5, 1, null, true, null));
        // Outputs reuse channel values 1 to 4 but continue the first number at 5 to 8 after the
        // inputs, and pass no option family, unlike the inputs.
        ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Digital_Led, 6, 2, null, true, null));
        ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Digital_Led, 7, 3, null, true, null));
        ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Digital_Led, 8, 4, null, true, null));

        SignalOutput1.Relationship = "out_1";
        SignalOutput2.Relationship = "out_2";
        SignalOutput3.Relationship = "out_3";
        SignalOutput4.Relationship = "out_4";

        SignalOutput1.SystemName = "out_1";
        SignalOutput2.SystemName = "out_2";
        SignalOutput3.SystemName = "out_3";
        SignalOutput4.SystemName = "out_4";
        //
        // Provided Diagnostic
        //
        ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_Presence, SchedulerPriority.LOWEST_PRIORITY, 9, 1, true));
        // The diagnostics continue the numbering at 9 and 10, with channel 1 each and the lowest
        // scheduler priority.
        ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_ConfigurationOk, SchedulerPriority.LOWEST_PRIORITY, 10, 1, true));

        SignalDiagnostic1Presence.Relationship = "diagnostic_presence";
        SignalDiagnostic2Configuration.Relationship = "diagnostic_configuration_ok";

        SignalDiagnostic1Presence.SystemName = "diagnostic_presence";
        SignalDiagnostic2Configuration.SystemName = "diagnostic_configuration_ok";

        // The quality index takes number 11 and gets its analogue option before the Add, so it
        // reaches Diagnostic position 2 fully set up.
        Signal sq = FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Analogue_Diagnostic_QualityIndex, SchedulerPriority.LOWEST_PRIORITY, 11, 1, true) as Signal;
        OptionAnalogueSignal opQ = FactoryOption.GetOption(OptionFamilies.Module_Analogue_QualityIndex, this) as OptionAnalogueSignal;
        // The value is read as one byte from address 3, scaled by 1 and bounded to 0 to 100
        // percent. It is polled at low priority, while the signal itself was created at the
        // lowest.
        opQ.Min_Value = 0;
        opQ.Max_Value = 100;
        opQ.Priority = SchedulerPriority.LOW_PRIORITY;
        opQ.ReadAddress = 3;
        // uint.MaxValue as invariant-culture text, 4294967295, is the invalid-value marker; the
        // invariant culture keeps the string independent of the machine's locale.
        opQ.InvalidValue = Convert.ToString(UInt32.MaxValue, System.Globalization.CultureInfo.InvariantCulture);
        opQ.WriteAddress = -1;
        opQ.Num_bytes = 1;
        opQ.Multiplier = 1;
        opQ.Unit_Exponent = 1;
        opQ.MeasureUnit = MeasureUnits.Percentage;
        sq.AnalogInfo = opQ;
        ProvidedSignals[SignalDirections.Diagnostic].Add(sq);

        // Naming waits for the Add above, since this property reads Diagnostic position 2.
        SignalDiagnostic3QualityIndex.Relationship = "diagnostic_qi";
        SignalDiagnostic3QualityIndex.SystemName = "diagnostic_qi";

        //
        // Properties
        //
        Properties.Clear();
        // The signal-number option lets the switch use only two of its four channels;
        // SignalVisibilityByOptionHelper hides channels 3 and 4 when it is set.
        Properties.Add(OptionFamilies.Module__LightSwitch_Sgn_Numbers, FactoryOption.GetOption(OptionFamilies.Module__LightSwitch_Sgn_Numbers, this));
    }

    #region diagnostic property
    /// <summary>
    /// These are declared after OnInit but used inside it; positions 0 to 2 follow the order of the
    /// diagnostic Adds there.
    /// </summary>
    public ModuleSignalDiagnostic SignalDiagnostic1Presence
    { get { return ProvidedSignals[SignalDirections.Diagnostic][0] as ModuleSignalDiagnostic; } }
    public ModuleSignalDiagnostic SignalDiagnostic2Configuration
    { get { return ProvidedSignals[SignalDirections.Diagnostic][1] as ModuleSignalDiagnostic; } }
    public ModuleSignalDiagnostic SignalDiagnostic3QualityIndex
    { get { return ProvidedSignals[SignalDirections.Diagnostic][2] as ModuleSignalDiagnostic; } }
    #endregion
  }
}

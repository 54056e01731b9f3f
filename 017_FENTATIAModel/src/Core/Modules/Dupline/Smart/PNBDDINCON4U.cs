/*
 * Defines the Smart Dupline decentral-unit module type "BDD_INCON4_U" as a model element.
 * GetNewInstance builds the module either fresh or with a restored id, then copies the template
 * location onto it. OnInit runs the base initialisation first, then records firmware revision data
 * and bus load. It then fills ProvidedSignals with four inputs, one LED output and three
 * diagnostics, and names each one by its list index. The read-only properties at the end fetch
 * those signals by position, so they depend on the order in which OnInit adds them.
 */
using System;

using FENTATIA.Common;
using FENTATIA.Model.Common;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;

namespace FENTATIA.Model.Core.Modules.Dupline.Smart
{
  internal class PNBDDINCON4U : SmartDuplineBase
  {
    /// <summary>
    /// Starts a module with no id to restore; the second constructor passes the same type name and
    /// families, plus idToRestore.
    /// </summary>
    public PNBDDINCON4U() : base("BDD_INCON4_U", ElementFamilies.Module__DecentralUnits, Common.NetworkFamilies.SmartDupline)
    {
    }

    public PNBDDINCON4U(int idToRestore) : base("BDD_INCON4_U", ElementFamilies.Module__DecentralUnits, idToRestore, Common.NetworkFamilies.SmartDupline)
    {
    }

    /// <summary>
    /// Chooses the constructor from instParam.Uid: a value such as 42 builds the module with id 42,
    /// and a null Uid uses the parameterless constructor. A null instParam throws
    /// NullReferenceException when Uid is read.
    /// </summary>
    public static PNBDDINCON4U GetNewInstance(Templates.InstanceParameter instParam)
    {
      PNBDDINCON4U result = null;

      //0. Creo il modulo
      if (instParam.Uid != null)
        result = new PNBDDINCON4U(instParam.Uid.Value);
      else
        result = new PNBDDINCON4U();

      //Aggiorno la location
      result.CurrentLocation = instParam.Location;

      return result;
    }

    protected override void OnInit()
    {
      base.OnInit();

      //Setto la versione del firmware corrente
      //Setto la famiglia del tipo di modulo
      Revision.TypeFamily = 2;
      // TypeFamily 2 and TypeSubFamily 80 identify this module type; the light-switch module uses
      // 1 and 16. Below, the chained assignment sets both Current and MaxFwRevision to 2, and
      // MinFwRevision is set to 0. The compatibility string "0,1,2" lists that same 0-to-2 range,
      // so it has to change together with them.
      Revision.TypeSubFamily = 80;

      //Setto la versione corrente corrente
      Revision.Current = Revision.MaxFwRevision = 2;

      //Setto la versione minima compatibile
      Revision.MinFwRevision = 0;

      //Compatibile con le versioni dalla 0 alla 2 comprese
      Revision.Compatibility.Add("0,1,2");

      BusLoad = new BusLoad(0.1, 4.5);


      //
      // Provided Signal input
      //
      FactorySignal.SignalSetupInfo si = new FactorySignal.SignalSetupInfo();
      // si holds two setup entries, a push-button modality and a switch modality, each with its
      // own pair of option families; the same si is shared by all four inputs below.
      si.Infos.Add(
        new FENTATIA.Model.Factories.FactorySignal.SignalSetupInfo.SignalSetupInfoItem(SignalModalities.In_Real_Digital_PushButton, OptionFamilies.Signal_Normally_DefaultOpen,OptionFamilies.Signal_LongTwoClickActivation));
      si.Infos.Add(
        new FENTATIA.Model.Factories.FactorySignal.SignalSetupInfo.SignalSetupInfoItem(SignalModalities.In_Real_Digital_Switch, OptionFamilies.Signal_Normally_DefaultOpen, OptionFamilies.Signal_Filter_0_15));

      // Inputs are added in order 1 to 4. The casts below and the SignalInput properties read them
      // back by index 0 to 3, so inserting or reordering an Add here shifts every name.
      ProvidedSignals[SignalDirections.Input].Add(
        FactorySignal.GetSignal(this, SignalDirections.Input, si, 1, 1, null, true, null, false));
      ProvidedSignals[SignalDirections.Input].Add(
        FactorySignal.GetSignal(this, SignalDirections.Input, si, 2, 2, null, true, null, false));
      ProvidedSignals[SignalDirections.Input].Add(
        FactorySignal.GetSignal(this, SignalDirections.Input, si, 3, 3, null, true, null, false));
      ProvidedSignals[SignalDirections.Input].Add(
        FactorySignal.GetSignal(this, SignalDirections.Input, si, 4, 4, null, true, null, false));

      //
      // Cast required only to make the relationship more intuitive
      //
      ((FENTATIA.Model.Core.Signal)ProvidedSignals[SignalDirections.Input][0]).Relationship = "in_1";
      ((FENTATIA.Model.Core.Signal)ProvidedSignals[SignalDirections.Input][0]).SystemName = "in_1";
      ((FENTATIA.Model.Core.Signal)ProvidedSignals[SignalDirections.Input][1]).Relationship = "in_2";
      ((FENTATIA.Model.Core.Signal)ProvidedSignals[SignalDirections.Input][1]).SystemName = "in_2";
      ((FENTATIA.Model.Core.Signal)ProvidedSignals[SignalDirections.Input][2]).Relationship = "in_3";
      ((FENTATIA.Model.Core.Signal)ProvidedSignals[SignalDirections.Input][2]).SystemName = "in_3";
      ((FENTATIA.Model.Core.Signal)ProvidedSignals[SignalDirections.Input][3]).Relationship = "in_4";
      ((FENTATIA.Model.Core.Signal)ProvidedSignals[SignalDirections.Input][3]).SystemName = "in_4";

      //
      // Provided Signal output
      //
      ProvidedSignals[SignalDirections.Output].Add(
        FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Digital_Led, 5, 1, null, true, null));
      
      //
      // Cast required only to make the relationship more intuitive
      //
      ((FENTATIA.Model.Core.Signal)ProvidedSignals[SignalDirections.Output][0]).Relationship = "out_1";
      ((FENTATIA.Model.Core.Signal)ProvidedSignals[SignalDirections.Output][0]).SystemName = "out_1";

      //
      // Provided Diagnostic signals
      //
      ProvidedSignals[SignalDirections.Diagnostic].Add(
        FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_Presence, SchedulerPriority.LOWEST_PRIORITY, 6, 1, true));
      // Diagnostics sit at index 0 presence, 1 configuration ok and 2 quality index. Their first
      // numeric argument continues the count after the inputs (1–4) and the output (5), giving 6,
      // 7 and 8.
      ProvidedSignals[SignalDirections.Diagnostic].Add(
        FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_ConfigurationOk, SchedulerPriority.LOWEST_PRIORITY, 7, 1, true));

        // The quality-index signal is built on its own line because it needs an analogue option
        // before it is added; the as-cast yields null if the factory returns something other than
        // a Signal.
        Signal sq = FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Analogue_Diagnostic_QualityIndex, SchedulerPriority.LOWEST_PRIORITY, 8, 1, true) as Signal;
        // opQ describes the reading as a range of 0 to 100 in Percentage, one byte read at address
        // 3, with WriteAddress -1 and multiplier and exponent 1.
        OptionAnalogueSignal opQ = FactoryOption.GetOption(OptionFamilies.Module_Analogue_QualityIndex, this) as OptionAnalogueSignal;
        opQ.Min_Value = 0;
        opQ.Max_Value = 100;
        opQ.Priority = SchedulerPriority.LOW_PRIORITY;
        opQ.ReadAddress = 3;
        // UInt32.MaxValue is written with the invariant culture, giving the string "4294967295"
        // whatever the machine locale is.
        opQ.InvalidValue = Convert.ToString(UInt32.MaxValue, System.Globalization.CultureInfo.InvariantCulture);
        opQ.WriteAddress = -1;
        opQ.Num_bytes = 1;
        opQ.Multiplier = 1;
        opQ.Unit_Exponent = 1;
        opQ.MeasureUnit = MeasureUnits.Percentage;
        // Attaching opQ and then adding sq places the quality index third in the diagnostic list.
        // That matches index 2 in the naming lines below and in SignalDiagnostic3QualityIndex.
        sq.AnalogInfo = opQ;
        ProvidedSignals[SignalDirections.Diagnostic].Add(sq);

      //
      // Cast required only to make the relationship more intuitive
      //

      ((FENTATIA.Model.Core.Signal)ProvidedSignals[SignalDirections.Diagnostic][0]).Relationship = "diagnostic_presence";
      ((FENTATIA.Model.Core.Signal)ProvidedSignals[SignalDirections.Diagnostic][0]).SystemName = "diagnostic_presence";
      ((FENTATIA.Model.Core.Signal)ProvidedSignals[SignalDirections.Diagnostic][1]).Relationship = "diagnostic_configuration_ok";
      ((FENTATIA.Model.Core.Signal)ProvidedSignals[SignalDirections.Diagnostic][1]).SystemName = "diagnostic_configuration_ok";
      ((FENTATIA.Model.Core.Signal)ProvidedSignals[SignalDirections.Diagnostic][2]).Relationship = "diagnostic_qi";
      ((FENTATIA.Model.Core.Signal)ProvidedSignals[SignalDirections.Diagnostic][2]).SystemName = "diagnostic_qi";

      // Empties Properties as the last step, so no entries left after base.OnInit are kept for
      // this module.
      Properties.Clear();
    }

    #region property
    /// <summary>
    /// Each accessor returns the entry at a fixed index through an as-cast. It yields null if that
    /// entry is not a ModuleSignal and needs OnInit to have filled the list up to that index.
    /// </summary>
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

    /// <summary>
    /// The diagnostic accessors cast to ModuleSignalDiagnostic instead; index 2 is the
    /// quality-index signal that carries opQ.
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

/*
 * Describes a Smart Dupline module with two analogue voltage inputs. OnInit sets the revision data
 * and the bus load, builds both inputs with their scaling options, adds the presence,
 * configuration and quality index diagnostics, and leaves Properties holding only a fail-state
 * option. The named properties read fixed positions of ProvidedSignals or a fixed key of
 * Properties, so they depend on the order in which OnInit adds things. GetNewInstance is the
 * factory entry point; it chooses the restoring or the fresh constructor and sets the location.
 */
using System;
using System.Linq;
using System.Globalization;
#region namespace supplementari
using System.Windows;
using FENTATIA.IO;
using FENTATIA.Localization;
using FENTATIA.Model.Options;
using FENTATIA.Common;
using FENTATIA.Model.Common;
using FENTATIA.Model.Templates;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Interfaces;

#endregion

namespace FENTATIA.Model.Core.Modules.Dupline.Smart
{
#region PNSHPINA224 for SH-PINA224
/// <summary>
/// Model for SH-PINA224 physical device.
/// </summary>
internal class PNSHPINA224 : SmartDuplineBase
{
    #region Constructors definition
    /// <summary>
    /// New element with the type name "SHPINA224", the analogue input family and the Smart Dupline
    /// network.
    /// </summary>
    public PNSHPINA224()
        : base("SHPINA224",
                    ElementFamilies.Module__AnalogueInput, Model.Common.NetworkFamilies.SmartDupline)
    {
    }

    /// <summary>
    /// Also passes idToRestore to the base so that an existing identifier is kept.
    /// </summary>
    public PNSHPINA224(int idToRestore)
        : base("SHPINA224",
                    ElementFamilies.Module__AnalogueInput, idToRestore, Model.Common.NetworkFamilies.SmartDupline)
    {
    }

    /// <summary>
    /// The restoring constructor is used when instParam.Uid has a value and the fresh one
    /// otherwise; the location is set either way.
    /// </summary>
    public static PNSHPINA224 GetNewInstance(InstanceParameter instParam)
    {
        PNSHPINA224 newElement = null;

        if (instParam.Uid != null)
        {
            newElement = new PNSHPINA224(instParam.Uid.Value);
        }
        else
        {
            newElement = new PNSHPINA224();
        }
        newElement.CurrentLocation = instParam.Location;
        return newElement;
    }
    #endregion

    #region virtual override
    /// <summary>
    /// Init part. ProvidedSignals, InternalSignals, RequiredSignals shall be created here and relationship shall be established
    /// </summary>
    protected override void OnInit()
    {
        base.OnInit();
        Revision.TypeFamily = 4;
        Revision.TypeSubFamily = 80;

        // The assignment expression makes both MaxFwRevision and Current equal to 1, while
        // MinFwRevision stays at 0.
        Revision.Current = (Revision.MaxFwRevision = 1);
        Revision.MinFwRevision = 0; //compatibile from n revision

        // Only one compatibility entry, the group "0,1,2", is registered, and this class has no
        // SwitchToRevision override.
        Revision.Compatibility.Add("0,1,2");

        BusLoad = new BusLoad(1, 4.5);

        // First voltage input. GetSignal receives 1, 1 here and 2, 2 for the second input.
        Signal InputVolt1 = FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Analogue_Volt_010, 1, 1) as Signal;
        InputVolt1.Relationship = "in_scalable_ma_1";
        InputVolt1.SystemName = "in_scalable_ma_1";
        OptionAnalogueSignal tmpSignal = (OptionAnalogueSignal)FactoryOption.GetOption(OptionFamilies.Module_Analogue_Volt, this);
        {
            tmpSignal.Min_Value = 0;
            tmpSignal.Max_Value = 20;

            // The user-settable bounds, 0 to 24, are wider than both the 0 to 20 limits and the 0
            // to 20 input range.
            tmpSignal.MinInputRange = 0;
            tmpSignal.MaxInputRange = 20;
            tmpSignal.Min_value_by_User = 0;
            tmpSignal.Max_value_by_User = 24;

            tmpSignal.IsInputModule = true;
            tmpSignal.Priority = SchedulerPriority.LOW_PRIORITY;

            // Reads two bytes at address 4; the second input reads the next two bytes at address
            // 6.
            tmpSignal.ReadAddress = 4;
            tmpSignal.WriteAddress = -1;
            tmpSignal.InvalidValue = Convert.ToString(Int16.MaxValue, CultureInfo.InvariantCulture);
            tmpSignal.Num_bytes = 2;
            tmpSignal.MeasureUnit = MeasureUnits.Volt;
            // If the raw value is scaled by Multiplier, a raw 1000 reads as 10.00 V and the 20 V
            // limit matches a raw 2000, well below the "32767" invalid marker.
            tmpSignal.Multiplier = 0.01;
            tmpSignal.Unit_Exponent = 1;
        }
        InputVolt1.AnalogInfo = tmpSignal;

        // The same option object serves both as AnalogInfo and as the entry added to
        // OptionsForCurrentWorkMode, so a change made through either one is seen by both.
        InputVolt1.OptionsForCurrentWorkMode.Add(tmpSignal);
        ProvidedSignals[SignalDirections.Input].Add(InputVolt1);

        Signal InputVolt2 = FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Analogue_Volt_010, 2, 2) as Signal;
        InputVolt2.Relationship = "in_scalable_ma_2";
        InputVolt2.SystemName = "in_scalable_ma_2";
        OptionAnalogueSignal tmpSignal2 = (OptionAnalogueSignal)FactoryOption.GetOption(OptionFamilies.Module_Analogue_Volt, this);
        {
            tmpSignal2.Min_Value = 0;
            tmpSignal2.Max_Value = 20;

            tmpSignal2.MinInputRange = 0;
            tmpSignal2.MaxInputRange = 20;
            tmpSignal2.Min_value_by_User = 0;
            tmpSignal2.Max_value_by_User = 24;

            tmpSignal2.IsInputModule = true;
            tmpSignal2.Priority = SchedulerPriority.LOW_PRIORITY;

            tmpSignal2.ReadAddress = 6;
            tmpSignal2.WriteAddress = -1;
            tmpSignal2.InvalidValue = Convert.ToString(Int16.MaxValue, CultureInfo.InvariantCulture);
            tmpSignal2.Num_bytes = 2;
            tmpSignal2.MeasureUnit = MeasureUnits.Volt;
            tmpSignal2.Multiplier = 0.01;
            tmpSignal2.Unit_Exponent = 1;
            tmpSignal2.Unit_Exponent = 1;
        }
        InputVolt2.AnalogInfo = tmpSignal2;

        InputVolt2.OptionsForCurrentWorkMode.Add(tmpSignal2);
        ProvidedSignals[SignalDirections.Input].Add(InputVolt2);

        // Diagnostics go in at indices 0, 1 and 2 in this order. The diagnostic properties read
        // those positions, so each Relationship line must follow its Add.
        ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_Presence, SchedulerPriority.LOWEST_PRIORITY, 3, 1));
        SignalDiagnostic1Presence.Relationship = "diagnostic_presence";
        SignalDiagnostic1Presence.SystemName = "diagnostic_presence";

        ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_ConfigurationOk, SchedulerPriority.LOWEST_PRIORITY, 4, 1));
        SignalDiagnostic2Configuration.Relationship = "diagnostic_configuration_ok";
        SignalDiagnostic2Configuration.SystemName = "diagnostic_configuration_ok";

        Signal SignalQualityIndex = FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Analogue_Diagnostic_QualityIndex, SchedulerPriority.LOWEST_PRIORITY, 5, 1) as Signal;
        OptionAnalogueSignal tmpOption3 = FactoryOption.GetOption(OptionFamilies.Module_Analogue_QualityIndex, this) as OptionAnalogueSignal;
        {
            tmpOption3.Min_Value = 0;
            tmpOption3.Max_Value = 100;
            tmpOption3.Priority = SchedulerPriority.LOW_PRIORITY;
            // The quality index is one byte at address 3, from 0 to 100 percent, with "4294967295"
            // from UInt32.MaxValue as its invalid marker.
            tmpOption3.ReadAddress = 3;
            tmpOption3.InvalidValue = Convert.ToString(UInt32.MaxValue, CultureInfo.InvariantCulture);
            tmpOption3.WriteAddress = -1;
            tmpOption3.Num_bytes = 1;
            tmpOption3.Multiplier = 1;
            tmpOption3.Unit_Exponent = 1;
            tmpOption3.MeasureUnit = MeasureUnits.Percentage;
        }
        SignalQualityIndex.AnalogInfo = tmpOption3;

        ProvidedSignals[SignalDirections.Diagnostic].Add(SignalQualityIndex);
        SignalDiagnostic3QualityIndex.Relationship = "diagnostic_qi";
        SignalDiagnostic3QualityIndex.SystemName = "diagnostic_qi";

        // Properties is left with a single fail-state entry. It is created with a null owner,
        // whereas the signal options above pass this.
        Properties.Clear();
        Properties.Add(OptionFamilies.Module_Analogue_Out_FailState, FactoryOption.GetOption(OptionFamilies.Module_Analogue_Out_FailState, null));
    }
    #endregion

    #region Interface Regione
    /// <summary>
    /// Index 0 is InputVolt1 and index 1 is InputVolt2, as added in OnInit.
    /// </summary>
    public ModuleSignal SignalInput1Volt
    {
        get { return ProvidedSignals[SignalDirections.Input][0] as ModuleSignal; }
    }

    public ModuleSignal SignalInput2Volt
    {
        get { return ProvidedSignals[SignalDirections.Input][1] as ModuleSignal; }
    }

    #endregion

    #region virtual diagnostic

    public ModuleSignalDiagnostic SignalDiagnostic1Presence
    {
        get { return ProvidedSignals[SignalDirections.Diagnostic][0] as ModuleSignalDiagnostic; }
    }
    public ModuleSignalDiagnostic SignalDiagnostic2Configuration
    {
        get { return ProvidedSignals[SignalDirections.Diagnostic][1] as ModuleSignalDiagnostic; }
    }

    public ModuleSignalDiagnostic SignalDiagnostic3QualityIndex
    {
        get { return ProvidedSignals[SignalDirections.Diagnostic][2] as ModuleSignalDiagnostic; }
    }
    #endregion

    #region Option
    /// <summary>
    /// The as cast yields null if the entry stored under Module_Analogue_Out_FailState is not an
    /// OptionAnalogueOutFailState.
    /// </summary>
    public OptionAnalogueOutFailState OptionFailState
    {
        get
        {
            return Properties[OptionFamilies.Module_Analogue_Out_FailState] as OptionAnalogueOutFailState;
        }
    }
    #endregion

}
#endregion
}

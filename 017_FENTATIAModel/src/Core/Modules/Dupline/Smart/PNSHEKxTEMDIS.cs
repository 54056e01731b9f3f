/*
 * Describes a Smart Dupline temperature display module with the type name "SHEKxTEMDIS". OnInit
 * sets up the revision and bus load data, a room temperature input and a system temperature input
 * that share one hidden feedback signal, the presence, configuration and quality index
 * diagnostics, and one display option in Properties. SwitchToRevision reads rev.Current and
 * enables or hides the intensity settings of that option. Every named property reads a fixed list
 * position or Properties key, so each one depends on the order in which OnInit adds things.
 * GetNewInstance chooses the restoring or the fresh constructor and then assigns the location.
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
#region PNSHEKxTEMDIS
internal class PNSHEKxTEMDIS : SmartDuplineBase
{
    #region Constructors definition
    /// <summary>
    /// Fresh element; the base gets the type name, the temperature display family and the Smart
    /// Dupline network.
    /// </summary>
    public PNSHEKxTEMDIS()
        : base("SHEKxTEMDIS",
                    ElementFamilies.Module__TempDisplay, Model.Common.NetworkFamilies.SmartDupline)
    {
    }

    /// <summary>
    /// Passes idToRestore to the base in addition, so that an element with a known identifier can
    /// be rebuilt.
    /// </summary>
    public PNSHEKxTEMDIS(int idToRestore)
        : base("SHEKxTEMDIS",
                    ElementFamilies.Module__TempDisplay, idToRestore, Model.Common.NetworkFamilies.SmartDupline)
    {
    }

    /// <summary>
    /// A non-null instParam.Uid selects the restoring constructor and null selects the fresh one;
    /// the location is copied in both cases.
    /// </summary>
    public static PNSHEKxTEMDIS GetNewInstance(InstanceParameter instParam)
    {
        PNSHEKxTEMDIS newElement = null;

        if (instParam.Uid != null)
        {
            newElement = new PNSHEKxTEMDIS(instParam.Uid.Value);
        }
        else
        {
            newElement = new PNSHEKxTEMDIS();
        }
        newElement.CurrentLocation = instParam.Location;
        return newElement;
    }
    #endregion

    #region virtualOverride implementation
    /// <summary>
    /// Init part. ProvidedSignals, InternalSignals, RequiredSignals shall be created here and relationship shall be established
    /// </summary>
    protected override void OnInit()
    {
        // The base runs before anything here. Its Properties content is dropped by the later
        // Clear.
        base.OnInit();
        Revision.TypeFamily = 8;
        // The subfamily here is 48; the family value 8 and the rest of the setup follow the same
        // pattern as PNSHE5XTEMDIS.
        Revision.TypeSubFamily = 48;

        // The nested assignment makes both MaxFwRevision and Current equal to 4.
        Revision.Current = (Revision.MaxFwRevision = 4);
        Revision.MinFwRevision = 0; //compatibile from n revision

        // Compatibility is grouped as 0 to 2 together, then 3, then 4, in the same split as the
        // cases in SwitchToRevision.
        Revision.Compatibility.Add("0,1,2");
        Revision.Compatibility.Add("3");
        Revision.Compatibility.Add("4");

        BusLoad = new BusLoad(2, 4.5);

        // Room temperature must be the first input, because SignalInput1TRoom and
        // SignalHiddenFeedback read index 0.
        Signal PVTroom = FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Analogue_Temp_Room, 1, 1) as Signal;
        PVTroom.Relationship = "temperature";
        PVTroom.SystemName = "temperature";
        OptionAnalogueSignal tmpSignal = (OptionAnalogueSignal)FactoryOption.GetOption(OptionFamilies.Module_Temdis_Room, this);
        {
            tmpSignal.Min_Value = -50;
            tmpSignal.Max_Value = 100;
            tmpSignal.Priority = SchedulerPriority.LOW_PRIORITY;
            tmpSignal.ReadAddress = 24;
            tmpSignal.WriteAddress = -1;
            tmpSignal.Num_bytes = 2;
            // The invalid marker is the invariant text of Int16.MaxValue, "32767", which fits the
            // two-byte reading.
            tmpSignal.InvalidValue = Convert.ToString(Int16.MaxValue, CultureInfo.InvariantCulture);
            tmpSignal.MeasureUnit = MeasureUnits.CelsiusDegrees;
            // If readings are scaled by Multiplier, a raw -50 gives -5.0 degrees and a raw 1000
            // gives the 100-degree upper limit.
            tmpSignal.Multiplier = 0.1;
            tmpSignal.Unit_Exponent = 1;
        }
        PVTroom.AnalogInfo = tmpSignal;

        // The feedback has PVTroom as its parent. The same object is also added to PVTsystem, so
        // changes to it are seen from both inputs.
        ISignal hiddenFeedback = FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Feedback, OptionFamilies.Signal_Inverted, 2, 1, PVTroom, false);
        PVTroom.RelatedSignals.Add(hiddenFeedback);

        ProvidedSignals[SignalDirections.Input].Add(PVTroom);


        Signal PVTsystem = FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Analogue_Temp_System, 2, 1) as Signal;
        PVTsystem.Relationship = "tsystem";
        PVTsystem.SystemName = "tsystem";
        OptionAnalogueSignal tmpSignal2 = (OptionAnalogueSignal)FactoryOption.GetOption(OptionFamilies.Module_Temdis_System, this);
        {
            tmpSignal2.Min_Value = -50;
            tmpSignal2.Max_Value = 100;
            tmpSignal2.Priority = SchedulerPriority.LOW_PRIORITY;
            // The system temperature is read at address 26, next to the room reading at 24, with
            // identical limits, scaling and invalid marker.
            tmpSignal2.ReadAddress = 26;
            tmpSignal2.WriteAddress = -1;
            tmpSignal2.Num_bytes = 2;
            tmpSignal2.InvalidValue = Convert.ToString(Int16.MaxValue, CultureInfo.InvariantCulture);
            tmpSignal2.MeasureUnit = MeasureUnits.CelsiusDegrees;
            tmpSignal2.Multiplier = 0.1;
            tmpSignal2.Unit_Exponent = 1;
        }
        PVTsystem.AnalogInfo = tmpSignal2;

        PVTsystem.RelatedSignals.Add(hiddenFeedback);
        ProvidedSignals[SignalDirections.Input].Add(PVTsystem);


        // The add order fixes the indices that the diagnostic properties use: presence 0,
        // configuration 1, quality index 2. Each Relationship line therefore has to come after the
        // Add that places its signal.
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
            tmpOption3.ReadAddress = 3;
            // The quality index uses the invariant text of UInt32.MaxValue, "4294967295", as its
            // invalid marker and is read as one byte from address 3.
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


        // After Clear, Properties contains only the Module_Temdis option, which OptionTemdis
        // returns.
        Properties.Clear();
        OptionTemdisModule propOpt3 = FactoryOption.GetOption(OptionFamilies.Module_Temdis, this) as OptionTemdisModule;
        Properties.Add(OptionFamilies.Module_Temdis, propOpt3);
    }
    #endregion

    #region override di virtuali
    /// <summary>
    /// After the base call, rev.Current selects the settings. 0, 1 and 2 disable low and high
    /// intensity and hide the selectable setting. 3 enables both but keeps the setting hidden.
    /// </summary>
    public override void SwitchToRevision(ElementRevision rev)
    {
        base.SwitchToRevision(rev);

        switch (rev.Current)
        {
            case 0:
            case 1:
            case 2:
                {
                    OptionTemdis.IsAutoIntensityEnabled = false;
                    OptionTemdis.IsLowIntensityEnabled = false;
                    OptionTemdis.IsHighIntensityEnabled = false;

                    OptionTemdis.SetCanBeSelectableIsVisible = false;

                } break;
            case 3:
                {
                    OptionTemdis.IsAutoIntensityEnabled = false;
                    OptionTemdis.IsLowIntensityEnabled = true;
                    OptionTemdis.IsHighIntensityEnabled = true;

                    OptionTemdis.SetCanBeSelectableIsVisible = false;

                } break;
            // Covers 4 and every other value not listed, so an unknown revision such as 9 is
            // treated like 4: low and high intensity are on and the selectable setting is visible.
            default:
                {
                    OptionTemdis.IsAutoIntensityEnabled = false;
                    OptionTemdis.IsLowIntensityEnabled = true;
                    OptionTemdis.IsHighIntensityEnabled = true;

                    OptionTemdis.SetCanBeSelectableIsVisible = true;

                }
                break;
        }

    }

    #endregion

    #region Interface Regione
    public ModuleSignal SignalInput1TRoom
    {
        get { return ProvidedSignals[SignalDirections.Input][0] as ModuleSignal; }
    }
    public ModuleSignal SignalInput1TSystem
    {
        get { return ProvidedSignals[SignalDirections.Input][1] as ModuleSignal; }
    }

    /// <summary>
    /// The feedback is found as the first related signal of input 0; it is the same object that
    /// PVTsystem holds.
    /// </summary>
    public ModuleSignal SignalHiddenFeedback
    {
        get { return ProvidedSignals[SignalDirections.Input][0].RelatedSignals[0] as ModuleSignal; }
    }
    #endregion

    #region virtual diagnostic

    /// <summary>
    /// Relies on presence having been added first to the diagnostic list.
    /// </summary>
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
    /// The as cast returns null when the Module_Temdis entry is of another type.
    /// </summary>
    public OptionTemdisModule OptionTemdis
    {
        get
        {
            return Properties[OptionFamilies.Module_Temdis] as OptionTemdisModule;
        }
    }

    #endregion
}
#endregion
}

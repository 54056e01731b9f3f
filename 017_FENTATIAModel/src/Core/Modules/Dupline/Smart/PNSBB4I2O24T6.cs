/*
 * Models a Smart Dupline decentral unit with four digital switch inputs, two relay outputs and
 * three diagnostic signals. GetNewInstance builds or restores the element and sets its location.
 * OnInit then runs the base initialisation and adds revision data, bus load, the signals and a
 * FireDamperModuleOptions set. The signal accessors and ModuleOptions read back what OnInit
 * stored, by list position and by the identifier in _optionId, so they hold only after OnInit.
 * Each input's work-mode callback re-applies the input's name when it returns to switch mode.
 */
namespace FENTATIA.Model.Core.Modules.Dupline.Smart
{
    #region Usings

    using System;
    using System.Globalization;
    using System.Linq;
    using Common;
    using Factories;
    using Interfaces;
    using ObjectModel.OptionModels;
    using ObjectModel.OptionModels.FireDamper;
    using FENTATIA.Model.Templates;
    using FENTATIA.Model.Common;
    using FENTATIA.Model.Factories;
    using FENTATIA.Model.Interfaces;
    using FENTATIA.Model.Options;

    #endregion

    internal class PNSBB4I2O24T6 : SmartDuplineBase
    {
        #region Fields

        /// <summary>
        /// Holds the key of the option set created in OnInit. It stays null until OnInit runs, and
        /// ModuleOptions matches options against it.
        /// </summary>
        protected OptionIdentifier _optionId;

        #endregion

        #region Construction

        public PNSBB4I2O24T6() : base("SBB4I2O24T6", ElementFamilies.Module__DecentralUnits, NetworkFamilies.SmartDupline)
        {
        }

        public PNSBB4I2O24T6(int idToRestore) : base("SBB4I2O24T6", ElementFamilies.Module__DecentralUnits, idToRestore, NetworkFamilies.SmartDupline)
        {
        }

        #endregion

        public static PNSBB4I2O24T6 GetNewInstance(InstanceParameter instParam)
        {
            PNSBB4I2O24T6 module = null;

            if (instParam.Uid.HasValue)
            {
                // With a Uid, the restoring constructor passes the stored id on to the base;
                // without one, the parameterless constructor is used. Either way CurrentLocation
                // is taken from the parameter last.
                module = new PNSBB4I2O24T6(instParam.Uid.Value);
            }
            else
            {
                module = new PNSBB4I2O24T6();
            }
            module.CurrentLocation = instParam.Location;
            return module;
        }

        #region Methods

        protected override void OnInit()
        {
            // The base initialisation runs before anything here, so the Clear calls under Options
            // remove whatever it placed in Properties and AvailableOptions.
            base.OnInit();

            // Revision
            Revision.TypeFamily = 0x27;
            Revision.TypeSubFamily = 0x60;
            // Both Current and MaxFwRevision end up as 2 through the chained assignment, and
            // MinFwRevision is 0, giving a firmware range of 0 to 2.
            Revision.Current = (Revision.MaxFwRevision = 2);
            Revision.MinFwRevision = 0;
            Revision.Compatibility.Add("0,1");
            Revision.Compatibility.Add("2");

            // BusLoad
            BusLoad = new BusLoad(3.2, 4.5);

            // Input Signal Configuration
            FactorySignal.SignalSetupInfo scsi = new FactorySignal.SignalSetupInfo();
            // Shared by every input below, so this one item sets the work mode and option families
            // of all four.
            scsi.Infos.Add(new FactorySignal.SignalSetupInfo.SignalSetupInfoItem(SignalModalities.In_Real_Digital_Switch, OptionFamilies.Signal_Normally_DefaultOpen, OptionFamilies.Signal_OptionIntSingleValueOnSpinEdit));

            #region Input Signal Declaration

            Signal signalInput1 = FactorySignal.GetSignal(this, SignalDirections.Input, scsi, 1, 1, null, true, null, false) as Signal;
            signalInput1.Relationship = "in_1";
            signalInput1.SystemName = "in_1";
            signalInput1.WorkModeChanged = OnSignalWorkModeChanged;

            Signal signalInput2 = FactorySignal.GetSignal(this, SignalDirections.Input, scsi, 2, 2, null, true, null, false) as Signal;
            signalInput2.Relationship = "in_2";
            signalInput2.SystemName = "in_2";
            signalInput2.WorkModeChanged = OnSignalWorkModeChanged;

            Signal signalInput3 = FactorySignal.GetSignal(this, SignalDirections.Input, scsi, 3, 3, null, true, null, false) as Signal;
            signalInput3.Relationship = "in_3";
            signalInput3.SystemName = "in_3";
            signalInput3.WorkModeChanged = OnSignalWorkModeChanged;

            Signal signalInput4 = FactorySignal.GetSignal(this, SignalDirections.Input, scsi, 4, 4, null, true, null, false) as Signal;
            signalInput4.Relationship = "in_4";
            signalInput4.SystemName = "in_4";
            signalInput4.WorkModeChanged = OnSignalWorkModeChanged;

            // Setting Provided Signals
            ProvidedSignals[SignalDirections.Input].Add(signalInput1);
            // Inputs are added only after all four are built. The Add order gives positions 0 to
            // 3, which SignalInput1 to SignalInput4 index into.
            ProvidedSignals[SignalDirections.Input].Add(signalInput2);
            ProvidedSignals[SignalDirections.Input].Add(signalInput3);
            ProvidedSignals[SignalDirections.Input].Add(signalInput4);

            #endregion

            #region Output Signal Declaration

            ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Digital_Rele, OptionFamilies.Signal_FailStateDefaultOpen, 5, 1, null, true, null));
            ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Digital_Rele, OptionFamilies.Signal_FailStateDefaultOpen, 6, 2, null, true, null));

            // Set system name and relationship
            SignalOutput1.Relationship = "out_1";
            // Naming goes through the accessors, so it must follow the Add calls above; before
            // them the output list has no entry at positions 0 and 1.
            SignalOutput1.SystemName = "out_1";
            SignalOutput2.Relationship = "out_2";
            SignalOutput2.SystemName = "out_2";

            #endregion

            #region Diagnostic Signal Declaration

            ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_Presence, SchedulerPriority.LOWEST_PRIORITY, 7, 1, true));

            // set system name and relationship
            SignalDiagnostic1Presence.Relationship = "diagnostic_presence";
            // Each diagnostic is named right after its Add, since SignalDiagnostic1Presence,
            // SignalDiagnostic2Configuration and SignalDiagnostic3QualityIndex read positions 0, 1
            // and 2 in that order.
            SignalDiagnostic1Presence.SystemName = "diagnostic_presence";

            ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_ConfigurationOk, SchedulerPriority.LOWEST_PRIORITY, 8, 1, true));

            // set system name and relationship
            SignalDiagnostic2Configuration.Relationship = "diagnostic_configuration_ok";
            SignalDiagnostic2Configuration.SystemName = "diagnostic_configuration_ok";

            Signal signalQI = FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Analogue_Diagnostic_QualityIndex, SchedulerPriority.LOWEST_PRIORITY, 9, 1, true) as Signal;
            // The quality-index option is configured in full and attached as AnalogInfo before the
            // signal joins the diagnostic list.
            OptionAnalogueSignal opt_qi = FactoryOption.GetOption(OptionFamilies.Module_Analogue_QualityIndex, this) as OptionAnalogueSignal;
            opt_qi.Min_Value = 0.0D;
            // The range is 0 to 100, read as a single byte at address 0x3, with multiplier 1.0 and
            // shown in percent.
            opt_qi.Max_Value = 100.0D;
            opt_qi.Priority = SchedulerPriority.LOW_PRIORITY;
            opt_qi.ReadAddress = 0x3;
            // Formatting with CultureInfo.InvariantCulture makes the invalid marker the fixed text
            // "4294967295" on any machine.
            opt_qi.InvalidValue = Convert.ToString(UInt32.MaxValue, CultureInfo.InvariantCulture);
            opt_qi.WriteAddress = -1;
            opt_qi.Num_bytes = 1;
            opt_qi.Multiplier = 1.0D;
            opt_qi.Unit_Exponent = 1;
            opt_qi.MeasureUnit = FENTATIA.Common.MeasureUnits.Percent;
            signalQI.AnalogInfo = opt_qi;
            ProvidedSignals[SignalDirections.Diagnostic].Add(signalQI);

            // set system name and relationship
            SignalDiagnostic3QualityIndex.Relationship = "diagnostic_qi";
            SignalDiagnostic3QualityIndex.SystemName = "diagnostic_qi";

            #endregion

            #region Options

            Properties.Clear();
            // The identifier combines this module's UId with two fixed strings, so the key follows
            // the UId of this module.
            _optionId = new OptionIdentifier(this.UId, "Options.FireDamperModule", "ModuleProperty");
            AvailableOptions.Clear();
            // After the Clear above this is the only entry, which is what lets ModuleOptions use
            // SingleOrDefault.
            AvailableOptions.Add( OptionsFactory.Instance.GetOption<FireDamperModuleOptions>(_optionId, true) );

            #endregion
        }

        #endregion

        /// <summary>
        /// Returns null when no option has _optionId or the match is not a FireDamperModuleOptions;
        /// SingleOrDefault throws if more than one matches.
        /// </summary>
        public FireDamperModuleOptions ModuleOptions => this.AvailableOptions.SingleOrDefault(o => _optionId.Equals(o.Identifier)) as FireDamperModuleOptions;

        /// <summary>
        /// Positional accessor for index 0 of the input list, valid only after OnInit; the as cast
        /// yields null for an element of another type.
        /// </summary>
        public ModuleSignal SignalInput1 => ProvidedSignals[SignalDirections.Input][0] as ModuleSignal;

        public ModuleSignal SignalInput2 => ProvidedSignals[SignalDirections.Input][1] as ModuleSignal;

        public ModuleSignal SignalInput3 => ProvidedSignals[SignalDirections.Input][2] as ModuleSignal;

        public ModuleSignal SignalInput4 => ProvidedSignals[SignalDirections.Input][3] as ModuleSignal;

        public ModuleSignal SignalOutput1 => ProvidedSignals[SignalDirections.Output][0] as ModuleSignal;

        public ModuleSignal SignalOutput2 => ProvidedSignals[SignalDirections.Output][1] as ModuleSignal;        

        /// <summary>
        /// Diagnostic accessors use positions 0 to 2 of the diagnostic list, in the order OnInit
        /// adds presence, configuration and quality index.
        /// </summary>
        public ModuleSignalDiagnostic SignalDiagnostic1Presence => ProvidedSignals[SignalDirections.Diagnostic][0] as ModuleSignalDiagnostic;

        public ModuleSignalDiagnostic SignalDiagnostic2Configuration => ProvidedSignals[SignalDirections.Diagnostic][1] as ModuleSignalDiagnostic;

        public ModuleSignalDiagnostic SignalDiagnostic3QualityIndex => ProvidedSignals[SignalDirections.Diagnostic][2] as ModuleSignalDiagnostic;

        #region Callbacks

        /// <summary>
        /// Only reacts when the changed signal is in digital switch mode. It is compared with each
        /// input accessor in turn, and the first match gets its in_1 to in_4 names back. Other
        /// modes, or signals that are not inputs, change nothing.
        /// </summary>
        public void OnSignalWorkModeChanged(Signal changedSignal)
        {
            if (changedSignal.CurrentWorkMode == SignalModalities.In_Real_Digital_Switch)
            {
                if (changedSignal == SignalInput1)
                {
                    changedSignal.Relationship = "in_1";
                    changedSignal.SystemName = "in_1";
                }
                else if (changedSignal == SignalInput2)
                {
                    changedSignal.Relationship = "in_2";
                    changedSignal.SystemName = "in_2";
                }
                else if (changedSignal == SignalInput3)
                {
                    changedSignal.Relationship = "in_3";
                    changedSignal.SystemName = "in_3";

                }
                else if (changedSignal == SignalInput4)
                {
                    changedSignal.Relationship = "in_4";
                    changedSignal.SystemName = "in_4";
                }
            }
        }

        #endregion
    }
}

/*
 * Models a Smart Dupline decentral unit whose OnInit builds a fixed layout: four digital switch
 * inputs, two relay outputs, three diagnostic signals (presence, configuration OK, quality index)
 * and one fire damper module option. Signals are added to ProvidedSignals in a set order, and the
 * accessor properties read them back by list position, so the Add order in OnInit must match the
 * indexes those properties use. Each input's WorkModeChanged callback points at
 * OnSignalWorkModeChanged, which sets the input's "in_N" names again whenever its work mode is
 * digital switch. GetNewInstance picks the constructor and sets the location.
 */
namespace FENTATIA.Model.Core.Modules.Dupline.Smart
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Linq;
    using global::FENTATIA.Common;
    using global::FENTATIA.Model.Common;
    using global::FENTATIA.Model.Core.Modules.Dupline;
    using global::FENTATIA.Model.Factories;
    using global::FENTATIA.Model.Interfaces;
    using global::FENTATIA.Model.Options;
    using global::FENTATIA.Model.Templates;
    using global::FENTATIA.ObjectModel.OptionModels;
    using global::FENTATIA.ObjectModel.OptionModels.FireDamper;

    internal class PNSBB4I2O24B : SmartDuplineBase
    {
        /// <summary>
        /// Identifier of the only entry OnInit puts in AvailableOptions; ModuleOptions matches
        /// against it, so it relies on OnInit having run.
        /// </summary>
        protected OptionIdentifier _optionId;

        /// <summary>
        /// Builds the module without a stored id; the other constructor passes one in to restore an
        /// existing element.
        /// </summary>
        public PNSBB4I2O24B()
             : base("SBB4I2O24B", ElementFamilies.Module__DecentralUnits, NetworkFamilies.SmartDupline)
        {
        }

        public PNSBB4I2O24B(int idToRestore)
            : base("SBB4I2O24B", ElementFamilies.Module__DecentralUnits, idToRestore, NetworkFamilies.SmartDupline)
        {
        }

        /// <summary>
        /// Chooses the restoring constructor when the parameter carries a Uid and the plain one
        /// otherwise; the location is copied in both cases.
        /// </summary>
        public static PNSBB4I2O24B GetNewInstance(InstanceParameter instParam)
        {
            PNSBB4I2O24B instance = null;
            if (instParam.Uid != null)
            {
                instance = new PNSBB4I2O24B(instParam.Uid.Value);
            }
            else
            {
                instance = new PNSBB4I2O24B();
            }

            instance.CurrentLocation = instParam.Location;

            return instance;
        }

        protected override void OnInit()
        {
            // Base initialisation runs before the module-specific revision, signals and options
            // below are set.
            base.OnInit();

            Revision.TypeFamily = 39;
            Revision.TypeSubFamily = 128;
            // Current and maximum firmware revision are both 2 and the minimum is 0; the
            // compatibility entries group revisions 0 and 1 together and keep 2 on its own.
            Revision.Current = Revision.MaxFwRevision = 2;
            Revision.MinFwRevision = 0;
            Revision.Compatibility.Add("0,1");
            Revision.Compatibility.Add("2");

            this.BusLoad = new BusLoad(3.2, 4.5);
            // One setup item shared by all four inputs: digital switch mode with a normally-open
            // default option and an integer spin-edit option.
            var sigsetup = new FactorySignal.SignalSetupInfo();
            sigsetup.Infos.Add(new FactorySignal.SignalSetupInfo.SignalSetupInfoItem(SignalModalities.In_Real_Digital_Switch, OptionFamilies.Signal_Normally_DefaultOpen, OptionFamilies.Signal_OptionIntSingleValueOnSpinEdit));

            // The first number runs 1 to 9 across all nine signals of the module; the second is 1
            // to 4 for inputs, 1 to 2 for outputs and 1 for every diagnostic.
            Signal signal1 = FactorySignal.GetSignal(this, SignalDirections.Input, sigsetup, 1, 1) as Signal;
            signal1.Relationship = "in_1";
            signal1.SystemName = "in_1";
            // The handler sets the same "in_N" names assigned here, so the two places must stay in
            // step.
            signal1.WorkModeChanged = this.OnSignalWorkModeChanged;
            Signal signal2 = FactorySignal.GetSignal(this, SignalDirections.Input, sigsetup, 2, 2) as Signal;
            signal2.Relationship = "in_2";
            signal2.SystemName = "in_2";
            signal2.WorkModeChanged = this.OnSignalWorkModeChanged;
            Signal signal3 = FactorySignal.GetSignal(this, SignalDirections.Input, sigsetup, 3, 3) as Signal;
            signal3.Relationship = "in_3";
            signal3.SystemName = "in_3";
            signal3.WorkModeChanged = this.OnSignalWorkModeChanged;
            Signal signal4 = FactorySignal.GetSignal(this, SignalDirections.Input, sigsetup, 4, 4) as Signal;
            signal4.Relationship = "in_4";
            signal4.SystemName = "in_4";
            signal4.WorkModeChanged = this.OnSignalWorkModeChanged;

            // Order matters: SignalInput1 to SignalInput4 read indexes 0 to 3 of this list.
            this.ProvidedSignals[SignalDirections.Input].Add(signal1);
            this.ProvidedSignals[SignalDirections.Input].Add(signal2);
            this.ProvidedSignals[SignalDirections.Input].Add(signal3);
            this.ProvidedSignals[SignalDirections.Input].Add(signal4);

            // Outputs use the overload without setup info: relay mode with a fail-state
            // default-open option.
            this.ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Digital_Rele, OptionFamilies.Signal_FailStateDefaultOpen, 5, 1));
            this.ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Digital_Rele, OptionFamilies.Signal_FailStateDefaultOpen, 6, 2));
            // The accessors read the Output list by index, so these names can only be set after
            // both Add calls above.
            this.SignalOutput1.Relationship = "out_1";
            this.SignalOutput1.SystemName = "out_1";
            this.SignalOutput2.Relationship = "out_2";
            this.SignalOutput2.SystemName = "out_2";

            // Diagnostics must go in as presence, configuration OK, quality index, matching
            // indexes 0, 1 and 2 of the accessors.
            this.ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_Presence, SchedulerPriority.LOWEST_PRIORITY, 7, 1));
            this.SignalDiagnostic1Presence.Relationship = "diagnostic_presence";
            this.SignalDiagnostic1Presence.SystemName = "diagnostic_presence";
            this.ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_ConfigurationOk, SchedulerPriority.LOWEST_PRIORITY, 8, 1));
            this.SignalDiagnostic2Configuration.Relationship = "diagnostic_configuration_ok";
            this.SignalDiagnostic2Configuration.SystemName = "diagnostic_configuration_ok";
            // The quality index signal is held in a local so its analogue info can be attached
            // before it is added.
            Signal signal5 = FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Analogue_Diagnostic_QualityIndex, SchedulerPriority.LOWEST_PRIORITY, 9, 1) as Signal;
            // Range 0 to 100 in percent, read from address 3, one byte, multiplier 1.0.
            var aopt = FactoryOption.GetOption(OptionFamilies.Module_Analogue_QualityIndex, this) as OptionAnalogueSignal;
            aopt.Min_Value = 0;
            aopt.Max_Value = 100;
            aopt.Priority = SchedulerPriority.LOW_PRIORITY;
            aopt.ReadAddress = 3;
            // Invariant culture keeps the text free of locale formatting: always "4294967295".
            aopt.InvalidValue = Convert.ToString(UInt32.MaxValue, System.Globalization.CultureInfo.InvariantCulture);
            aopt.WriteAddress = -1;
            aopt.Num_bytes = 1;
            aopt.Multiplier = 1.0;
            aopt.Unit_Exponent = 1;
            aopt.MeasureUnit = MeasureUnits.Percentage;
            signal5.AnalogInfo = aopt;
            this.ProvidedSignals[SignalDirections.Diagnostic].Add(signal5);
            // Works only because signal5 was just added as the third diagnostic.
            this.SignalDiagnostic3QualityIndex.Relationship = "diagnostic_qi";
            this.SignalDiagnostic3QualityIndex.SystemName = "diagnostic_qi";

            this.Properties.Clear();

            // global module software property
            this._optionId = new OptionIdentifier(this.UId, "Options.FireDamperModule", "ModuleProperty");
            // Clearing first leaves exactly one option, which the SingleOrDefault lookup in
            // ModuleOptions needs.
            this.AvailableOptions.Clear();
            this.AvailableOptions.Add(OptionsFactory.Instance.GetOption<FireDamperModuleOptions>(this._optionId));
        }

        #region NS1 Options

        public FireDamperModuleOptions ModuleOptions
        {
            get
            {
                // Returns null if no option matches _optionId or the match is not a
                // FireDamperModuleOptions; SingleOrDefault throws InvalidOperationException if
                // more than one matches.
                return this.AvailableOptions.SingleOrDefault(o => this._optionId.Equals(o.Identifier)) as FireDamperModuleOptions;
            }
        }

        #endregion

        #region NS1 Signals

        /// <summary>
        /// Positional accessor: returns the first Input entry, or null if that entry is not a
        /// ModuleSignal.
        /// </summary>
        public ModuleSignal SignalInput1
        {
            get { return this.ProvidedSignals[SignalDirections.Input][0] as ModuleSignal; }
        }

        public ModuleSignal SignalInput2
        {
            get { return this.ProvidedSignals[SignalDirections.Input][1] as ModuleSignal; }
        }

        public ModuleSignal SignalInput3
        {
            get { return this.ProvidedSignals[SignalDirections.Input][2] as ModuleSignal; }
        }

        public ModuleSignal SignalInput4
        {
            get { return this.ProvidedSignals[SignalDirections.Input][3] as ModuleSignal; }
        }

        public ModuleSignal SignalOutput1
        {
            get { return this.ProvidedSignals[SignalDirections.Output][0] as ModuleSignal; }
        }

        public ModuleSignal SignalOutput2
        {
            get { return this.ProvidedSignals[SignalDirections.Output][1] as ModuleSignal; }
        }

        /// <summary>
        /// Diagnostic accessors depend on the Add order in OnInit in the same way.
        /// </summary>
        public ModuleSignalDiagnostic SignalDiagnostic1Presence // module diagnostic presence
        {
            get { return this.ProvidedSignals[SignalDirections.Diagnostic][0] as ModuleSignalDiagnostic; }
        }

        public ModuleSignalDiagnostic SignalDiagnostic2Configuration // module diagnostic configuration
        {
            get { return this.ProvidedSignals[SignalDirections.Diagnostic][1] as ModuleSignalDiagnostic; }
        }

        public ModuleSignalDiagnostic SignalDiagnostic3QualityIndex // module quality index
        {
            get { return this.ProvidedSignals[SignalDirections.Diagnostic][2] as ModuleSignalDiagnostic; }
        }

        #endregion

        #region Changer Methods

        /// <summary>
        /// Acts only when the new mode is digital switch; other modes leave the names as they are.
        /// The signal is matched against the four positional accessors, so the one at Input index 2
        /// gets "in_3"; a signal not among them is left unchanged.
        /// </summary>
        public void OnSignalWorkModeChanged(Signal changedSignal)
        {
            if (changedSignal.CurrentWorkMode == SignalModalities.In_Real_Digital_Switch)
            {
                if (changedSignal == this.SignalInput1)
                {
                    changedSignal.Relationship = "in_1";
                    changedSignal.SystemName = "in_1";
                }
                else if (changedSignal == this.SignalInput2)
                {
                    changedSignal.Relationship = "in_2";
                    changedSignal.SystemName = "in_2";
                }
                else if (changedSignal == this.SignalInput3)
                {
                    changedSignal.Relationship = "in_3";
                    changedSignal.SystemName = "in_3";
                }
                else if (changedSignal == this.SignalInput4)
                {
                    changedSignal.Relationship = "in_4";
                    changedSignal.SystemName = "in_4";
                }
            }
        }

        #endregion
    }
}

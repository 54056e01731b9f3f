/*
 * Models a second Smart Dupline decentral unit with the same layout as the module above: four
 * digital switch inputs, two relay outputs, three diagnostics and one fire damper option. It
 * differs in its type family values, in a single compatibility group for firmware 0 to 3, and in
 * an extra seconds spin-edit option on each output. Accessors read ProvidedSignals by position, so
 * the Add order in OnInit fixes what each property returns. Input work mode changes go to
 * OnSignalWorkModeChanged, which sets the "in_N" names again for digital switch mode.
 */
namespace FENTATIA.Model.Core.Modules.Dupline.Smart
{
    using global::System;
    using global::System.Linq;
    using global::FENTATIA.Common;
    using global::FENTATIA.Model.Common;
    using global::FENTATIA.Model.Factories;
    using global::FENTATIA.Model.Interfaces;
    using global::FENTATIA.Model.Options;
    using global::FENTATIA.Model.Templates;
    using global::FENTATIA.ObjectModel.OptionModels;
    using global::FENTATIA.ObjectModel.OptionModels.FireDamper;

    internal class PNSBB4I2O24T6TB : SmartDuplineBase 
    {
        /// <summary>
        /// Identifier of the one option added in OnInit; ModuleOptions uses it to find that option,
        /// so OnInit must run first.
        /// </summary>
        protected OptionIdentifier _optionId;

        /// <summary>
        /// Constructor for a new element; the integer overload below restores a known id.
        /// </summary>
        public PNSBB4I2O24T6TB()
             : base("SBB4I2O24T6TB", ElementFamilies.Module__DecentralUnits, NetworkFamilies.SmartDupline)
        {
        }

        public PNSBB4I2O24T6TB(int idToRestore)
            : base("SBB4I2O24T6TB", ElementFamilies.Module__DecentralUnits, idToRestore, NetworkFamilies.SmartDupline)
        {
        }

        /// <summary>
        /// Uses Uid.Value for a restored instance when a Uid is present, else a new one; the
        /// location is set either way.
        /// </summary>
        public static PNSBB4I2O24T6TB GetNewInstance(InstanceParameter instParam)
        {
            PNSBB4I2O24T6TB instance = null;
            if (instParam.Uid != null)
            {
                instance = new PNSBB4I2O24T6TB(instParam.Uid.Value);
            }
            else
            {
                instance = new PNSBB4I2O24T6TB();
            }

            instance.CurrentLocation = instParam.Location;

            return instance;
        }

        protected override void OnInit()
        {
            // Base initialisation precedes the module-specific setup.
            base.OnInit();

            Revision.TypeFamily = 53;
            Revision.TypeSubFamily = 96;
            // Current and maximum firmware revision are 2, the minimum is 0, and revisions 0 to 3
            // share one compatibility entry.
            Revision.Current = Revision.MaxFwRevision = 2;
            Revision.MinFwRevision = 0;
            Revision.Compatibility.Add("0,1,2,3");
            this.BusLoad = new BusLoad(3.2, 4.5);
            // The same setup object serves all four inputs: digital switch with normally-open
            // default and integer spin-edit options.
            var sigsetup = new FactorySignal.SignalSetupInfo();
            sigsetup.Infos.Add(new FactorySignal.SignalSetupInfo.SignalSetupInfoItem(SignalModalities.In_Real_Digital_Switch, OptionFamilies.Signal_Normally_DefaultOpen, OptionFamilies.Signal_OptionIntSingleValueOnSpinEdit));

            // The first number counts the module's signals 1 to 9; the second restarts per
            // direction, and every diagnostic uses 1.
            Signal signal1 = FactorySignal.GetSignal(this, SignalDirections.Input, sigsetup, 1, 1) as Signal;
            signal1.Relationship = "in_1";
            signal1.SystemName = "in_1";
            // The handler repeats these names, so a rename must be made in both places.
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
            // Inputs must be added in this order: SignalInput1 to SignalInput4 read indexes 0 to
            // 3.
            this.ProvidedSignals[SignalDirections.Input].Add(signal1);
            this.ProvidedSignals[SignalDirections.Input].Add(signal2);
            this.ProvidedSignals[SignalDirections.Input].Add(signal3);
            this.ProvidedSignals[SignalDirections.Input].Add(signal4);

            // Unlike the module above, each relay output also gets a seconds spin-edit option next
            // to its fail-state default-open option.
            this.ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Digital_Rele, OptionFamilies.Signal_FailStateDefaultOpen, OptionFamilies.Signal_OptionIntSingleValueOnSpinEditSeconds, 5, 1));
            this.ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Digital_Rele, OptionFamilies.Signal_FailStateDefaultOpen, OptionFamilies.Signal_OptionIntSingleValueOnSpinEditSeconds, 6, 2));
            // Output names are set through index-based accessors, so both outputs must already be
            // in the list.
            this.SignalOutput1.Relationship = "out_1";
            this.SignalOutput1.SystemName = "out_1";
            this.SignalOutput2.Relationship = "out_2";
            this.SignalOutput2.SystemName = "out_2";

            // Presence, configuration OK and quality index must be added in that order to match
            // diagnostic indexes 0 to 2.
            this.ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_Presence, SchedulerPriority.LOWEST_PRIORITY, 7, 1));
            this.SignalDiagnostic1Presence.Relationship = "diagnostic_presence";
            this.SignalDiagnostic1Presence.SystemName = "diagnostic_presence";
            this.ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_ConfigurationOk, SchedulerPriority.LOWEST_PRIORITY, 8, 1));
            this.SignalDiagnostic2Configuration.Relationship = "diagnostic_configuration_ok";
            this.SignalDiagnostic2Configuration.SystemName = "diagnostic_configuration_ok";
            // Built apart from the list so its analogue settings can be attached first.
            Signal signal5 = FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Analogue_Diagnostic_QualityIndex, SchedulerPriority.LOWEST_PRIORITY, 9, 1) as Signal;
            // Quality index: 0 to 100 percent, read address 3, one byte, multiplier 1.0.
            var aopt = FactoryOption.GetOption(OptionFamilies.Module_Analogue_QualityIndex,this) as OptionAnalogueSignal;
            aopt.Min_Value = 0;
            aopt.Max_Value = 100;
            aopt.Priority = SchedulerPriority.LOW_PRIORITY;
            aopt.ReadAddress = 3;
            // Invariant formatting gives the fixed text "4294967295" whatever the current culture.
            aopt.InvalidValue = Convert.ToString(UInt32.MaxValue, System.Globalization.CultureInfo.InvariantCulture);
            aopt.WriteAddress = -1;
            aopt.Num_bytes = 1;
            aopt.Multiplier = 1.0;
            aopt.Unit_Exponent = 1;
            aopt.MeasureUnit = MeasureUnits.Percentage;
            signal5.AnalogInfo = aopt;
            this.ProvidedSignals[SignalDirections.Diagnostic].Add(signal5);
            // Valid only once signal5 sits at diagnostic index 2.
            this.SignalDiagnostic3QualityIndex.Relationship = "diagnostic_qi";
            this.SignalDiagnostic3QualityIndex.SystemName = "diagnostic_qi";

            this.Properties.Clear();

            // global module software property
            this._optionId = new OptionIdentifier(this.UId, "Options.FireDamperModule", "ModuleProperty");
            // After clearing, the list holds a single option, so the lookup in ModuleOptions finds
            // at most one match.
            this.AvailableOptions.Clear();
            this.AvailableOptions.Add(OptionsFactory.Instance.GetOption<FireDamperModuleOptions>(this._optionId));
        }

        #region NS1 Options

        public FireDamperModuleOptions ModuleOptions
        {
            get
            {
                // Null when nothing matches or the match is another option type; more than one
                // match makes SingleOrDefault throw InvalidOperationException.
                return this.AvailableOptions.SingleOrDefault(o => this._optionId.Equals(o.Identifier)) as FireDamperModuleOptions;
            }
        }

        #endregion

        #region NS1 Signals

        /// <summary>
        /// Returns Input entry 0 as a ModuleSignal, or null if it is of another type.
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
        /// Diagnostic accessors depend on the Add order in OnInit.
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
        /// Only digital switch mode changes the names; for input index 3 the signal gets "in_4". A
        /// signal in another mode, or not one of the four inputs, keeps its current names.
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

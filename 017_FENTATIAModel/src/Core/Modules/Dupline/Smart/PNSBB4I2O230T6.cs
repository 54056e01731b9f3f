/*
 * Describes a Smart Dupline decentral unit named "SBB4I2O230T6" that has four digital switch
 * inputs, two relay outputs and three diagnostic signals, plus one persistent fire damper options
 * object. GetNewInstance builds the element with or without a stored UId, and OnInit sets the
 * revision data, the bus load, the signal lists and the options. Position-based properties such as
 * SignalInput1 return entries of those lists, so OnInit must add signals in the order the
 * properties expect before it names them through those properties. Whenever an input is switched
 * back to switch mode, OnSignalWorkModeChanged resets its Relationship.
 */
using System;
using System.Globalization;
using System.Linq;

using FENTATIA.Common;
using FENTATIA.Model.Common;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;
using FENTATIA.Model.Templates;
using FENTATIA.ObjectModel.OptionModels;
using FENTATIA.ObjectModel.OptionModels.FireDamper;

namespace FENTATIA.Model.Core.Modules.Dupline.Smart
{
    internal class PNSBB4I2O230T6 : SmartDuplineBase
    {
        /// <summary>
        /// Identifies the fire damper options object for this instance. It is assigned only in
        /// OnInit, so ModuleOptions depends on OnInit having run first.
        /// </summary>
        protected OptionIdentifier _optionId;

        public PNSBB4I2O230T6()
            : base("SBB4I2O230T6", ElementFamilies.Module__DecentralUnits, NetworkFamilies.SmartDupline)
        { }

        public PNSBB4I2O230T6(int idToRestore)
            : base("SBB4I2O230T6", ElementFamilies.Module__DecentralUnits, idToRestore, NetworkFamilies.SmartDupline)
        { }

        /// <summary>
        /// restituisce una istanza dell'oggetto senza riassegnazione degli UId
        /// </summary>
        /// <param name="instParam">Parametri di istanza/creazione utilizzati</param>
        /// <returns></returns>
        public static PNSBB4I2O230T6 GetNewInstance(InstanceParameter instParam)
        {
            PNSBB4I2O230T6 element = null;

            // With a UId in the parameters, the restoring constructor reuses it; otherwise the
            // parameterless constructor is used. Either way, the location from the parameters is
            // applied after construction.
            if (instParam.Uid.HasValue)
            {
                element = new PNSBB4I2O230T6(instParam.Uid.Value);
            }
            else
            {
                element = new PNSBB4I2O230T6();
            }

            element.CurrentLocation = instParam.Location;

            return element;
        }

        /// <summary>
        /// Configuration of Revision, BusLoad, Options related to the module instance, ProvidedSignals collections;
        /// </summary>
        protected override void OnInit()
        {
            // The base initialisation must come first, because this method overrides its results:
            // the revision and signals are added to it, and Properties and AvailableOptions are
            // emptied near the end.
            base.OnInit();

            #region Revision

            this.Revision.TypeFamily = 39;
            this.Revision.TypeSubFamily = 80;

            // Current and MaxFwRevision share the value 2, with MinFwRevision 0, so a fresh
            // element reports the newest revision in that range.
            var maxRevision = Convert.ToByte(2);

            this.Revision.MaxFwRevision = maxRevision;
            this.Revision.Current = maxRevision;
            this.Revision.MinFwRevision = 0;

            this.Revision.Compatibility.Add("0,1");
            this.Revision.Compatibility.Add("2");

            #endregion Revision

            BusLoad = new BusLoad(3.2, 4.5);

            #region Active signals

            // All four inputs receive this same setup object, which holds one item: the switch
            // modality and two option families.
            var setupInfo = new FactorySignal.SignalSetupInfo();

            setupInfo
                .Infos
                .Add(new FactorySignal.SignalSetupInfo
                    .SignalSetupInfoItem(
                        SignalModalities.In_Real_Digital_Switch,
                        OptionFamilies.Signal_Normally_DefaultOpen,
                        OptionFamilies.Signal_OptionIntSingleValueOnSpinEdit)
                );

            // The pairs 1,1 to 4,4 are passed for the inputs. Across the method, the first number
            // keeps rising up to 9, while the second starts again for outputs and stays 1 for
            // diagnostics. Relationship and SystemName get the same "in_1" text.
            var input1 = FactorySignal.GetSignal(this, SignalDirections.Input, setupInfo, 1, 1) as Signal;
            input1.Relationship = "in_1";
            input1.SystemName = "in_1";
            input1.WorkModeChanged = OnSignalWorkModeChanged;

            var input2 = FactorySignal.GetSignal(this, SignalDirections.Input, setupInfo, 2, 2) as Signal;
            input2.Relationship = "in_2";
            input2.SystemName = "in_2";
            input2.WorkModeChanged = OnSignalWorkModeChanged;

            var input3 = FactorySignal.GetSignal(this, SignalDirections.Input, setupInfo, 3, 3) as Signal;
            input3.Relationship = "in_3";
            input3.SystemName = "in_3";
            input3.WorkModeChanged = OnSignalWorkModeChanged;

            var input4 = FactorySignal.GetSignal(this, SignalDirections.Input, setupInfo, 4, 4) as Signal;
            input4.Relationship = "in_4";
            input4.SystemName = "in_4";
            input4.WorkModeChanged = OnSignalWorkModeChanged;

            // These four Add calls fill input positions 0, 1, 2 and 3 in order, and SignalInput1
            // to SignalInput4 depend on exactly that order.
            ProvidedSignals[SignalDirections.Input].Add(input1);
            ProvidedSignals[SignalDirections.Input].Add(input2);
            ProvidedSignals[SignalDirections.Input].Add(input3);
            ProvidedSignals[SignalDirections.Input].Add(input4);

            var signalOutput1 = FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Digital_Rele, OptionFamilies.Signal_FailStateDefaultOpen, 5, 1);

            // The option is renamed only if relay-modality options exist and the first option with
            // the fail state family casts to OptionExclusiveSelectionValued<bool>. When either
            // check fails, the output keeps its default label silently.
            if (signalOutput1.AvailableOptions.ContainsKey(SignalModalities.Out_Real_Digital_Rele))
            {
                var failStateOption = signalOutput1.AvailableOptions[SignalModalities.Out_Real_Digital_Rele].FirstOrDefault(
                    p => p.OptionFamily == OptionFamilies.Signal_FailStateDefaultOpen) as OptionExclusiveSelectionValued<bool>;

                if (failStateOption != null)
                {
                    failStateOption.DisplayName = ModelLabels.FailState.Localize();
                }
            }

            ProvidedSignals[SignalDirections.Output].Add(signalOutput1);

            var signalOutput2 = FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Digital_Rele, OptionFamilies.Signal_FailStateDefaultOpen, 6, 2);

            if (signalOutput2.AvailableOptions.ContainsKey(SignalModalities.Out_Real_Digital_Rele))
            {
                var failStateOption = signalOutput2.AvailableOptions[SignalModalities.Out_Real_Digital_Rele].FirstOrDefault(
                    p => p.OptionFamily == OptionFamilies.Signal_FailStateDefaultOpen) as OptionExclusiveSelectionValued<bool>;

                if (failStateOption != null)
                {
                    failStateOption.DisplayName = ModelLabels.FailState.Localize();
                }
            }

            ProvidedSignals[SignalDirections.Output].Add(signalOutput2);

            // These properties index the output list, so they work only once both outputs have
            // been added.
            SignalOutput1.Relationship = "out_1";
            SignalOutput2.Relationship = "out_2";

            SignalOutput1.SystemName = "out_1";
            SignalOutput2.SystemName = "out_2";

            // SignalDiagnostic1Presence, SignalDiagnostic2Configuration and
            // SignalDiagnostic3QualityIndex read diagnostic positions 0, 1 and 2, so the three Add
            // calls below must keep this order.
            ProvidedSignals[SignalDirections.Diagnostic].Add(
                FactorySignal.GetDiagnosticSignal(
                    this,
                    SignalDirections.Diagnostic,
                    SignalModalities.In_Real_Digital_Diagnostic_Presence,
                    SchedulerPriority.LOWEST_PRIORITY,
                    7, 1));

            SignalDiagnostic1Presence.Relationship = "diagnostic_presence";
            SignalDiagnostic1Presence.SystemName = "diagnostic_presence";

            ProvidedSignals[SignalDirections.Diagnostic].Add(
                FactorySignal.GetDiagnosticSignal(
                    this,
                    SignalDirections.Diagnostic,
                    SignalModalities.In_Real_Digital_Diagnostic_ConfigurationOk,
                    SchedulerPriority.LOWEST_PRIORITY,
                    8, 1));

            SignalDiagnostic2Configuration.Relationship = "diagnostic_configuration_ok";
            SignalDiagnostic2Configuration.SystemName = "diagnostic_configuration_ok";

            var signalDiagnosticQualityIndex = FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Analogue_Diagnostic_QualityIndex, SchedulerPriority.LOWEST_PRIORITY, 9, 1) as Signal;

            // The option describes a single byte at read address 3, ranging from 0 to 100 as a
            // percentage, with multiplier 1 and unit exponent 1. It has LOW priority, while the
            // diagnostic signal itself uses LOWEST.
            var qualityIndexOption = FactoryOption.GetOption(OptionFamilies.Module_Analogue_QualityIndex, this) as OptionAnalogueSignal;

            qualityIndexOption.Min_Value = 0;
            qualityIndexOption.Max_Value = 100;
            qualityIndexOption.Priority = SchedulerPriority.LOW_PRIORITY;
            qualityIndexOption.ReadAddress = 3;
            // The invalid marker is the decimal text of uint.MaxValue, "4294967295", produced
            // culture-independently.
            qualityIndexOption.InvalidValue = Convert.ToString(uint.MaxValue, CultureInfo.InvariantCulture);
            qualityIndexOption.WriteAddress = -1;
            qualityIndexOption.Num_bytes = 1;
            qualityIndexOption.Multiplier = 1;
            qualityIndexOption.Unit_Exponent = 1;
            qualityIndexOption.MeasureUnit = MeasureUnits.Percentage;

            signalDiagnosticQualityIndex.AnalogInfo = qualityIndexOption;

            ProvidedSignals[SignalDirections.Diagnostic].Add(signalDiagnosticQualityIndex);

            SignalDiagnostic3QualityIndex.Relationship = "diagnostic_qi";
            SignalDiagnostic3QualityIndex.SystemName = "diagnostic_qi";
            #endregion

            Properties.Clear();

            _optionId = new OptionIdentifier(UId, "Options.FireDamperModule", "ModuleProperty");
               
            // Emptying AvailableOptions leaves the persistent fire damper options as its only
            // entry, and _optionId is the key ModuleOptions matches.
            AvailableOptions.Clear();
            AvailableOptions.Add(OptionsFactory.Instance.GetOption<FireDamperModuleOptions>(_optionId, isPersistent: true));
        }

        public FireDamperModuleOptions ModuleOptions
        {
            get
            {
                // Looks up the option with the same identifier as _optionId; the result is null
                // when nothing matches or the type differs. Because SingleOrDefault is used, more
                // than one match throws.
                return AvailableOptions.SingleOrDefault(o => _optionId.Equals(o.Identifier)) as FireDamperModuleOptions;
            }
        }

        #region Signals

        /// <summary>
        /// Each of these getters returns a fixed index of the matching ProvidedSignals list. It
        /// yields null for an entry of another type and throws when that index is missing.
        /// </summary>
        public ModuleSignal SignalInput1 { get { return ProvidedSignals[SignalDirections.Input][0] as ModuleSignal; } }

        public ModuleSignal SignalInput2 { get { return ProvidedSignals[SignalDirections.Input][1] as ModuleSignal; } }

        public ModuleSignal SignalInput3 { get { return ProvidedSignals[SignalDirections.Input][2] as ModuleSignal; } }

        public ModuleSignal SignalInput4 { get { return ProvidedSignals[SignalDirections.Input][3] as ModuleSignal; } }

        public ModuleSignal SignalOutput1 { get { return ProvidedSignals[SignalDirections.Output][0] as ModuleSignal; } }

        public ModuleSignal SignalOutput2 { get { return ProvidedSignals[SignalDirections.Output][1] as ModuleSignal; } }

        public ModuleSignalDiagnostic SignalDiagnostic1Presence { get { return ProvidedSignals[SignalDirections.Diagnostic][0] as ModuleSignalDiagnostic; } }

        public ModuleSignalDiagnostic SignalDiagnostic2Configuration { get { return ProvidedSignals[SignalDirections.Diagnostic][1] as ModuleSignalDiagnostic; } }

        public ModuleSignalDiagnostic SignalDiagnostic3QualityIndex { get { return ProvidedSignals[SignalDirections.Diagnostic][2] as ModuleSignalDiagnostic; } }

        #endregion

        #region SignalEvents

        public void OnSignalWorkModeChanged(Signal changedSignal)
        {
            // Only a change to the switch work mode changes anything; every other mode returns
            // without effect.
            if (changedSignal.CurrentWorkMode == SignalModalities.In_Real_Digital_Switch)
            {
                // The nested checks find which input changed and write back its fixed "in_N" name;
                // for example, input 1 gets "in_1". A signal that is not one of the four inputs
                // changes nothing, and SystemName stays as set in OnInit.
                if (changedSignal == SignalInput1)
                {
                    changedSignal.Relationship = "in_1";
                }
                else
                {
                    if (changedSignal == SignalInput2)
                    {
                        changedSignal.Relationship = "in_2";
                    }
                    else
                    {
                        if (changedSignal == SignalInput3)
                        {
                            changedSignal.Relationship = "in_3";
                        }
                        else
                        {
                            if (changedSignal == SignalInput4)
                            {
                                changedSignal.Relationship = "in_4";
                            }
                        }
                    }
                }
            }
        }

        #endregion SignalEvents
    }
}

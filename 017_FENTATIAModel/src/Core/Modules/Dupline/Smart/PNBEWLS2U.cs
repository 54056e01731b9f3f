/*
 * Defines a Smart Dupline light-switch module with two push-button inputs, two LED outputs and the
 * same three diagnostics as the one-channel variant. GetNewInstance picks the restoring or the new
 * constructor from the optional Uid and then sets CurrentLocation. OnInit runs the base setup,
 * records revision and bus load data, and appends the input, output and diagnostic signals in a
 * fixed order. Each typed property returns the entry at a fixed position in one of those lists and
 * casts it, so its index only holds when OnInit keeps the same order.
 */
using System;
using System.Globalization;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Templates;
using FENTATIA.Model.Exceptions;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Options;

namespace FENTATIA.Model.Core.Modules.Dupline.Smart
{
    internal class PNBEWLS2U : SmartDuplineBase
    {
        #region Constructors

        public PNBEWLS2U()
            : base("BEW_LS2_U", ElementFamilies.Module__LightSwitch, NetworkFamilies.SmartDupline)
        {
        }

        /// <summary>
        /// Same type name "BEW_LS2_U" and families as the parameterless constructor; the only
        /// difference is that it hands idToRestore to the base.
        /// </summary>
        public PNBEWLS2U(int idToRestore)
            : base("BEW_LS2_U", ElementFamilies.Module__LightSwitch, idToRestore, NetworkFamilies.SmartDupline)
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Signal 1° IN.
        /// </summary>
        public ModuleSignal SignalInput1
        {
            get
            {
                // Inputs sit at 0 and 1 in the order they were added; accessing them before OnInit
                // has run depends on entries that do not exist yet.
                return ProvidedSignals[SignalDirections.Input][0] as ModuleSignal;
            }
        }

        /// <summary>
        /// Signal 2° IN.
        /// </summary>
        public ModuleSignal SignalInput2
        {
            get
            {
                return ProvidedSignals[SignalDirections.Input][1] as ModuleSignal;
            }
        }

        /// <summary>
        /// Signal 1° OUT.
        /// </summary>
        public ModuleSignal SignalOutput1
        {
            get
            {
                return ProvidedSignals[SignalDirections.Output][0] as ModuleSignal;
            }
        }

        /// <summary>
        /// Signal 2° OUT.
        /// </summary>
        public ModuleSignal SignalOutput2
        {
            get
            {
                // Output index 1 is the second LED, added with numeric arguments 4 and 2.
                return ProvidedSignals[SignalDirections.Output][1] as ModuleSignal;
            }
        }

        /// <summary>
        /// Signal 1° DIAGNOSTIC PRESENCE.
        /// </summary>
        public ModuleSignalDiagnostic SignalDiagnostic1Presence
        {
            get
            {
                return ProvidedSignals[SignalDirections.Diagnostic][0] as ModuleSignalDiagnostic;
            }
        }

        /// <summary>
        /// Signal 1° DIAGNOSTIC CONFIGURATION OK.
        /// </summary>
        public ModuleSignalDiagnostic SignalDiagnostic2Configuration
        {
            get
            {
                return ProvidedSignals[SignalDirections.Diagnostic][1] as ModuleSignalDiagnostic;
            }
        }

        /// <summary>
        /// Signal 1° DIAGNOSTIC QUALITY INDEX.
        /// </summary>
        public ModuleSignalDiagnostic SignalDiagnostic3QualityIndex
        {
            get
            {
                // Diagnostic index 2 is sigQi, which is added last; the presence and configuration
                // signals take 0 and 1.
                return ProvidedSignals[SignalDirections.Diagnostic][2] as ModuleSignalDiagnostic;
            }
        }

        #endregion

        #region Module Factory

        public static PNBEWLS2U GetNewInstance(InstanceParameter instParam)
        {
            PNBEWLS2U mod = null;
            // A non-null Uid means a restore under that id (cast from the nullable to int).
            // Otherwise a new instance is created, and in both cases the location from instParam
            // is copied over.
            if (instParam.Uid != null)
                mod = new PNBEWLS2U((int)instParam.Uid);
            else
                mod = new PNBEWLS2U();
            mod.CurrentLocation = instParam.Location;

            return mod;
        }

        #endregion

        #region Override

        protected override void OnInit()
        {
            base.OnInit();

            Revision.TypeFamily = (byte)FENTATIA.Model.Common.TypeFamilies.Rearrangeable;
            // Only the subfamily value differs from the one-channel module (ModuleType2x1). The
            // revision values, current and maximum 2 with minimum 0, and the "0,1,2" compatibility
            // string are the same.
            Revision.TypeSubFamily = (byte)RearrangeableSubFamilies.ModuleType2x1;
            Revision.Current = Revision.MaxFwRevision = 2;
            Revision.MinFwRevision = 0;
            Revision.Compatibility.Add("0,1,2");

            // aggiungo la percentuale di carico di linea all'elemento
            BusLoad = new BusLoad(1.6, 4.5);

            // The two inputs take sequence numbers 1 and 2 and channel numbers 1 and 2. The first
            // number keeps counting through the outputs (3, 4) and diagnostics (5 to 7), while the
            // second restarts at 1 for the outputs.
            ProvidedSignals[SignalDirections.Input].Add(FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Digital_PushButton, OptionFamilies.Signal_LongTwoClickActivation, 1, 1, null, true));
            ProvidedSignals[SignalDirections.Input].Add(FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Digital_PushButton, OptionFamilies.Signal_LongTwoClickActivation, 2, 2, null, true));
            // Both Adds must come before these assignments, since SignalInput2 reads index 1,
            // which exists only after the second Add.
            SignalInput1.Relationship = "in_1";
            SignalInput2.Relationship = "in_2";
            SignalInput1.SystemName = "in_1";
            SignalInput2.SystemName = "in_2";

            // The LEDs take the module-wide numbers 3 and 4 after the two inputs, and the
            // per-direction numbers 1 and 2.
            ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Digital_Led, 3, 1, null, true));
            ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Digital_Led, 4, 2, null, true));
            SignalOutput1.Relationship = "out_1";
            SignalOutput2.Relationship = "out_2";
            SignalOutput1.SystemName = "out_1";
            SignalOutput2.SystemName = "out_2";

            //diagnostics
            ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_Presence, SchedulerPriority.LOWEST_PRIORITY, 5));
            SignalDiagnostic1Presence.Relationship = "diagnostic_presence";
            SignalDiagnostic1Presence.SystemName = "diagnostic_presence";
            ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_ConfigurationOk, SchedulerPriority.LOWEST_PRIORITY, 6));
            SignalDiagnostic2Configuration.Relationship = "diagnostic_configuration_ok";
            SignalDiagnostic2Configuration.SystemName = "diagnostic_configuration_ok";
            // Configured through a local before the Add, because the SignalDiagnostic3QualityIndex
            // getter can only see it once it occupies diagnostic index 2.
            Signal sigQi = FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Analogue_Diagnostic_QualityIndex, SchedulerPriority.LOWEST_PRIORITY, 7) as Signal;
            OptionAnalogueSignal optQi = FactoryOption.GetOption(OptionFamilies.Module_Analogue_QualityIndex, this) as OptionAnalogueSignal;
            // The quality index is a one-byte percentage from 0 to 100 read at 0x03, with unit
            // exponent and multiplier both 1. WriteAddress is set to -1.
            optQi.Min_Value = 0;
            optQi.Max_Value = 100;
            optQi.Priority = SchedulerPriority.LOW_PRIORITY;
            optQi.ReadAddress = 0x03;
            // The invariant culture makes the text "4294967295" the same on every locale.
            optQi.InvalidValue = Convert.ToString(UInt32.MaxValue, CultureInfo.InvariantCulture);
            optQi.WriteAddress = -1;
            optQi.Num_bytes = 1;
            optQi.Multiplier = 1;
            optQi.Unit_Exponent = 1;
            optQi.MeasureUnit = FENTATIA.Common.MeasureUnits.Percentage;
            sigQi.AnalogInfo = optQi;

            ProvidedSignals[SignalDirections.Diagnostic].Add(sigQi);
            SignalDiagnostic3QualityIndex.Relationship = "diagnostic_qi";
            SignalDiagnostic3QualityIndex.SystemName = "diagnostic_qi";

            // Runs last, after all signals exist, and empties Properties, dropping whatever
            // base.OnInit or the earlier steps may have left in it.
            Properties.Clear();

        }

        #endregion
    }
}

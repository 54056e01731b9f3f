/*
 * Defines a Smart Dupline light-switch module with one push-button input, one LED output and three
 * diagnostic signals. GetNewInstance builds the module, either new or with a restored id, and
 * copies in its location. OnInit sets the firmware revision data and the bus load, then fills
 * ProvidedSignals one direction at a time. The typed properties read those signals back by list
 * position, so they work only after OnInit has added the entries, and each index must match the
 * order of the Add calls.
 */
using System;
using System.Globalization;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Templates;
using FENTATIA.Model.Exceptions;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Options;
using FENTATIA.Model.Factories;

namespace FENTATIA.Model.Core.Modules.Dupline.Smart
{
    internal class PNBEWLS1U : SmartDuplineBase
    {
        #region Constructors

        public PNBEWLS1U()
            : base("BEW_LS1_U", ElementFamilies.Module__LightSwitch, NetworkFamilies.SmartDupline)
        {
        }

        /// <summary>
        /// GetNewInstance uses this constructor when the InstanceParameter carries a Uid;
        /// idToRestore goes to the base with the same type name and families as the parameterless
        /// constructor.
        /// </summary>
        public PNBEWLS1U(int idToRestore)
            : base("BEW_LS1_U", ElementFamilies.Module__LightSwitch, idToRestore, NetworkFamilies.SmartDupline)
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
                // Index 0 is the push-button added first in OnInit; the as cast yields null if
                // that entry is not a ModuleSignal.
                return ProvidedSignals[SignalDirections.Input][0] as ModuleSignal;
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
        /// Signal 1° DIAGNOSTIC PRESENCE.
        /// </summary>
        public ModuleSignalDiagnostic SignalDiagnostic1Presence
        {
            get
            {
                // Diagnostic entries keep their Add order: 0 is presence, 1 is configuration OK
                // and 2 is quality index. Reordering the Add calls in OnInit would make these
                // getters return the wrong signal.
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
                return ProvidedSignals[SignalDirections.Diagnostic][2] as ModuleSignalDiagnostic;
            }
        }

        #endregion

        #region Module Factory

        public static PNBEWLS1U GetNewInstance(InstanceParameter instParam)
        {
            PNBEWLS1U mod = null;
            // Uid is nullable: when it has a value it is cast to int and passed on for restoring,
            // and when it is null the parameterless constructor is used. instParam itself must not
            // be null.
            if (instParam.Uid != null)
                mod = new PNBEWLS1U((int)instParam.Uid);
            else
                mod = new PNBEWLS1U();
            mod.CurrentLocation = instParam.Location;

            return mod;
        }

        #endregion

        #region Override

        protected override void OnInit()
        {
            base.OnInit();

            Revision.TypeFamily = (byte)FENTATIA.Model.Common.TypeFamilies.Rearrangeable;
            Revision.TypeSubFamily = (byte)RearrangeableSubFamilies.ModuleType1x2;
            // The chained assignment sets both Current and MaxFwRevision to 2; the compatibility
            // string "0,1,2" covers every revision from MinFwRevision 0 up to that maximum.
            Revision.Current = Revision.MaxFwRevision = 2;
            Revision.MinFwRevision = 0;
            Revision.Compatibility.Add("0,1,2");

            // aggiungo la percentuale di carico di linea all'elemento
            BusLoad = new BusLoad(1.6, 4.5);

            // The first numeric argument counts up across all signals of the module (1 here, 2 for
            // the LED, 3 to 5 for the diagnostics), while the second restarts at 1 inside each
            // direction.
            ProvidedSignals[SignalDirections.Input].Add(FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Digital_PushButton, OptionFamilies.Signal_LongTwoClickActivation, 1, 1, null, true));
            // This has to come after the Add, because SignalInput1 reads the list entry that was
            // just appended.
            SignalInput1.Relationship = "in_1";
            SignalInput1.SystemName = "in_1";

            ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Digital_Led, 2, 1, null, true));
            SignalOutput1.Relationship = "out_1";
            SignalOutput1.SystemName = "out_1";

            //diagnostics
            ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_Presence, SchedulerPriority.LOWEST_PRIORITY, 3));
            SignalDiagnostic1Presence.Relationship = "diagnostic_presence";
            SignalDiagnostic1Presence.SystemName = "diagnostic_presence";
            ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_ConfigurationOk, SchedulerPriority.LOWEST_PRIORITY, 4));
            SignalDiagnostic2Configuration.Relationship = "diagnostic_configuration_ok";
            SignalDiagnostic2Configuration.SystemName = "diagnostic_configuration_ok";
            // The quality-index signal is held in a local and configured before it is added,
            // because SignalDiagnostic3QualityIndex cannot reach it until it sits at diagnostic
            // index 2.
            Signal sigQi = FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Analogue_Diagnostic_QualityIndex, SchedulerPriority.LOWEST_PRIORITY, 5) as Signal;
            OptionAnalogueSignal optQi = FactoryOption.GetOption(OptionFamilies.Module_Analogue_QualityIndex, this) as OptionAnalogueSignal;
            // Range 0 to 100 in MeasureUnits.Percentage, read as one byte from address 0x03. The
            // option gets LOW_PRIORITY, while the signal itself was created with LOWEST_PRIORITY.
            optQi.Min_Value = 0;
            optQi.Max_Value = 100;
            optQi.Priority = SchedulerPriority.LOW_PRIORITY;
            optQi.ReadAddress = 0x03;
            // UInt32.MaxValue formatted with the invariant culture is always "4294967295",
            // whatever the machine's regional settings.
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

            // Clears everything Properties holds at this point, including any entries base.OnInit
            // may have added, so the module leaves OnInit with none.
            Properties.Clear();

        }

        #endregion

    }
}

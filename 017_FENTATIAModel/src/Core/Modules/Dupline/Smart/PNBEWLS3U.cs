/*
 * Defines a three-channel Smart Dupline light-switch module: three push-button inputs, three LED
 * outputs and presence, configuration-OK and quality-index diagnostics. GetNewInstance creates the
 * module from an InstanceParameter, reusing its Uid when one is given, and assigns its location.
 * OnInit sets revision fields and a bus load larger than the one- and two-channel variants use,
 * then appends signals in a fixed order: inputs, outputs, diagnostics. The typed properties index
 * straight into ProvidedSignals, so they depend on that order and on OnInit having run first. The
 * diagnostic setup matches the smaller modules; only the sequence numbers move up to 7, 8 and 9.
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
    internal class PNBEWLS3U : SmartDuplineBase
    {
        #region Constructors

        public PNBEWLS3U()
            : base("BEW_LS3_U", ElementFamilies.Module__LightSwitch, NetworkFamilies.SmartDupline)
        {
        }

        /// <summary>
        /// Passes idToRestore to the base along with the "BEW_LS3_U" type name, the LightSwitch
        /// family and the SmartDupline network, so a restored module keeps the given id.
        /// </summary>
        public PNBEWLS3U(int idToRestore)
            : base("BEW_LS3_U", ElementFamilies.Module__LightSwitch, idToRestore, NetworkFamilies.SmartDupline)
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Signal 1° IN
        /// </summary>
        public ModuleSignal SignalInput1
        {
            get
            {
                // Input positions 0, 1 and 2 follow the three Add calls in OnInit; the as cast
                // yields null for an entry of another type.
                return (ProvidedSignals[SignalDirections.Input][0]) as ModuleSignal;
            }
        }

        /// <summary>
        /// Signal 2° IN
        /// </summary>
        public ModuleSignal SignalInput2
        {
            get
            {
                return (ProvidedSignals[SignalDirections.Input][1]) as ModuleSignal;
            }
        }

        /// <summary>
        /// Signal 3° IN
        /// </summary>
        public ModuleSignal SignalInput3
        {
            get
            {
                // The third input is the last one appended, with numeric arguments 3 and 3.
                return (ProvidedSignals[SignalDirections.Input][2]) as ModuleSignal;
            }
        }

        /// <summary>
        /// Signal 1° OUT
        /// </summary>
        public ModuleSignal SignalOutput1
        {
            get
            {
                // Outputs keep their own list, so the first LED is at index 0 even though its
                // module-wide number is 4.
                return (ProvidedSignals[SignalDirections.Output][0]) as ModuleSignal;
            }
        }

        /// <summary>
        /// Signal 2° OUT
        /// </summary>
        public ModuleSignal SignalOutput2
        {
            get
            {
                return (ProvidedSignals[SignalDirections.Output][1]) as ModuleSignal;
            }
        }


        /// <summary>
        /// Signal 3° OUT
        /// </summary>
        public ModuleSignal SignalOutput3
        {
            get
            {
                // The third LED is at output index 2, created with module-wide number 6 and
                // per-direction number 3.
                return (ProvidedSignals[SignalDirections.Output][2]) as ModuleSignal;
            }
        }

        /// <summary>
        /// Signal 1° DIAGNOSTIC PRESENCE.
        /// </summary>
        public ModuleSignalDiagnostic SignalDiagnostic1Presence
        {
            get
            {
                // The presence signal is at diagnostic index 0 because it is the first diagnostic
                // added in OnInit.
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
                // sigQi is added after presence and configuration, which puts it at index 2 here.
                return ProvidedSignals[SignalDirections.Diagnostic][2] as ModuleSignalDiagnostic;
            }
        }

        #endregion

        #region Module Factory

        public static PNBEWLS3U GetNewInstance(InstanceParameter instParam)
        {
            PNBEWLS3U mod = null;
            // If Uid has a value, it is cast to int and the restoring constructor is used; if it
            // is null, the parameterless constructor is used. CurrentLocation is set either way.
            if (instParam.Uid != null)
                mod = new PNBEWLS3U((int)instParam.Uid);
            else
                mod = new PNBEWLS3U();
            mod.CurrentLocation = instParam.Location;

            return mod;
        }

        #endregion

        #region Override

        protected override void OnInit()
        {
            base.OnInit();

            Revision.TypeFamily = (byte)FENTATIA.Model.Common.TypeFamilies.Rearrangeable;
            // Subfamily ModuleType3x0 distinguishes this variant from the ModuleType1x2 and
            // ModuleType2x1 modules; the revision fields that follow are the same as theirs.
            Revision.TypeSubFamily = (byte)RearrangeableSubFamilies.ModuleType3x0;
            Revision.Current = Revision.MaxFwRevision = 2;
            Revision.MinFwRevision = 0;
            Revision.Compatibility.Add("0,1,2");

            // aggiungo la percentuale di carico di linea all'elemento
            BusLoad = new BusLoad(2.2, 4.5);

            // The first numeric argument runs 1, 2, 3 for the inputs, 4 to 6 for the outputs and 7
            // to 9 for the diagnostics. The second numeric argument numbers signals 1 to 3 within
            // each direction.
            ProvidedSignals[SignalDirections.Input].Add(FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Digital_PushButton, OptionFamilies.Signal_LongTwoClickActivation, 1, 1, null, true));
            ProvidedSignals[SignalDirections.Input].Add(FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Digital_PushButton, OptionFamilies.Signal_LongTwoClickActivation, 2, 2, null, true));
            ProvidedSignals[SignalDirections.Input].Add(FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Digital_PushButton, OptionFamilies.Signal_LongTwoClickActivation, 3, 3, null, true));
            // All three inputs must be in the list before these lines run, because each property
            // reads a fixed index.
            SignalInput1.Relationship = "in_1";
            SignalInput2.Relationship = "in_2";
            SignalInput3.Relationship = "in_3";
            SignalInput1.SystemName = "in_1";
            SignalInput2.SystemName = "in_2";
            SignalInput3.SystemName = "in_3";

            // Outputs come after inputs so that their module-wide numbers continue from 4.
            ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Digital_Led, 4, 1, null, true));
            ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Digital_Led, 5, 2, null, true));
            ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Digital_Led, 6, 3, null, true));
            SignalOutput1.Relationship = "out_1";
            SignalOutput2.Relationship = "out_2";
            SignalOutput3.Relationship = "out_3";
            SignalOutput1.SystemName = "out_1";
            SignalOutput2.SystemName = "out_2";
            SignalOutput3.SystemName = "out_3";

            //diagnostics
            ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_Presence, SchedulerPriority.LOWEST_PRIORITY, 7));
            SignalDiagnostic1Presence.Relationship = "diagnostic_presence";
            SignalDiagnostic1Presence.SystemName = "diagnostic_presence";
            ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_ConfigurationOk, SchedulerPriority.LOWEST_PRIORITY, 8));
            SignalDiagnostic2Configuration.Relationship = "diagnostic_configuration_ok";
            SignalDiagnostic2Configuration.SystemName = "diagnostic_configuration_ok";
            // Built as a local and fully configured before it is appended, since its typed getter
            // cannot reach it until then.
            Signal sigQi = FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Analogue_Diagnostic_QualityIndex, SchedulerPriority.LOWEST_PRIORITY, 9) as Signal;
            OptionAnalogueSignal optQi = FactoryOption.GetOption(OptionFamilies.Module_Analogue_QualityIndex, this) as OptionAnalogueSignal;
            // Same analogue settings as the smaller variants: 0 to 100 percent in one byte at read
            // address 0x03, multiplier 1, unit exponent 1 and WriteAddress -1.
            optQi.Min_Value = 0;
            optQi.Max_Value = 100;
            optQi.Priority = SchedulerPriority.LOW_PRIORITY;
            optQi.ReadAddress = 0x03;
            // The invariant culture turns UInt32.MaxValue into "4294967295" independent of the
            // current culture.
            optQi.InvalidValue = Convert.ToString(UInt32.MaxValue, CultureInfo.InvariantCulture);
            optQi.WriteAddress = -1;
            optQi.Num_bytes = 1;
            optQi.Multiplier = 1;
            optQi.Unit_Exponent = 1;
            optQi.MeasureUnit = FENTATIA.Common.MeasureUnits.Percentage;
            // Attaches the configured option to the signal before the Add, so the quality index
            // enters the list with its analogue settings already in place.
            sigQi.AnalogInfo = optQi;

            ProvidedSignals[SignalDirections.Diagnostic].Add(sigQi);
            SignalDiagnostic3QualityIndex.Relationship = "diagnostic_qi";
            SignalDiagnostic3QualityIndex.SystemName = "diagnostic_qi";

            // Clears Properties once every signal is in place, removing anything base.OnInit or
            // the earlier steps added.
            Properties.Clear();

        }

        #endregion
    }
}

/*
 * Describes the BSF_WAT_U water detector module on the smart Dupline network: its revision
 * identity, bus load, one water alarm input and three diagnostics. GetNewInstance chooses between
 * a new and a restored instance, and OnInit builds the signals in a fixed order that the
 * index-based accessors rely on. Properties is emptied and nothing is added back, and no revision
 * switching is overridden here.
 */
using System;
using FENTATIA.Common;
using FENTATIA.Model.Common;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;
using FENTATIA.Model.Templates;

namespace FENTATIA.Model.Core.Modules.Dupline.Smart
{
    /// <summary>
    /// Modulo BSF_WAT_U - Water Detector
    /// </summary>
    class PNBSFWATU : SmartDuplineBase
    {
        /// <summary>
        /// Creates a new water detector with its fixed name, element family and network family.
        /// </summary>
        public PNBSFWATU() : base("BSF_WAT_U", ElementFamilies.Module__WaterDetector, NetworkFamilies.SmartDupline)
        {
        }

        /// <summary>
        /// Passes idToRestore to the base so the module is built with that id.
        /// </summary>
        public PNBSFWATU(int idToRestore) : base("BSF_WAT_U", ElementFamilies.Module__WaterDetector, idToRestore, NetworkFamilies.SmartDupline)
        {
        }

        /// <summary>
        /// Restores with the Uid when one is given, otherwise creates a new module; the location is
        /// then copied across.
        /// </summary>
        public static PNBSFWATU GetNewInstance(InstanceParameter instParam)
        {
            PNBSFWATU new_mod = null;
            // A Uid of 5 gives the module id 5; a null Uid uses the parameterless constructor.
            if (instParam.Uid != null)
                new_mod = new PNBSFWATU(instParam.Uid.Value);
            else
                new_mod = new PNBSFWATU();
            new_mod.CurrentLocation = instParam.Location;
            return new_mod;
        }

        protected override void OnInit()
        {
            // The base runs first, so the settings below are written after it.
            base.OnInit();
            Revision.TypeFamily = 0x0B;
            Revision.TypeSubFamily = 0x10;
            // Current and MaxFwRevision both become 2 through the chained assignment.
            Revision.MaxFwRevision = Revision.Current = 0x2;
            Revision.MinFwRevision = 0x00;
            // There is a single compatibility group covering revisions 0 to 2.
            Revision.Compatibility.Add("0,1,2");
            BusLoad = new BusLoad(1.5, 4.5);

            // The only input is the water alarm, index 0, which SignalInput1 reads.
            Signal input1 = FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Digital_Alarm_Water, 1, 1) as Signal;
            input1.Relationship = "in_1";
            input1.SystemName = "in_1";

            ProvidedSignals[SignalDirections.Input].Add(input1);

            // Diagnostica
            ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_Presence, SchedulerPriority.LOWEST_PRIORITY, 2, 1));
            // This works only because presence is the first diagnostic added, at index 0.
            SignalDiagnostic1Presence.Relationship = "diagnostic_presence";
            SignalDiagnostic1Presence.SystemName = "diagnostic_presence";

            // Configuration ok becomes diagnostic index 1.
            ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_ConfigurationOk, SchedulerPriority.LOWEST_PRIORITY, 3, 1));
            SignalDiagnostic2Configuration.Relationship = "diagnostic_configuration_ok";
            SignalDiagnostic2Configuration.SystemName = "diagnostic_configuration_ok";

            // The quality index is kept in a local so that its analogue option can be attached
            // before it is added as diagnostic index 2.
            Signal diagnostic3QualityIndex = FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Analogue_Diagnostic_QualityIndex, SchedulerPriority.LOWEST_PRIORITY, 4, 1) as Signal;
            // The option reads one byte from address 3 with multiplier 1, range 0 to 100 and
            // percent as its unit.
            OptionAnalogueSignal diagnostic3QualityIndexOption = FactoryOption.GetOption(OptionFamilies.Module_Analogue_QualityIndex, this) as OptionAnalogueSignal;
            diagnostic3QualityIndexOption.Min_Value = 0.0;
            diagnostic3QualityIndexOption.Max_Value = 100.0;
            diagnostic3QualityIndexOption.Priority = SchedulerPriority.LOW_PRIORITY;
            diagnostic3QualityIndexOption.ReadAddress = 3;
            // The uint 0xFFFFFFFF becomes the text 4294967295, used as the invalid value.
            diagnostic3QualityIndexOption.InvalidValue = Convert.ToString(0xFFFFFFFF);
            diagnostic3QualityIndexOption.WriteAddress = -1;
            diagnostic3QualityIndexOption.Num_bytes = 1;
            diagnostic3QualityIndexOption.Multiplier = 1;
            diagnostic3QualityIndexOption.Unit_Exponent = 1;
            diagnostic3QualityIndexOption.MeasureUnit = MeasureUnits.Percentage;
            diagnostic3QualityIndex.AnalogInfo = diagnostic3QualityIndexOption;
            ProvidedSignals[SignalDirections.Diagnostic].Add(diagnostic3QualityIndex);

            // The accessor reads index 2, the quality index just added.
            SignalDiagnostic3QualityIndex.Relationship = "diagnostic_qi";
            SignalDiagnostic3QualityIndex.SystemName = "diagnostic_qi";

            // Elimino la aggiunta all'inizializzazione delle options dall'InitializationEngine per la categoria Insensitive
            Properties.Clear();
        }


        //---------------------------------------------
        // SignalInput1 - Segnale di ingresso 1
        //---------------------------------------------
        public ModuleSignal SignalInput1
        {
            get
            {
                // Index 0 is the one water alarm input.
                return ProvidedSignals[SignalDirections.Input][0] as ModuleSignal;
            }
        }

        //---------------------------------------------------------------
        // SignalDiagnostic1Presence - Segnale di diagnostica presence
        //---------------------------------------------------------------
        public ModuleSignalDiagnostic SignalDiagnostic1Presence
        {
            get
            {
                // OnInit names presence through this getter, so it must stay at index 0.
                return ProvidedSignals[SignalDirections.Diagnostic][0] as ModuleSignalDiagnostic;
            }
        }

        //---------------------------------------------------------------
        // SignalDiagnostic2Configuration - Segnale di diagnostica configuration ok
        //---------------------------------------------------------------
        public ModuleSignalDiagnostic SignalDiagnostic2Configuration
        {
            get
            {
                // Index 1 is configuration ok, the second diagnostic added.
                return ProvidedSignals[SignalDirections.Diagnostic][1] as ModuleSignalDiagnostic;
            }
        }

        //---------------------------------------------------------------
        // SignalDiagnostic3QualityIndex - Segnale di diagnostica quality index
        //---------------------------------------------------------------
        public ModuleSignalDiagnostic SignalDiagnostic3QualityIndex
        {
            get
            {
                // Index 2 is the quality index, the third diagnostic added.
                return ProvidedSignals[SignalDirections.Diagnostic][2] as ModuleSignalDiagnostic;
            }
        }



    }

}

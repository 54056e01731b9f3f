/*
 * Describes the BSP_PIR90x_U Smart Dupline motion detector as model data and adapts it to its
 * firmware revision. OnInit sets the revision and bus load data and fills four inputs (presence,
 * movement, alarm and an analog bus voltage), one LED output and three diagnostics. It then
 * replaces the properties with a single blue-LED option. SwitchToRevision later turns that
 * option's LED and alarm choices, and the alarm input, on or off by revision, so it relies on
 * OnInit having added both. The accessors read signals by list position and the option by its
 * family key.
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
    /// Modulo BSP_PIR90x_U - blue LED motion detector with the signals and options of BSB_PIR90_U
    /// </summary>
    class PNBSPPIR90xU : SmartDuplineBase
    {
        public PNBSPPIR90xU() : base("BSP_PIR90x_U", ElementFamilies.Module__MotionDetector, NetworkFamilies.SmartDupline)
        {
        }

        public PNBSPPIR90xU(int idToRestore) : base("BSP_PIR90x_U", ElementFamilies.Module__MotionDetector, idToRestore, NetworkFamilies.SmartDupline)
        {
        }

        /// <summary>
        /// A Uid on the parameter selects the restoring constructor; the != null test on a nullable
        /// value behaves like HasValue. The location is copied in both cases.
        /// </summary>
        public static PNBSPPIR90xU GetNewInstance(InstanceParameter instParam)
        {
            PNBSPPIR90xU new_mod = null;
            if (instParam.Uid != null)
                new_mod = new PNBSPPIR90xU(instParam.Uid.Value);
            else
                new_mod = new PNBSPPIR90xU();
            new_mod.CurrentLocation = instParam.Location;
            return new_mod;
        }

        protected override void OnInit()
        {
            base.OnInit();
            // These type family and subfamily bytes identify this module type (FW010S080 in
            // FactoryModule.GetModulePartNumber).
            Revision.TypeFamily = 0x0A;
            Revision.TypeSubFamily = 0x50;
            // Current and MaxFwRevision are both set to 4. The Compatibility groups 0,1,2 and 3,4
            // split at the same point as the switch in SwitchToRevision.
            Revision.MaxFwRevision = Revision.Current = 0x4;
            Revision.MinFwRevision = 0x00;
            Revision.Compatibility.Add("0,1,2");
            Revision.Compatibility.Add("3,4");
            BusLoad = new BusLoad(4.3, 5.5);

            // Each digital input is added and then fetched back by index to set its names. Those
            // indices (0 presence, 1 movement, 2 alarm) therefore must match the Add order.
            ProvidedSignals[SignalDirections.Input].Add(FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Digital_Pir_Presence, 1, 1));
            Signal input1 = (ProvidedSignals[SignalDirections.Input])[0] as Signal;
            input1.Relationship = "pir_pre";
            input1.SystemName = "pir_pre";

            ProvidedSignals[SignalDirections.Input].Add(FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Digital_Pir_Movment, 2, 1));
            Signal input2 = (ProvidedSignals[SignalDirections.Input])[1] as Signal;
            input2.Relationship = "pir_mov";
            input2.SystemName = "pir_mov";

            ProvidedSignals[SignalDirections.Input].Add(FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Digital_Alarm, 3, 1));
            Signal input3 = (ProvidedSignals[SignalDirections.Input])[2] as Signal;
            input3.Relationship = "pir_al";
            input3.SystemName = "pir_al";

            // The bus voltage is built as a local with its option attached before it is added,
            // landing at index 3, which SignalInput3VBus reads.
            Signal input4 = FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Analogue_Vbus, 8, 1) as Signal;
            OptionAnalogueSignal opt4 = FactoryOption.GetOption(OptionFamilies.Module_Analogue_VBus, this) as OptionAnalogueSignal;
            opt4.Min_Value = 0.0;
            opt4.Max_Value = 65535.0;
            opt4.Priority = SchedulerPriority.LOW_PRIORITY;
            // Two bytes from read address 12 with multiplier 0.01 and range 0 to 65535. 0xFFFFFFFF
            // formats as 4294967295 for the invalid value, and WriteAddress -1 is the value the
            // other modules mark as not used.
            opt4.ReadAddress = 12;
            opt4.InvalidValue = Convert.ToString(0xFFFFFFFF);
            opt4.WriteAddress = -1;
            opt4.Num_bytes = 2;
            opt4.Multiplier = 0.01;
            opt4.Unit_Exponent = 1;
            opt4.MeasureUnit = MeasureUnits.Volt;
            input4.AnalogInfo = opt4;
            ProvidedSignals[SignalDirections.Input].Add(input4);
            input4.Relationship = "vbus";
            input4.SystemName = "vbus";


            // The LED output is named before it is added. The order does not matter here because
            // the local variable is used, not a list index.
            Signal output5 = FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Digital_Led, 4, 1) as Signal;
            output5.Relationship = "out_1";
            output5.SystemName = "out_1";
            ProvidedSignals[SignalDirections.Output].Add(output5);

            // Diagnostica
            ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_Presence, SchedulerPriority.LOWEST_PRIORITY, 5, 1));
            // Presence must be the first diagnostic added, since SignalDiagnostic1Presence reads
            // index 0 and is used right after the Add.
            SignalDiagnostic1Presence.Relationship = "diagnostic_presence";
            SignalDiagnostic1Presence.SystemName = "diagnostic_presence";

            ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_ConfigurationOk, SchedulerPriority.LOWEST_PRIORITY, 6, 1));
            SignalDiagnostic2Configuration.Relationship = "diagnostic_configuration_ok";
            SignalDiagnostic2Configuration.SystemName = "diagnostic_configuration_ok";

            // The quality index is added third, after its option is attached, so
            // SignalDiagnostic3QualityIndex finds it at index 2 with its analog info already set.
            Signal diagnostic3QualityIndex = FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Analogue_Diagnostic_QualityIndex, SchedulerPriority.LOWEST_PRIORITY, 7, 1) as Signal;
            // The quality index is one byte scaled by 1 and limited to 0 to 100 percent, read from
            // address 3.
            OptionAnalogueSignal diagnostic3QualityIndexOption = FactoryOption.GetOption(OptionFamilies.Module_Analogue_QualityIndex, this) as OptionAnalogueSignal;
            diagnostic3QualityIndexOption.Min_Value = 0.0;
            diagnostic3QualityIndexOption.Max_Value = 100.0;
            diagnostic3QualityIndexOption.Priority = SchedulerPriority.LOW_PRIORITY;
            diagnostic3QualityIndexOption.ReadAddress = 3;
            diagnostic3QualityIndexOption.InvalidValue = Convert.ToString(0xFFFFFFFF);
            diagnostic3QualityIndexOption.WriteAddress = -1;
            diagnostic3QualityIndexOption.Num_bytes = 1;
            diagnostic3QualityIndexOption.Multiplier = 1;
            diagnostic3QualityIndexOption.Unit_Exponent = 1;
            diagnostic3QualityIndexOption.MeasureUnit = MeasureUnits.Percentage;
            diagnostic3QualityIndex.AnalogInfo = diagnostic3QualityIndexOption;
            ProvidedSignals[SignalDirections.Diagnostic].Add(diagnostic3QualityIndex);

            SignalDiagnostic3QualityIndex.Relationship = "diagnostic_qi";
            SignalDiagnostic3QualityIndex.SystemName = "diagnostic_qi";

            // Elimino la aggiunta all'inizializzazione delle options dall'InitializationEngine per la categoria Insensitive
            Properties.Clear();
            // Aggiungo l'option specifica del modulo
            Properties.Add(OptionFamilies.Module_Blue_Led_Pir, FactoryOption.GetOption(OptionFamilies.Module_Blue_Led_Pir, null));
            
           
        }

        /// <summary>
        /// Revisions 0, 1 and 2 disable all three LED intensity choices, hide and disable the alarm
        /// input and turn off the alarm option. Any other revision, such as 4, enables low and high
        /// intensity, leaves auto intensity off, and shows and enables the alarm input and its
        /// option.
        /// </summary>
        public override void SwitchToRevision(ElementRevision rev)
        {
            // The base call runs first, so these settings are applied on top of whatever the base
            // sets for the new revision.
            base.SwitchToRevision(rev);
            switch (rev.Current)
            {
                case 0:
                case 1:
                case 2:
                    OptionPirBLueLed.IsLowIntensityEnabled = false;
                    OptionPirBLueLed.IsHighIntensityEnabled = false;
                    OptionPirBLueLed.IsAutoIntensityEnabled = false;
                    // Nascondo segnale
                    Installation.Installation.GetInstance().HideSignal(SignalInput2Alarm);
                    // The alarm input is both hidden through the installation singleton and marked
                    // disabled. The default branch reverses both, so switching to a later revision
                    // brings it back.
                    SignalInput2Alarm.IsEnabled = false;
                    OptionPirBLueLed.IsAlarmOptionEnabled = false;
                    break;
                default:
                    OptionPirBLueLed.IsLowIntensityEnabled = true;
                    OptionPirBLueLed.IsHighIntensityEnabled = true;
                    // Auto intensity stays off in every revision; only low and high intensity
                    // depend on the revision.
                    OptionPirBLueLed.IsAutoIntensityEnabled = false;
                    Installation.Installation.GetInstance().ShowSignal(SignalInput2Alarm);
                    SignalInput2Alarm.IsEnabled = true;
                    OptionPirBLueLed.IsAlarmOptionEnabled = true;
                    break;
            }
        }


        //---------------------------------------------------------------
        // SignalInput1Pir - Segnale di ingresso "Pir"
        //---------------------------------------------------------------
        public ModuleSignal SignalInput1Pir
        {
            get
            {
                // Index 0 is the presence input, the first one added in OnInit.
                return ProvidedSignals[SignalDirections.Input][0] as ModuleSignal;
            }
        }

        //---------------------------------------------------------------
        // SignalInput2Alarm - Segnale di ingresso "Alarm"
        //---------------------------------------------------------------
        public ModuleSignal SignalInput2Alarm
        {
            get
            {
                // Reads index 2, the alarm input named pir_al; the movement input at index 1 has
                // no accessor here.
                return ProvidedSignals[SignalDirections.Input][2] as ModuleSignal;
            }
        }

        //---------------------------------------------------------------
        // SignalInput3VBus - Segnale di ingresso "Tensione di linea"
        //---------------------------------------------------------------
        public ModuleSignal SignalInput3VBus
        {
            get
            {
                // Index 3 is the bus voltage, added after the three digital inputs.
                return ProvidedSignals[SignalDirections.Input][3] as ModuleSignal;
            }
        }

        //---------------------------------------------------------------
        // SignalOutput1 - Segnale di uscita "Led"
        //---------------------------------------------------------------
        public ModuleSignal SignalOutput1
        {
            get
            {
                // The LED is the only output, so it sits at index 0.
                return ProvidedSignals[SignalDirections.Output][0] as ModuleSignal;
            }
        }

        //---------------------------------------------------------------
        // SignalDiagnostic1Presence - Segnale di diagnostica presence
        //---------------------------------------------------------------
        public ModuleSignalDiagnostic SignalDiagnostic1Presence
        {
            get
            {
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
                return ProvidedSignals[SignalDirections.Diagnostic][2] as ModuleSignalDiagnostic;
            }
        }

        //---------------------------------------------------------------
        // OptionPirBLueLed - Opzione per il led blu del pir
        //---------------------------------------------------------------
        public OptionPirBLueLedModule OptionPirBLueLed
        {
            get
            {
                // Looked up by family key, so it exists only because OnInit adds it again after
                // clearing Properties. The as cast yields null if the stored option has another
                // type, and SwitchToRevision depends on getting the option back here.
                return Properties[OptionFamilies.Module_Blue_Led_Pir] as OptionPirBLueLedModule;
            }
        }

    }

}

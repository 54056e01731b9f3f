/*
 * Describes a Smart Dupline motion-detector module with PIR presence, PIR movement, alarm and
 * bus-voltage inputs, one LED output, three diagnostics and one PIR option. GetNewInstance picks a
 * constructor by Uid and sets the location. OnInit fills the signal lists in a fixed order that
 * the positional accessors below depend on. SwitchToRevision uses the firmware revision to enable
 * the PIR option's intensity and alarm settings, and to show or hide the alarm input through the
 * Installation instance.
 */
using System;
using System.Globalization;
using NLog;
using System.Linq;

using FENTATIA.Model.Common;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;
using FENTATIA.Model.Templates;
using FENTATIA.Model.Installation;


namespace FENTATIA.Model.Core.Modules.Dupline.Smart {
    #region Pir

    /// <summary>
    /// Holds no state of its own. Signals and options live in the base collections and are reached
    /// by position or key.
    /// </summary>
    internal class PNSHE5XP150 : SmartDuplineBase {

        #region Constructor

        public PNSHE5XP150() : base("SHE5XP150", ElementFamilies.Module__MotionDetector, NetworkFamilies.SmartDupline) {
        }

        public PNSHE5XP150(int idToRestore) :
            base("SHE5XP150", ElementFamilies.Module__MotionDetector, idToRestore, NetworkFamilies.SmartDupline) {
        }

        #endregion //Constructor

        #region Static Methods

        /// <summary>
        /// Chooses the restore constructor when the parameter has a Uid, so the id is kept, and the
        /// new-module constructor otherwise. Both paths then take the parameter's location.
        /// </summary>
        public static PNSHE5XP150 GetNewInstance(InstanceParameter instParam) {

            PNSHE5XP150 newModule = null;

            if (instParam.Uid.HasValue) {
                newModule = new PNSHE5XP150(instParam.Uid.Value);
            } else {
                newModule = new PNSHE5XP150();
            }

            newModule.CurrentLocation = instParam.Location;

            return newModule;
        }

        #endregion

        #region Element interface

        #region [from ElementObject]

        protected override void OnInit() {

            base.OnInit();

            // revisions initialization
            Revision.TypeFamily = 0x16;
            Revision.TypeSubFamily = 0x30;

            // The module starts at its highest revision, 3, since Current and MaxFwRevision are
            // assigned together.
            Revision.Current = Revision.MaxFwRevision = 3;

            Revision.MinFwRevision = 0;

            // The pairs 0-1 and 2-3 mirror SwitchToRevision, where 0 and 1 take one branch and
            // every other value takes the default.
            Revision.Compatibility.Add("0,1");
            Revision.Compatibility.Add("2,3");

            // load characteristics
            BusLoad = new BusLoad(5.7, 5.5);


            #region [ProvidedSignals]

            // Se puede hacer de varias maneras:

            //  1. Añadiendo las señales a la coleccion
            //      con lo que son creadas y añadidas (con la API se crea y se add)
            //      - Ventaja: se añaden a la coleccion y son visibles en la edicion

            ProvidedSignals[SignalDirections.Input].Add(
                FactorySignal.GetSignal(this, SignalDirections.Input,
                SignalModalities.In_Real_Digital_Pir_Presence, 1, 1));

            // Reads position 0 through the accessor immediately after the first add, which works
            // only while presence stays the first input.
            var in1Signal = SignalInput1Pir;
            in1Signal.Relationship = "pir_pre";
            in1Signal.SystemName = "pir_pre";



            ProvidedSignals[SignalDirections.Input].Add(
                FactorySignal.GetSignal(this, SignalDirections.Input,
                SignalModalities.In_Real_Digital_Pir_Movment, 2, 1));

            // Movement is position 1. No accessor exposes it, so it is named here through a direct
            // index.
            var in2Signal = ProvidedSignals[SignalDirections.Input][1] as Signal;
            in2Signal.Relationship = "pir_mov";
            in2Signal.SystemName = "pir_mov";



            ProvidedSignals[SignalDirections.Input].Add(
                FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Digital_Alarm, 3, 1));

            // SignalInput2Alarm reads position 2, which is the alarm signal added third. The
            // accessor's name does not match its index.
            var in3Signal = SignalInput2Alarm;
            in3Signal.Relationship = "pir_al";
            in3Signal.SystemName = "pir_al";

            // 2. Otra manera es: creo la señal y la guardo en local
            //      - Ventaja: creo la señal y la guardo en local (como sabemos su índice en el array para reconocerla)
            //      - Desventaja: falta añadirla al array

            var out4TempSignal = 
                FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Analogue_Vbus, 9, 1) as Signal;
            var opt = FactoryOption.GetOption(OptionFamilies.Module_Analogue_VBus, this) as OptionAnalogueSignal;
            opt.Min_Value = 0;
            // The range spans the full unsigned 16-bit span, 0 to 65535, matching the two-byte
            // read.
            opt.Max_Value =  UInt16.MaxValue;
            opt.Priority = SchedulerPriority.LOW_PRIORITY;
            opt.ReadAddress = 12;
            opt.InvalidValue = Convert.ToString(UInt32.MaxValue, CultureInfo.InvariantCulture);
            opt.WriteAddress = -1;
            opt.Num_bytes = 2;//sizeof(ushort);
            // The 0.01 factor turns a raw 2400 into 24.00 volts if the raw value is multiplied by
            // it.
            opt.Multiplier = 1.0 / 100.0;
            opt.Unit_Exponent = 1;
            opt.MeasureUnit = FENTATIA.Common.MeasureUnits.Volt;
            out4TempSignal.AnalogInfo = opt;
            // Added fourth, so it sits at position 3, where SignalInputVBus reads.
            ProvidedSignals[SignalDirections.Input].Add(out4TempSignal);

            var in4Signal = SignalInputVBus;
            in4Signal.Relationship = "vbus";
            in4Signal.SystemName = "vbus";


            // This single LED output is position 0, read by SignalOutput1.
            ProvidedSignals[SignalDirections.Output].Add(
                FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Digital_Led, 5, 1));

            var out1Signal = SignalOutput1;
            out1Signal.Relationship = "out_1";
            out1Signal.SystemName = "out_1";


            // diagnostico

            ProvidedSignals[SignalDirections.Diagnostic].Add(
                FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic,
                SignalModalities.In_Real_Digital_Diagnostic_Presence, SchedulerPriority.LOWEST_PRIORITY, 6));
            // Relies on the presence diagnostic being the first diagnostic added, position 0.
            SignalDiagnostic1Presence.SystemName = "diagnostic_presence";
            SignalDiagnostic1Presence.Relationship = "diagnostic_presence";


            ProvidedSignals[SignalDirections.Diagnostic].Add(
                FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic,
                SignalModalities.In_Real_Digital_Diagnostic_ConfigurationOk, SchedulerPriority.LOWEST_PRIORITY, 7));
            SignalDiagnostic2Configuration.SystemName = "diagnostic_configuration_ok";
            SignalDiagnostic2Configuration.Relationship = "diagnostic_configuration_ok";


            // Quality-index diagnostic with a one-byte read at address 3 and a 0 to 100 range. It
            // is added third, so it becomes diagnostic position 2.
            var outQualityDiag = FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic,
                SignalModalities.In_Real_Analogue_Diagnostic_QualityIndex, SchedulerPriority.LOWEST_PRIORITY, 8) as Signal;
            var opt3 = FactoryOption.GetOption(OptionFamilies.Module_Analogue_QualityIndex, this) as OptionAnalogueSignal;
            opt3.Min_Value = 0;
            opt3.Max_Value = 100 ;
            opt3.Priority = SchedulerPriority.LOW_PRIORITY;
            opt3.ReadAddress = 3;
            opt3.InvalidValue = Convert.ToString(UInt32.MaxValue, CultureInfo.InvariantCulture);
            opt3.WriteAddress = -1;
            opt3.Num_bytes = 1;//sizeof(byte);
            opt3.Multiplier = 1;
            opt3.Unit_Exponent = 1;
            opt3.MeasureUnit = FENTATIA.Common.MeasureUnits.UnknownUnit;
            outQualityDiag.AnalogInfo = opt3;
            ProvidedSignals[SignalDirections.Diagnostic].Add(outQualityDiag);
            SignalDiagnostic3QualityIndex.SystemName = "diagnostic_qi";
            SignalDiagnostic3QualityIndex.Relationship = "diagnostic_qi";


            #endregion


            #region [Properties]


            // Clears whatever the base put in Properties, leaving only the PIR option that
            // OptionPirU looks up.
            Properties.Clear();
            Properties.Add(OptionFamilies.Module_Pir_U,
                FactoryOption.GetOption(OptionFamilies.Module_Pir_U, this));

            #endregion
        }

        /// <summary>
        /// Base revision handling runs first, then the PIR option settings and alarm visibility
        /// follow rev.Current. This needs OnInit to have added the alarm input and the PIR option.
        /// </summary>
        public override void SwitchToRevision(ElementRevision rev) {
            base.SwitchToRevision(rev);

            switch (rev.Current) {
                case 0:
                case 1:
                    // Revisions 0 and 1 turn off all three intensity settings and the alarm
                    // option.
                    OptionPirU.IsLowIntensityEnabled = false;
                    OptionPirU.IsHighIntensityEnabled = false;
                    OptionPirU.IsAutoIntensityEnabled = false;
                    // The alarm input is hidden through the Installation singleton and also
                    // disabled on the signal, so both the installation view and the signal flag
                    // agree.
                    Installation.Installation.GetInstance().HideSignal(SignalInput2Alarm);    // ocultamos la señal de alarma
                    SignalInput2Alarm.IsEnabled = false;   // ocultamos la señal de alarma
                    OptionPirU.IsAlarmOptionEnabled = false;
                    break;

                // Any revision other than 0 or 1, such as 2 or 3, enables low and high intensity
                // and shows and enables the alarm input.
                default:
                    OptionPirU.IsLowIntensityEnabled = true;
                    OptionPirU.IsHighIntensityEnabled = true;
                    // Auto intensity stays off in both branches, so no revision handled here
                    // enables it.
                    OptionPirU.IsAutoIntensityEnabled = false;
                    Installation.Installation.GetInstance().ShowSignal(SignalInput2Alarm);
                    SignalInput2Alarm.IsEnabled = true;   // mostramos la señal de alarma
                    OptionPirU.IsAlarmOptionEnabled = true;
                    break;
            }
        }
        #endregion

        #endregion //Element interface

        #region signals in installation

        #region [Input]

        /// <summary>
        /// Position 0, the presence input. Like every accessor here it is a live lookup that yields
        /// null if the cast fails.
        /// </summary>
        public ModuleSignal SignalInput1Pir => ProvidedSignals[SignalDirections.Input][0] as ModuleSignal;

        /// <summary>
        /// Position 2 holds the alarm input, and position 1, movement, is skipped.
        /// </summary>
        public ModuleSignal SignalInput2Alarm => ProvidedSignals[SignalDirections.Input][2] as ModuleSignal;

        /// <summary>
        /// Position 3 is the bus-voltage analogue input, valid only after the three digital inputs
        /// were added before it.
        /// </summary>
        public ModuleSignal SignalInputVBus => ProvidedSignals[SignalDirections.Input][3] as ModuleSignal;

        #endregion //Input

        #region [Output]

        public ModuleSignal SignalOutput1 => ProvidedSignals[SignalDirections.Output][0] as ModuleSignal;

        #endregion //Output

        #region [Diagnostic ]

        public ModuleSignalDiagnostic SignalDiagnostic1Presence => ProvidedSignals[SignalDirections.Diagnostic][0] as ModuleSignalDiagnostic;

        public ModuleSignalDiagnostic SignalDiagnostic2Configuration => ProvidedSignals[SignalDirections.Diagnostic][1] as ModuleSignalDiagnostic;

        public ModuleSignalDiagnostic SignalDiagnostic3QualityIndex => ProvidedSignals[SignalDirections.Diagnostic][2] as ModuleSignalDiagnostic;

        #endregion //Diagnostic

        #endregion //signals in installation

        #region options

        /// <summary>
        /// Looked up by key each time. SwitchToRevision writes through this accessor, so the key
        /// must be present when it runs.
        /// </summary>
        public OptionPirUModule OptionPirU => Properties[OptionFamilies.Module_Pir_U] as OptionPirUModule;

        #endregion

    } //PNSHE5XP150

    #endregion //Pir
}

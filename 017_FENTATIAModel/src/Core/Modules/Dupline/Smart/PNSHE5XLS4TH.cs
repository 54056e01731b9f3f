/*
 * Describes a Smart Dupline module of the light-switch family. It has four push-button inputs,
 * humidity and temperature analogue inputs, four LED outputs, three diagnostic signals and two LED
 * options. GetNewInstance builds the module, and OnInit fills the input, output and diagnostic
 * lists in a fixed order. Every accessor below reads those lists by position, so the add order in
 * OnInit is the contract they rely on. SwitchToRevision then turns the intensity and colour
 * options on or off by firmware revision, which needs the Properties entries that OnInit adds.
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
using FENTATIA.Model;

namespace FENTATIA.Model.Core.Modules.Dupline.Smart {
    #region Temporiser

    /// <summary>
    /// Everything is configured in OnInit. The class keeps no fields of its own, and all signals
    /// and options are reached through the base collections.
    /// </summary>
    internal class PNSHE5XLS4TH : SmartDuplineBase {

        #region Constructor

        /// <summary>
        /// Builds a fresh module with the fixed model code and the light-switch element family.
        /// Unlike the other constructor, it takes no id.
        /// </summary>
        public PNSHE5XLS4TH() : base("SHE5XLS4TH", ElementFamilies.Module__LightSwitch, NetworkFamilies.SmartDupline) {
        }

        /// <summary>
        /// Restore constructor: passes the given id to the base so a saved module keeps its
        /// identity.
        /// </summary>
        public PNSHE5XLS4TH(int idToRestore) :
            base("SHE5XLS4TH", ElementFamilies.Module__LightSwitch, idToRestore, NetworkFamilies.SmartDupline) {
        }

        #endregion //Constructor

        #region Static Methods

        /// <summary>
        /// Factory entry point: picks a constructor by whether the parameter carries a Uid, then
        /// copies the location. It never returns null.
        /// </summary>
        public static PNSHE5XLS4TH GetNewInstance(InstanceParameter instParam) {

            PNSHE5XLS4TH newModule = null;

            // When Uid has a value the restore path is taken, for example Uid 17 gives a module
            // rebuilt with id 17. Otherwise the new-module constructor is used.
            if (instParam.Uid.HasValue) {
                newModule = new PNSHE5XLS4TH(instParam.Uid.Value);
            } else {
                newModule = new PNSHE5XLS4TH();
            }

            // The location is set after construction in both branches, so either constructor path
            // ends with the caller's location.
            newModule.CurrentLocation = instParam.Location;

            return newModule;
        }

        #endregion

        #region Element interface

        #region [from ElementObject]

        protected override void OnInit() {

            // Runs the base initialisation first, so the collections that follow exist before
            // signals and options are added to them.
            base.OnInit();

            // revisions initialization
            Revision.TypeFamily = 0x00;
            Revision.TypeSubFamily = 0x40;

            // Chained assignment: Current and MaxFwRevision both become 4, so a newly initialised
            // module starts at its highest revision.
            Revision.Current = Revision.MaxFwRevision = 4;
            Revision.MinFwRevision = 0;

            // The revision pairs listed here, 0-1, 2-3 and 4-5, are the same groupings
            // SwitchToRevision uses to choose which LED options are enabled.
            Revision.Compatibility.Add("0,1");
            Revision.Compatibility.Add("2,3");
            Revision.Compatibility.Add("4,5");

            // load characteristics
            BusLoad = new BusLoad(3.2, 4.5);


            #region [ProvidedSignals]

            // Se puede hacer de varias maneras:

            //  1. Añadiendo las señales a la coleccion
            //      con lo que son creadas y añadidas (con la API se crea y se add)
            //      - Ventaja: se añaden a la coleccion y son visibles en la edicion

            ProvidedSignals[SignalDirections.Input].Add(FactorySignal.GetSignal(this, SignalDirections.Input,
                SignalModalities.In_Real_Digital_PushButton, OptionFamilies.Signal_LongTwoClickActivation, 1, 1) as Signal);

            // Each push-button call passes two trailing numbers that rise together: 1,1 then 2,2,
            // then 3,3 and 4,4.
            ProvidedSignals[SignalDirections.Input].Add(FactorySignal.GetSignal(this, SignalDirections.Input,
                SignalModalities.In_Real_Digital_PushButton, OptionFamilies.Signal_LongTwoClickActivation, 2, 2) as Signal);

            ProvidedSignals[SignalDirections.Input].Add(FactorySignal.GetSignal(this, SignalDirections.Input,
                SignalModalities.In_Real_Digital_PushButton, OptionFamilies.Signal_LongTwoClickActivation, 3, 3) as Signal);

            ProvidedSignals[SignalDirections.Input].Add(FactorySignal.GetSignal(this, SignalDirections.Input,
                SignalModalities.In_Real_Digital_PushButton, OptionFamilies.Signal_LongTwoClickActivation, 4, 4) as Signal);

            // The four push-buttons are named by reading back positions 0 to 3, which holds only
            // because they were the first four inputs added. The `as` cast gives null for any
            // other type, and the next line would then throw.
            var in1Signal = ProvidedSignals[SignalDirections.Input][0] as Signal;
            in1Signal.Relationship = "in_1";
            in1Signal.SystemName = "in_1";
            var in2Signal = ProvidedSignals[SignalDirections.Input][1] as Signal;
            in2Signal.Relationship = "in_2";
            in2Signal.SystemName = "in_2";
            var in3Signal = ProvidedSignals[SignalDirections.Input][2] as Signal;
            in3Signal.Relationship = "in_3";
            in3Signal.SystemName = "in_3";
            var in4Signal = ProvidedSignals[SignalDirections.Input][3] as Signal;
            in4Signal.Relationship = "in_4";
            in4Signal.SystemName = "in_4";

            // 2. Otra manera es: creo la señal y la guardo en local
            //      - Ventaja: creo la señal y la guardo en local (como sabemos su índice en el array para reconocerla)
            //      - Desventaja: falta añadirla al array

            var out42TempSignal =
                FactorySignal.GetSignal(this, SignalDirections.Input,
                SignalModalities.In_Real_Analogue_Humidity, 5, 1) as Signal;
            out42TempSignal.Relationship = "humidity";
            out42TempSignal.SystemName = "humidity";
            // The humidity signal gets its own analogue option before it is added, so AnalogInfo
            // is already set when it enters the collection.
            var opt = FactoryOption.GetOption(OptionFamilies.Module_Analogue_Humidity, this) as OptionAnalogueSignal;
            opt.Min_Value = 0;
            opt.Max_Value = 100;
            opt.Priority = SchedulerPriority.LOW_PRIORITY;
            opt.ReadAddress = 10;
            // The invalid marker is Int16.MaxValue written with the invariant culture, which gives
            // the string "32767" whatever the machine's locale.
            opt.InvalidValue = Convert.ToString(Int16.MaxValue, CultureInfo.InvariantCulture);
            opt.WriteAddress = -1;
            opt.Num_bytes = 2;//sizeof(ushort);
            // A scale factor of 0.1 on a two-byte reading: if the raw value is multiplied by it, a
            // raw 553 becomes 55.3 within the 0-100 range.
            opt.Multiplier = 1 / 10.0;
            opt.MeasureUnit = FENTATIA.Common.MeasureUnits.Humidity;
            opt.Unit_Exponent = 1;
            out42TempSignal.AnalogInfo = opt;
            // Added as the fifth input, position 4, which is where SignalInput5Humidity looks.
            ProvidedSignals[SignalDirections.Input].Add(out42TempSignal);

            var out4TempSignal = FactorySignal.GetSignal(this, SignalDirections.Input,
                SignalModalities.In_Real_Analogue_Temp, 6, 1) as Signal;
            out4TempSignal.Relationship = "temperature";
            out4TempSignal.SystemName = "temperature";
            var opt2 = FactoryOption.GetOption(OptionFamilies.Module_Analogue_Temperature, this) as OptionAnalogueSignal;
            // Temperature range is -40 to 80. It uses the same 0.1 factor as humidity, so a raw
            // 215 would read 21.5.
            opt2.Min_Value = -40;
            opt2.Max_Value = 80;
            opt2.Priority = SchedulerPriority.LOW_PRIORITY;
            opt2.ReadAddress = 8;
            opt2.InvalidValue = Convert.ToString(Int16.MaxValue, CultureInfo.InvariantCulture);
            opt2.WriteAddress = -1;
            opt2.Num_bytes = 2;//sizeof(ushort);
            opt2.Multiplier = 1 / 10.0;
            opt2.MeasureUnit = FENTATIA.Common.MeasureUnits.CelsiusDegrees;
            opt2.Unit_Exponent = 1;
            out4TempSignal.AnalogInfo = opt2;
            ProvidedSignals[SignalDirections.Input].Add(out4TempSignal);

            // The LED outputs follow the same pattern as the inputs. Their first number continues
            // the sequence, 7 to 10, while the second restarts at 1 to 4.
            ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignal(this, SignalDirections.Output,
                SignalModalities.Out_Real_Digital_Led, OptionFamilies.Signal_Guide_Light, 7, 1) as Signal);

            ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignal(this, SignalDirections.Output,
                SignalModalities.Out_Real_Digital_Led, OptionFamilies.Signal_Guide_Light, 8, 2) as Signal);

            ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignal(this, SignalDirections.Output,
                SignalModalities.Out_Real_Digital_Led, OptionFamilies.Signal_Guide_Light, 9, 3) as Signal);

            ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignal(this, SignalDirections.Output,
                SignalModalities.Out_Real_Digital_Led, OptionFamilies.Signal_Guide_Light, 10, 4) as Signal);

            // Output positions 0 to 3 are valid only because these four LEDs are the only outputs
            // added.
            var out1Signal = ProvidedSignals[SignalDirections.Output][0] as Signal;
            out1Signal.Relationship = "out_1";
            out1Signal.SystemName = "out_1";
            var out2Signal = ProvidedSignals[SignalDirections.Output][1] as Signal;
            out2Signal.Relationship = "out_2";
            out2Signal.SystemName = "out_2";
            var out3Signal = ProvidedSignals[SignalDirections.Output][2] as Signal;
            out3Signal.Relationship = "out_3";
            out3Signal.SystemName = "out_3";
            var out4Signal = ProvidedSignals[SignalDirections.Output][3] as Signal;
            out4Signal.Relationship = "out_4";
            out4Signal.SystemName = "out_4";

            // diagnósticos

            ProvidedSignals[SignalDirections.Diagnostic].Add(
                FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_Presence,
                SchedulerPriority.LOWEST_PRIORITY, 11));
            // The accessor is used right after the add and relies on this being diagnostic
            // position 0.
            SignalDiagnostic1Presence.Relationship = "diagnostic_presence";
            SignalDiagnostic1Presence.SystemName = "diagnostic_presence";

            ProvidedSignals[SignalDirections.Diagnostic].Add(
                FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_ConfigurationOk,
                SchedulerPriority.LOWEST_PRIORITY, 12));
            SignalDiagnostic2Configuration.Relationship = "diagnostic_configuration_ok";
            SignalDiagnostic2Configuration.SystemName = "diagnostic_configuration_ok";


            // The quality-index diagnostic is built in two steps, signal first and then its
            // analogue option, and added third. That makes it position 2 for
            // SignalDiagnostic3QualityIndex.
            var outQualityDiag = FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic,
                SignalModalities.In_Real_Analogue_Diagnostic_QualityIndex, SchedulerPriority.LOWEST_PRIORITY, 13) as Signal;
            var opt3 = FactoryOption.GetOption(OptionFamilies.Module_Analogue_QualityIndex, this) as OptionAnalogueSignal;
            opt3.Min_Value = 0;
            opt3.Max_Value = 100;
            opt3.Priority = SchedulerPriority.LOW_PRIORITY;
            opt3.ReadAddress = 3;
            opt3.InvalidValue = Convert.ToString(UInt32.MaxValue, CultureInfo.InvariantCulture);
            opt3.WriteAddress = -1;
            opt3.Num_bytes = 1;//sizeof(byte);
            opt3.Multiplier = 1;
            opt3.Unit_Exponent = 1;
            opt3.MeasureUnit = FENTATIA.Common.MeasureUnits.UnknownUnit;
            outQualityDiag.AnalogInfo = opt3;
            // Its names are set after the add because the accessor reads it back from the
            // collection by position.
            ProvidedSignals[SignalDirections.Diagnostic].Add(outQualityDiag);
            SignalDiagnostic3QualityIndex.Relationship = "diagnostic_qi";
            SignalDiagnostic3QualityIndex.SystemName = "diagnostic_qi";


            #endregion

            
            #region [Properties]

            // Clears anything base.OnInit may have placed here, so the collection holds only the
            // two LED options added next.
            Properties.Clear();
            Properties.Add(OptionFamilies.Module_Led_Intensity,
                FactoryOption.GetOption(OptionFamilies.Module_Led_Intensity, this));

            Properties.Add(OptionFamilies.Module_Led_Color,
                FactoryOption.GetOption(OptionFamilies.Module_Led_Color, this));

            #endregion

        }

        /// <summary>
        /// Calls the base first, then enables options by rev.Current. It expects OnInit to have
        /// added both LED option keys.
        /// </summary>
        public override void SwitchToRevision(ElementRevision rev) {
            base.SwitchToRevision(rev);

            // For example, a revision of 3 enables intensity only, and 4 enables both options.
            switch (rev.Current) {

                case 0:
                case 1:
                    OptionLedIntesity.IsEnabled = false;
                    OptionLedColor.IsEnabled = false;
                    break;

                case 2:
                case 3:
                    OptionLedIntesity.IsEnabled = true;
                    OptionLedColor.IsEnabled = false;
                    break;

                // Any value outside 0 to 3 lands here, including 4, 5 and anything unexpected, and
                // enables both options.
                default:
                    OptionLedIntesity.IsEnabled = true;
                    OptionLedColor.IsEnabled = true;
                    break;
            }
        }

        #endregion

        #endregion //Element interface


        #region signals in installation

        #region [Input]

        /// <summary>
        /// Each input accessor is a live positional lookup with no cache. If the position holds
        /// another type it yields null, and reading it before OnInit fills the list fails.
        /// </summary>
        public ModuleSignal SignalInput1 => ProvidedSignals[SignalDirections.Input][0] as ModuleSignal;

        public ModuleSignal SignalInput2 => ProvidedSignals[SignalDirections.Input][1] as ModuleSignal;

        public ModuleSignal SignalInput3 => ProvidedSignals[SignalDirections.Input][2] as ModuleSignal;

        public ModuleSignal SignalInput4 => ProvidedSignals[SignalDirections.Input][3] as ModuleSignal;

        /// <summary>
        /// Positions 4 and 5 are the humidity and temperature signals, added after the four
        /// push-buttons.
        /// </summary>
        public ModuleSignal SignalInput5Humidity => ProvidedSignals[SignalDirections.Input][4] as ModuleSignal;

        public ModuleSignal SignalInput6Temperature => ProvidedSignals[SignalDirections.Input][5] as ModuleSignal;

        #endregion //Input

        #region [Output]
        
        /// <summary>
        /// Positions 0 to 3 of the output list, in the order the LED outputs were added.
        /// </summary>
        public ModuleSignal SignalOutput1 => ProvidedSignals[SignalDirections.Output][0] as ModuleSignal;

        public ModuleSignal SignalOutput2 => ProvidedSignals[SignalDirections.Output][1] as ModuleSignal;

        public ModuleSignal SignalOutput3 => ProvidedSignals[SignalDirections.Output][2] as ModuleSignal;

        public ModuleSignal SignalOutput4 => ProvidedSignals[SignalDirections.Output][3] as ModuleSignal;

        #endregion //Output


        #region [Diagnostic ]

        /// <summary>
        /// Diagnostic positions 0, 1 and 2 match the order of the three diagnostic adds in OnInit.
        /// </summary>
        public ModuleSignalDiagnostic SignalDiagnostic1Presence => ProvidedSignals[SignalDirections.Diagnostic][0] as ModuleSignalDiagnostic;

        public ModuleSignalDiagnostic SignalDiagnostic2Configuration => ProvidedSignals[SignalDirections.Diagnostic][1] as ModuleSignalDiagnostic;

        public ModuleSignalDiagnostic SignalDiagnostic3QualityIndex => ProvidedSignals[SignalDirections.Diagnostic][2] as ModuleSignalDiagnostic;

        #endregion //Diagnostic

        #endregion //signals in installation



        #region options

        /// <summary>
        /// Looks the option up by its family key in Properties and casts it with `as`, so a
        /// different stored type yields null.
        /// </summary>
        public OptionLedIntensityModule OptionLedIntesity => Properties[OptionFamilies.Module_Led_Intensity] as OptionLedIntensityModule;

        public OptionLedColor OptionLedColor => Properties[OptionFamilies.Module_Led_Color] as OptionLedColor;

        #endregion


    } //PNSHE5XLS4TH 

    #endregion //Temporiser
}

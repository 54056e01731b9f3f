/*
 * Describes a Smart Dupline module with one thermistor temperature input, one potentiometer input
 * reported as a percentage, and three diagnostic signals. GetNewInstance selects the restoring or
 * fresh constructor from the instance parameter and sets the location. OnInit runs the base
 * initialisation, sets revision data and bus load, and fills the Output and Diagnostic lists. The
 * accessors at the end read those lists by index, so the add order in OnInit fixes what each one
 * returns.
 */
using System;
using System.Globalization;
using FENTATIA.Common;
using FENTATIA.IO;
using FENTATIA.Model.Common;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;
using FENTATIA.Model.Templates;

namespace FENTATIA.Model.Core.Modules.Dupline.Smart
{
    /// <summary>
    /// Modulo con termistore e potenziometro dupline
    /// </summary>
    internal class PNSHPINT1P1 : SmartDuplineBase
    {
        /// <summary>
        /// Builds a fresh module under type code "SHPINT1P1" in the input module element family, on
        /// the Smart Dupline network.
        /// </summary>
        public PNSHPINT1P1()
                    : base("SHPINT1P1", ElementFamilies.Module__InputModule, NetworkFamilies.SmartDupline)
        {

        }

        /// <summary>
        /// Prepara il modulo per il ripristino dell'Uid specificato
        /// </summary>
        public PNSHPINT1P1(Int32 idToRestore)
                    : base("SHPINT1P1", ElementFamilies.Module__InputModule, idToRestore, NetworkFamilies.SmartDupline)
        {
        }

        /// <summary>
        /// Restituisce un nuovo modulo con l'uid passato nei parametri di configurzione
        /// </summary>
        public static PNSHPINT1P1 GetNewInstance(InstanceParameter instParam)
        {
            PNSHPINT1P1 module = null;
            // A supplied Uid sends creation through the restoring constructor; without one, a new
            // module is built. The location is copied either way.
            if (instParam.Uid.HasValue)
            {
                module = new PNSHPINT1P1(instParam.Uid.Value);
            }
            else
            {
                module = new PNSHPINT1P1();
            }
            module.CurrentLocation = instParam.Location;

            return module;
        }

        protected override void OnInit()
        {
            base.OnInit();

            this.Revision.TypeFamily = (Byte)ModuleRevision.TypeFamily12.Dupline;
            this.Revision.TypeSubFamily = (Byte)ModuleRevision.TypeSubFamilyDupline.T1P1;
            // Firmware v1 is both current and maximum and v0 is the minimum, alongside the "0,1"
            // compatibility entry.
            this.Revision.Current = this.Revision.MaxFwRevision = (Byte)ModuleRevision.SupportedVersions.v1;
            this.Revision.MinFwRevision = (Byte)ModuleRevision.SupportedVersions.v0;

            this.Revision.Compatibility.Add("0,1");

            // The receive load is 2 here, against 1 for the two-thermistor module; the transmit
            // load is 4.5 in both.
            this.BusLoad = new BusLoad(rx: 2, tx: 4.5);


            // Unlike the two-thermistor module, this thermistor is created without a thermistor
            // curve option family, and its option is fetched with the module passed in.
            Signal sigInput1Thermistor = FactorySignal.GetSignal(this, SignalDirections.Output,
                                         SignalModalities.In_Real_Analogue_Thermistor) as Signal;

            sigInput1Thermistor.Relationship = "temperature";

            sigInput1Thermistor.SystemName = "temperature";
            //option
            OptionAnalogueSignal opt1 = FactoryOption.GetOption(OptionFamilies.Module_Analogue_Thermistor, this) as OptionAnalogueSignal;
            // The range is -10 to 85 degrees. The 2-byte value from address 8 is scaled by 0.1, so
            // a raw 215 corresponds to 21.5, and 32767 marks an invalid reading.
            opt1.Min_Value = -10.0;
            opt1.Max_Value = 85.0;
            opt1.Priority = SchedulerPriority.LOW_PRIORITY;
            opt1.ReadAddress = 8;
            opt1.WriteAddress = -1;
            opt1.Num_bytes = 2;
            opt1.InvalidValue = Convert.ToString(32767, CultureInfo.InvariantCulture);
            opt1.MeasureUnit = MeasureUnits.Degrees;
            opt1.Multiplier = 0.1;
            opt1.Unit_Exponent = 1;

            sigInput1Thermistor.AnalogInfo = opt1;

            this.ProvidedSignals[SignalDirections.Output].Add(sigInput1Thermistor);

            // The potentiometer is created with the 0-10 V analogue modality and extra factory
            // arguments, and its names mark it as the first scalable input.
            Signal sigInput2P = FactorySignal.GetSignal(this, SignalDirections.Output,
                                SignalModalities.In_Real_Analogue_Volt_010,
                                2, 1, null, true) as Signal;

            sigInput2P.Relationship = "in_scalable_1";

            sigInput2P.SystemName = "in_scalable_1";
            //option
            OptionAnalogueSignal opt2 = FactoryOption.GetOption(OptionFamilies.Module_Analogue_Potentiometer, this) as OptionAnalogueSignal;
            // The value range, input range and user limits all span 0 to 100 percent. The 2-byte
            // value at address 10 is scaled by 0.1, so a raw 500 corresponds to 50.
            opt2.Min_Value = 0.0;
            opt2.Max_Value = 100.0;
            opt2.MinInputRange = 0.0;
            opt2.MaxInputRange = 100.0;
            opt2.Min_value_by_User = 0.0;
            opt2.Max_value_by_User = 100;
            opt2.Priority = SchedulerPriority.LOW_PRIORITY;
            opt2.ReadAddress = 10;
            opt2.WriteAddress = -1;
            opt2.Num_bytes = 2;
            opt2.InvalidValue = Convert.ToString(32767, CultureInfo.InvariantCulture);
            opt2.MeasureUnit = MeasureUnits.Percentage;
            opt2.Multiplier = 0.1;
            opt2.Unit_Exponent = 1;

            sigInput2P.AnalogInfo = opt2;
            // Only this signal also registers its option in OptionsForCurrentWorkMode, and the
            // same opt2 instance serves as both its AnalogInfo and that list entry.
            sigInput2P.OptionsForCurrentWorkMode.Add(opt2);

            this.ProvidedSignals[SignalDirections.Output].Add(sigInput2P);


            // Diagnostics keep a fixed order: presence at 0, configuration at 1 and quality index
            // at 2. Each is named through its accessor right after it is added, so moving an add
            // puts names on the wrong signal or hits a missing index.
            this.ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, 
                SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_Presence, SchedulerPriority.LOWEST_PRIORITY,
                prog: 3));
            SignalDiagnostic1Presence.Relationship = "diagnostic_presence";
            SignalDiagnostic1Presence.SystemName = "diagnostic_presence";

            this.ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, 
                SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_ConfigurationOk,
                SchedulerPriority.LOWEST_PRIORITY, prog: 4));
            this.SignalDiagnostic2Configuration.Relationship = "diagnostic_configuration_ok";
            this.SignalDiagnostic2Configuration.SystemName = "diagnostic_configuration_ok";

            Signal diagQi = FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic,
                SignalModalities.In_Real_Analogue_Diagnostic_QualityIndex,
                SchedulerPriority.LOWEST_PRIORITY, prog: 5) as Signal;

            // The quality index option reads one byte from address 3 with multiplier 1, in a 0 to
            // 100 percent range.
            OptionAnalogueSignal opt = FactoryOption.GetOption(OptionFamilies.Module_Analogue_QualityIndex, this) as OptionAnalogueSignal;
            opt.Min_Value = 0.0;
            opt.Max_Value = 100.0;
            opt.Priority = SchedulerPriority.LOW_PRIORITY;
            opt.ReadAddress = 3;
            opt.InvalidValue = Convert.ToString(UInt32.MaxValue, CultureInfo.InvariantCulture);
            opt.WriteAddress = -1;
            opt.Num_bytes = 1; //byte
            opt.Multiplier = 1;
            opt.Unit_Exponent = 1;
            opt.MeasureUnit = MeasureUnits.Percentage;

            diagQi.AnalogInfo = opt;

            this.ProvidedSignals[SignalDirections.Diagnostic].Add(diagQi);
            this.SignalDiagnostic3QualityIndex.Relationship = "diagnostic_qi";
            this.SignalDiagnostic3QualityIndex.SystemName = "diagnostic_qi";


            // The collection is cleared last, so no property from the base initialisation or the
            // steps above remains.
            this.Properties.Clear();
        }

        /// <summary>
        /// Index 0 is the thermistor and index 1 the potentiometer, as added in OnInit. The as cast
        /// returns null for an entry that is not a ModuleSignal.
        /// </summary>
        public ModuleSignal SignalInput1Thermistor { get { return this.ProvidedSignals[SignalDirections.Output][0] as ModuleSignal; } }
        public ModuleSignal SignalInput2Potentiometer { get { return this.ProvidedSignals[SignalDirections.Output][1] as ModuleSignal; } }

        /// <summary>
        /// These read fixed diagnostic positions, so they depend on OnInit having added all three
        /// signals.
        /// </summary>
        public ModuleSignalDiagnostic SignalDiagnostic1Presence { get { return this.ProvidedSignals[SignalDirections.Diagnostic][0] as ModuleSignalDiagnostic; } }
        public ModuleSignalDiagnostic SignalDiagnostic2Configuration { get { return this.ProvidedSignals[SignalDirections.Diagnostic][1] as ModuleSignalDiagnostic; } }
        public ModuleSignalDiagnostic SignalDiagnostic3QualityIndex { get { return this.ProvidedSignals[SignalDirections.Diagnostic][2] as ModuleSignalDiagnostic; } }
    }
}

/*
 * Describes a Smart Dupline module with two thermistor temperature inputs and three diagnostic
 * signals. GetNewInstance picks the restoring or fresh constructor from the instance parameter and
 * sets its location. OnInit runs the base initialisation, then sets revision data and bus load and
 * fills the Output and Diagnostic signal lists. The accessors at the end read those lists by
 * position, so what each returns depends on the order in which OnInit adds signals.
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
    /// Modulo a due vie con termistore dupline
    /// </summary>
    internal class PNSHPINNI2 : SmartDuplineBase
    {
        /// <summary>
        /// Builds a module with no given id, under type code "SHPINNI2", in the analogue input
        /// element family on the Smart Dupline network.
        /// </summary>
        public PNSHPINNI2()
                    : base("SHPINNI2", ElementFamilies.Module__AnalogueInput, NetworkFamilies.SmartDupline)
        {

        }

        /// <summary>
        /// Prepara il modulo per il ripristino dell'Uid specificato
        /// </summary>
        public PNSHPINNI2(Int32 idToRestore)
                    : base("SHPINNI2", ElementFamilies.Module__AnalogueInput, idToRestore, NetworkFamilies.SmartDupline)
        {
        }

        /// <summary>
        /// When instParam carries a Uid, the module is built to restore that id; otherwise a fresh
        /// one is built. The location from instParam is copied in both cases before returning.
        /// </summary>
        public static PNSHPINNI2 GetNewInstance(InstanceParameter instParam)
        {
            PNSHPINNI2 module = null;
            if (instParam.Uid.HasValue)
            {
                module = new PNSHPINNI2(instParam.Uid.Value);
            }
            else
            {
                module = new PNSHPINNI2();
            }
            module.CurrentLocation = instParam.Location;
            return module;
        }

        protected override void OnInit()
        {
            // Base initialisation runs first, so everything below is applied on top of it.
            base.OnInit();

            this.Revision.TypeFamily = (Byte)ModuleRevision.TypeFamily12.Dupline;
            this.Revision.TypeSubFamily = (Byte)ModuleRevision.TypeSubFamilyDupline.NI;
            // The chained assignment gives both Current and MaxFwRevision the value v2, while v0
            // is the lowest accepted.
            this.Revision.Current = this.Revision.MaxFwRevision = (Byte)ModuleRevision.SupportedVersions.v2;
            this.Revision.MinFwRevision = (Byte)ModuleRevision.SupportedVersions.v0;

            this.Revision.Compatibility.Add("0,1,2");

            this.BusLoad = new BusLoad(rx: 1, tx: 4.5);


            // The as cast gives null if the factory returns something other than a Signal, and the
            // next line would then throw.
            Signal signal = FactorySignal.GetSignal(this, SignalDirections.Output,
                SignalModalities.In_Real_Analogue_Thermistor,
                OptionFamilies.Signal_ThermistorOptionCurve) as Signal;
            signal.Relationship = "temperature";            
            signal.SystemName = "temperature";

            OptionAnalogueSignal option = FactoryOption.GetOption(OptionFamilies.Module_Analogue_Thermistor) as OptionAnalogueSignal;
            option.Min_Value = -32.0;
            option.Max_Value = 250.0;
            option.Priority = SchedulerPriority.LOW_PRIORITY;
            // Temperature is a 2-byte value read from address 8, and 32767, the largest signed
            // 16-bit value, is the reading treated as invalid. With Multiplier 0.1, a raw 235
            // corresponds to 23.5 degrees, inside the -32 to 250 range.
            option.ReadAddress = 8;
            option.WriteAddress = -1;
            option.Num_bytes = 2;
            option.InvalidValue = Convert.ToString(32767, CultureInfo.InvariantCulture);
            option.MeasureUnit = MeasureUnits.Degrees;
            option.Multiplier = 0.1;
            option.Unit_Exponent = 1;
            
            signal.AnalogInfo = option;

            this.ProvidedSignals[SignalDirections.Output].Add(signal);

            // The second thermistor is created with extra factory arguments that the first does
            // not use. Its option differs from the first only in reading from address 10.
            Signal signal2 = FactorySignal.GetSignal(this, SignalDirections.Output,
                SignalModalities.In_Real_Analogue_Thermistor,
                OptionFamilies.Signal_ThermistorOptionCurve, 2, 2, null, true) as Signal;
            signal2.Relationship = "tsystem";
            signal2.SystemName = "tsystem";

            OptionAnalogueSignal option2 = FactoryOption.GetOption(OptionFamilies.Module_Analogue_Thermistor) as OptionAnalogueSignal;
            option2.Min_Value = -32.0;
            option2.Max_Value = 250.0;
            option2.Priority = SchedulerPriority.LOW_PRIORITY;
            option2.ReadAddress = 10;
            option2.WriteAddress = -1;
            option2.Num_bytes = 2;
            option2.InvalidValue = Convert.ToString(32767, CultureInfo.InvariantCulture);
            option2.MeasureUnit = MeasureUnits.Degrees;
            option2.Multiplier = 0.1;
            option2.Unit_Exponent = 1;

            signal2.AnalogInfo = option2;

            this.ProvidedSignals[SignalDirections.Output].Add(signal2);


            // The diagnostics must be added in this order. Each accessor below reads a fixed list
            // position, and each signal's names are set through its accessor right after the add,
            // so presence must already sit at index 0.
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

            // The quality index is the only diagnostic given analogue info: one byte from address
            // 3, multiplier 1, in a 0 to 100 percent range.
            Signal diagQi = FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic,
                SignalModalities.In_Real_Analogue_Diagnostic_QualityIndex,
                SchedulerPriority.LOWEST_PRIORITY, prog: 5) as Signal;
            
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

            // The names are assigned after the add because SignalDiagnostic3QualityIndex finds the
            // signal only once it is at index 2.
            this.ProvidedSignals[SignalDirections.Diagnostic].Add(diagQi);
            this.SignalDiagnostic3QualityIndex.Relationship = "diagnostic_qi";
            this.SignalDiagnostic3QualityIndex.SystemName = "diagnostic_qi";


            // This runs last, so the Properties collection ends empty whatever earlier steps put
            // into it.
            this.Properties.Clear();
        }


        /// <summary>
        /// The accessors follow the add order in OnInit: index 0 is temperature and index 1 is
        /// tsystem. The as cast returns null for an entry that is not a ModuleSignal.
        /// </summary>
        public ModuleSignal SignalInput1Thermistor { get { return this.ProvidedSignals[SignalDirections.Output][0] as ModuleSignal; } }
        public ModuleSignal SignalInput2Thermistor { get { return this.ProvidedSignals[SignalDirections.Output][1] as ModuleSignal; } }

        /// <summary>
        /// Indexes 0, 1 and 2 map to presence, configuration and quality index, matching the order
        /// of the adds in OnInit.
        /// </summary>
        public ModuleSignalDiagnostic SignalDiagnostic1Presence { get { return this.ProvidedSignals[SignalDirections.Diagnostic][0] as ModuleSignalDiagnostic; } }
        public ModuleSignalDiagnostic SignalDiagnostic2Configuration { get { return this.ProvidedSignals[SignalDirections.Diagnostic][1] as ModuleSignalDiagnostic; } }
        public ModuleSignalDiagnostic SignalDiagnostic3QualityIndex { get { return this.ProvidedSignals[SignalDirections.Diagnostic][2] as ModuleSignalDiagnostic; } }
    }
}

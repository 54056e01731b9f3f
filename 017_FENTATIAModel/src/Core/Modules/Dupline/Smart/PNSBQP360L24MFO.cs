/*
 * Models a Smart Dupline motion-detector module type: its revision identity, bus load, ten
 * provided signals and one wide-range option. GetNewInstance chooses between restoring an existing
 * id and creating a fresh element, then assigns the location. OnInit appends inputs, outputs and
 * diagnostics in a set sequence, and the accessors at the end fetch each signal by its position.
 * Any reordering in OnInit therefore has to be matched in the accessors.
 */
using System;
using FENTATIA.Model.Common;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Options;
using FENTATIA.Model.Templates;

namespace FENTATIA.Model.Core.Modules.Dupline.Smart
{
    /// <summary>
    /// SBQP360L24MFO wide-range motion detector: the signals and options of SBQP360L24M, told
    /// apart by its type name and TypeSubFamily.
    /// </summary>
    internal class PNSBQP360L24MFO : SmartDuplineBase
    {
        /// <summary>
        /// Fresh element without a stored id; the type name and the motion-detector and Smart
        /// Dupline families go to the base class.
        /// </summary>
        public PNSBQP360L24MFO()
            : base("SBQP360L24MFO", ElementFamilies.Module__MotionDetector, NetworkFamilies.SmartDupline)
        {

        }
        /// <summary>
        /// Restoring constructor: the same type name and families, plus the id of the element being
        /// brought back.
        /// </summary>
        public PNSBQP360L24MFO(int idToRestore)
            : base("SBQP360L24MFO", ElementFamilies.Module__MotionDetector, idToRestore, NetworkFamilies.SmartDupline)
        {

        }
        /// <summary>
        /// When instParam.Uid has a value, the element keeps that id; when it is empty, a new
        /// element is created. The location is set afterwards in both cases, and instParam is read
        /// without a null check, so callers must pass one.
        /// </summary>
        public static PNSBQP360L24MFO GetNewInstance(InstanceParameter instParam)
        {
            PNSBQP360L24MFO instance = null;

            if (instParam.Uid.HasValue)
            {
                instance = new PNSBQP360L24MFO(instParam.Uid.Value);
            }
            else
            {
                instance = new PNSBQP360L24MFO();
            }
            instance.CurrentLocation = instParam.Location;

            return instance;
        }

        /// <summary>
        /// Fills in revision data, bus load, the signals with prog numbers 1 to 10 in sequence, and
        /// the option set, all after the base initialisation. Because the accessors read signals by
        /// list position, the sequence of Add calls here fixes what each accessor returns.
        /// </summary>
        protected override void OnInit()
        {
            // Called first so that the values written below override anything the base
            // initialisation sets.
            base.OnInit();

            // Family 50 and sub-family 48 mark this type apart from the class above, which shares
            // family 50 but has sub-family 32.
            this.Revision.TypeFamily = 50;
            this.Revision.TypeSubFamily = 48;
            // Firmware revisions run from 0 up to 2, with 2 as the current one; all three are
            // recorded as the single compatibility string "0,1,2".
            this.Revision.Current = this.Revision.MaxFwRevision = 2;
            this.Revision.MinFwRevision = 0;
            this.Revision.Compatibility.Add("0,1,2");

            this.BusLoad = new BusLoad(5.5, 5);

            // Presence, prog 1, goes in first so it sits at index 0, the slot read both on the
            // next line and by SignalInput1Presence.
            this.ProvidedSignals[SignalDirections.Input].Add(FactorySignal.GetSignal(this,
                                                                                  SignalDirections.Input,
                                                                                  SignalModalities.In_Real_Digital_Pir_Presence,
                                                                                  prog: 1,
                                                                                  progByType: 1));
            // The as-cast to Signal gives access to Relationship and SystemName, and it gives null
            // if the factory returned another type.
            Signal sig1 = this.ProvidedSignals[SignalDirections.Input][0] as Signal;
            sig1.Relationship = "pir_pre";
            sig1.SystemName = "pir_pre";

            // Movement, prog 2, occupies index 1 and is read by SignalInput2Movment.
            this.ProvidedSignals[SignalDirections.Input].Add(FactorySignal.GetSignal(this,
                                                                                  SignalDirections.Input,
                                                                                  SignalModalities.In_Real_Digital_Pir_Movment,
                                                                                  prog: 2,
                                                                                  progByType: 1));
            Signal sig2 = this.ProvidedSignals[SignalDirections.Input][1] as Signal;
            sig2.Relationship = "pir_mov";
            sig2.SystemName = "pir_mov";

            // Alarm, prog 3, occupies index 2.
            this.ProvidedSignals[SignalDirections.Input].Add(FactorySignal.GetSignal(this,
                                                                                  SignalDirections.Input,
                                                                                  SignalModalities.In_Real_Digital_Alarm,
                                                                                  prog: 3,
                                                                                  progByType: 1));
            Signal sig3 = this.ProvidedSignals[SignalDirections.Input][2] as Signal;
            sig3.Relationship = "pir_al";
            sig3.SystemName = "pir_al";

            // The lux signal gets its names and analogue option before it is added at index 3, so
            // it is complete when it joins the list.
            Signal inputLux = FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Analogue_Lux, 4, 1) as Signal;
            inputLux.Relationship = "light";
            inputLux.SystemName = "light";
            // Lux is read from address 6 over four bytes and cannot be written (-1). Its 80000
            // ceiling exceeds 65535, so two bytes would not hold it.
            OptionAnalogueSignal inputOptLux = FactoryOption.GetOption(OptionFamilies.Module_Analogue_Luxmeter, this) as OptionAnalogueSignal;
            inputOptLux.Min_Value = 0;
            inputOptLux.Max_Value = 80000;
            inputOptLux.Priority = SchedulerPriority.LOW_PRIORITY;
            inputOptLux.ReadAddress = 6;
            inputOptLux.WriteAddress = -1;
            inputOptLux.Num_bytes = 4;
            // The invalid marker is the text of uint.MaxValue, "4294967295", formatted with the
            // invariant culture so regional settings cannot change it.
            inputOptLux.InvalidValue = Convert.ToString(uint.MaxValue, System.Globalization.CultureInfo.InvariantCulture);
            inputOptLux.MeasureUnit = FENTATIA.Common.MeasureUnits.Lux;
            inputOptLux.Multiplier = 1;
            inputOptLux.Unit_Exponent = 1;
            inputLux.AnalogInfo = inputOptLux;
            this.ProvidedSignals[SignalDirections.Input].Add(inputLux);

            // Bus voltage, prog 5, at index 4: one byte from address 5, a 0.1 multiplier, the volt
            // unit and no write address.
            Signal inputExternalPowerSupply = FactorySignal.GetSignal(this, SignalDirections.Input, SignalModalities.In_Real_Analogue_Vbus, 5, 1) as Signal;
            OptionAnalogueSignal inputOptExternalPowerSupply = FactoryOption.GetOption(OptionFamilies.Module_Analogue_VBus, this) as OptionAnalogueSignal;
            inputOptExternalPowerSupply.Min_Value = 0;
            inputOptExternalPowerSupply.Max_Value = 65535;
            inputOptExternalPowerSupply.Priority = SchedulerPriority.LOW_PRIORITY;
            inputOptExternalPowerSupply.ReadAddress = 5;
            inputOptExternalPowerSupply.WriteAddress = -1;
            inputOptExternalPowerSupply.Num_bytes = 1;
            inputOptExternalPowerSupply.InvalidValue = Convert.ToString(uint.MaxValue, System.Globalization.CultureInfo.InvariantCulture);
            inputOptExternalPowerSupply.Multiplier = 0.1;
            inputOptExternalPowerSupply.Unit_Exponent = 1;
            inputOptExternalPowerSupply.MeasureUnit = FENTATIA.Common.MeasureUnits.Volt;

            inputExternalPowerSupply.AnalogInfo = inputOptExternalPowerSupply;
            // The names are assigned after this Add; since the list holds the same object, that
            // works just as well as assigning them beforehand.
            this.ProvidedSignals[SignalDirections.Input].Add(inputExternalPowerSupply);
            inputExternalPowerSupply.Relationship = "vbus";
            inputExternalPowerSupply.SystemName = "vbus";


            // The outputs are white (prog 6, index 0) and blue (prog 7, index 1). Their progByType
            // counts 1 then 2, unlike the inputs, which all use 1.
            this.ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Digital_Led_White, 6, 1));
            Signal outB1 = this.ProvidedSignals[SignalDirections.Output][0] as Signal;
            outB1.Relationship = "out_1";
            outB1.SystemName = "out_1";

            this.ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignal(this, SignalDirections.Output, SignalModalities.Out_Real_Digital_Led_Blue, 7, 2));
            Signal outB2 = this.ProvidedSignals[SignalDirections.Output][1] as Signal;
            outB2.Relationship = "out_2";
            outB2.SystemName = "out_2";

            // The diagnostics are visible and run at the lowest scheduler priority. Each must be
            // added before the next lines use its accessor, since the accessor reads by list
            // index.
            this.ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_Presence, SchedulerPriority.LOWEST_PRIORITY, 8, isVisible: true));
            this.SignalDiagnostic1Presence.Relationship = "diagnostic_presence";
            this.SignalDiagnostic1Presence.SystemName = "diagnostic_presence";
            this.ProvidedSignals[SignalDirections.Diagnostic].Add(FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Digital_Diagnostic_ConfigurationOk, SchedulerPriority.LOWEST_PRIORITY, 9, isVisible: true));
            this.SignalDiagnostic2ConfigurationOk.Relationship = "diagnostic_configuration_ok";
            this.SignalDiagnostic2ConfigurationOk.SystemName = "diagnostic_configuration_ok";

            // The quality-index diagnostic (prog 10) holds a one-byte, read-only value from
            // address 3, ranging 0 to 100 percent. Its option uses LOW_PRIORITY, while the signal
            // was created with LOWEST_PRIORITY.
            Signal diagnostic3ConfigurationOk = FactorySignal.GetDiagnosticSignal(this, SignalDirections.Diagnostic, SignalModalities.In_Real_Analogue_Diagnostic_QualityIndex, SchedulerPriority.LOWEST_PRIORITY, 10, isVisible: true) as Signal;
            OptionAnalogueSignal diagnostic3OptConfigurationOk = FactoryOption.GetOption(OptionFamilies.Module_Analogue_QualityIndex, this) as OptionAnalogueSignal;
            diagnostic3OptConfigurationOk.Min_Value = 0;
            diagnostic3OptConfigurationOk.Max_Value = 100;
            diagnostic3OptConfigurationOk.Priority = SchedulerPriority.LOW_PRIORITY;
            diagnostic3OptConfigurationOk.ReadAddress = 3;
            diagnostic3OptConfigurationOk.WriteAddress = -1;
            diagnostic3OptConfigurationOk.Num_bytes = 1;
            diagnostic3OptConfigurationOk.InvalidValue = Convert.ToString(uint.MaxValue, System.Globalization.CultureInfo.InvariantCulture);
            diagnostic3OptConfigurationOk.Multiplier = 1;
            diagnostic3OptConfigurationOk.Unit_Exponent = 1;
            diagnostic3OptConfigurationOk.MeasureUnit = FENTATIA.Common.MeasureUnits.Percentage;
            diagnostic3ConfigurationOk.AnalogInfo = diagnostic3OptConfigurationOk;
            this.ProvidedSignals[SignalDirections.Diagnostic].Add(diagnostic3ConfigurationOk);

            // SignalDiagnostic3QualityIndex reads diagnostic index 2, which is the entry just
            // added.
            this.SignalDiagnostic3QualityIndex.Relationship = "diagnostic_qi";
            this.SignalDiagnostic3QualityIndex.SystemName = "diagnostic_qi";

            // Empties Properties so that only the wide-range option added next remains.
            this.Properties.Clear();

            this.Properties.Add(OptionFamilies.Module_Pir_Wide_Range, FactoryOption.GetOption(OptionFamilies.Module_Pir_Wide_Range, this));
        }

        /// <summary>
        /// Adds nothing to the base behaviour for a revision change; it only forwards the call.
        /// </summary>
        public override void SwitchToRevision(ElementRevision rev)
        {
            base.SwitchToRevision(rev);
        }

        #region Properties
        /// <summary>
        /// Every accessor in this region casts the list entry at a fixed index with as, returning
        /// null on a type mismatch, and relies on OnInit having added the entries in the matching
        /// order.
        /// </summary>
        public ModuleSignal SignalInput1Presence
        {
            get
            {
                return this.ProvidedSignals[SignalDirections.Input][0] as ModuleSignal;
            }
        }
        public ModuleSignal SignalInput2Movment
        {
            get
            {
                return this.ProvidedSignals[SignalDirections.Input][1] as ModuleSignal;
            }
        }
        public ModuleSignal SignalInput3Alarm
        {
            get
            {
                return this.ProvidedSignals[SignalDirections.Input][2] as ModuleSignal;
            }
        }
        public ModuleSignal SignalInput4Lux
        {
            get
            {
                return this.ProvidedSignals[SignalDirections.Input][3] as ModuleSignal;
            }
        }
        public ModuleSignal SignalInput5VBus
        {
            get
            {
                return this.ProvidedSignals[SignalDirections.Input][4] as ModuleSignal;
            }
        }
        /// <summary>
        /// Index 0 of the outputs is the white LED, and index 1 is the blue.
        /// </summary>
        public ModuleSignal SignalOutput1White
        {
            get
            {
                return this.ProvidedSignals[SignalDirections.Output][0] as ModuleSignal;
            }
        }
        public ModuleSignal SignalOutput2Blue
        {
            get
            {
                return this.ProvidedSignals[SignalDirections.Output][1] as ModuleSignal;
            }
        }
        /// <summary>
        /// The diagnostic entries come back as ModuleSignalDiagnostic, with presence at 0,
        /// configuration OK at 1 and quality index at 2.
        /// </summary>
        public ModuleSignalDiagnostic SignalDiagnostic1Presence
        {
            get
            {
                return this.ProvidedSignals[SignalDirections.Diagnostic][0] as ModuleSignalDiagnostic;
            }
        }
        public ModuleSignalDiagnostic SignalDiagnostic2ConfigurationOk
        {
            get
            {
                return this.ProvidedSignals[SignalDirections.Diagnostic][1] as ModuleSignalDiagnostic;
            }
        }
        public ModuleSignalDiagnostic SignalDiagnostic3QualityIndex
        {
            get
            {
                return this.ProvidedSignals[SignalDirections.Diagnostic][2] as ModuleSignalDiagnostic;
            }
        }

        /// <summary>
        /// Fetched by its family key, the only key OnInit leaves in Properties; the as-cast returns
        /// null if the stored option is not an OptionPirWideRange.
        /// </summary>
        public OptionPirWideRange OptionPirWideRange
        {
            get
            {
                return this.Properties[OptionFamilies.Module_Pir_Wide_Range] as OptionPirWideRange;
            }
        }
        #endregion
    }
}

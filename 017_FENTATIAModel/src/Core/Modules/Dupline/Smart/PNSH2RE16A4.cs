/*
 * Defines the Smart Dupline relay module type SH2RE16A4 and builds its signal layout when it is
 * initialized. GetNewInstance picks the restore constructor or the fresh constructor, then sets
 * the location. OnInit runs the base setup first and then writes the revision and type data. It
 * fills ProvidedSignals with one analogue VBus input, four relay outputs and three diagnostic
 * signals, and finally empties Properties. The read-only accessors fetch signals by their position
 * in those lists, so changing the order of the Add calls changes what each accessor returns.
 */
using System;
using System.Globalization;
using FENTATIA.Model.Common;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;
using FENTATIA.Model.Templates;

namespace FENTATIA.Model.Core.Modules.Dupline.Smart
{
    /// <summary>
    /// PN SH2RE16A4
    /// </summary>
    internal class PNSH2RE16A4 : SmartDuplineBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PNSH2RE16A4"/> class.
        /// </summary>
        public PNSH2RE16A4()
            : base("SH2RE16A4", ElementFamilies.Module__ReleModule, Common.NetworkFamilies.SmartDupline)
        {
        }

        /// <summary>
        /// Restore constructor: passes idToRestore through to the base. GetNewInstance calls it
        /// only when the instance parameter carries a Uid.
        /// </summary>
        public PNSH2RE16A4(int idToRestore)
            : base("SH2RE16A4", ElementFamilies.Module__ReleModule, idToRestore, Common.NetworkFamilies.SmartDupline)
        {
        }

        /// <summary>
        /// Gets an initilized instance of the object
        /// </summary>
        /// <param name="instParam">The parameters to initialize the object.</param>
        /// <returns>An initiliazed instance of <see cref="PNSH2RE16A4"/></returns>
        public static PNSH2RE16A4 GetNewInstance(InstanceParameter instParam)
        {
            // A non-null Uid selects the restore constructor and a null Uid builds a fresh
            // instance. Both paths then set the location the same way.
            PNSH2RE16A4 res = null;
            if (instParam.Uid != null)
            {
                // The explicit cast from the nullable Uid would throw on null, and the check above
                // rules that out.
                res = new PNSH2RE16A4((int)instParam.Uid);
            }
            else
            {
                res = new PNSH2RE16A4();
            }

            // The constructors never receive the location, so it is assigned here after either
            // constructor runs.
            res.CurrentLocation = instParam.Location;

            return res;
        }

        /// <summary>
        /// uses the class initializer to set the fundamental objects of the instance.
        /// </summary>
        protected override void OnInit()
        {
            // The base initialization runs first, so the values assigned below are applied on top
            // of whatever it sets up.
            base.OnInit();
            Revision.TypeFamily = (byte)Common.Module_Type.SH2RE16A4;
            Revision.TypeSubFamily = (byte)FamiliesSubFamiliesType.Module_ReleModule;
            // The chained assignment sets both the current and the maximum firmware revision to 3,
            // with 0 as the minimum. The compatibility entry is added as a single comma-separated
            // string.
            Revision.Current = Revision.MaxFwRevision = 3;
            Revision.MinFwRevision = 0;
            Revision.Compatibility.Add("0,1,2,3,4");
            this.BusLoad = new BusLoad(6.2, 4.50);

            // signal inputs
            // SignalVBus
            var sigInVBus = FactorySignal.GetSignal(
                            this,
                            SignalDirections.Input,
                            SignalModalities.In_Real_Analogue_Vbus,
                            PropertiesFamilyValues.Module_Analogue_VBus.GetHashCode(),
                            1) as Signal;
            // The factory result is cast with as. If it is not an OptionAnalogueSignal, the
            // variable is null and the assignments below throw.
            OptionAnalogueSignal optSigVbus = FactoryOption.GetOption(OptionFamilies.Module_Analogue_VBus, this) as OptionAnalogueSignal;
            optSigVbus.Min_Value = 0;
            // 65535 is the largest unsigned value that fits in the two bytes set in Num_bytes
            // below, so this range covers the full raw width of the read.
            optSigVbus.Max_Value = 65535;
            optSigVbus.Priority = SchedulerPriority.LOW_PRIORITY;
            optSigVbus.ReadAddress = 4;
            // UInt32.MaxValue is rendered with the invariant culture, which gives the plain digit
            // string 4294967295 on any machine.
            optSigVbus.InvalidValue = Convert.ToString(UInt32.MaxValue, CultureInfo.InvariantCulture);
            // -1 is the value the quality index option below marks as disabling writes, so this
            // input is read-only.
            optSigVbus.WriteAddress = -1;
            optSigVbus.Num_bytes = 2;
            optSigVbus.Multiplier = 0.1;
            optSigVbus.Unit_Exponent = 1;
            optSigVbus.MeasureUnit = FENTATIA.Common.MeasureUnits.Volt;
            // The option is attached before the signal goes into the input list. Signal1VBus later
            // reads this signal back as input index 0.
            sigInVBus.AnalogInfo = optSigVbus;
            this.ProvidedSignals[FENTATIA.Model.Common.SignalDirections.Input].Add(sigInVBus);
            // Signal is a reference type (the as-cast requires one), so naming the signal after
            // the Add still updates the object held in the list.
            sigInVBus.Relationship = "vbus";
            sigInVBus.SystemName = "vbus";

            // signal outputs
            // OUT1
            this.ProvidedSignals[FENTATIA.Model.Common.SignalDirections.Output].Add(
                            FactorySignal.GetSignal(
                            this,
                            SignalDirections.Output,
                            SignalModalities.Out_Real_Digital_Rele,
                            PropertiesFamilyValues.Module_Rele_Out_1.GetHashCode(),
                            1));

            // OUT2
            this.ProvidedSignals[SignalDirections.Output].Add(
                            FactorySignal.GetSignal(
                            this,
                            SignalDirections.Output,
                            SignalModalities.Out_Real_Digital_Rele,
                            PropertiesFamilyValues.Module_Rele_Out_2.GetHashCode(),
                            2));

            // OUT3
            this.ProvidedSignals[SignalDirections.Output].Add(
                            FactorySignal.GetSignal(
                            this,
                            SignalDirections.Output,
                            SignalModalities.Out_Real_Digital_Rele,
                            PropertiesFamilyValues.Module_Rele_Out_3.GetHashCode(),
                            3));

            // OUT4
            this.ProvidedSignals[SignalDirections.Output].Add(
                            FactorySignal.GetSignal(
                            this,
                            SignalDirections.Output,
                            SignalModalities.Out_Real_Digital_Rele,
                            PropertiesFamilyValues.Module_Rele_Out_4.GetHashCode(),
                            4));

            // The outputs are read back at positions 0 to 3, matching the order of the four Add
            // calls above. Each one is cast to Signal to reach Relationship and SystemName.
            var sigOutput1 = this.ProvidedSignals[SignalDirections.Output][0] as Signal;
            sigOutput1.Relationship = "out_1";
            sigOutput1.SystemName = "out_1";
            var sigOutput2 = this.ProvidedSignals[SignalDirections.Output][1] as Signal;
            sigOutput2.Relationship = "out_2";
            sigOutput2.SystemName = "out_2";
            var sigOutput3 = this.ProvidedSignals[SignalDirections.Output][2] as Signal;
            sigOutput3.Relationship = "out_3";
            sigOutput3.SystemName = "out_3";
            var sigOutput4 = this.ProvidedSignals[SignalDirections.Output][3] as Signal;
            sigOutput4.Relationship = "out_4";
            sigOutput4.SystemName = "out_4";

            // signal diagnostic
            // diagnstic 1
            this.ProvidedSignals[SignalDirections.Diagnostic].Add(
                FactorySignal.GetDiagnosticSignal(
                    this,
                    SignalDirections.Diagnostic,
                    SignalModalities.In_Real_Digital_Diagnostic_Presence,
                    SchedulerPriority.LOWEST_PRIORITY,
                    PropertiesFamilyValues.Module_DiagnosticSignal_Presence.GetHashCode(),
                    1,
                    true));
            // The accessor reads diagnostic index 0, so this line names the signal just added only
            // while it is the first diagnostic entry.
            this.SignalDiagnostic1Presence.Relationship = "diagnostic_presence";
            this.SignalDiagnostic1Presence.SystemName = "diagnostic_presence";

            // diagnostic 2
            this.ProvidedSignals[SignalDirections.Diagnostic].Add(
                FactorySignal.GetDiagnosticSignal(
                    this,
                    SignalDirections.Diagnostic,
                    SignalModalities.In_Real_Digital_Diagnostic_ConfigurationOk,
                    SchedulerPriority.LOWEST_PRIORITY,
                    PropertiesFamilyValues.Module_DiagnosticSignal_ConfigurationOk.GetHashCode(),
                    1,
                    true));
            // The accessor reads index 1, so this relies on the configuration signal being added
            // directly after the presence signal.
            this.SignalDiagnostic2Configuration.Relationship = "diagnostic_configuration_ok";
            this.SignalDiagnostic2Configuration.SystemName = "diagnostic_configuration_ok";

            // diagnostic 3
            Signal sig = FactorySignal.GetDiagnosticSignal(
                    this,
                    SignalDirections.Diagnostic,
                    SignalModalities.In_Real_Analogue_Diagnostic_QualityIndex,
                    SchedulerPriority.LOWEST_PRIORITY,
                    PropertiesFamilyValues.Module_DiagnosticSignal_QualityIndex.GetHashCode(),
                    1,
                    true) as Signal;

            // set option for analogue signal
            OptionAnalogueSignal optSigQualityIndex = FactoryOption.GetOption(OptionFamilies.Module_Analogue_QualityIndex, this) as OptionAnalogueSignal;
            // The range 0 to 100 fits in the single byte set in Num_bytes below, since one byte
            // holds at most 255.
            optSigQualityIndex.Min_Value = 0;
            optSigQualityIndex.Max_Value = 100;
            optSigQualityIndex.Priority = SchedulerPriority.LOW_PRIORITY;
            // The value is read from address 3, while the VBus input above uses address 4.
            optSigQualityIndex.ReadAddress = 3;
            optSigQualityIndex.InvalidValue = Convert.ToString(UInt32.MaxValue, CultureInfo.InvariantCulture);
            optSigQualityIndex.WriteAddress = -1;  // disable write
            optSigQualityIndex.Num_bytes = 1;
            optSigQualityIndex.Multiplier = 1;
            optSigQualityIndex.Unit_Exponent = 1;
            optSigQualityIndex.MeasureUnit = FENTATIA.Common.MeasureUnits.Percentage;

            //// assigns option to the signal
            sig.AnalogInfo = optSigQualityIndex;
            //// adds signal to the list of provided signals
            this.ProvidedSignals[SignalDirections.Diagnostic].Add(sig);
            // The quality index signal is added only at the line above, after its option is
            // attached, so index 2 resolves to it here. Running this before that Add would not
            // find it at index 2.
            this.SignalDiagnostic3QualityIndex.Relationship = "diagnostic_qi";
            this.SignalDiagnostic3QualityIndex.SystemName = "diagnostic_qi";

            // clears all properties
            this.Properties.Clear();
        }

        /// <summary>
        /// Signal Output
        /// </summary>
        public ModuleSignal SignalOutput1
        {
            // Each output accessor maps a fixed list position to a relay output. The as-cast
            // returns null if the stored object is not a ModuleSignal.
            get { return this.ProvidedSignals[SignalDirections.Output][0] as ModuleSignal; }
        }

        /// <summary>
        /// Signal Output
        /// </summary>
        public ModuleSignal SignalOutput2
        {
            get { return this.ProvidedSignals[SignalDirections.Output][1] as ModuleSignal; }
        }

        /// <summary>
        /// Signal Output
        /// </summary>
        public ModuleSignal SignalOutput3
        {
            get { return this.ProvidedSignals[SignalDirections.Output][2] as ModuleSignal; }
        }

        /// <summary>
        /// Signal Output
        /// </summary>
        public ModuleSignal SignalOutput4
        {
            get { return this.ProvidedSignals[SignalDirections.Output][3] as ModuleSignal; }
        }

        /// <summary>
        /// The signal containing the diagnostic software presence
        /// </summary>
        public ModuleSignalDiagnostic SignalDiagnostic1Presence
        {
            // The diagnostics follow the same positional scheme in OnInit's Add order: presence at
            // 0, configuration at 1 and quality index at 2.
            get { return ProvidedSignals[SignalDirections.Diagnostic][0] as ModuleSignalDiagnostic; }
        }

        /// <summary>
        /// The signal containing the result for the check of configuration (yes/no)
        /// </summary>
        public ModuleSignalDiagnostic SignalDiagnostic2Configuration
        {
            get { return ProvidedSignals[SignalDirections.Diagnostic][1] as ModuleSignalDiagnostic; }
        }

        /// <summary>
        /// The signal containing the result for the indicator of the Dupline Quality
        /// </summary>
        public ModuleSignalDiagnostic SignalDiagnostic3QualityIndex
        {
            get { return ProvidedSignals[SignalDirections.Diagnostic][2] as ModuleSignalDiagnostic; }
        }

        /// <summary>
        /// The signal containing the VBus of the Sensor
        /// </summary>
        public ModuleSignal Signal1VBus
        {
            // VBus is the first input that OnInit adds, which is why this accessor reads index 0
            // of the input list.
            get { return this.ProvidedSignals[SignalDirections.Input][0] as ModuleSignal; }
        }
    }
}
